/*
 * A WinForms control that shows an analysis's comment thread and lets the user post, reply to and
 * delete comments. On Load it fills a panel with an add-comment label, text box and button, then
 * one comment control per comment, stacks them vertically and sizes itself to fit. Posting and
 * deleting go through AnalysisService with callbacks. On success the callbacks update the local
 * comment details and the analysis's comment count, notify the service and rebuild the whole
 * panel. Child comment controls raise events for replies, deletions and size changes, and these
 * feed back into the same add and relayout paths.
 */
using Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.ToolTips;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.Community.PublishChart;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.Community.PublishChart;
using ObtaRia;
namespace TickerChartLive.Views.Controls.Community.Analysis
{
	public class PreviewAnalysisCommentsContainerControl : UserControl
	{
		/// <summary>
		/// The fields are assigned before any layout work. InitDesigner must create the inner
		/// controls before SetControlsText writes their captions. Filling the comments waits until
		/// Load.
		/// </summary>
		public PreviewAnalysisCommentsContainerControl(AnalysisInfo curAnalysisInfo, AnalysisCommentsDetails analysisCommentsDetails)
		{
			ClassInitializeTracker.Initalize();
			this.analysisInfo = curAnalysisInfo;
			this.commentsDetails = analysisCommentsDetails;
			this.InitializeComponent();
			this.InitDesigner();
			this.SetControlsText();
			this.Load += this.PreviewAnalysisCommentsContainerControl_Load;
		}
		/// <summary>
		/// Creates the input controls hidden. Only the panel is added here; the label, text box and
		/// button are re-added to the panel on every fill. Each control is placed below the
		/// previous one: the label spans y 2 to 20, the text box 30 to 110 and the button 120 to
		/// 143.
		/// </summary>
		private void InitDesigner()
		{
			this.pnlComments = new Panel();
			this.lblAddComment = new CustomLabel();
			this.txtComment = new CustomTextBox();
			this.btnAddComment = new CustomButton();
			this.pnlComments.Dock = DockStyle.Fill;
			this.pnlComments.BackColor = Color.Transparent;
			this.lblAddComment.BackColor = Color.Transparent;
			this.lblAddComment.Size = new Size(150, 18);
			this.lblAddComment.Location = new Point(2, 2);
			this.lblAddComment.TabStop = false;
			this.lblAddComment.NonResizableFont = true;
			this.lblAddComment.SetFont(Main.CurrentTheme.LargeFont.NonResizableFont);
			this.lblAddComment.Visible = false;
			this.txtComment.BackColor = Color.Transparent;
			this.txtComment.Location = new Point(this.lblAddComment.Left, this.lblAddComment.Bottom + 10);
			this.txtComment.InnerTextBox.Multiline = true;
			this.txtComment.Size = new Size(700, 80);
			this.txtComment.Visible = false;
			this.btnAddComment.Size = new Size(GlobalFlags.IsArabic ? 80 : 120, 23);
			this.btnAddComment.Location = new Point(this.lblAddComment.Left, this.txtComment.Bottom + 10);
			this.btnAddComment.TabStop = false;
			this.btnAddComment.NonResizableFont = true;
			this.btnAddComment.Click += this.BtnAddComment_Click;
			this.btnAddComment.Visible = false;
			base.Controls.Add(this.pnlComments);
		}
		/// <summary>
		/// Only in Arabic mode, this mirrors each X position across the width, so x = Width - X -
		/// controlWidth. For example, a 150 px control at X 2 in a 600 px control moves to 448.
		/// Load calls this once, after the first fill.
		/// </summary>
		private void UpdateLayout()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}
			base.RightToLeft = RightToLeft.Yes;
			foreach (Control control in ((IEnumerable)base.Controls))
			{
				control.Location = new Point(this.Width - control.Location.X - control.Width, control.Location.Y);
			}
			foreach (Control control2 in ((IEnumerable)this.pnlComments.Controls))
			{
				control2.Location = new Point(this.pnlComments.Width - control2.Size.Width - control2.Location.X, control2.Location.Y);
			}
		}
		private void SetControlsText()
		{
			this.lblAddComment.Text = TcTextTranslation.ArabizingFormText("Add your analysis comment", 0);
			this.txtComment.DefaultText = TcTextTranslation.ArabizingFormText("Add your comment here...", 2);
			this.btnAddComment.Text = TcTextTranslation.ArabizingFormText("Send your comment", 1);
		}
		/// <summary>
		/// Rebuilds the panel from scratch. The input controls are re-added first so that they
		/// precede every comment control in collection order. The finally block makes sure
		/// redrawing resumes even if building the controls throws.
		/// </summary>
		private void FillAnalysisComments(List<AnalysisCommentInfo> comments)
		{
			DrawingUtils.beginUpdate(this);
			try
			{
				this.pnlComments.Controls.Clear();
				this.HandleFillComments();
				foreach (AnalysisCommentInfo commentInfo in comments)
				{
					this.AddComment(commentInfo);
				}
				this.UpdateControlsLocation();
			}
			finally
			{
				DrawingUtils.endUpdate(this);
			}
		}
		private void HandleFillComments()
		{
			this.pnlComments.Controls.Add(this.lblAddComment);
			this.pnlComments.Controls.Add(this.txtComment);
			this.pnlComments.Controls.Add(this.btnAddComment);
			// Clearing the text here means a successful post, which ends in a rebuild, leaves the
			// box empty with its placeholder again.
			this.txtComment.Text = string.Empty;
			this.txtComment.DefaultText = TcTextTranslation.ArabizingFormText("Add your comment here...", 2);
		}
		/// <summary>
		/// Adds the comment and then its replies recursively, depth first. A reply's control
		/// therefore comes right after its parent's control, and UpdateControlsLocation keeps that
		/// order on screen. Each new control gets its reply, delete, update and resize handlers
		/// wired here.
		/// </summary>
		private void AddComment(AnalysisCommentInfo commentInfo)
		{
			PreviewAnalysisCommentControl previewAnalysisCommentControl = new PreviewAnalysisCommentControl(commentInfo);
			previewAnalysisCommentControl.ControlsUpdatedRequested += this.PreviewAnalysisCommentControl_ControlsUpdated;
			previewAnalysisCommentControl.ChildCommentAdded += this.PreviewAnalysisCommentControl_SubCommentAdded;
			previewAnalysisCommentControl.CommentDeleted += this.PreviewAnalysisCommentControl_CommentDeleted;
			previewAnalysisCommentControl.SizeChanged += this.PreviewAnalysisCommentControl_SizeChanged;
			this.pnlComments.Controls.Add(previewAnalysisCommentControl);
			foreach (AnalysisCommentInfo commentInfo2 in commentInfo.ChildComments)
			{
				this.AddComment(commentInfo2);
			}
		}
		/// <summary>
		/// Stacks only controls whose exact type is PreviewAnalysisCommentControl, starting 5 px
		/// below the button. With the button bottom at 143, the first comment goes at 148, and one
		/// 60 px tall puts the next at 208.
		/// </summary>
		private void UpdateControlsLocation()
		{
			int nextTop = this.btnAddComment.Bottom + 5;
			int i = 0;
			while (i < this.pnlComments.Controls.Count)
			{
				if (this.pnlComments.Controls[i].GetType() == typeof(PreviewAnalysisCommentControl))
				{
					PreviewAnalysisCommentControl previewAnalysisCommentControl = (PreviewAnalysisCommentControl)this.pnlComments.Controls[i];
					previewAnalysisCommentControl.Location = new Point(0, nextTop);
					nextTop += previewAnalysisCommentControl.Height;
				}
				i++;
			}
			// The height comes from the last control in the collection, which is the lowest one
			// because of the add order. With no comments that control is the button, so the height
			// is 143 + 10 = 153. The panel always holds at least the three input controls after a
			// fill, so the index is never negative.
			this.Height = this.pnlComments.Controls[this.pnlComments.Controls.Count - 1].Bottom + 10;
		}
		private void PreviewAnalysisCommentControl_SizeChanged(object sender, EventArgs eventArgs)
		{
			this.UpdateControlsLocation();
		}
		/// <summary>
		/// A reply carries its parent's identifier and passes the same profile and length checks as
		/// a top-level comment.
		/// </summary>
		private void PreviewAnalysisCommentControl_SubCommentAdded(string parentIdentifier, string commentText)
		{
			this.HandleAddingComment(parentIdentifier, commentText);
		}
		private void PreviewAnalysisCommentControl_ControlsUpdated()
		{
			this.UpdateControlsLocation();
		}
		private void PreviewAnalysisCommentsContainerControl_Load(object sender, EventArgs e)
		{
			this.FillAnalysisComments(this.commentsDetails.Comments);
			this.UpdateLayout();
			// The inputs become visible only after the first fill and the mirroring, so the user
			// never sees them in their default positions.
			this.lblAddComment.Visible = (this.txtComment.Visible = (this.btnAddComment.Visible = true));
		}
		private void BtnAddComment_Click(object sender, EventArgs e)
		{
			// An empty parent identifier marks a top-level comment.
			this.HandleAddingComment("", this.txtComment.Text);
		}
		/// <summary>
		/// The checks run in order. A user without a publisher profile is shown the profile dialog
		/// modally, and the method continues only if a profile exists afterwards. Then empty text
		/// or the placeholder text is rejected, followed by the minimum and maximum length bounds.
		/// Only then is the request sent, and its result arrives in AddComment_CallBack.
		/// </summary>
		private void HandleAddingComment(string parentIdentifer, string addedComment)
		{
			if (!PublishChartService.IsUserHavePublisherProfile)
			{
				new PublishChartPublisherProfileDialog().ShowDialog(this);
				if (!PublishChartService.IsUserHavePublisherProfile)
				{
					return;
				}
			}
			if (string.IsNullOrEmpty(addedComment) || addedComment.Equals(this.txtComment.DefaultText))
			{
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error Adding Comment", 0), "", TcTextTranslation.ArabizingFormText("Missing Data. Please Provide The Requested Comment.", 10)), this.ParentForm, false);
				return;
			}
			if (addedComment.Length < AnalysisService.Instance.AnalysisCommentMinimumLength)
			{
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error Adding Comment", 0), "", string.Format(TcTextTranslation.ArabizingFormText("Comment Should Be At Least {0} Characters", 11), AnalysisService.Instance.AnalysisCommentMinimumLength)), this.ParentForm, false);
				return;
			}
			if (addedComment.Length > AnalysisService.Instance.AnalysisCommentMaximumLength)
			{
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error Adding Comment", 0), "", string.Format(TcTextTranslation.ArabizingFormText("Comment Should Not Exceed {0} Characters", 12), AnalysisService.Instance.AnalysisCommentMaximumLength)), this.ParentForm, false);
				return;
			}
			AnalysisService.Instance.AddComment(this.analysisInfo.Name, addedComment, parentIdentifer, new AnalysisService.DelegateAddCommentCallBack(this.AddComment_CallBack));
		}
		/// <summary>
		/// An expired session hides the tooltip and returns without any message. Any other failure
		/// shows an error. On success the new comment goes into the local details, the count is
		/// raised by one, listeners are notified through the service and the panel is rebuilt.
		/// </summary>
		private void AddComment_CallBack(LoaderResponse<AnalysisCommentInfo> response)
		{
			if (response.IsSessionExpired)
			{
				ToolTipService.Instance.Hide(ToolTipType.EventDetailsDialog);
				return;
			}
			if (!response.IsSuccess)
			{
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error Adding Comment", 0), "", TcTextTranslation.ArabizingFormText("Error posting comment, please try again later.", 9)), this.ParentForm, false);
				return;
			}
			AnalysisCommentInfo analysisCommentInfo = response.Data;
			this.commentsDetails.AddComment(analysisCommentInfo);
			this.analysisInfo.NumberOfComments++;
			AnalysisService.Instance.AnalysisStateChanged(this.analysisInfo);
			this.FillAnalysisComments(this.commentsDetails.Comments);
		}
		/// <summary>
		/// The comment is looked up by identifier and nesting level. No request is sent if the
		/// lookup returns null. The result is kept in a field so the callback knows what to remove,
		/// and that single field tracks only one pending delete.
		/// </summary>
		private void PreviewAnalysisCommentControl_CommentDeleted(string identifier, int level)
		{
			this.deletedCommentInfo = this.commentsDetails.GetCommentInfo(identifier, level);
			if (this.deletedCommentInfo != null)
			{
				AnalysisService.Instance.DeleteComment(identifier, new AnalysisService.DelegateDeleteCommentCallBack(this.DeleteComment_CallBack));
			}
		}
		/// <summary>
		/// Mirrors AddComment_CallBack. On success the stored comment is removed, the count drops
		/// by one and the panel is rebuilt.
		/// </summary>
		private void DeleteComment_CallBack(LoaderResponse<bool> response)
		{
			if (response.IsSessionExpired)
			{
				ToolTipService.Instance.Hide(ToolTipType.EventDetailsDialog);
				return;
			}
			if (!response.IsSuccess)
			{
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error Deleting Comment", 0), "", TcTextTranslation.ArabizingFormText("Error deleting comment, please try again later.", 8)), this.ParentForm, false);
				return;
			}
			this.commentsDetails.DeleteComment(this.deletedCommentInfo);
			this.analysisInfo.NumberOfComments--;
			AnalysisService.Instance.AnalysisStateChanged(this.analysisInfo);
			this.FillAnalysisComments(this.commentsDetails.Comments);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The 600 x 200 default size is what UpdateLayout mirrors against until the control is
		/// resized. UpdateControlsLocation replaces the height.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Size = new Size(600, 200);
		}
		private AnalysisInfo analysisInfo;
		/// <summary>
		/// Holds the comment tree that every rebuild reads from. The add and delete callbacks
		/// change it.
		/// </summary>
		private AnalysisCommentsDetails commentsDetails;
		private Panel pnlComments;
		private CustomLabel lblAddComment;
		private CustomTextBox txtComment;
		private CustomButton btnAddComment;
		/// <summary>
		/// Set when a delete is requested and read by DeleteComment_CallBack.
		/// </summary>
		private AnalysisCommentInfo deletedCommentInfo;
		private global::System.ComponentModel.IContainer components;
	}
}
