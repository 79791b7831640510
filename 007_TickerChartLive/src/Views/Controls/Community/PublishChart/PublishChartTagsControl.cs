/*
 * Collects free-form chart tags. An auto-complete box suggests tags from the server, and each
 * accepted tag appears as a removable chip in a bordered flow panel below. An ordered dictionary
 * holding each tag as both key and value keeps insertion order. TagSelected toggles tags in or out
 * of it, rebuilds the chips and resizes the control. Typed tags are cleaned, checked with
 * PublishChartService and ignored when already present, while removing a chip toggles its tag out.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.Community.PublishChart;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Community.PublishChart {
	public class PublishChartTagsControl : UserControl {
		OrderedDictionary selectedTags;
		/// <summary>
		/// Owner for the invalid-tag message box.
		/// </summary>
		Form parentForm;
		internal AutoCompleteTextBox_ServerSource txtTags;
		internal cntrl_FlowLayoutPanleEx flpSelected;
		private IContainer components;

		/// <summary>
		/// The getter returns tags in insertion order. A null value is ignored; otherwise each
		/// listed tag is toggled, so existing tags stay, a tag already present is removed, and a
		/// tag listed twice ends unchanged.
		/// </summary>
		public List<string> SelectedTags {
			get {
				List<string> result = new List<string>();
				for (int i = 0; i < selectedTags.Keys.Count; i++) {
					result.Add(ConversionUtils.ToString(selectedTags[i]));
				}
				return result;
			}
			set {
				if (value == null)return;
				TagSelected(value);
			}
		}

	  public PublishChartTagsControl(System.Windows.Forms.Form parentForm) {
			selectedTags = new OrderedDictionary();
			this.parentForm = parentForm;
			InitializeComponent();
			InitDesign();
	    SetControlsDirection();
		}

		private void InitDesign() {
	    this.SuspendLayout();
		  // PublishChartService's search method supplies the suggestions.
		  this.txtTags = new AutoCompleteTextBox_ServerSource(PublishChartService.Instance.SearchTagsOnNewThread);
			txtTags.ItemSelected += TxtTagsOnItemSelected;
			this.txtTags.Location = new Point(0, 0);
			this.txtTags.Size = new Size(Width, 26);
			this.txtTags.DefaultText = TcTextTranslation.ArabizingFormText(TextNull.String85, 27);
			this.txtTags.TabIndex = 0; 
			this.txtTags.TextBoxBackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor; 
			this.txtTags.TextBoxSearchBackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;

			this.flpSelected = new FenvoVo.CustomControls.cntrl_FlowLayoutPanleEx();
			this.flpSelected.BackColor = Color.Transparent;
			this.flpSelected.Mirrored = false;
			this.flpSelected.FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
			// Below the 26-high box, the panel starts at Y 36 with height 0 until a tag is added.
			this.flpSelected.Location = new System.Drawing.Point(this.txtTags.Location.X, this.txtTags.Bottom + 10);
			this.flpSelected.AllowDrop = false;
			this.flpSelected.Padding = new Padding(5);
			this.flpSelected.TabStop = false;
			this.flpSelected.Size = new Size(this.txtTags.Width, 0);
			this.flpSelected.AutoSize = false;

			this.flpSelected.BorderStyle = BorderStyle.FixedSingle;
			this.flpSelected.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;

			this.Controls.Add(this.txtTags);
			this.Controls.Add(this.flpSelected);
	    ResumeLayout();
	    PerformLayout();
		}

		/// <summary>
		/// Reads the inner textbox rather than the event args. " #chart" becomes "chart" after
		/// trimming and removing every '#'. An invalid tag shows an error and keeps the typed text,
		/// and a duplicate only resets the box.
		/// </summary>
		private void TxtTagsOnItemSelected(object sender, FenvoVo.AutoCompleteMenu.SelectedEventArgs e) {
			string newTag = this.txtTags.InnerTextBox.Text.Trim();
			if (string.IsNullOrEmpty(newTag))
				return;

			newTag = newTag.Trim().Replace("#", "");
			if (!PublishChartService.Instance.IsValidTag(newTag)) {
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(TextNull.Text100, 0), "", TcTextTranslation.ArabizingFormText(TextNull.String89, 71)), parentForm, false);
				return;
			}
			if (this.selectedTags.Contains(newTag)) {
				this.txtTags.Text = this.txtTags.DefaultText;
				return;
			}
			// The duplicate check above means this toggle can only add.
			TagSelected(new List<string> {newTag});
			this.txtTags.Text = this.txtTags.DefaultText;
		}

	  private void SetControlsDirection() {
	    this.RightToLeft = (GlobalFlags.IsArabic) ? RightToLeft.Yes : RightToLeft.No;
	    txtTags.RightToLeft = this.RightToLeft;
	  }

	  /// <summary>
	  /// Each tag is added when absent and removed when present, then the chips are rebuilt in
	  /// dictionary order. Errors are logged and swallowed, the drawing update is always ended, and
	  /// the height is recomputed.
	  /// </summary>
	  private void TagSelected(List<string> tags) {
			DrawingUtils.beginUpdate(this);
			try {
				foreach (string t1 in tags) {
					if (!selectedTags.Contains(t1)) {
						this.selectedTags.Add(t1, t1);
					} else {
						this.selectedTags.Remove(t1);
					}
				}

				flpSelected.Controls.Clear();
				for (int i = 0; i < selectedTags.Keys.Count; i++) {
					AddTagToSelectedPanel(ConversionUtils.ToString(selectedTags[i]));
				}
			} catch (Exception ex) {
				ServerLogger.Instance.LogError(ex);
			} finally {
				DrawingUtils.endUpdate(this);
			}

			UpdateHeight();
		}

		/// <summary>
		/// Sends the chip's label text back through TagSelected, which removes it because it is
		/// present.
		/// </summary>
		private void TagUnSelected(object sender, EventArgs e) {
			PublishChartTagControl selectedTag = (PublishChartTagControl)sender;
			this.TagSelected(new List<string> {selectedTag.lbl_Tag.Text});
		}
		private void AddTagToSelectedPanel(string tagText) {
			PublishChartTagControl categoryControl = new PublishChartTagControl(tagText);
			categoryControl.TagDeleted += TagUnSelected;
			categoryControl.TagDoubleClick += TagUnSelected;
			categoryControl.BorderStyle = BorderStyle.None;
			this.flpSelected.Controls.Add(categoryControl);
		}
		/// <summary>
		/// Sizes the panel as lowest chip bottom plus 10, or 0 when empty. The control ends 10
		/// below the panel, so with no tags and a 26-high box it is 36+0+10 = 46 high.
		/// </summary>
		private void UpdateHeight() {
			if (flpSelected.Controls.Count == 0) {
				this.flpSelected.Height = 0;
			} else {
				int h = 0;
				foreach (Control c in flpSelected.Controls)
					h = Math.Max(h, c.Bottom);
				this.flpSelected.Height = h + 10;
			}
			flpSelected.Invalidate();
			this.Invalidate();
			this.Height = flpSelected.Bottom + 10;
		}
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Size = new Size(300, 26);
		}
	}
}
