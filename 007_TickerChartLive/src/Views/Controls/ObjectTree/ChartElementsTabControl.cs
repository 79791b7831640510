/*
 * Shows a chart's areas, their indicators and the technical drawings on them as a tree, and lets
 * the user select, configure, hide, lock, reorder and remove them from that tree. LoadData
 * rebuilds every row from the chart on each call, and AttachControls gives each row four buttons
 * that the rest of the code reads by index. The click handlers push a change into the chart and
 * then rebuild the tree. While one handler is busy, the _IsWorking flag makes rebuilds and
 * selections triggered meanwhile return at once. chartScreen must be assigned before LoadData or
 * OnLoad runs, and the nested TreeRenderer paints each row's color swatch, separator line and
 * selection border.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

using ChartControl4;
using ChartControl4.TechnicalDrawings;
using ChartControl4.GaldaTix.CustomControls;

using Common;
using Common.ServerLogger;

using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomTabControl;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.TreeView;
using FenvoVo.CustomControls.TreeView.Renderers;

using TickerChartLib;
using RalreVel.TickerDrawing.TechnicalDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.Chart;

using ObtaRia;

namespace TickerChartLive.Views.Controls.ObjectTree
{
	public class ChartElementsTabControl : CustomTabPage
	{
		#region Delegates/Events
		public delegate void InformTechnicalDrawingRemovedEventHandler(BaseObject obj, object sender);
		/// <summary>
		/// Raised by HandleRemoveSettings after a drawing row's close button deletes the drawing,
		/// with the removed drawing and this control as arguments.
		/// </summary>
		public event InformTechnicalDrawingRemovedEventHandler InformTechnicalDrawingRemoved;
		#endregion

		#region Designer Fields
		private System.ComponentModel.IContainer components = null;
		internal CustomHorizentalSeparator separatorTop;
		internal CustomTreeView treeView;
		internal CustomHorizentalSeparator separatorBottom;
		#endregion

		#region Properties
		ChartScreen _chartScreen;
		/// <summary>
		/// LoadData and every handler reach the chart through this, so it must be set before any of
		/// them runs.
		/// </summary>
		public ChartScreen chartScreen
		{
			get { return this._chartScreen; }
			set { _chartScreen = value; }
		}
		#endregion

		#region Ctor.s
		public ChartElementsTabControl()
		{
			InitializeComponent();

			//Theme Initialization
			this.BackColor = Main.CurrentTheme.TechnicalDrawingsSnapshot_BackColor;
      TitleText = TcTextTranslation.ArabizingFormText(Properties.Resources.ObjectTree, 0);

			//TreeView Initialization
			this.treeView.TreeRenderer = new TreeRenderer(this.treeView.TreeView);
			this.treeView.TreeView.AlwaysCalculateHandle = true;
			this.treeView.ChildSpacing = 1;
			this.treeView.ChildItemXShift = 12;
			// Replaces the NormalFont that InitializeComponent assigned, because this line runs
			// after it.
			this.treeView.Font = Main.CurrentTheme.SmallFont.NonResizableFont;

		}
		#endregion

		#region Loading Data
		/// <summary>
		/// Clears and rebuilds the whole tree from the chart. It adds one top-level row per area in
		/// chart order, under it one row per further indicator package, then one row per drawing on
		/// that area. Rows are new objects on every call, so callers that keep a row, as the move
		/// handlers do with SelectedNode, look it up again afterwards.
		/// </summary>
		public void LoadData()
		{
			this.treeView.Nodes.Clear();
			this.treeView.CanUserExpand = false;
			this.treeView.Nodes.Clear();

			// Holds the area row texts and the package IDs already shown; it is shared across all
			// areas, so a package ID met again, even under another area, gets no second row.
			ArrayList ar = new ArrayList();
			for (int i = 0; i < this.chartScreen.tickerChartControl.ChartWinControl1.Chart.Areas.Count; i++)
			{
				FormulaArea area = this.chartScreen.tickerChartControl.ChartWinControl1.Chart.Areas[i];
				CustomTreeNode node = new CustomTreeNode();
				// The area row is labelled with the formula of the area's first data series.
				// HandleClick pairs this same FormulaDataArray[0] with Packages[0], and the child
				// loop below starts at package 1.
				node.Text = area.FormulaDataArray[0].ParentFormula.DisplayNameWithParams;
				node.Tag = area;

				// Area rows are found by this value: LoadData and the move handlers look them up
				// with treeView.Nodes[AreaID].
				node.EqualityObject = area.AreaID;
				node.IsExpanded = true;
				node.CanUserCollaps = false;
				node.Selectable = true;
				node.Click += HandleClick;

				ar.Add(node.Text + i.ToString());

				// After this call the area row's controls are, by index, 0 settings, 1 move up, 2
				// move down and 3 close; the index checks below depend on that order.
				AttachControls(node); //Attach Controls

				// The main area's close button is hidden and disabled, so the main area can't be
				// removed from the tree.
				if (area.IsMain)
				{
					node.Controls[3].Enabled = false;
					node.Controls[3].HideContent = true;
				}

				// The first area gets no move-up button and the last no move-down; a single area
				// is both first and last, so both are hidden.
				if (i == 0)
				{
					node.Controls[1].HideContent = true;
					node.Controls[1].Enabled = false;
				}

				if ((i + 1) == this.chartScreen.tickerChartControl.ChartWinControl1.Chart.Areas.Count)
				{
					node.Controls[2].HideContent = true;
					node.Controls[2].Enabled = false;
				}

				// While replaying, the settings buttons of area and indicator rows are hidden;
				// drawing rows keep theirs.
				bool InReplayingMode = this.chartScreen.tickerChartControl.ChartWinControl1.InReplayingMode;
				if (InReplayingMode)
				{
					node.Controls[0].Enabled = false;
					node.Controls[0].HideContent = true;
				}

				node.ControlsStartPadding = this.treeView.ChildItemXShift;
				for (int j = 1; j < area.Packages.Count; j++)
				{
					FormulaData formulaData = area.Packages[j][0];

					// Zoom is matched without regard to case, frmsetting only as a lowercase
					// prefix.
					if (formulaData.ParentFormula.FullName.ToUpper() == "ZOOM" || formulaData.ParentFormula.FullName.StartsWith("frmsetting"))
					{
						continue;	//to prevent froming displaying zoom and frmsetting
					}
                  
					string formulaPackageID = area.Packages[j].FormulaPackageID;

					if (!ar.Contains(formulaPackageID))
					{
						ar.Add(formulaPackageID);

						CustomTreeNode dataNode = new CustomTreeNode();
						dataNode.Text = formulaData.ParentFormula.DisplayNameWithParams;
						dataNode.Tag = formulaData;
						// Stores the package index j, which HandleClick uses to pick the package
						// and DrawSelectedBorder uses as an index into the area's
						// FormulaDataArray.
						dataNode.EqualityObject = j;
						dataNode.Click += HandleClick;
						AttachControls(dataNode);

						node.ChildNodes.Add(dataNode);

						// Lines up the child row's controls horizontally with buttons of the area
						// row so the columns stay aligned.
						dataNode.Controls[0].AlignXWith = node.Controls[0];
						dataNode.Controls[1].AlignXWith = node.Controls[3];

						if (InReplayingMode)
						{
							dataNode.Controls[0].Enabled = false;
							dataNode.Controls[0].HideContent = true;
						}
					}
				}
				this.treeView.Nodes.Add(node);
			}

			//adding technical drawings 
			foreach (BaseObject drawingProperties in this.chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.Objects)
			{
				// Count-candles drawings are left out of the tree; only an exact type match is
				// skipped, not subclasses.
				if (drawingProperties.GetType() == typeof(CountCandlesObject))
					continue;

				CustomTreeNode node = new CustomTreeNode();
				node.Text = DrawingConfigurations.GetDrawingName(drawingProperties);
				node.Tag = drawingProperties;
				node.EqualityObject = drawingProperties;

				// A drawing whose area has no row gets no row of its own and is not shown.
				CustomTreeNode areaNode = this.treeView.Nodes[drawingProperties.Area.AreaID];
				if (areaNode != null)
				{

					node.Click += HandleClick;
					AttachControls(node);
					areaNode.ChildNodes.Add(node);

					// All four columns of a drawing row align with the same columns of its area
					// row.
					node.Controls[0].AlignXWith = areaNode.Controls[0];
					node.Controls[1].AlignXWith = areaNode.Controls[1];
					node.Controls[2].AlignXWith = areaNode.Controls[2];
					node.Controls[3].AlignXWith = areaNode.Controls[3];
				}
			}
		}
		#endregion

		#region Attaching Controls on TreeNode
		/// <summary>
		/// Adds four controls in a fixed order: settings first, then two that depend on the row's
		/// kind, then close. Area rows get move up and move down, drawings get hide and lock, and
		/// indicator rows get two disabled placeholders so their close button also sits at index 3.
		/// LoadData indexes Controls[3], so every row it builds must carry one of these three tags.
		/// </summary>
		void AttachControls(CustomTreeNode node)
		{
			#region Attaching Settings Button
			CustomTreeNodeControl cnt = new CustomTreeNodeControl();
			cnt.Image = Main.CurrentTheme.Chart_ObjectTree_Settings;
			// Settings and close keep the row itself in Tag, the middle controls keep the row's
			// object; the handlers reach the row through Parent either way.
			cnt.Tag = node;
			cnt.Click += HandleSettingsClick;
			node.Controls.Add(cnt);
			#endregion

			#region Attaching Special controls
			if (node.Tag is FormulaArea)
			{
				#region Moving Controls of Area
				CustomTreeNodeControl cntMoveUp = new CustomTreeNodeControl();
				cntMoveUp.Tag = node.Tag;
				cntMoveUp.Image = Main.CurrentTheme.Chart_ObjectTree_MoveUp;
				cntMoveUp.Click += HandleAreaMoveUpClick;
				node.Controls.Add(cntMoveUp);

				CustomTreeNodeControl cntMoveDown = new CustomTreeNodeControl();
				cntMoveDown.Tag = node.Tag;
				cntMoveDown.Image = Main.CurrentTheme.Chart_ObjectTree_MoveDown;
				cntMoveDown.Click += HandleAreaMoveDownClick;
				node.Controls.Add(cntMoveDown);
				#endregion
			}
			else if (node.Tag is BaseObject)
			{
				BaseObject to = node.Tag as BaseObject;
				CustomTreeNodeControl cntHide = new CustomTreeNodeControl();
				cntHide.Tag = node.Tag;
				cntHide.Image = Main.CurrentTheme.Chart_ObjectTree_ShowObject;
				cntHide.ImageChecked = Main.CurrentTheme.Chart_ObjectTree_HideObject;
				// Checked selects the hide image; it is set from the drawing's current state so
				// the button matches the chart at each rebuild.
				cntHide.Checked = !to.Visible;
				cntHide.Click += btnHideDrawing_Click;
				node.Controls.Add(cntHide);

				CustomTreeNodeControl cntLock = new CustomTreeNodeControl();
				cntLock.Tag = node.Tag;
				cntLock.Checked = to.IsLocked;
				cntLock.Image = Main.CurrentTheme.Chart_ObjectTree_UnLockObject;
				cntLock.ImageChecked = Main.CurrentTheme.Chart_ObjectTree_LockObject;
				cntLock.Click += btnLockDrawing_Click;
				node.Controls.Add(cntLock);

			}
			else if (node.Tag is FormulaData)
			{
				CustomTreeNodeControl dummyControl = new CustomTreeNodeControl();
				dummyControl.Tag = node.Tag;
				dummyControl.Enabled = false;
				node.Controls.Add(dummyControl);

				CustomTreeNodeControl dummyControl2 = new CustomTreeNodeControl();
				dummyControl2.Tag = node.Tag;
				dummyControl2.Enabled = false;
				node.Controls.Add(dummyControl2);
			}
			#endregion

			#region attaching close button
			cnt = new CustomTreeNodeControl();
			cnt.Tag = node;
			cnt.Image = Main.CurrentTheme.Chart_Mini_Toolbar_Close_Image;
			cnt.Click += HandleRemoveSettings;
			node.Controls.Add(cnt);
			#endregion
		}
		#endregion

		#region Cliks Handlers



		/// <summary>
		/// Toggles the drawing's visibility, repaints this control and the chart, and swaps the
		/// button image to the new state.
		/// </summary>
		public void btnHideDrawing_Click(Object sender, EventArgs e)
		{

			BaseObject obj = (sender as CustomTreeNodeControl).Parent.Tag as BaseObject;

			obj.Visible = !obj.Visible;
			Refresh();

			chartScreen.tickerChartControl.ChartNeedRedraw();

			if (obj.Visible)
			{
				(sender as CustomTreeNodeControl).Image = Main.CurrentTheme.Chart_ObjectTree_ShowObject;
			}
			else
			{
				(sender as CustomTreeNodeControl).Image = Main.CurrentTheme.Chart_ObjectTree_HideObject;
			}


			// Announces the change; if the quick properties dialog is showing this same drawing,
			// it is handed the drawing again after the change.
			chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingSettingsChangedFire(sender, e);
			if (QuickDrawingsPropertiesEditorDialog.IsShown && QuickDrawingsPropertiesEditorDialog.GlobalForm.Drawing == obj)
				QuickDrawingsPropertiesEditorDialog.GlobalForm.Drawing = obj;

		}
		/// <summary>
		/// Does the same as the hide button for the lock state, without repainting this control or
		/// the chart.
		/// </summary>
		public void btnLockDrawing_Click(Object sender, EventArgs e)
		{

			BaseObject obj = (sender as CustomTreeNodeControl).Parent.Tag as BaseObject;

			obj.IsLocked = !obj.IsLocked;

			if (obj.IsLocked)
			{
				(sender as CustomTreeNodeControl).Image = Main.CurrentTheme.Chart_ObjectTree_LockObject;
			}
			else
			{
				(sender as CustomTreeNodeControl).Image = Main.CurrentTheme.Chart_ObjectTree_UnLockObject;
			}

			chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingSettingsChangedFire(sender, e);
			if (QuickDrawingsPropertiesEditorDialog.IsShown && QuickDrawingsPropertiesEditorDialog.GlobalForm.Drawing == obj)
				QuickDrawingsPropertiesEditorDialog.GlobalForm.Drawing = obj;
		}
		private void cnt_VisibleLockChangedRequested(object sender, EventArgs e)
		{
			chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingSettingsChangedFire(sender, e);
		}

		/// <summary>
		/// Clears the selected drawing and every area's selected data, formula and index (-1
		/// meaning none), so HandleClick starts from an empty selection.
		/// </summary>
		private void DeselectCurrentData()
		{
			chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.SelectedObject = null;
			foreach (FormulaArea area in chartScreen.tickerChartControl.ChartWinControl1.Chart.Areas)
			{
				area.SelectedData = null;
				area.SelectedFormula = null;
				area.SelectedFormulaIndex = -1;
			}
		}
		/// <summary>
		/// Set while a handler rebuilds or reorders the tree. HandleClick, the settings, remove and
		/// move handlers, and the update handlers return at once while it is true, so calls
		/// arriving during that work don't start a second rebuild.
		/// </summary>
		bool _IsWorking = false;
		/// <summary>
		/// The row drawn as selected; each handler unmarks it before marking another, so only one
		/// row is marked at a time.
		/// </summary>
		CustomTreeNode SelectedNode = null;
		/// <summary>
		/// Makes the clicked row's object the chart's only selection, marks the row, then redraws
		/// chart and tree and raises the drawing-settings-changed notification. The settings and
		/// remove handlers also call it directly with the row as sender.
		/// </summary>
		void HandleClick(object sender, EventArgs e)
		{
			if (!_IsWorking)
			{

				CustomTreeNode node = sender as CustomTreeNode;
				DeselectCurrentData();

				if (node.Tag is BaseObject)
				{
					this.chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.SelectedObject = node.Tag as BaseObject;
				}
				else if (node.Tag is FormulaData)
				{
					FormulaData formulaData = node.Tag as FormulaData;
					FormulaArea selectedArea = node.Parent.Tag as FormulaArea;
					// EqualityObject holds the package index set in LoadData, and that package's
					// first data series is selected. Example: the third package in area.Packages
					// (j = 2) selects area.Packages[2][0].
					FormulaPackage package = selectedArea.Packages[(int)node.EqualityObject];
					FormulaData data = package[0]; ;
					if ((object)formulaData != null)
					{
						FormulaHitInfo info = new FormulaHitInfo();
						info.Area = selectedArea;
						info.Data = data;
						info.Formula = data.ParentFormula;
						this.chartScreen.tickerChartControl.ChartWinControl1.Chart.SetSelectedDataWhereFormulaPackageIsKnown(info, selectedArea.Packages[(int)node.EqualityObject]);
						this.chartScreen.tickerChartControl.ChartWinControl1.Chart.SelectedArea = selectedArea;
					}
				}
				else if (node.Tag is FormulaArea)
				{
					FormulaArea formula = node.Tag as FormulaArea;
					FormulaData data = formula.FormulaDataArray[0];
					if (formula != null)
					{
						FormulaHitInfo info = new FormulaHitInfo();
						info.Area = formula;
						info.Data = data;
						info.Formula = data.ParentFormula;
						// An area row selects its first data series together with package 0.
						this.chartScreen.tickerChartControl.ChartWinControl1.Chart.SetSelectedDataWhereFormulaPackageIsKnown(info, formula.Packages[0]);
						this.chartScreen.tickerChartControl.ChartWinControl1.Chart.SelectedArea = formula;
					}
				}

				if (this.SelectedNode != null)
					this.SelectedNode.Selected = false;

				node.Selected = true;
				this.SelectedNode = node;

				chartScreen.tickerChartControl.ChartNeedRedraw();
				this.treeView.TreeView.Refresh();
				chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingSettingsChangedFire(sender, e);
			}
		}
		/// <summary>
		/// Selects the row first, then opens the properties form. For area and indicator rows the
		/// tree is rebuilt after the form, with _IsWorking set so update handlers that run in the
		/// meantime return at once; drawing rows are not rebuilt here.
		/// </summary>
		void HandleSettingsClick(object sender, EventArgs e)
		{
			if (!this._IsWorking)
			{
				CustomTreeNode node = (sender as CustomTreeNodeControl).Parent;
				try
				{
					DrawingUtils.beginUpdate(treeView);
					HandleClick(node, e);
					if (node.Tag is BaseObject)
					{
						chartScreen.tickerChartControl.TickerChartControl_Indicators.ShowPropertiesForm(false);
					}
					else
					{
						this._IsWorking = true;
						chartScreen.tickerChartControl.TickerChartControl_Indicators.ShowPropertiesForm(false);
						LoadData();
						this.treeView.TreeView.Refresh();
						this._IsWorking = false;
					}
				}
				catch (Exception ex)
				{
					ServerLogger.Instance.LogError(ex);
				}
				finally
				{
					DrawingUtils.endUpdate(treeView);
					this.treeView.TreeView.Refresh();
				}
			}
		}
		/// <summary>
		/// Removes the row's object from the chart and rebuilds the tree, keeping the scroll
		/// position close to where it was.
		/// </summary>
		void HandleRemoveSettings(object sender, EventArgs e)
		{
			try
			{
				if (this._IsWorking)
					return;

				int oldVScroll = treeView.ContentContainer.VerticalScroll.Value;
				CustomTreeNode node = (sender as CustomTreeNodeControl).Parent;
				// HandleClick must run before _IsWorking is set, since it does nothing while the
				// flag is true; it makes this row's object the chart's selection when the removal
				// calls below run.
				HandleClick(node, e);

				DrawingUtils.beginUpdate(treeView);
				this._IsWorking = true;
				try
				{
				if (node.Tag is BaseObject)
				{
					chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.DeleteCurrentTechnicalDrawing();
					if (InformTechnicalDrawingRemoved != null)
						InformTechnicalDrawingRemoved(node.Tag as BaseObject, this);
				}
				else if (node.Tag is FormulaData || node.Tag is FormulaArea)
				{
					// Area rows and indicator rows both go through the selected-series removal.
					chartScreen.tickerChartControl.TickerChartControl_Indicators.RemoveSelectedSeries();
				}
				LoadData();

				// Scrolls up by the removed row's height, but not below the minimum. Example: a
				// scroll of 120 and a row height of 20 give 100; a scroll of 10 gives max(-10,
				// MinValue).
				treeView.ContentContainer.VerticalScroll.Value = Math.Max(oldVScroll - node.Height, treeView.VerticalScroll.MinValue);
				}
				finally
				{
					DrawingUtils.endUpdate(treeView);
					this._IsWorking = false;
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		/// <summary>
		/// Moves the area one place up in the chart, rebuilds, selects the area's new row and keeps
		/// the row within reach of the pointer. Does nothing for the first area.
		/// </summary>
		void HandleAreaMoveUpClick(object sender, EventArgs e)
		{
			if (this._IsWorking)
				return;

			CustomTreeNode node = (sender as CustomTreeNodeControl).Parent;
			int selectedIndex = this.treeView.Nodes.IndexOf(node);
			FormulaArea area = node.Tag as FormulaArea;
			int areaIndex = this.chartScreen.tickerChartControl.ChartWinControl1.Chart.Areas.IndexOf(area);

			if (areaIndex == 0)
				return;

			this._IsWorking = true;
			// Y of the row's move-up button before the move, compared after the rebuild to find
			// how far the row shifted.
			int oldPos = node.Controls[1].ClientRectangle.Y;

			DrawingUtils.beginUpdate(treeView.TreeView);
			this.chartScreen.tickerChartControl.TickerChartControl_Indicators.MoveArea(area, areaIndex - 1);
			this.LoadData();
			areaIndex = this.chartScreen.tickerChartControl.ChartWinControl1.Chart.Areas.IndexOf(area);

			// LoadData replaced every row, so the area's row is looked up again by its ID.
			node = this.treeView.Nodes[area.AreaID];
			if (this.SelectedNode != null)
				this.SelectedNode.Selected = false;
			node.Selected = true;
			this.SelectedNode = node;

			// Layout is recalculated so the new row's ClientRectangle is current before newPos is
			// read.
			this.treeView.ReCalculate();

			DrawingUtils.endUpdate(treeView.TreeView);

			int newPos = node.Controls[1].ClientRectangle.Y;

			// If the row is now above the visible top, the view scrolls up by one row; otherwise
			// the pointer moves with the row so it stays on the same button. Example: oldPos 200
			// and newPos 170 move the cursor up 30 pixels.
			if (node.ClientRectangle.Y < this.treeView.VerticalScroll.Value)
				this.treeView.VerticalScroll.Value -= node.Height;
			else
				Cursor.Position = new Point(Cursor.Position.X, Cursor.Position.Y - (oldPos - newPos));

			this._IsWorking = false;
		}
		void InvalidateRequested(object sender, EventArgs e)
		{
			chartScreen.tickerChartControl.ChartNeedRedraw();
		}
		/// <summary>
		/// Mirrors the move-up handler in the other direction and does nothing for the last area.
		/// </summary>
		void HandleAreaMoveDownClick(object sender, EventArgs e)
		{
			if (this._IsWorking)
				return;

			CustomTreeNode node = (sender as CustomTreeNodeControl).Parent;
			node.Selected = false;
			int selectedIndex = this.treeView.Nodes.IndexOf(node);
			FormulaArea area = node.Tag as FormulaArea;
			int areaIndex = this.chartScreen.tickerChartControl.ChartWinControl1.Chart.Areas.IndexOf(area);

			if (areaIndex + 1 >= this.chartScreen.tickerChartControl.ChartWinControl1.Chart.Areas.Count)
				return;

			this._IsWorking = true;
			int oldPos = node.Controls[1].ClientRectangle.Y;
			DrawingUtils.beginUpdate(treeView.TreeView);
			this.chartScreen.tickerChartControl.TickerChartControl_Indicators.MoveArea(area, areaIndex + 1);
			this.LoadData();
			areaIndex = this.chartScreen.tickerChartControl.ChartWinControl1.Chart.Areas.IndexOf(area);

			node = this.treeView.Nodes[area.AreaID];
			if (this.SelectedNode != null)
				this.SelectedNode.Selected = false;
			node.Selected = true;
			this.SelectedNode = node;

			this.treeView.ReCalculate();

			DrawingUtils.endUpdate(treeView.TreeView);

			int newPos = node.Controls[1].ClientRectangle.Y;

			// If the row's bottom now lies below this control's height, the view scrolls down one
			// row; otherwise the pointer moves down by the shift, e.g. oldPos 150 and newPos 180
			// move it 30 pixels down.
			if ((node.ClientRectangle.Y + node.Height - this.treeView.VerticalScroll.Value) > this.Height)
				this.treeView.VerticalScroll.Value += node.Height;
			else
				Cursor.Position = new Point(Cursor.Position.X, Cursor.Position.Y + (newPos - oldPos));

			this._IsWorking = false;
		}
		#endregion

		#region ChartScreen Related Events
		/// <summary>
		/// Rebuilds the tree with painting suspended unless a handler is already working; the tree
		/// is repainted even if LoadData throws.
		/// </summary>
		void IndicatorUpdated(object o, string e)
		{
			if (this._IsWorking)
				return;

			try
			{
				DrawingUtils.beginUpdate(treeView);
				LoadData();

			}
			finally
			{
				DrawingUtils.endUpdate(treeView);
				this.treeView.Refresh();
			}
		}
		/// <summary>
		/// Runs the same rebuild for each TechnicalDrawingUpdated event while it is subscribed
		/// through OnLoad.
		/// </summary>
		void UpdateNeeded(BaseObject obj)
		{
			if (this._IsWorking)
				return;

			try
			{
				DrawingUtils.beginUpdate(treeView);
				LoadData();
			}
			finally
			{
				DrawingUtils.endUpdate(treeView);
				this.treeView.Refresh();
			}
		}
		/// <summary>
		/// Each OnLoad call should be matched by OnClosed; calling it twice subscribes twice, and
		/// every update then rebuilds the tree twice.
		/// </summary>
		public void OnLoad()
		{
			this.chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawingUpdated += UpdateNeeded;
		}
		public void OnClosed()
		{
			this.chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawingUpdated -= UpdateNeeded;
		}

		public void OnRemoveTechnicalDrawing(BaseObject obj)
		{
		}

		public void AfterMdiDataUpdated(object sender, EventArgs e)
		{
		}
		#endregion

		#region Designer
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the tree filling the page and the two separators; the SetChildIndex calls leave
		/// separatorBottom at index 0, then treeView, then separatorTop.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.separatorTop = new CustomHorizentalSeparator();
			this.treeView = new CustomTreeView();
			this.separatorBottom = new CustomHorizentalSeparator();
			this.SuspendLayout();
			// 
			// separatorTop
			// 
			this.separatorTop.Location = new Point(11, 40);
			this.separatorTop.Name = "separatorTop";
			this.separatorTop.Size = new Size(425, 1);
			this.separatorTop.TabIndex = 5;
			// 
			// treeView
			// 
			this.treeView.BackColor = Color.Transparent;
			this.treeView.Location = new Point(0, 0);
			this.treeView.Name = "treeView";
			this.treeView.Dock = DockStyle.Fill;
			this.treeView.TabIndex = 6;
			this.treeView.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
			// 
			// separatorBottom
			// 
			this.separatorBottom.Location = new Point(8, 495);
			this.separatorBottom.Name = "separatorBottom";
			this.separatorBottom.Size = new Size(425, 1);
			this.separatorBottom.TabIndex = 6;
			// 
			// ChartElementsTabControl
			// 
			this.Dock = DockStyle.Fill;
			this.Controls.Add(this.separatorBottom);
			this.Controls.Add(this.treeView);
			this.Controls.Add(this.separatorTop);
			this.MaximumSize = new Size(1920, 1040);
			this.Name = "ChartElementsTabControl";
			this.Text = "ChartElementsTabControl";
			this.Controls.SetChildIndex(this.separatorTop, 0);
			this.Controls.SetChildIndex(this.treeView, 0);
			this.Controls.SetChildIndex(this.separatorBottom, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Paints rows in the object tree's style: a color swatch in the expand area, a bottom
		/// separator line, a connector arrow for nested rows and a colored border only on the
		/// selected row.
		/// </summary>
		public class TreeRenderer : WinExpTreeRenderer
		{
			public TreeRenderer(FenvoVo.CustomControls.TreeView.TreeView treeView)
				: base(treeView)
			{

			}
			/// <summary>
			/// Fills the expand area with the row's color. That is the main area's up-bar brush,
			/// another area's first-series up color, a series' up color, or a drawing's Pen color
			/// when its type has a Pen property, else the theme default. The rectangle is inset by
			/// 1 pixel on the left and top.
			/// </summary>
			protected override void DrawExpandArea(Graphics g, CustomTreeNode node)
			{
				Color clr = Color.Empty;
				if (node.Tag is FormulaArea)
				{

					FormulaArea area = node.Tag as FormulaArea;
					if (area.IsMain)
					{
						clr = area.UpBarSettings.BrushColor;
					}
					else
					{
						clr = area.FormulaDataArray[0].FormulaUpColor;
					}
				}
				else if (node.Tag is FormulaData)
				{
					clr = (node.Tag as FormulaData).FormulaUpColor;
				}
				else if (node.Tag is BaseObject)
				{
					clr = Main.CurrentTheme.ChartDrawings_DefaultColor;
					PropertyInfo prop = node.Tag.GetType().GetProperty("Pen");
					if (prop != null)
						clr = ((PenMapper)prop.GetValue(node.Tag, null)).Color;
				}
				using (SolidBrush sb = new SolidBrush(clr))
					g.FillRectangle(sb, new RectangleF(node.ExpandRegionRect.X + 1, node.ExpandRegionRect.Y + 1,
															node.ExpandRegionRect.Width - 2, node.ExpandRegionRect.Height - 1));

			}
			/// <summary>
			/// Draws a line along the row's last pixel row, stopping ExpandHandleWidth + 2 pixels
			/// short of the right edge.
			/// </summary>
			private void DrawSeperator(Graphics g, CustomTreeNode node)
			{
				using (Pen pen = new Pen(Main.CurrentTheme.VerticalSeparator_BackColor))
					g.DrawLine(pen, node.ClientRectangle.X,
								node.ClientRectangle.Y + node.ClientRectangle.Height - 1,
								node.ClientRectangle.X + node.ClientRectangle.Width - node.ExpandHandleWidth - 2,
								node.ClientRectangle.Y + node.ClientRectangle.Height - 1);
			}
			public override void RenderNode(Graphics g, CustomTreeNode node)
			{
				base.RenderNode(g, node);

				DrawSeperator(g, node);

				#region Drawing Expanded Handle
				// Only rows whose parent has a parent get the arrow. It runs from the parent's
				// left edge to one pixel before the expand area and is 60% of the row high,
				// starting h/2 below the row top: a 20-pixel row gives h = 12, drawn from 6 to 18.
				// Right-to-left rows run from just after the expand area to the parent's right
				// edge.
				if (node.Parent != null && node.Parent.Parent != null)
				{
					//Find Proper Size
					int x = node.Parent.ClientRectangle.X, w = node.ExpandRegionRect.X - x - 1, h = (int)(node.ClientRectangle.Height * 0.6f);
					if (node.IsRightToLeft)
					{
						x = node.ExpandRegionRect.X + node.ExpandRegionRect.Width + 1;
						w = (node.Parent.ClientRectangle.X + node.Parent.ClientRectangle.Width) - x;
					}
					DrawArrow(g, node, new Rectangle(x, node.ClientRectangle.Y + h / 2, w, h), this.ExpandedHandleColor, this.ExpandedHandleColor);
				}
				#endregion
			}

			/// <summary>
			/// Left empty so that selection shows only as a border.
			/// </summary>
			protected override void DrawSelectedBackground(Graphics g, CustomTreeNode node)
			{
			}
			/// <summary>
			/// Border color follows the same rules as DrawExpandArea, except that a series row
			/// takes the parent area's FormulaDataArray entry at its package index.
			/// </summary>
			protected override void DrawSelectedBorder(Graphics g, CustomTreeNode node)
			{
				Color clr = Color.Empty;
				if (node.Tag is FormulaArea)
				{
					FormulaArea area = node.Tag as FormulaArea;

					if (area.IsMain)
					{
						clr = area.UpBarSettings.BrushColor;
					}
					else
					{
						clr = area.FormulaDataArray[0].FormulaUpColor;
					}
				}
				else if (node.Tag is FormulaData)
				{
					clr = (node.Parent.Tag as FormulaArea).FormulaDataArray[(int)node.EqualityObject].FormulaUpColor;
				}
				else if (node.Tag is BaseObject)
				{
					clr = Main.CurrentTheme.ChartDrawings_DefaultColor;
					PropertyInfo prop = node.Tag.GetType().GetProperty("Pen");
					if (prop != null)
						clr = ((PenMapper)prop.GetValue(node.Tag, null)).Color;

				}
				using (Pen b = new Pen(clr))
				{
					DrawingUtils.DrawActualRect(g, node.ClientRectangle, b);
				}

			}
			/// <summary>
			/// Hovering draws a border only on the selected row, so hover over any other row shows
			/// nothing.
			/// </summary>
			protected override void DrawHoverBorder(Graphics g, CustomTreeNode node)
			{
				if (node.Selected)
					DrawSelectedBorder(g, node);
			}

			protected override void DrawFocusedBorder(Graphics g, CustomTreeNode node)
			{
			}

			protected override void DrawHoverBackground(Graphics g, CustomTreeNode node)
			{
			}
		}
	}
}
