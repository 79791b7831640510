/*
 * Shows an analysis and its comment thread in one bordered, scrollable panel: a full-details
 * preview at the top, a thin separator, then a 280-pixel-high comments container. The constructor
 * must call InitializeComponent before InitDesigner, because every child width comes from this
 * control's Width, which InitializeComponent fixes at 782. The details preview grows in height at
 * a fixed width, and its SizeChanged handler restacks the separator and the comments below it.
 * When GlobalFlags.IsArabic is set, child X positions are mirrored so the layout reads right to
 * left.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.TextTranslation;
using Common;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace TickerChartLive.Views.Controls.Community.Analysis {
	public class AnalysisCommentsControl : UserControl {
		bool isChartCenter;
		AnalysisInfo analysisInfo;
		/// <summary>
		/// Handed to the comments container in InitDesigner and not read anywhere else.
		/// </summary>
		AnalysisCommentsDetails curAnalysisCommentsDetailsDetails;
		CustomPanel pnlContainer;
		PreviewAnalysisFullDetailsControl pCommentOldIdeaFullDetails;
		CustomHorizentalSeparator cpPrevCommentsAnalysisSeparator;
		PreviewAnalysisCommentsContainerControl pCommentsContainerDetails;
		private IContainer components;

		/// <summary>
		/// Write-only. Setting true scrolls so the separator's top, where the comments begin, sits
		/// at the top of the view; setting false does nothing. Both the scrollbar value and the
		/// content container's scroll position are set.
		/// </summary>
		public bool ScrollToCommentsContent {
			set {
				if (value) {
					pnlContainer.VerticalScroll.Value = cpPrevCommentsAnalysisSeparator.Top;
					pnlContainer.ContentContainer.AutoScrollPosition = new System.Drawing.Point(0, cpPrevCommentsAnalysisSeparator.Top);
				}
			}
		}

		/// <summary>
		/// The fields must be assigned before InitDesigner, which builds the children from them;
		/// isChartCenter reaches only the details preview.
		/// </summary>
		public AnalysisCommentsControl(AnalysisInfo analysisInfo, AnalysisCommentsDetails curAnalysisCommentsDetails, bool isChartCenter) {
			this.analysisInfo = analysisInfo;
			this.curAnalysisCommentsDetailsDetails = curAnalysisCommentsDetails;
			this.isChartCenter = isChartCenter;
			InitializeComponent();
			InitDesigner();
			UpdateLayout();
		}
		private void InitDesigner() {
			this.pnlContainer = new CustomPanel();
			this.pCommentOldIdeaFullDetails = new PreviewAnalysisFullDetailsControl(this.analysisInfo, this.isChartCenter);
			this.cpPrevCommentsAnalysisSeparator = new CustomHorizentalSeparator();
			this.pCommentsContainerDetails = new PreviewAnalysisCommentsContainerControl(this.analysisInfo, this.curAnalysisCommentsDetailsDetails);

			this.SuspendLayout();

			// With Width 782, the details and comments get Width−27 = 755 and the separator gets
			// Width−40 = 742.
			this.pnlContainer.Location = new Point(0, 0);
			this.pnlContainer.Size = new Size(this.Width, this.Height);
			this.pnlContainer.BackColor = Color.Transparent;
			this.pnlContainer.BorderStyle = BorderStyle.FixedSingle;
			this.pnlContainer.BackColor = ObtaRia.Main.CurrentTheme.Community_AnalysisTicket_BackColor;

			this.pCommentOldIdeaFullDetails.Location = new Point(10, 0);
			// Equal minimum and maximum widths plus AutoSize let the preview grow only in height,
			// starting from 0.
			this.pCommentOldIdeaFullDetails.Size = new Size(this.Width - 27, 0);
			this.pCommentOldIdeaFullDetails.MaximumSize = new Size(this.Width - 27, 0);
			this.pCommentOldIdeaFullDetails.MinimumSize = new Size(this.Width - 27, 0);
			pCommentOldIdeaFullDetails.AutoSize = true;
			// Hooked so any later height change of the preview pushes the separator and comments
			// down.
			this.pCommentOldIdeaFullDetails.SizeChanged += CommentIdeaControl_SizeChanged;
			this.pCommentOldIdeaFullDetails.BackColor = Color.Transparent;
			// These positions use the preview's height at this moment;
			// CommentIdeaControl_SizeChanged moves them once content sizes the preview.
			this.cpPrevCommentsAnalysisSeparator.Location = new Point(10, this.pCommentOldIdeaFullDetails.Bottom + 2);
			this.cpPrevCommentsAnalysisSeparator.Size = new Size(this.Width - 40, 2);
			this.cpPrevCommentsAnalysisSeparator.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			this.pCommentsContainerDetails.Location = new Point(10, this.cpPrevCommentsAnalysisSeparator.Bottom + 2);
			this.pCommentsContainerDetails.Size = new Size(this.Width - 27, 280);
			this.pCommentsContainerDetails.BackColor = Color.Transparent;
			this.pnlContainer.Controls.Add(this.pCommentsContainerDetails);
			this.pnlContainer.Controls.Add(this.pCommentOldIdeaFullDetails);
			this.pnlContainer.Controls.Add(this.cpPrevCommentsAnalysisSeparator);

			this.Controls.Add(this.pnlContainer);
			this.ResumeLayout();
		}

		/// <summary>
		/// Mirrors X for Arabic as parentWidth − childWidth − oldX. For example, the 755-wide
		/// preview at X 10 in a 782-wide panel moves to 782−755−10 = 17. This runs once after
		/// InitDesigner, for this control's children and for the panel's.
		/// </summary>
		private void UpdateLayout() {
			if (!GlobalFlags.IsArabic)
				return;

			this.RightToLeft = RightToLeft.Yes;
			foreach (Control control in this.Controls) {
				control.Location = new Point(this.Width - control.Size.Width - control.Location.X, control.Location.Y);
			}
			foreach (Control control in pnlContainer.Controls) {
				control.Location = new Point(pnlContainer.Width - control.Size.Width - control.Location.X, control.Location.Y);
			}
		}

		/// <summary>
		/// Keeps a 10-pixel gap under the preview and 5 under the separator. In Arabic mode the
		/// preview and the comments container get one shared left, computed from the container's
		/// width and current X plus 10. The separator's current X is reflected across the panel
		/// width.
		/// </summary>
		private void CommentIdeaControl_SizeChanged(object sender, EventArgs e) {
			this.cpPrevCommentsAnalysisSeparator.Top = this.pCommentOldIdeaFullDetails.Bottom + 10;
			this.pCommentsContainerDetails.Top = this.cpPrevCommentsAnalysisSeparator.Bottom + 5;
			if (GlobalFlags.IsArabic) {
				int left = pCommentsContainerDetails.Left = this.pCommentOldIdeaFullDetails.Left = (pnlContainer.Width - pCommentsContainerDetails.Width) - pCommentsContainerDetails.Location.X + 10;
				this.cpPrevCommentsAnalysisSeparator.Left = (pnlContainer.Width - this.cpPrevCommentsAnalysisSeparator.Width) - this.cpPrevCommentsAnalysisSeparator.Location.X;
			}
		}
		/// <summary>
		/// Only the details preview receives the new info; the comments container is not updated.
		/// </summary>
		public void UpdateAnalysisInfo(AnalysisInfo analysisInfo) {
			this.pCommentOldIdeaFullDetails.UpdateAnalysisInfo(analysisInfo);
		}

		/// <summary>
		/// Gives focus to the panel's inner content container rather than to this control.
		/// </summary>
		public void MakeFocused() {
			pnlContainer.ContentContainer.Focus();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.None;
			this.MinimumSize = new Size(782, 570);
			this.Size = new Size(782, 570);
		}
	}
}
