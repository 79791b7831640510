/*
 * Lets the user pick up to three sub-categories from a two-level tree and shows each pick as a
 * removable chip in a flow panel under the tree. FillCategories builds the tree from a map of
 * top-level names to sub-names. Only sub-nodes carry a check image and can be selected, while
 * clicking a top-level node toggles its expansion. The ordered dictionary selectedCategories is
 * the one record of the selection. Every change rebuilds the chips from it in insertion order,
 * then resizes the control so it ends at the bottom of the chip panel.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls.TreeView;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Community.PublishChart {
  public class PublishChartCategoriesControl : UserControl {
	private CustomTreeView ctvCategories;
	internal FenvoVo.CustomControls.cntrl_FlowLayoutPanleEx flpSelected;
	private System.ComponentModel.IContainer components;

	/// <summary>
	/// The top-level node last expanded by CategoryClick, or null when none is.
	/// </summary>
	CustomTreeNode curSelectedNode;

	/// <summary>
	/// Keys are sub-category texts (the node Tags) and values are the sub-nodes; insertion order is
	/// the chip order and the order SelectedCategories returns.
	/// </summary>
	OrderedDictionary selectedCategories;

	/// <summary>
	/// The getter converts each stored node, in selection order, with ConversionUtils.ToString. The
	/// setter rebuilds the selection from the tree as it stands, so FillCategories has to run
	/// first.
	/// </summary>
	public List<string> SelectedCategories {
	  get {
		List<string> result = new List<string>();
		for (int i = 0; i < selectedCategories.Keys.Count; i++) {
		  result.Add(ConversionUtils.ToString(selectedCategories[i]));
		}
		return result;
	  }
	  set {
		SetSelectedCategories(value);
	  }
	}
	public PublishChartCategoriesControl() {
	  selectedCategories = new OrderedDictionary();
	  InitializeComponent();

	  InitDesign();
	  SetControlsDirection();
	}

	/// <summary>
	/// The tree sits at Y −1 and is 220 high, so it ends at 219. The chip panel starts at 220 with
	/// height 0, so the control starts 220 high.
	/// </summary>
	private void InitDesign() {
	  ctvCategories = new CustomTreeView();
	  ctvCategories.ExpandHandleWidth = 10;
	  ctvCategories.Location = new System.Drawing.Point(-1, -1);
	  ctvCategories.ImageTextSpacing = 3;
	  ctvCategories.ItemPadding = 2;
	  ctvCategories.ChildSpacing = 5;
	  ctvCategories.FirstChildTopPadding = 5;
	  ctvCategories.ChildItemXShift = 5;
	  ctvCategories.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
	  ctvCategories.Size = new Size(Width, 220);
	  ctvCategories.BackColor = Color.Transparent;
	  ctvCategories.RightToLeft = RightToLeft.No;
	  ctvCategories.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
	  ctvCategories.BackColor = ObtaRia.Main.CurrentTheme.TechnicalDrawingsSnapshot_BackColor;
	  ctvCategories.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
	  ctvCategories.TabStop = false;

	  // Last of three back colors assigned to the tree, and the one in effect.
	  ctvCategories.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;

	  // The cast expects the tree's renderer to be a NormalTreeRenderer. Transparent selection
	  // colors leave the check images as the visible sign of a pick.
	  FenvoVo.CustomControls.TreeView.Renderers.NormalTreeRenderer
	  treeViewRenderer = (FenvoVo.CustomControls.TreeView.Renderers.NormalTreeRenderer)ctvCategories.TreeRenderer;
	  treeViewRenderer.CollapsedForeColor = treeViewRenderer.ForeColor;
	  treeViewRenderer.ExpandedBackColor = ObtaRia.Main.CurrentTheme.WinExp_ExpandedBackColor;
	  treeViewRenderer.CollapsedBackColor = treeViewRenderer.BackColor;
	  treeViewRenderer.ColorTextFromParent = true;
	  treeViewRenderer.SelectedBackColor = Color.Transparent;
	  treeViewRenderer.SelectedBorderColor = Color.Transparent;

	  flpSelected = new FenvoVo.CustomControls.cntrl_FlowLayoutPanleEx();
	  flpSelected.BackColor = Color.Transparent;
	  this.flpSelected.Mirrored = false;
	  this.flpSelected.FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
	  this.flpSelected.Location = new System.Drawing.Point(0, ctvCategories.Bottom + 1);
	  this.flpSelected.AllowDrop = false;
	  this.flpSelected.TabStop = false;
	  this.flpSelected.Size = new Size(ctvCategories.Width, 0);
	  this.flpSelected.AutoSize = false;

	  this.flpSelected.Padding = new Padding(5);
	  this.BorderStyle = BorderStyle.FixedSingle;
	  this.Height = flpSelected.Bottom;

	  this.Controls.Add(ctvCategories);
	  this.Controls.Add(flpSelected);
	  ResumeLayout(false);
	}
	/// <summary>
	/// The tree copies the control's direction, but nodes are created with IsRightToLeft false.
	/// </summary>
	private void SetControlsDirection() {
	  this.RightToLeft = (GlobalFlags.IsArabic) ? RightToLeft.Yes : RightToLeft.No;
	  ctvCategories.RightToLeft = this.RightToLeft;
	}

	/// <summary>
	/// Starts an empty selection, then checks or unchecks every sub-node by whether its ToString
	/// text is in the list. Checked nodes are stored under their Tag, and a repeated Tag is
	/// skipped. The three-item cap of SelectCategoryClicked does not apply here.
	/// </summary>
	private void SetSelectedCategories(List<string> lstSelectedCategories) {
	  selectedCategories = new OrderedDictionary();
	  foreach (CustomTreeNode node in ctvCategories.Nodes) {
		foreach (CustomTreeNode childNode in node.ChildNodes) {
		  // AddSubNode makes the check image the first control of each sub-node.
		  FenvoVo.CustomControls.TreeView.CustomTreeNodeControl childNodeImage = childNode.Controls[0];

		  if (!lstSelectedCategories.Contains(ConversionUtils.ToString(childNode))) {
			childNodeImage.Checked = false;
			continue;
		  }

		  childNodeImage.Checked = true;
		  if (!selectedCategories.Contains(ConversionUtils.ToString(childNode.Tag))) {
			selectedCategories.Add(ConversionUtils.ToString(childNode.Tag), childNode);
		  }
		}
	  }

	  flpSelected.Controls.Clear();
	  for (int i = 0; i < selectedCategories.Keys.Count; i++) {
		AddCategoryToSelectedPanel(ConversionUtils.ToString(selectedCategories[i]));
	  }
	  flpSelected.Invalidate();
	}

	/// <summary>
	/// Rebuilds the tree only; the selection dictionary and chips are left as they are. Top-level
	/// nodes route clicks to CategoryClick and cannot be collapsed by the user, and each inner name
	/// becomes a sub-node in the map's order.
	/// </summary>
	public void FillCategories(Dictionary<string, List<string>> dicCategories) {
	  ctvCategories.ShowLoading();

	  ctvCategories.Nodes.Clear();
	  foreach (string category in dicCategories.Keys) {
		CustomTreeNode categoryNode = new CustomTreeNode();
		categoryNode.isCompact = true;
		categoryNode.Text = category;
		categoryNode.Hoverable = true;
		categoryNode.CanUserCollaps = false;
		categoryNode.Tag = category;
		categoryNode.Click += CategoryClick;
		categoryNode.IsRightToLeft = false;
		// Overrides the true set above; the later value is the one kept.
		categoryNode.Hoverable = false;

		foreach (string innerCategory in (dicCategories[category])) {
		  categoryNode.ChildNodes.Add(AddSubNode(innerCategory));
		}
		ctvCategories.Nodes.Add(categoryNode);
	  }

	  ctvCategories.HideLoading();
	}

	/// <summary>
	/// The node's Tag is its text, and its only control is a check image whose Tag points back to
	/// the node. Both route clicks to SelectCategoryClicked, which can reach either one from the
	/// other.
	/// </summary>
	private CustomTreeNode AddSubNode(string categorySubItem) {
	  CustomTreeNode subNode = new CustomTreeNode();
	  subNode.Text = categorySubItem;
	  subNode.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
	  subNode.Tag = categorySubItem;
	  subNode.Click += SelectCategoryClicked;
	  subNode.IsRightToLeft = false;
	  subNode.Hoverable = false;

	  FenvoVo.CustomControls.TreeView.CustomTreeNodeControl imgSubNode = new FenvoVo.CustomControls.TreeView.CustomTreeNodeControl();

	  imgSubNode.Tag = subNode;
	  imgSubNode.Image = ObtaRia.Main.CurrentTheme.Chart_PublishChart_CheckBox_UnChecked;
	  imgSubNode.ImageChecked = ObtaRia.Main.CurrentTheme.Chart_PublishChart_CheckBox_Checked;
	  imgSubNode.Click += SelectCategoryClicked;
	  imgSubNode.Position = FenvoVo.CustomControls.TreeView.ControlPosition.Left;
	  subNode.Controls.Add(imgSubNode);
	  return subNode;
	}

	/// <summary>
	/// sender is the check image, the sub-node, or a stored node passed in by CategoryUnSelected; e
	/// may be null and is not read.
	/// </summary>
	private void SelectCategoryClicked(object sender, MouseEventArgs e) {
	  DrawingUtils.beginUpdate(this);
	  try {
		CustomTreeNode subNode;
		FenvoVo.CustomControls.TreeView.CustomTreeNodeControl imgSubNode;
		if (sender is FenvoVo.CustomControls.TreeView.CustomTreeNodeControl) {
		  imgSubNode = (FenvoVo.CustomControls.TreeView.CustomTreeNodeControl)sender;
		  subNode = (CustomTreeNode)imgSubNode.Tag;
		} else {
		  subNode = (CustomTreeNode)sender;
		  imgSubNode = subNode.Controls[0];
		}
		string selectedCategory = ConversionUtils.ToString(subNode.Tag);

		// With three already chosen, ticking a fourth shows an error and changes nothing, while
		// clicking one of the three still unticks it.
		if (selectedCategories.Keys.Count == 3 && imgSubNode.Checked == false && selectedCategories.Contains(selectedCategory) == false) {
		  MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(TextNull.Text138, 0), "", TcTextTranslation.ArabizingFormText(TextNull.String160, 22)), ParentForm, false);
		  return;
		}

		// Flips the tick first, then brings the dictionary in line; the Contains guards stop a
		// double add or a remove of an absent key.
		imgSubNode.Checked = !imgSubNode.Checked;
		if (imgSubNode.Checked && !selectedCategories.Contains(selectedCategory)) {
		  selectedCategories.Add(selectedCategory, subNode);
		} else if (!imgSubNode.Checked && selectedCategories.Contains(selectedCategory)) {
		  selectedCategories.Remove(selectedCategory);
		}

		flpSelected.Controls.Clear();
		for (int i = 0; i < selectedCategories.Keys.Count; i++) {
		  AddCategoryToSelectedPanel(ConversionUtils.ToString(selectedCategories[i]));
		}
		flpSelected.Invalidate();
	  } catch (Exception ex) {
		ServerLogger.Instance.LogError(ex);
	  } finally {
		DrawingUtils.endUpdate(this);
	  }
	  this.UpdateHeight();
	}

	/// <summary>
	/// Clicking the expanded node collapses it and clears the record. Clicking another node expands
	/// it, passing the previous node to the tree, and remembers the new one.
	/// </summary>
	private void CategoryClick(object sender, MouseEventArgs e) {
	  CustomTreeNode node = (CustomTreeNode)sender;


	  if (object.Equals(curSelectedNode, sender)) {
		curSelectedNode.IsExpanded = false;
		curSelectedNode = null;
		return;
	  }

	  ctvCategories.ExpandNode(node, curSelectedNode);
	  curSelectedNode = node;
	}
	/// <summary>
	/// The chip's label text is the dictionary key. Its stored node is fed to SelectCategoryClicked
	/// as if clicked, which unticks it and rebuilds the chips.
	/// </summary>
	private void CategoryUnSelected(object sender, EventArgs e) {
	  PublishChartCategoryControl categoryControl = (PublishChartCategoryControl)sender;
	  this.SelectCategoryClicked(selectedCategories[categoryControl.lbl_Category.Text], null);
	  this.UpdateHeight();
	}
	/// <summary>
	/// A chip's delete and double-click both deselect it. Height is recomputed per chip, so
	/// rebuilding n chips resizes n times.
	/// </summary>
	private void AddCategoryToSelectedPanel(string categoryText) {
	  PublishChartCategoryControl categoryControl = new PublishChartCategoryControl(categoryText);
	  categoryControl.CategoryDeleted += CategoryUnSelected;
	  categoryControl.CategoryDoubleClick += CategoryUnSelected;
	  categoryControl.BorderStyle = BorderStyle.None;
	  this.flpSelected.Controls.Add(categoryControl);

	  UpdateHeight();
	}

	/// <summary>
	/// The chip panel becomes the lowest chip bottom plus 10, or 0 with no chips, and the control
	/// ends at its bottom. For example, chips ending at 28 and 56 give a panel 66 high.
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
	  this.Height = flpSelected.Bottom;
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
	  this.Size = new Size(300, 330);
	}
  }
}
