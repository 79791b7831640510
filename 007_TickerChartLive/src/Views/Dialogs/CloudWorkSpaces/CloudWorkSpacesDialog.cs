/*
 * Modal dialog that lists the user's cloud workspaces under two tabs, personal and shared-to-me,
 * shown either as two-column thumbnail previews or as a sortable grid. The constructor builds
 * every control in code; OnLoad then selects the personal tab and asks WorkSpaceOnCloudService to
 * refresh its list, and the refresh callback, like every later change of tab, filter, order or
 * view, goes through FillWorkSpaces, which clears the viewer panel and rebuilds it from the
 * service's list. Filter state lives in the Tag of the two filter toolbar items and in the
 * Selected flags of the two tab controls, and both view builders read it with the same checks.
 * Open, share, edit and delete actions, from a preview card or the grid's context menu, open
 * further modal dialogs and refill the viewer when they report a change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomGridControl;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;
using FenvoVo.MovableToolbar;
using FenvoVo.ToolTips;
using TickerChartLive.Loaders.CloudWorkSpace;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.CloudWorkSpaces;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.CloudWorkSpaces;
using TickerChartLive.Views.ToolTips.CloudWorkSpace;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;

namespace TickerChartLive.Views.Dialogs.CloudWorkSpaces
{
	public partial class CloudWorkSpacesDialog : CustomForm
{
		#region Fields

		/// <summary>
		/// True from construction until OnLoad has started the first refresh; while it is set,
		/// cmboOrderBy_SelectedIndexChanged skips logging, so the selection FillComboOrderBy makes
		/// in the constructor is not reported as a user change.
		/// </summary>
		private bool m_IsCreatingDesigner;

		private CustomPanel customCloudWorkSpacesTypePanel;
		private CustomLabel lblCloudWorkSpacesType;
		private CloudWorkSpaceTypeControl cwtPersonalWorkSpaces;
		private CloudWorkSpaceTypeControl cwtSharedWorkSpaces;
		private CustomLabel lblCloudWorkSpacesActions;
		private CustomTextButton btnMyPublicProfile;
		private CustomTextButton btnSharedWorkSpacesCenter;

		private CustomPanel customWorkSpacesContainerPanel;

		private CustomPanel customWorkSpacesGridContainerPanel;

		private CustomPanel customManageContainerPanel;

		private FlatAutoHideToolbarItem btnSortby;

		private CustomComboBox cmboOrderBy;
		private WorkSpaceViewSelectorControl workSpaceViewSelectorControl;
		private CustomPanel pnlWorkSpacesViewer;
		private CloudWorkSpaceTypeMapControl m_MapControl;
		private CustomLoadingPanel pnlLoading;

		private CustomToolbar cloudWorkSpaceFilterToolbar;
		private FlatToolbarItem filterWorkSpacesType;
		private FlatToolbarItem filterAuthors;

		private Bitmap m_ImageBitmap_cwsListViewer_Arrow;

		/// <summary>
		/// Tracks whether the workspace-name tooltip is shown for a Title cell's arrow area, so the
		/// grid mouse handlers show it once on entry and hide it once on exit instead of on every
		/// move.
		/// </summary>
		private bool m_IsCellHovering;

		/// <summary>
		/// Per-row "Open" buttons for the grid view, keyed by row Key, which is the workspace Name;
		/// cleared and rebuilt on each grid fill and looked up by the draw, mouse-down and hover
		/// handlers. Dictionary.Add throws on a repeated key, so two listed workspaces with the
		/// same Name make the grid fill throw.
		/// </summary>
		private Dictionary<string, CustomGridButton> gridRowsButtons = new Dictionary<string, CustomGridButton>();


		/// <summary>
		/// Set by a header click on the column already sorted descending; the next
		/// BeforeContentsSorted consumes it to drop grid sorting and restore the service's list
		/// order.
		/// </summary>
		private bool m_ResetSorting;

		/// <summary>
		/// Recreated on every grid fill and attached to the new grid; the item fields are kept so
		/// ContextMenuOnOpening can hide the editing actions on the shared tab.
		/// </summary>
		private InternalFlatContextMenu m_ContextMenu;
		private FlatContextMenuSubItem containerOpen;
		private FlatContextMenuSubItem containerShare;
		private FlatContextMenuSubItem containerEdit;
		private FlatMenuStripSeparator containerSeparator;
		private FlatContextMenuSubItem containerDelete;

		private IContainer components;

		#endregion

		#region Construction

		/// <summary>
		/// Order matters: InitializeComponent sets the client size that InitDesigner uses for every
		/// size and position, BuildFilterToolbar needs customManageContainerPanel from
		/// InitDesigner, SetControlsText needs the labels and buttons to exist, and UpdateLayout
		/// may mirror positions only after all of them are set.
		/// </summary>
		public CloudWorkSpacesDialog ()
		{
			m_IsCreatingDesigner = true;

			// The cast to Bitmap throws InvalidCastException if the theme supplies another Image
			// type; this bitmap is the arrow drawn in, and hit-tested against, each grid Title
			// cell.
			ImageBitmap_cwsListViewer_Arrow = (Bitmap)ObtaRia.Main.CurrentTheme.MarketWatch_InstantDetailedQuote;

			InitializeComponent();

			InitDesigner();

			BuildFilterToolbar();

			IsResizable = false;
			ShowMaxButton = false;
			ShowMinButton = false;
			
			SetControlsDirection();
			SetControlsText();

			// Mirrors positions for Arabic only; the filter toolbar is not in UpdateLayout's list
			// and uses its own RightToLeft setting instead.
			UpdateLayout();
			
			// Selecting index 0 here can raise the combo's change event, which builds the viewer
			// once before the dialog loads; m_IsCreatingDesigner is still true, so that pass is
			// not logged.
			FillComboOrderBy ();

			// Data loading starts only in OnLoad.
			Load += OnLoad;
		}

		#endregion

		#region Private Methods
		/// <summary>
		/// Builds two columns: on the left a type panel holding the tab header, the two tab
		/// controls, the actions header and the two action buttons; on the right a container with
		/// the filter toolbar strip above a grid container holding the sort icon, order combo, view
		/// selector, viewer panel and a loading overlay; and a map strip below the right column.
		/// All coordinates here are left-to-right; UpdateLayout flips them for Arabic.
		/// </summary>
		private void InitDesigner ()
		{
			//Form
			SetFormBackColor(ObtaRia.Main.CurrentTheme.CustomDialogBox_BodyBackColor);

			customCloudWorkSpacesTypePanel = new CustomPanel
				{
					Location = new System.Drawing.Point(15, 45),
					BorderStyle = BorderStyle.FixedSingle,
					TabIndex = 0,
					BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor,
				};
			// Height runs down to a 15-pixel bottom margin; with the 45-pixel top this is Height -
			// 60.
			customCloudWorkSpacesTypePanel.Size = new System.Drawing.Size(220, Height - (customCloudWorkSpacesTypePanel.Location.Y + 15));

			lblCloudWorkSpacesType = new CustomLabel
				{
					TabStop = false,
					NonResizableFont = true,
					TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
					FontMapper = ObtaRia.Main.CurrentTheme.LargeBoldFont,
					Padding = new Padding(10, 0, 10, 0),
				};

			// Arabic starts at x = 0 because UpdateLayout turns it into 220 - 221 - 0 = -1, the
			// same -1 offset used here for left-to-right, so in both directions the label, one
			// pixel wider than its panel, overhangs it by one pixel on the side where it starts.
			if (GlobalFlags.IsArabic)
			{
				lblCloudWorkSpacesType.Location = new System.Drawing.Point(0, -1);
			}
			else
			{
				lblCloudWorkSpacesType.Location = new System.Drawing.Point(-1, -1);
			}
			lblCloudWorkSpacesType.Size = new System.Drawing.Size(customCloudWorkSpacesTypePanel.Width + 1, 35);
			lblCloudWorkSpacesType.BorderStyle = BorderStyle.FixedSingle;
			lblCloudWorkSpacesType.BackColor = ObtaRia.Main.CurrentTheme.CustomDialogBox_BodyBackColor;
			lblCloudWorkSpacesType.LabelForeColor = ObtaRia.Main.CurrentTheme.LabelsForeColor;

			// Stacked 20 pixels below the header label; the shared tab control below copies this
			// control's size so both tabs line up.
			cwtPersonalWorkSpaces = new CloudWorkSpaceTypeControl
				{
					Location = new System.Drawing.Point(9, lblCloudWorkSpacesType.Bottom + 20),
					Icon = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_PersonalWorkSpaces,
					Title = TextTranslationService.WorkSpacesListTabTitle,
					Description = TextTranslationService.WorkSpacesListTabDescription,
					TabIndex = 0
				};
			cwtPersonalWorkSpaces.Clicked += cwtPersonalWorkSpaces_Click;

			cwtSharedWorkSpaces = new CloudWorkSpaceTypeControl
				{
					Location = new System.Drawing.Point(9, cwtPersonalWorkSpaces.Bottom + 20),
					Size = cwtPersonalWorkSpaces.Size,
					Icon = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_SharedWorkSpaces,
					Title = TextTranslationService.SharedWorkSpacesListTabTitle,
					Description = TextTranslationService.SharedWorkSpacesListTabDescription,
					TabIndex = 1
				};
			cwtSharedWorkSpaces.Clicked += cwtSharedWorkSpaces_Click;

			//CloudWorkSpacesActions
			lblCloudWorkSpacesActions = new CustomLabel
				{
					TabStop = false,
					NonResizableFont = true,
					TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
					FontMapper = ObtaRia.Main.CurrentTheme.LargeBoldFont,
					Padding = new Padding(10, 0, 10, 0),
				};

			// Same 0 / -1 offset as the type header, for the same mirroring reason; y = 380 is a
			// fixed position inside the panel, not derived from the tab controls above it.
			if (GlobalFlags.IsArabic)
			{
				lblCloudWorkSpacesActions.Location = new System.Drawing.Point(0, 380);
			}
			else
			{
				lblCloudWorkSpacesActions.Location = new System.Drawing.Point(-1, 380);
			}
			lblCloudWorkSpacesActions.Size = new System.Drawing.Size(customCloudWorkSpacesTypePanel.Width + 1, 35);
			lblCloudWorkSpacesActions.BorderStyle = BorderStyle.FixedSingle;
			lblCloudWorkSpacesActions.BackColor = ObtaRia.Main.CurrentTheme.CustomDialogBox_BodyBackColor;
			lblCloudWorkSpacesActions.LabelForeColor = ObtaRia.Main.CurrentTheme.LabelsForeColor;
			
			btnMyPublicProfile = new CustomTextButton
				{
					ButtonImage = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_PersonalInfo,
					ButtonImageHover = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_PersonalInfo,
					ButtonText = null,
					Location = new System.Drawing.Point(13, lblCloudWorkSpacesActions.Bottom + 20),
					AutoSize =true,
					BackColor = Color.Transparent,
					Anchor = (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))),
					TabIndex = 2,
					ButtonFont = ObtaRia.Main.CurrentTheme.NormalBoldFont,
					NonResizableFont = true,
					ButtonForeColorHover = ObtaRia.Main.CurrentTheme.TextButton_ButtonForeColor,
					ButtonForeColor = ObtaRia.Main.CurrentTheme.LabelsForeColor,
				};
			// Width keeps the 13-pixel inset on both sides less 2 pixels: with the 220-pixel
			// panel, 220 - (26 - 2) = 196.
			btnMyPublicProfile.Size = new System.Drawing.Size(customCloudWorkSpacesTypePanel.Width - (btnMyPublicProfile.Location.X*2 - 2), 26);
			btnMyPublicProfile.ButtonMouseDown += btnMyPublicProfile_LinkClicked;

			// Hidden at start; FillWorkSpaces shows it only when the service reports that the user
			// has a shared workspace.
			btnSharedWorkSpacesCenter = new CustomTextButton
				{
					ButtonImage = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_SharedList,
					ButtonImageHover = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_SharedList,
					ButtonText = null,
					Location = new System.Drawing.Point(13, btnMyPublicProfile.Bottom + 20),
					AutoSize =true,
					TabIndex = 3,
					BackColor = Color.Transparent,
					Anchor = (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))),
					ButtonFont = ObtaRia.Main.CurrentTheme.NormalBoldFont,
					NonResizableFont = true,
					ButtonForeColorHover = ObtaRia.Main.CurrentTheme.TextButton_ButtonForeColor,
					ButtonForeColor = ObtaRia.Main.CurrentTheme.LabelsForeColor,
					Visible = false,
				};
			btnSharedWorkSpacesCenter.Size = new System.Drawing.Size(customCloudWorkSpacesTypePanel.Width - (btnSharedWorkSpacesCenter.Location.X*2 - 2), 26);
			btnSharedWorkSpacesCenter.ButtonMouseDown += btnSharedWorkSpacesCenter_LinkClicked;

			//Add to Controls
			customCloudWorkSpacesTypePanel.Controls.Add(lblCloudWorkSpacesType);
			customCloudWorkSpacesTypePanel.Controls.Add(cwtPersonalWorkSpaces);
			customCloudWorkSpacesTypePanel.Controls.Add(cwtSharedWorkSpaces);
			customCloudWorkSpacesTypePanel.Controls.Add(lblCloudWorkSpacesActions);
			customCloudWorkSpacesTypePanel.Controls.Add(btnMyPublicProfile);
			customCloudWorkSpacesTypePanel.Controls.Add(btnSharedWorkSpacesCenter);
			Controls.Add(customCloudWorkSpacesTypePanel);

			// Starts 5 pixels right of the type panel, at x = 15 + 220 + 5 = 240.
			customWorkSpacesContainerPanel = new CustomPanel
			{
				Location = new System.Drawing.Point(customCloudWorkSpacesTypePanel.Right + 5, 45),
				BackColor = Color.Transparent,
				BorderStyle = BorderStyle.None,
				TabIndex = 1,
			};
			// Width reaches a 15-pixel right margin, Width - 255 with x = 240; height is 22 pixels
			// less than the type panel to leave room for the 17-pixel map strip placed 7 pixels
			// below it.
			customWorkSpacesContainerPanel.Size = new System.Drawing.Size(Width - (customWorkSpacesContainerPanel.Left + 15), customCloudWorkSpacesTypePanel.Height - 22);
			
			// Strip at the top of the right column that BuildFilterToolbar fills with the filter
			// toolbar.
			customManageContainerPanel = new CustomPanel
				{
					Location = new System.Drawing.Point(0, 0),
					Size = new System.Drawing.Size(customWorkSpacesContainerPanel.Width, 35),
					BorderStyle = BorderStyle.FixedSingle,
					TabIndex = 0,
				};
			customManageContainerPanel.ContentContainer.BackColor = Color.Transparent;

			customWorkSpacesGridContainerPanel = new CustomPanel
				{
					Location = new System.Drawing.Point(0, customManageContainerPanel.Bottom + 10),
					BackColor = Color.Transparent,
					BorderStyle = BorderStyle.None,
					TabIndex = 1,
				};
			// Sits 10 pixels below the 35-pixel strip, at y = 45, and takes the rest of the
			// container's height.
			customWorkSpacesGridContainerPanel.Size = new System.Drawing.Size(customWorkSpacesContainerPanel.Width, customWorkSpacesContainerPanel.Height - customWorkSpacesGridContainerPanel.Top);

			btnSortby = new FlatAutoHideToolbarItem
				{
					Location = new System.Drawing.Point(0, 6),
					Size = new System.Drawing.Size(24, 24),
					ItemText = "",
					ItemImage = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_Sorting,
					BackColor = Color.Transparent,
					Selectable = false,
					ItemToolTip = TextTranslationService.WorkSpacesViewerOperation_OrderBy_ToolTip,
					ToolTipAboveItem = true
				};

			// Placed 10 pixels right of the sort icon; its items come from FillComboOrderBy at the
			// end of construction, and index 1 selects download-count order in
			// FillWorkSpaces_ThumbnailsView.
			cmboOrderBy = new CustomComboBox (null)
				{
					BackColor = Color.Transparent,
					Location = new System.Drawing.Point(btnSortby.Right + 10, 5),
					SelectedIndex = -1,
					SelectedItem = null,
					Size = new System.Drawing.Size(105, 25),
					NonResizableFont = true,
					TabIndex=0
				};
			cmboOrderBy.ComboBox_SelectedIndexChanged += cmboOrderBy_SelectedIndexChanged;

			workSpaceViewSelectorControl = new WorkSpaceViewSelectorControl
				{
					TabIndex = 1,
					ViewType = ViewType.ThumbnailView,
				};
			// Right-aligned inside the grid container, using the selector's own default width.
			workSpaceViewSelectorControl.Location = new System.Drawing.Point(customWorkSpacesGridContainerPanel.Width - workSpaceViewSelectorControl.Width, 5);

			workSpaceViewSelectorControl.SelectedViewChanged += SelectedViewChanged;

			//PreviewControlsContainer
			pnlWorkSpacesViewer = new CustomPanel
				{
					Location = new System.Drawing.Point(0, cmboOrderBy.Bottom + 5),
					BorderStyle = BorderStyle.FixedSingle,
					TabIndex = 3,
					BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor,
				};
			// Below the combo row, at y = 5 + 25 + 5 = 35 with the combo's set height, down to the
			// bottom of the grid container; each view rebuild replaces its child controls.
			pnlWorkSpacesViewer.Size = new System.Drawing.Size(customWorkSpacesGridContainerPanel.Width, customWorkSpacesGridContainerPanel.Height - pnlWorkSpacesViewer.Top);
			// Leaving the viewer area clears the hover state of every thumbnail preview inside it.
			pnlWorkSpacesViewer.ContentContainer.MouseLeave += pnlWorkSpacesViewer_MouseLeave;

			m_MapControl = new CloudWorkSpaceTypeMapControl
				{
					Location = new System.Drawing.Point(customWorkSpacesContainerPanel.Location.X, customWorkSpacesContainerPanel.Bottom + 7),
					Size = new System.Drawing.Size(customWorkSpacesContainerPanel.Width, 17),
				};

			// Docked over the whole grid container and added after the viewer; ShowLoadingImage
			// and HideLoadingImage toggle it around each refresh.
			pnlLoading = new CustomLoadingPanel
				{
					Location = new System.Drawing.Point(0, 0),
					Dock = DockStyle.Fill,
					TabStop = false,
				};

			customWorkSpacesContainerPanel.Controls.Add(customManageContainerPanel);

			customWorkSpacesGridContainerPanel.Controls.Add(btnSortby);
			customWorkSpacesGridContainerPanel.Controls.Add(cmboOrderBy);
			customWorkSpacesGridContainerPanel.Controls.Add(workSpaceViewSelectorControl);
			customWorkSpacesGridContainerPanel.Controls.Add(pnlWorkSpacesViewer);
			customWorkSpacesGridContainerPanel.Controls.Add(pnlLoading);

			//Add to Controls
			customWorkSpacesContainerPanel.Controls.Add(customWorkSpacesGridContainerPanel);

			//Add to Controls
			Controls.Add(customWorkSpacesContainerPanel);

			Controls.Add(m_MapControl);
		}

		/// <summary>
		/// Builds the toolbar inside customManageContainerPanel, so it must run after InitDesigner;
		/// for Arabic it relies on RightToLeft rather than on UpdateLayout. The type filter's
		/// sub-item tags "All", "AccessType_Him" and "AccessType_All" are the exact strings that
		/// FilterToolbar_WorkspacesType_Click and both fill methods compare against.
		/// </summary>
		private void BuildFilterToolbar ()
		{
			cloudWorkSpaceFilterToolbar = new CustomToolbar();
			cloudWorkSpaceFilterToolbar.BackColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_BackColor;
			cloudWorkSpaceFilterToolbar.Overflow_R_Icon = ObtaRia.Main.CurrentTheme.Toolbar_Overflow_Right_Image;
			cloudWorkSpaceFilterToolbar.Overflow_L_Icon = ObtaRia.Main.CurrentTheme.Toolbar_Overflow_Left_Image;
			cloudWorkSpaceFilterToolbar.Dock = DockStyle.None;
			cloudWorkSpaceFilterToolbar.Location = new System.Drawing.Point(5, 2);
			cloudWorkSpaceFilterToolbar.Size = new System.Drawing.Size(customManageContainerPanel.Width - 10, 30);
			customManageContainerPanel.Controls.Add(cloudWorkSpaceFilterToolbar);
			if (GlobalFlags.IsArabic)
			{
				cloudWorkSpaceFilterToolbar.RightToLeft = RightToLeft.Yes;
			}

			filterWorkSpacesType = cloudWorkSpaceFilterToolbar.AddMenuItem(TextTranslationService.WorkSpacesViewerOperation_Filter_ToolTip, null, ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Unselected, "All", null);
			filterWorkSpacesType.AddToolbarSubItem(TextTranslationService.WorkSpacesViewerOperation_Filter_Both, "All", FilterToolbar_WorkspacesType_Click, null);

			filterWorkSpacesType.AddSeparator();

			filterWorkSpacesType.AddToolbarSubItem(TextTranslationService.WorkSpacesViewerOperation_Filter_Personal, "AccessType_Him", FilterToolbar_WorkspacesType_Click, null);
			filterWorkSpacesType.AddToolbarSubItem(TextTranslationService.WorkSpacesViewerOperation_Filter_Public, "AccessType_All", FilterToolbar_WorkspacesType_Click, null);

			// The author filter starts hidden and with no sub-items; FillFilters shows it and
			// fills it when the shared tab is selected.
			filterAuthors = cloudWorkSpaceFilterToolbar.AddMenuItem(TextTranslationService.WorkSpacesViewerOperation_Filter_ToolTip, null, ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Unselected, "All", null);
			filterAuthors.Visible = false;

			cloudWorkSpaceFilterToolbar.AddSeparator();

			// The refresh item calls btnRefresh_Click with a non-null sender, so user refreshes
			// are logged while the OnLoad refresh, which passes null, is not.
			cloudWorkSpaceFilterToolbar.AddMenuItem(TextTranslationService.WorkSpacesViewerOperation_Refresh, "", ObtaRia.Main.CurrentTheme.AlertsCenter_Refresh, null, btnRefresh_Click);
		}

		private void SetControlsDirection ()
		{
			// Only the form's RightToLeft is set here; control positions are mirrored separately
			// by UpdateLayout.
			if (!GlobalFlags.IsArabic) return;

			RightToLeft = RightToLeft.Yes;
		}

		/// <summary>
		/// Replaces the null ButtonText values given at creation, so it must run after
		/// InitDesigner.
		/// </summary>
		private void SetControlsText ()
		{
			TitleText = TextTranslationService.WorkSpacesViewer_Title;
			lblCloudWorkSpacesType.Text = TextTranslationService.WorkSpacesViewer_WorkSpaceType_Title;
			lblCloudWorkSpacesActions.Text = TextTranslationService.WorkSpacesViewer_Operations_Title;
			btnMyPublicProfile.ButtonText = TextTranslationService.WorkSpacesViewerOperation_MyPublicProfile;
			btnSharedWorkSpacesCenter.ButtonText = TextTranslationService.WorkSpacesViewerOperation_SharedWorkSpacesCenter;

			btnSortby.Text = TextTranslationService.WorkSpacesViewerOperation_OrderBy;
		}

		/// <summary>
		/// Each position becomes parentWidth - width - x, a mirror about the parent's centre: the
		/// 220-pixel type panel at x = 15 moves to Width - 235. Applying the formula twice gives
		/// back the original x, so it must run exactly once, after every position has been set in
		/// left-to-right terms.
		/// </summary>
		private void UpdateLayout ()
		{
			//Updates the controls layour due to change in language text direction
			if (!GlobalFlags.IsArabic) return;

			customCloudWorkSpacesTypePanel.Location = new System.Drawing.Point(Width - customCloudWorkSpacesTypePanel.Size.Width - customCloudWorkSpacesTypePanel.Location.X, customCloudWorkSpacesTypePanel.Location.Y);
			lblCloudWorkSpacesType.Location = new System.Drawing.Point(customCloudWorkSpacesTypePanel.Width - lblCloudWorkSpacesType.Size.Width - lblCloudWorkSpacesType.Location.X, lblCloudWorkSpacesType.Location.Y);
			cwtPersonalWorkSpaces.Location = new System.Drawing.Point(customCloudWorkSpacesTypePanel.Width - cwtPersonalWorkSpaces.Size.Width - cwtPersonalWorkSpaces.Location.X, cwtPersonalWorkSpaces.Location.Y);
			cwtSharedWorkSpaces.Location = new System.Drawing.Point(customCloudWorkSpacesTypePanel.Width - cwtSharedWorkSpaces.Size.Width - cwtSharedWorkSpaces.Location.X, cwtSharedWorkSpaces.Location.Y);
			lblCloudWorkSpacesActions.Location = new System.Drawing.Point(customCloudWorkSpacesTypePanel.Width - lblCloudWorkSpacesActions.Size.Width - lblCloudWorkSpacesActions.Location.X, lblCloudWorkSpacesActions.Location.Y);
			btnMyPublicProfile.Location = new System.Drawing.Point(customCloudWorkSpacesTypePanel.Width - btnMyPublicProfile.Size.Width - btnMyPublicProfile.Location.X, btnMyPublicProfile.Location.Y);
			btnSharedWorkSpacesCenter.Location = new System.Drawing.Point(customCloudWorkSpacesTypePanel.Width - btnSharedWorkSpacesCenter.Size.Width - btnSharedWorkSpacesCenter.Location.X, btnSharedWorkSpacesCenter.Location.Y);
			customWorkSpacesContainerPanel.Location = new System.Drawing.Point(Width - customWorkSpacesContainerPanel.Size.Width - customWorkSpacesContainerPanel.Location.X, customWorkSpacesContainerPanel.Location.Y);
			customManageContainerPanel.Location = new System.Drawing.Point(customWorkSpacesContainerPanel.Width - customManageContainerPanel.Size.Width - customManageContainerPanel.Location.X, customManageContainerPanel.Location.Y);
			customWorkSpacesGridContainerPanel.Location = new System.Drawing.Point(customWorkSpacesContainerPanel.Width - customWorkSpacesGridContainerPanel.Size.Width - customWorkSpacesGridContainerPanel.Location.X, customWorkSpacesGridContainerPanel.Location.Y);
			btnSortby.Location = new System.Drawing.Point(customWorkSpacesGridContainerPanel.Width - btnSortby.Size.Width - btnSortby.Location.X, btnSortby.Location.Y);
			cmboOrderBy.Location = new System.Drawing.Point(customWorkSpacesGridContainerPanel.Width - cmboOrderBy.Size.Width - cmboOrderBy.Location.X, cmboOrderBy.Location.Y);
			workSpaceViewSelectorControl.Location = new System.Drawing.Point(customWorkSpacesGridContainerPanel.Width - workSpaceViewSelectorControl.Size.Width - workSpaceViewSelectorControl.Location.X, workSpaceViewSelectorControl.Location.Y);
			pnlWorkSpacesViewer.Location = new System.Drawing.Point(customWorkSpacesGridContainerPanel.Width - pnlWorkSpacesViewer.Size.Width - pnlWorkSpacesViewer.Location.X, pnlWorkSpacesViewer.Location.Y);
			m_MapControl.Location = new System.Drawing.Point(Width - m_MapControl.Size.Width - m_MapControl.Location.X, m_MapControl.Location.Y);
		}

		/// <summary>
		/// The grid container gets a border only while the overlay is up; Invalidate repaints it
		/// straight away.
		/// </summary>
		private void ShowLoadingImage ()
		{
			pnlLoading.ShowLoadingImage();
			customWorkSpacesGridContainerPanel.BorderStyle = BorderStyle.FixedSingle;
			customWorkSpacesGridContainerPanel.Invalidate();
		}

		private void HideLoadingImage ()
		{
			pnlLoading.HideLoadingImage();

			customWorkSpacesGridContainerPanel.BorderStyle = BorderStyle.None;
			customWorkSpacesGridContainerPanel.Invalidate();
		}

		#endregion

		#region Events handles

		/// <summary>
		/// Returns early when this tab is already selected, so clicking the active tab neither logs
		/// nor reloads. FillFilters runs first because it switches which filter item is visible and
		/// rebuilds the author list whose Tag FillWorkSpaces then reads.
		/// </summary>
		private void cwtPersonalWorkSpaces_Click (object sender, EventArgs eventArgs)
		{
			if (cwtPersonalWorkSpaces.Selected) return;
			
			ServerLogger.Instance.LogAction(ServerLogMessageType.OpenPersonalCloudWorkSpacesTab, "", "");

			cwtPersonalWorkSpaces.Selected = true;
			cwtSharedWorkSpaces.Selected = false;

			FillFilters();

			FillWorkSpaces();
		}

		/// <summary>
		/// Mirror of the personal tab handler; on this tab FillFilters rebuilds the author
		/// sub-items from the service's current list.
		/// </summary>
		private void cwtSharedWorkSpaces_Click (object sender, EventArgs eventArgs)
		{
			if (cwtSharedWorkSpaces.Selected) return;
			
			ServerLogger.Instance.LogAction(ServerLogMessageType.OpenSharedCloudWorkSpacesTab, "", "");

			cwtPersonalWorkSpaces.Selected = false;
			cwtSharedWorkSpaces.Selected = true;

			FillFilters();

			FillWorkSpaces();
		}

		/// <summary>
		/// Opens the profile dialog modally; its result is ignored and the viewer is not refilled.
		/// </summary>
		private void btnMyPublicProfile_LinkClicked (object sender, EventArgs eventArgs)
		{
			ServerLogger.Instance.LogAction(ServerLogMessageType.OpenMyProfile, "", "");

			var myProfile = new CloudWorkSpacesProfileDialog ();
			myProfile.ShowDialog(this);
		}

		/// <summary>
		/// Passes null where ShareWorkSpace_Clicked passes the chosen workspace; the viewer is
		/// rebuilt only when the center reports HasChanged.
		/// </summary>
		private void btnSharedWorkSpacesCenter_LinkClicked (object sender, EventArgs eventArgs)
		{
			ServerLogger.Instance.LogAction(ServerLogMessageType.OpenSharedCloudWorkSpace, "", "");
			
			var sharedCloudWorkSpaceCenter = new SharedCloudWorkSpaceCenterDialog (null);
			sharedCloudWorkSpaceCenter.ShowDialog(this);

			if (sharedCloudWorkSpaceCenter.HasChanged)
				FillWorkSpaces ();
		}

		/// <summary>
		/// Shows the overlay and starts a refresh that reports back through
		/// RefreshWorkSpacesList_CallBack; the overlay is hidden again by the FillWorkSpaces call
		/// in that callback.
		/// </summary>
		private void btnRefresh_Click (object sender, EventArgs eventArgs)
		{
			if (sender != null)
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.RefreshingCloudWorkSpaces, "", "");
			}

			ShowLoadingImage ();

			WorkSpaceOnCloudService.Instance.RefreshWorkSpacesList(RefreshWorkSpacesList_CallBack);
		}

		/// <summary>
		/// The sub-item Tag is either "All" or an owner identifier set by FillFilters; both cases
		/// show the selected filter icon and copy the picked item's text onto the toolbar item. The
		/// stored Tag is what both fill methods compare with OwnerIdentifier.
		/// </summary>
		private void FilterToolbar_Authors_Click (object sender, EventArgs eventArgs)
		{
			string selectedWorkSpaceAuthor = ((FlatToolbarSubItem)sender).Tag.ToString();

			ServerLogger.Instance.LogAction(ServerLogMessageType.ChangingCloudWorkSpaceFilterOptions, selectedWorkSpaceAuthor, "");

			if (selectedWorkSpaceAuthor == "All")
			{
				filterAuthors.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Selected;
				filterAuthors.Text = ((FlatToolbarSubItem)sender).Text;
			}
			else
			{
				filterAuthors.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Selected;
				filterAuthors.Text = ((FlatToolbarSubItem)sender).Text;
			}

			filterAuthors.Tag = selectedWorkSpaceAuthor;
			FillWorkSpaces();
		}

		/// <summary>
		/// "All", or any tag other than the two access types, takes the default branch, which
		/// restores the unselected icon and the generic caption; each access type switches to the
		/// selected icon and its own caption.
		/// </summary>
		private void FilterToolbar_WorkspacesType_Click (object sender, EventArgs eventArgs)
		{
			string workSpacesType = ((FlatToolbarSubItem)sender).Tag.ToString();

			ServerLogger.Instance.LogAction(ServerLogMessageType.ChangingCloudWorkSpaceFilterType, workSpacesType, "");

			switch (workSpacesType)
			{
				case "AccessType_Him":
					filterWorkSpacesType.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Selected;
					filterWorkSpacesType.ItemText = TextTranslationService.WorkSpacesViewerOperation_Filter_Personal;
					break;

				case "AccessType_All":
					filterWorkSpacesType.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Selected;
					filterWorkSpacesType.ItemText = TextTranslationService.WorkSpacesViewerOperation_Filter_Public;
					break;

				default:
					filterWorkSpacesType.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Unselected;
					filterWorkSpacesType.ItemText = TextTranslationService.WorkSpacesViewerOperation_Filter_ToolTip;
					break;
			}

			filterWorkSpacesType.Tag = workSpacesType;
			FillWorkSpaces();
		}

		/// <summary>
		/// An expired session sets DialogResult, which closes the modal dialog, and skips the
		/// refill. Any other failure shows the service's error message but still refills from
		/// whatever list the service holds.
		/// </summary>
		private void RefreshWorkSpacesList_CallBack (CloudWorkSpacesResponse<Dictionary<string, CloudWorkSpaceInfo>> response)
		{
			if (response.IsSessionExpired)
			{
				DialogResult = DialogResult.Cancel;
				return;
			}

			if (!response.IsSuccess)
				WorkSpaceOnCloudService.Instance.ShowErrorMessage(this, response.CloudWorkSpacesErrorCode);

			FillWorkSpaces();
		}

		/// <summary>
		/// The cast to ExtendedComboBoxItem matches what FillComboOrderBy adds; the refill runs
		/// whether or not the change is logged.
		/// </summary>
		private void cmboOrderBy_SelectedIndexChanged (object sender, EventArgs eventArgs)
		{
			if (!m_IsCreatingDesigner)
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.ChangingCloudWorkSpacesOrderBy, ((ExtendedComboBoxItem)cmboOrderBy.SelectedItem).ItemValue, "");
			}

			FillWorkSpaces();
		}

		private void pnlWorkSpacesViewer_MouseLeave (object sender, EventArgs e)
		{
			foreach (Control control in pnlWorkSpacesViewer.ContentContainer.Controls)
			{
				if (control is PreviewWorkSpaceControl)
				{
					((PreviewWorkSpaceControl)control).IsMouseHover = false;
				}
			}
		}
		/// <summary>
		/// Sets the tab flags directly instead of going through the tab click handlers, so no
		/// tab-open action is logged and FillFilters is not called; BuildFilterToolbar already left
		/// the type filter visible and the author filter hidden, which matches the personal tab.
		/// </summary>
		private void OnLoad (object sender, EventArgs eventArgs)
		{
			workSpaceViewSelectorControl.ViewType = ViewType.ThumbnailView;
			cwtPersonalWorkSpaces.Selected = true;
			cwtSharedWorkSpaces.Selected = false;

			btnRefresh_Click(null, null);

			// Cleared only after the refresh has been started, so a refill that runs before this
			// point is still treated as construction for logging.
			m_IsCreatingDesigner = false;
		}
		
		/// <summary>
		/// The order combo and its icon only affect the thumbnail view, since the grid sorts
		/// through its column headers, so both are hidden in grid view.
		/// </summary>
		private void SelectedViewChanged(object sender, EventArgs eventArgs)
		{
			ServerLogger.Instance.LogAction(ServerLogMessageType.ChangingCloudWorkSpaceDisplayType, workSpaceViewSelectorControl.ViewType.ToString(), "");

			btnSortby.Visible = (workSpaceViewSelectorControl.ViewType == ViewType.ThumbnailView);
			cmboOrderBy.Visible = (workSpaceViewSelectorControl.ViewType == ViewType.ThumbnailView);

			FillWorkSpaces();
		}

		#endregion

		#region Fill WorkSpaces

		/// <summary>
		/// Central rebuild used by every tab, filter, order, view and action change. beginUpdate
		/// and endUpdate bracket the clear-and-fill, and the finally block ends the update and
		/// hides the loading overlay even when a view builder throws.
		/// </summary>
		private void FillWorkSpaces ()
		{
			try
			{
				DrawingUtils.beginUpdate(pnlWorkSpacesViewer);
				pnlWorkSpacesViewer.Controls.Clear();

				// Re-evaluated on every rebuild, so the shared-center button appears as soon as
				// the service reports a shared workspace.
				btnSharedWorkSpacesCenter.Visible = WorkSpaceOnCloudService.Instance.UserHasSharedWorkSpace();

				if (workSpaceViewSelectorControl.ViewType == ViewType.ThumbnailView)
				{
					FillWorkSpaces_ThumbnailsView();
				}
				else
				{
					FillWorkSpaces_GridView();
				}

				//No records found for the selected critera
				if (pnlWorkSpacesViewer.Controls.Count == 0)
				{
					// No child means nothing matched. In grid view the grid is added even when
					// every row is filtered out, so there this message appears only when the
					// service list itself is empty; the text depends on the selected tab.
					var noRecordsFoundForCriteriaMessage = new WarningMessageControl(WarningMessageType.NoRecordsFoundForSelectedCriteria)
						{
							Dock = DockStyle.Fill,
							Message = (cwtPersonalWorkSpaces.Selected ? TextTranslationService.WorkSpacesViewer_WorkSpacesEmptyFilterResult : TextTranslationService.WorkSpacesViewer_SharedWorkSpaces_WorkSpacesEmptyFilterResult)
						};

					pnlWorkSpacesViewer.Controls.Add(noRecordsFoundForCriteriaMessage);
				}
			}
			finally
			{
				DrawingUtils.endUpdate(pnlWorkSpacesViewer);
				HideLoadingImage();
			}
		}

		/// <summary>
		/// Lays out PreviewWorkSpaceControl cards two per row. Combo index 0 keeps the order the
		/// service returns, labelled last updated; index 1 sorts by DownloadCount.
		/// </summary>
		private void FillWorkSpaces_ThumbnailsView ()
		{
			//Fill Data
			List<CloudWorkSpaceInfo> workSpaces = WorkSpaceOnCloudService.Instance.GetCloudWorkSpaces();

			//Sort
			switch (cmboOrderBy.SelectedIndex)
			{
				case 1: //Popularity
					// The parameters are swapped, so the comparison is second.CompareTo(first) and
					// the order is descending: counts 3, 10, 7 become 10, 7, 3.
					workSpaces.Sort((y, x) => x.DownloadCount.CompareTo(y.DownloadCount));
					break;

				default: //Last Updated
					break;
			}

			const int RECORD_HEIGHT = 15;
			int currRecordTop = RECORD_HEIGHT;

			// Personal tab: skip workspaces shared to the user, then, unless the type filter is
			// "All", keep only those whose AccessType as an integer is 0 for "AccessType_Him" or 1
			// for any other tag. Shared tab: keep only workspaces shared to the user and, unless
			// the author filter is "All", only those whose OwnerIdentifier equals the filter's
			// Tag.
			foreach (CloudWorkSpaceInfo cloudWorkSpaceInfo in workSpaces)
			{
				if (cwtPersonalWorkSpaces.Selected)
				{
					//Only Personal workSpace
					if (cloudWorkSpaceInfo.IsSharedToMe)
						continue;

					var filterOperation = filterWorkSpacesType.Tag.ToString();
					if (filterOperation != "All")
					{
						if ((filterOperation == "AccessType_Him" ? 0 : 1) != (int)cloudWorkSpaceInfo.AccessType)
						{
							continue;
						}
					}
				}
				else if (cwtSharedWorkSpaces.Selected)
				{
					//Only Shared workSpace
					if (!cloudWorkSpaceInfo.IsSharedToMe)
						continue;

					string filterAuthor = filterAuthors.Tag.ToString();
					if (filterAuthor != "All" && filterAuthor != cloudWorkSpaceInfo.OwnerIdentifier)
						continue;
				}

				// Both cards of a row get the same top; Left is set in the second pass, once the
				// card count and scroll bar need are known.
				var previewWorkSpaceControl = new PreviewWorkSpaceControl(cloudWorkSpaceInfo)
				{
					Location = new System.Drawing.Point(0,currRecordTop),
				};

				previewWorkSpaceControl.OpenWorkSpaceClicked += OpenWorkSpace_Clicked;
				previewWorkSpaceControl.ShareWorkSpaceClicked += ShareWorkSpace_Clicked;
				previewWorkSpaceControl.EditWorkSpaceClicked += EditWorkSpace_Clicked;
				previewWorkSpaceControl.DeleteWorkSpaceClicked += DeleteWorkSpace_Clicked;
				
				pnlWorkSpacesViewer.Controls.Add(previewWorkSpaceControl);

				//Next Row?
				if (pnlWorkSpacesViewer.Controls.Count % 2 == 0)
				{
					// After every second card the next row starts one card height plus 10 lower:
					// cards 1 and 2 at top 15, cards 3 and 4 at 15 + h + 10.
					currRecordTop += (previewWorkSpaceControl.Height + 10);
				}
			}

			// More than two cards means more than one row, which is taken to need the vertical
			// scroll bar, so its width is kept free before centring.
			bool needVerticalScroll = (pnlWorkSpacesViewer.Controls.Count > 2);
			int availableWidth = pnlWorkSpacesViewer.Width - (needVerticalScroll ? pnlWorkSpacesViewer.VerticalScroll.Width : 0);

			for (int i = 0; i < pnlWorkSpacesViewer.Controls.Count; i++)
			{
				// Every child can be cast to PreviewWorkSpaceControl because FillWorkSpaces
				// cleared the panel first and adds its empty-result message only after this method
				// returns.
				var currWorkSpacePreviewControl = (PreviewWorkSpaceControl)pnlWorkSpacesViewer.Controls[i];

				//Left
				int currLeft = availableWidth - ((currWorkSpacePreviewControl.Width * 2) + 10);
				currLeft = currLeft/2;
				currLeft = currLeft + ((i%2)*(currWorkSpacePreviewControl.Width + 10));

				//Apply RightToLeft
				if (GlobalFlags.IsArabic)
					currLeft = availableWidth - currLeft - currWorkSpacePreviewControl.Width;

				currWorkSpacePreviewControl.Left = currLeft;
			}
		}
			
		/// <summary>
		/// Item order fixes the index meaning used by FillWorkSpaces_ThumbnailsView: 0 is last
		/// updated, 1 is popularity. Clearing first keeps a repeated call from duplicating items.
		/// </summary>
		private void FillComboOrderBy()
		{
			cmboOrderBy.SuspendLayout();

			cmboOrderBy.Items.Clear();		
			cmboOrderBy.Items.Add(new ExtendedComboBoxItem ("LastUpdated", TextTranslationService.WorkSpacesViewerOperation_OrderByLastUpdated));
			cmboOrderBy.Items.Add(new ExtendedComboBoxItem ("Popularity", TextTranslationService.WorkSpacesViewerOperation_OrderByPopularity));
			cmboOrderBy.SelectedIndex = 0;
			
			cmboOrderBy.ResumeLayout();
		}

		#endregion

		#region Fill WorkSpaces Filters

		/// <summary>
		/// Shows the type filter on the personal tab or the author filter on the shared tab. For
		/// the shared tab it rebuilds the author sub-items: "All" first, a separator before the
		/// first author only, then one item per distinct OwnerIdentifier among workspaces shared to
		/// the user, in list order, labelled OwnerName with OwnerNickName in brackets when present,
		/// as "Name(Nick)". Switching to the personal tab leaves the author items and Tag as they
		/// were.
		/// </summary>
		private void FillFilters ()
		{
			if (cwtPersonalWorkSpaces.Selected)
			{
				filterWorkSpacesType.Visible = true;
				filterAuthors.Visible = false;
			}
			else
			{
				filterWorkSpacesType.Visible = false;
				filterAuthors.Visible = true;

				List<CloudWorkSpaceInfo> workSpaces = WorkSpaceOnCloudService.Instance.GetCloudWorkSpaces();

				filterAuthors.MenuItems.Clear();
				filterAuthors.AddToolbarSubItem(TextTranslationService.WorkSpacesViewerOperation_Filter_Both, "All", FilterToolbar_Authors_Click, null);

				// Used only as a set of owner identifiers already added; each value repeats its
				// key.
				Dictionary<string, string> adders = new Dictionary<string, string>();
				bool added = false;

				foreach (CloudWorkSpaceInfo cloudWorkSpaceInfo in workSpaces)
				{
					if (cloudWorkSpaceInfo.IsSharedToMe && !adders.ContainsKey(cloudWorkSpaceInfo.OwnerIdentifier))
					{
						if (!added)
						{
							filterAuthors.AddSeparator();
							added = true;
						}

						adders.Add(cloudWorkSpaceInfo.OwnerIdentifier, cloudWorkSpaceInfo.OwnerIdentifier);

						string sharedBy = cloudWorkSpaceInfo.OwnerName;

						if (!string.IsNullOrEmpty(cloudWorkSpaceInfo.OwnerNickName))
						{
							sharedBy = sharedBy + "(" + cloudWorkSpaceInfo.OwnerNickName + ")";
						}

						filterAuthors.AddToolbarSubItem(sharedBy, cloudWorkSpaceInfo.OwnerIdentifier, FilterToolbar_Authors_Click, null);
					}
					
				}
				

			}
			

		}

		/// <summary>
		/// Mac-platform workspaces open only when GlobalFlags.IsMac is set and the workspace is the
		/// user's own; a shared Mac workspace, or any Mac workspace when IsMac is not set, gets an
		/// error box instead. After the open dialog returns OK the service checks the current
		/// workspace for updates; the viewer is not refilled.
		/// </summary>
		private void OpenWorkSpace_Clicked (CloudWorkSpaceInfo workSpaceInfo)
		{
			//For MACS
			if (workSpaceInfo.WorkSpacePlatform == WorkSpaceSupportedPlatforms.Mac)
			{
				if (workSpaceInfo.IsSharedToMe || !GlobalFlags.IsMac)
				{
					MessageBoxService.ShowMessageBox(
						new ErrorMessageBoxParams(TextTranslationService.OpenCloudWorkSpace_Title_Info, "",
						                          TextTranslationService.MacsWorkSpacesNotSupported),
					                             this, false);

					return;
				}
			}

			var openWorkSpaceDialog = new OpenCloudWorkSpaceDialog(workSpaceInfo);
			if (openWorkSpaceDialog.ShowDialog(this) != DialogResult.OK) return;

			WorkSpaceOnCloudService.Instance.CheckForUpdateForCurrentWorkspace();
		}

		/// <summary>
		/// Sharing needs a profile: without one the user is asked, and the share center opens only
		/// after a Yes answer and an OK from the profile dialog; any other answer stops here. The
		/// viewer is refilled only when the center reports HasChanged.
		/// </summary>
		private void ShareWorkSpace_Clicked (CloudWorkSpaceInfo workSpaceInfo)
		{
			if (!WorkSpaceOnCloudService.Instance.DoUserHaveAProfile())
			{
				//Nop, have a profile (Try to create a new profile)
				if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TextTranslationService.OpenCloudWorkSpaceDlg_ProfileNoHaveProfile_Title_Question, "", TextTranslationService.OpenCloudWorkSpaceDlg_ProfileNoHaveProfile_Msg_Question),
				                                     this, false) != DialogResult.Yes)
					return;

				ServerLogger.Instance.LogAction(ServerLogMessageType.OpenMyProfileToShareCloudWorkSpace, "", "");
				var myProfile = new CloudWorkSpacesProfileDialog();
				if (myProfile.ShowDialog(this) != DialogResult.OK)
					return;
			}

			var sharedCloudWorkSpaceCenter = new SharedCloudWorkSpaceCenterDialog(workSpaceInfo);
			sharedCloudWorkSpaceCenter.ShowDialog(this);

			if (sharedCloudWorkSpaceCenter.HasChanged)
				FillWorkSpaces ();
		}

		/// <summary>
		/// Refills only when the edit dialog returns OK, so a cancelled edit leaves the viewer
		/// untouched.
		/// </summary>
		private void EditWorkSpace_Clicked (CloudWorkSpaceInfo workSpaceInfo)
		{
			var editWorkSpaceSettingsDlg = new EditCloudWorkSpaceInfoDialog(workSpaceInfo);
			if (editWorkSpaceSettingsDlg.ShowDialog(this) != DialogResult.OK) return;

			FillWorkSpaces();
		}

		private void DeleteWorkSpace_Clicked (CloudWorkSpaceInfo workSpaceInfo)
		{
			// Workspaces shared to the user are ignored here, whether the request comes from a
			// preview card or from the grid's context menu, which also hides Delete on the shared
			// tab.
			if (workSpaceInfo.IsSharedToMe) return;
			
			var deleteWorkSpaceDlg = new DeleteCloudWorkSpaceDialog(workSpaceInfo);
			if (deleteWorkSpaceDlg.ShowDialog(this) != DialogResult.OK) return;

			FillWorkSpaces();
		}
		#endregion

		/// <summary>
		/// Builds one grid row per workspace that passes the same tab and filter checks as the
		/// thumbnail view; the order combo is not used. Returns without adding a grid when the
		/// service list is empty, which lets FillWorkSpaces show its empty message. The grid starts
		/// sorted descending on LastUpdated, and a new context menu is created and attached after
		/// the rows.
		/// </summary>
		private void FillWorkSpaces_GridView()
		{
			gridRowsButtons.Clear();

			List<CloudWorkSpaceInfo> workSpaces = WorkSpaceOnCloudService.Instance.GetCloudWorkSpaces();

			if (!(workSpaces.Count > 0)) return;

			CustomGrid customIGrid1 = CreateGrid();

			customIGrid1.SortObject.Clear();
			customIGrid1.SortObject.Add(ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_LastUpdated);
			customIGrid1.SortObject[0].SortOrder = iGSortOrder.Descending;

			foreach (CloudWorkSpaceInfo cloudWorkSpaceInfo in workSpaces)
			{
				if (cwtPersonalWorkSpaces.Selected)
				{
					//Only Personal workSpace
					if (cloudWorkSpaceInfo.IsSharedToMe)
						continue;

					var filterOperation = filterWorkSpacesType.Tag.ToString();
					if (filterOperation != "All")
					{

						if ((filterOperation == "AccessType_Him" ? 0 : 1) != (int)cloudWorkSpaceInfo.AccessType)
						{

							continue;
						}
					}
				}
				else if (cwtSharedWorkSpaces.Selected)
				{
					//Only Shared workSpace
					if (!cloudWorkSpaceInfo.IsSharedToMe)
						continue;

					string filterAuthor = filterAuthors.Tag.ToString();
					if (filterAuthor != "All" && filterAuthor != cloudWorkSpaceInfo.OwnerIdentifier)
						continue;
				}

				var iGridRow = customIGrid1.Rows.Add();
				// The row Key is the workspace Name; ResetSorting and the per-row buttons find
				// rows through it.
				iGridRow.Key = cloudWorkSpaceInfo.Name;
				iGridRow.Tag = cloudWorkSpaceInfo;

				//workSpacesInfoRows Content
				iGridRow.Cells[ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Title].Value = cloudWorkSpaceInfo.Title;
				// The "yyyy-MM-dd HH:mm" text has fixed-width fields from year down to minute, so
				// comparing these strings orders rows the same way as the dates.
				iGridRow.Cells[ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_LastUpdated].Value = ConversionUtils.ToString(cloudWorkSpaceInfo.LastUpdatedDate, "yyyy-MM-dd HH:mm");
				iGridRow.Cells[ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Downloads].Value = ConversionUtils.ToString(cloudWorkSpaceInfo.DownloadCount);

				// Shared rows fill the SharedBy column that only the shared grid has; own rows
				// fill AccessType with its translated text and keep the raw enum in AuxValue2 for
				// IGrid1_CellDynamicFormatting.
				if (cloudWorkSpaceInfo.IsSharedToMe)
				{
					string sharedByDescription = cloudWorkSpaceInfo.OwnerName;

					if (!string.IsNullOrEmpty(cloudWorkSpaceInfo.OwnerNickName))
					{
						sharedByDescription = sharedByDescription + "(" + cloudWorkSpaceInfo.OwnerNickName + ")";
					}
					// The "Name(Nick)" label goes through the Arabic direction helper with the
					// current language flag before display.
					iGridRow.Cells[ControlsHeaderColumnInfo.ColumnName_CloudSharedWorkSpaceGrid_SharedBy].Value = Common.TextUtils.InforceRightToLeftDirectionForArarbicString(Common.GlobalFlags.IsArabic, sharedByDescription);
				}
				else
				{
					iGridRow.Cells[ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_AccessType].Value = WorkSpaceOnCloudService.TranslateAccessType(cloudWorkSpaceInfo.AccessType);
					iGridRow.Cells[ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_AccessType].AuxValue2 = cloudWorkSpaceInfo.AccessType;
				}

				// Each row gets its own button, drawn by IGrid1_CustomDrawCellForeground in the
				// Description column and switched by the hover handlers.
				var gridButton = new CustomGridButton(iGridRow.Key) {DrawBorder = true};
				gridRowsButtons.Add(iGridRow.Key, gridButton);
			}

			pnlWorkSpacesViewer.Controls.Add(customIGrid1);
			// Column widths are computed from the grid's width after it has been added and docked
			// into the viewer.
			ResizeGrid(customIGrid1);

			// Menu order is Open, Share, Edit, separator, Delete; ContextMenuOnOpening hides all
			// but Open on the shared tab.
			m_ContextMenu = new InternalFlatContextMenu();
			m_ContextMenu.Opening += ContextMenuOnOpening;

			containerOpen = m_ContextMenu.AddMenuItem(TextTranslationService.WorkSpacesViewer_GridContextMenu_Open, ObtaRia.Main.CurrentTheme.CloudWorkSpaces_Open, null, ContextMenu_Open_Click);
			containerShare = m_ContextMenu.AddMenuItem(TextTranslationService.WorkSpacesViewer_GridContextMenu_Share, ObtaRia.Main.CurrentTheme.CloudWorkSpaces_Share, null, ContextMenu_Share_Click);
			containerEdit = m_ContextMenu.AddMenuItem(TextTranslationService.OpenCloudWorkSpaceDlg_MenuEdit_Button, ObtaRia.Main.CurrentTheme.EditImage, null, ContextMenu_Edit_Click);
			containerSeparator = m_ContextMenu.AddSeparator();
			containerDelete = m_ContextMenu.AddMenuItem(TextTranslationService.WorkSpacesViewer_GridContextMenu_Delete, ObtaRia.Main.CurrentTheme.DeleteImage, null, ContextMenu_Delete_Click);

			customIGrid1.ContextMenuStrip = m_ContextMenu;
		}


		/// <summary>
		/// Handles the Clicked event of the controlContainerOpen control.
		/// </summary>
		private void ContextMenu_Open_Click (object sender, EventArgs e)
		{
			ServerLogger.Instance.LogAction(ServerLogMessageType.OpenCloudWorkSpaceContextMenu, "", "");

			// Each menu handler finds the grid as the viewer's first child and acts on the grid's
			// current row, returning when there is no child, no rows or a current index outside
			// 0..Rows.Count - 1; the row Tag set in FillWorkSpaces_GridView supplies the
			// workspace.
			if (pnlWorkSpacesViewer.Controls.Count == 0) return;
			var customIGrid = (CustomGrid)pnlWorkSpacesViewer.Controls[0];
			if (customIGrid == null || customIGrid.Rows.Count == 0 ||
				customIGrid.CurRowIndex < 0 || customIGrid.CurRowIndex > customIGrid.Rows.Count - 1) return;

			var workSpaceInfo = (CloudWorkSpaceInfo)customIGrid.Rows[customIGrid.CurRowIndex].Tag;
			if (workSpaceInfo == null) return;

			OpenWorkSpace_Clicked(workSpaceInfo);
		}

		/// <summary>
		/// Handles the Clicked event of the controlContainerShare control.
		/// </summary>
		private void ContextMenu_Share_Click (object sender, EventArgs e)
		{
			ServerLogger.Instance.LogAction(ServerLogMessageType.ShareCloudWorkspaceMenuItem, "", "");

			// Same grid and current-row checks as the Open handler, then hands the row's workspace
			// to the share flow.
			if (pnlWorkSpacesViewer.Controls.Count == 0) return;
			var customIGrid = (CustomGrid)pnlWorkSpacesViewer.Controls[0];
			if (customIGrid == null || customIGrid.Rows.Count == 0 ||
				customIGrid.CurRowIndex < 0 || customIGrid.CurRowIndex > customIGrid.Rows.Count - 1) return;

			var workSpaceInfo = (CloudWorkSpaceInfo)customIGrid.Rows[customIGrid.CurRowIndex].Tag;
			if (workSpaceInfo == null) return;

			ShareWorkSpace_Clicked(workSpaceInfo);
		}

		/// <summary>
		/// Handles the Clicked event of the controlContainerEdit control.
		/// </summary>
		private void ContextMenu_Edit_Click (object sender, EventArgs e)
		{
			ServerLogger.Instance.LogAction(ServerLogMessageType.EditCloudWorkspaceMenuItem, "", "");

			// Same grid and current-row checks as the Open handler, then hands the row's workspace
			// to the edit dialog.
			if (pnlWorkSpacesViewer.Controls.Count == 0) return;
			var customIGrid = (CustomGrid)pnlWorkSpacesViewer.Controls[0];
			if (customIGrid == null || customIGrid.Rows.Count == 0 ||
				customIGrid.CurRowIndex < 0 || customIGrid.CurRowIndex > customIGrid.Rows.Count - 1) return;

			var workSpaceInfo = (CloudWorkSpaceInfo)customIGrid.Rows[customIGrid.CurRowIndex].Tag;
			if (workSpaceInfo == null) return;

			EditWorkSpace_Clicked(workSpaceInfo);
		}

		/// <summary>
		/// Handles the Clicked event of the controlContainerDelete control.
		/// </summary>
		private void ContextMenu_Delete_Click (object sender, EventArgs e)
		{
			ServerLogger.Instance.LogAction(ServerLogMessageType.DeleteCloudWorkspaceMenuItem, "", "");

			// Same grid and current-row checks as the Open handler; DeleteWorkSpace_Clicked still
			// refuses workspaces shared to the user.
			if (pnlWorkSpacesViewer.Controls.Count == 0) return;
			var customIGrid = (CustomGrid)pnlWorkSpacesViewer.Controls[0];
			if (customIGrid == null || customIGrid.Rows.Count == 0 ||
				customIGrid.CurRowIndex < 0 || customIGrid.CurRowIndex > customIGrid.Rows.Count - 1) return;

			var workSpaceInfo = (CloudWorkSpaceInfo)customIGrid.Rows[customIGrid.CurRowIndex].Tag;
			if (workSpaceInfo == null) return;

			DeleteWorkSpace_Clicked(workSpaceInfo);
		}

		/// <summary>
		/// Gives every column but Title a fixed width and Title the rest: Description 80,
		/// LastUpdated 100, Downloads 80, then AccessType 100 on the personal tab or SharedBy 170
		/// on the shared tab. With a 700-pixel grid and no vertical scroll bar, the personal Title
		/// gets 700 - 360 = 340 and the shared one 700 - 430 = 270.
		/// </summary>
		private void ResizeGrid(CustomGrid CustomIGrid1)
		{
			int controlWidth = CustomIGrid1.Width;
			// The vertical scroll bar's width is reserved only while the bar is visible.
			int avilableWidth = controlWidth - ((CustomIGrid1.VScrollBar.Visible) ? CustomIGrid1.VScrollBar.Width : 0);

			//"Image",
			CustomIGrid1.Cols[ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Description].Width = 80;
			avilableWidth = avilableWidth - 80;

			//"Last_Updated",		
			CustomIGrid1.Cols[ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_LastUpdated].Width = 100;
			avilableWidth = avilableWidth - 100;

			//"Downloads"
			CustomIGrid1.Cols[ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Downloads].Width = 80;
			avilableWidth = avilableWidth - 80;

			//"SharedBy",
			//"Access_Type",
			if (cwtPersonalWorkSpaces.Selected)
			{
				CustomIGrid1.Cols[ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_AccessType].Width = 100;
				avilableWidth = avilableWidth - 100;
			}
			else
			{
				CustomIGrid1.Cols[ControlsHeaderColumnInfo.ColumnName_CloudSharedWorkSpaceGrid_SharedBy].Width = 170;
				avilableWidth = avilableWidth - 170;
			}
			// Title
			CustomIGrid1.Cols[ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Title].Width = avilableWidth;
		}

		/// <summary>
		/// Set once in the constructor from the theme; the Title draw and mouse-move handlers use
		/// its width and height for layout and hit-testing.
		/// </summary>
		private Bitmap ImageBitmap_cwsListViewer_Arrow
		{
			get { return m_ImageBitmap_cwsListViewer_Arrow; }

			set { m_ImageBitmap_cwsListViewer_Arrow = value; }
		}

		/// <summary>
		/// Alternating row background: odd row indices get DefaultColumnColor2 and even ones
		/// DefaultColumnColor1, with text in the default font colour. AccessType cells whose
		/// AuxValue2 holds Shared are recoloured with the theme's price-up colour; AuxValue2 is set
		/// on every AccessType cell of the personal grid, and the shared grid has no such column.
		/// </summary>
		private void IGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
		{
			var CustomIGrid1 = (CustomGrid)sender;
			var cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
			e.BackColor = e.RowIndex % 2 != 0 ? (e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2) : ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
			e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;

			if (cell.ColKey == ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_AccessType && (WorkSpace_AccessType)cell.AuxValue2 == WorkSpace_AccessType.Shared)
				e.ForeColor = ObtaRia.Main.CurrentTheme.Grid_Price_Up_FontColor;
		}
		/// <summary>
		/// Description cells draw the row's button labelled "Open" over the cell bounds. Title
		/// cells draw the arrow image centred vertically, 5 pixels in from the right edge, or from
		/// the left edge for Arabic, and the title in the remaining width with ellipsis and no
		/// wrapping. For a 200-pixel cell and a 16-pixel image the left-to-right arrow sits at x +
		/// 179 and the text gets 179 pixels.
		/// </summary>
		private void IGrid1_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
		{
			var grid = (CustomGrid)sender;
			iGCell cell = grid.Cells[e.RowIndex, e.ColIndex];

			if (cell.ColKey == ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Description)
			{
				// A row with no entry in gridRowsButtons is left undrawn instead of failing on the
				// lookup.
				if (!gridRowsButtons.ContainsKey(cell.RowKey)) return;
				CustomGridButton gridButton = gridRowsButtons[cell.RowKey];

				gridButton.ClientRectangle = e.Bounds;
				gridButton.Text = "Open";
				gridButton.DrawMe(e.Graphics);
			}
			else if (cell.ColKey == ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Title)
			{
				// The brush is disposed once the title is drawn; the font comes from the grid for
				// this cell.
				using (var fontForegroundColorBrush = new SolidBrush(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor))
				{
					String textDescription = ConversionUtils.ToString(cell.Value);

					if (GlobalFlags.IsArabic)
					{
						e.Graphics.DrawImage(ImageBitmap_cwsListViewer_Arrow, 
							e.Bounds.X + 5, 
							e.Bounds.Y + (e.Bounds.Height / 2) - (ImageBitmap_cwsListViewer_Arrow.Height / 2), 
							ImageBitmap_cwsListViewer_Arrow.Width, 
							ImageBitmap_cwsListViewer_Arrow.Height);

						e.Graphics.DrawString(textDescription, grid.GetColumnFont(e.RowIndex, e.ColIndex, false), fontForegroundColorBrush, new Rectangle(e.Bounds.X + 5 + ImageBitmap_cwsListViewer_Arrow.Width, e.Bounds.Y, e.Bounds.Width - 5 - ImageBitmap_cwsListViewer_Arrow.Width, e.Bounds.Height), StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Ellipsis, StringAlignment.Near, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap));
					}
					else
					{
						e.Graphics.DrawImage(ImageBitmap_cwsListViewer_Arrow, 
							e.Bounds.X + e.Bounds.Width - ImageBitmap_cwsListViewer_Arrow.Width - 5, 
							e.Bounds.Y + (e.Bounds.Height / 2) - (ImageBitmap_cwsListViewer_Arrow.Height / 2), 
							ImageBitmap_cwsListViewer_Arrow.Width, 
							ImageBitmap_cwsListViewer_Arrow.Height);
							
						e.Graphics.DrawString(textDescription, grid.GetColumnFont(e.RowIndex, e.ColIndex, false), fontForegroundColorBrush, new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 5 - ImageBitmap_cwsListViewer_Arrow.Width, e.Bounds.Height), StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Ellipsis, StringAlignment.Near, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap));
					}
				}
			}
		}

		/// <summary>
		/// A left click on the Description button, column 0, which both grid set-ups add first and
		/// make non-movable, opens the same context menu at the pointer instead of acting directly.
		/// </summary>
		private void IGrid1_CellMouseDown (object sender, iGCellMouseDownEventArgs e)
		{
			var grid = (CustomGrid)sender;
			iGCell cell = grid.Cells[e.RowIndex, e.ColIndex];

			if (cell.ColKey != ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Description)
				return;

			if (string.IsNullOrEmpty(cell.RowKey)) return;

			if (!gridRowsButtons.ContainsKey(cell.RowKey))
				return;
			
			if (e.ColIndex == 0 &&
				e.Button == MouseButtons.Left)
			{
				m_ContextMenu.Show(grid, e.MousePos);
			}
		}
		/// <summary>
		/// Hides the name tooltip if it was showing, then, when the cell left is a Description
		/// cell, clears hover on every row button and repaints the grid.
		/// </summary>
		private void IGrid1_CellMouseLeave (object sender, iGCellMouseEnterLeaveEventArgs e)
		{
			var grid = (CustomGrid)sender;

			if (m_IsCellHovering)
			{
				m_IsCellHovering = false;

				ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
				ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
			}

			if (grid.Cells[e.RowIndex, e.ColIndex].ColKey != ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Description)
				return;
			
			foreach (var gridButton in gridRowsButtons.Values)
				gridButton.IsMouseHover = false;
			grid.Refresh();
		}

		/// <summary>
		/// Each row button is given the hovered row key through SetMouseHover and the grid is
		/// repainted, so button hover follows the pointer between Description cells.
		/// </summary>
		private void IGrid1_CellMouseEnter (object sender, iGCellMouseEnterLeaveEventArgs e)
		{
			var grid = (CustomGrid)sender;
			iGCell cell = grid.Cells[e.RowIndex, e.ColIndex];

			if (cell.ColKey != ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Description)
				return;

			foreach (var gridButton in gridRowsButtons.Values)
				gridButton.SetMouseHover(cell.RowKey);
			grid.Refresh();
		}


		/// <summary>
		/// Title width for auto-fit is the measured text plus 26 pixels, rounded up;
		/// IGrid1_RequestCellToolTipText uses the same 26 to decide whether a title is cut off.
		/// </summary>
		private void IGrid_CustomDrawCellGetWidth(object sender, iGCustomDrawCellGetWidthEventArgs e)
		{
			var grid = (CustomGrid)sender;
			iGCell cell = grid.Cells[e.RowIndex, e.ColIndex];

			if (cell.ColKey == ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Title)
			{
				e.Width = (int)Math.Ceiling((e.G.MeasureString(cell.Text, grid.GetColumnFont(e.RowIndex, e.ColIndex, false))).Width + 26);
			}
		}

		/// <summary>
		/// Tooltip over a Title cell's arrow area: the hit rectangle is the image width plus 5
		/// pixels, on the left edge for Arabic and the right edge otherwise, matching where
		/// IGrid1_CustomDrawCellForeground draws the arrow. m_IsCellHovering makes this a two-state
		/// switch: moving out of the rectangle hides the tooltip once, moving in shows
		/// CloudWorkSpaceNameToolTip once with the row's workspace at the cell's screen bounds, and
		/// moving over any other column hides it.
		/// </summary>
		private void IGrid1_CellMouseMove(object sender, iGCellMouseMoveEventArgs e)
		{
			var grid = (CustomGrid)sender;
			var cell = grid.Cells[e.RowIndex, e.ColIndex];

			if (cell.ColKey == ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Title)
			{
				Rectangle imgRect;

				if (GlobalFlags.IsArabic)
				{
					imgRect = new Rectangle(e.Bounds.X,
					                        e.Bounds.Y,
					                        ImageBitmap_cwsListViewer_Arrow.Width + 5,
					                        e.Bounds.Height);
				}
				else
				{
					imgRect = new Rectangle(e.Bounds.X + e.Bounds.Width - (ImageBitmap_cwsListViewer_Arrow.Width + 5),
					                        e.Bounds.Y,
					                        ImageBitmap_cwsListViewer_Arrow.Width + 5,
					                        e.Bounds.Height);
				}

				if (m_IsCellHovering && !imgRect.Contains(e.MousePos))
				{
					m_IsCellHovering = false;
					ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
					ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
				}


				if (!m_IsCellHovering && imgRect.Contains(e.MousePos))
				{
					m_IsCellHovering = true;

					CloudWorkSpaceNameToolTip.Instance.CloudWorkSpaceInfo = (CloudWorkSpaceInfo)cell.Row.Tag;
					ToolTipService.Instance.Show(CloudWorkSpaceNameToolTip.Instance, grid, grid.RectangleToScreen(e.Bounds));
				}
			}
			else
			{
				if (m_IsCellHovering)
				{
					m_IsCellHovering = false;
					ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
					ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
				}
			}
			
		}

		/// <summary>
		/// Supplies the full title as tooltip text only when the Title column is narrower than the
		/// text width plus 26, that is when the drawn title would be cut off with an ellipsis;
		/// otherwise no text is set.
		/// </summary>
		private void IGrid1_RequestCellToolTipText(object sender, iGRequestCellToolTipTextEventArgs e)
		{
			var CustomIGrid1 = (CustomGrid)sender;
			iGCol col = CustomIGrid1.Cols[e.ColIndex];
			var cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

			if (col.Key == ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Title)
			{
				//+Padding.X && Dots Image
				Size size = System.Windows.Forms.TextRenderer.MeasureText(cell.Text, CustomIGrid1.GetColumnFont(e.RowIndex, e.ColIndex, false));
				var cellContentWidth = size.Width + 26;

				if (col.Width < cellContentWidth)
				{
					e.Text = ConversionUtils.ToString(cell.Value);
				}
			}
			
		}

		/// <summary>
		/// If the clicked column is already the first sort key and sorted descending, the flag is
		/// set so that IGrid1_BeforeContentsSorted replaces this click's sort with the service's
		/// list order.
		/// </summary>
		private void IGrid1_ColHdrClick (object sender, iGColHdrClickEventArgs e)
		{
			var grid = (CustomGrid)sender;

			if (grid.SortObject.Count > 0 &&
				grid.SortObject[0].ColIndex == e.ColIndex &&
				grid.SortObject[0].SortOrder == iGSortOrder.Descending)
			{
				m_ResetSorting = true;
			}
		}

		/// <summary>
		/// Clearing the sort keys leaves the grid with nothing to sort by, so the manual order that
		/// ResetSorting builds is kept.
		/// </summary>
		private void IGrid1_BeforeContentsSorted(object sender, EventArgs e)
		{
			var grid = (CustomGrid)sender;

			if (m_ResetSorting)
			{
				m_ResetSorting = false;

				grid.SortObject.Clear();
				ResetSorting();
			}
		}

		/// <summary>
		/// Moves rows into the service's list order: each workspace found in the grid by Name goes
		/// to the next free index, and workspaces not in the grid, because they were filtered out,
		/// are skipped. With service order A, B, C and B filtered out, A moves to 0 and C to 1.
		/// </summary>
		private void ResetSorting ()
		{
			if (pnlWorkSpacesViewer.Controls.Count == 0) return;
			var CustomIGrid1 = (CustomGrid) pnlWorkSpacesViewer.Controls[0];

			List<CloudWorkSpaceInfo> workSpaces = WorkSpaceOnCloudService.Instance.GetCloudWorkSpaces();
			int currMoveIndex = 0;

			for (int i = 0; i < workSpaces.Count; i++)
			{
				if (CustomIGrid1.Rows.KeyExists(workSpaces[i].Name))
				{
					CustomIGrid1.Rows[workSpaces[i].Name].Move(currMoveIndex);
					currMoveIndex = currMoveIndex + 1;
				}
			}
		}

		// Creates the workspaces grid filling the viewer, with the columns of the selected tab
		// (personal or shared) and the handlers that draw its buttons and keep its sorting.
		private CustomGrid CreateGrid()
		{
			var grid = new CustomGrid();
			grid.Dock = DockStyle.Fill;
			if (cwtSharedWorkSpaces.Selected)
				InitGrid_SharedWorkSpaces(grid);
			else
				InitGrid_PersonalWorkSpaces(grid);
			// Each handler works on the sender grid or on gridRowsButtons, so the same handlers
			// serve whichever grid the latest fill created.
			grid.CellDynamicFormatting += IGrid1_CellDynamicFormatting;
			grid.CustomDrawCellForeground += IGrid1_CustomDrawCellForeground;
			grid.CustomDrawCellGetWidth += IGrid_CustomDrawCellGetWidth;
			grid.CellMouseDown += IGrid1_CellMouseDown;
			grid.CellMouseEnter += IGrid1_CellMouseEnter;
			grid.CellMouseLeave += IGrid1_CellMouseLeave;
			grid.CellMouseMove += IGrid1_CellMouseMove;
			grid.RequestCellToolTipText += IGrid1_RequestCellToolTipText;
			grid.ColHdrClick += IGrid1_ColHdrClick;
			grid.BeforeContentsSorted += IGrid1_BeforeContentsSorted;
			return grid;
		}

		/// <summary>
		/// Column order fixes the indices noted below: Description at 0, which IGrid1_CellMouseDown
		/// checks, then Title, AccessType, LastUpdated and Downloads. Description is custom drawn,
		/// at least 80 pixels wide and unsortable; Title is left aligned and custom drawn for the
		/// arrow image; no column can be moved, so the indices hold.
		/// </summary>
		private void InitGrid_PersonalWorkSpaces(CustomGrid grid)
		{
			AvailableColumnInfo columnInfo = AvailableColumnsService.Instance.GetColumnInfo(ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Description, true);

			//0
			iGCol column = grid.AddDefaultColumn(ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Description, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, false, false);
			column.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
			column.MinWidth = 80;
			column.SortType = iGSortType.None;
			column.AllowMoving = false;

			//1
			columnInfo = AvailableColumnsService.Instance.GetColumnInfo(ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Title, true);
			iGCol column2 = grid.AddDefaultColumn(ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Title, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, true, false);
			column2.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
			column2.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
			column2.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
			column2.AllowMoving = false;

			//2
			columnInfo = AvailableColumnsService.Instance.GetColumnInfo(ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_AccessType, true);
			grid.AddDefaultColumn(ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_AccessType, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, true, false).AllowMoving = false;

			//3
			columnInfo = AvailableColumnsService.Instance.GetColumnInfo(ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_LastUpdated, true);
			grid.AddDefaultColumn(ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_LastUpdated, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, true, false).AllowMoving = false;

			//4 
			columnInfo = AvailableColumnsService.Instance.GetColumnInfo(ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Downloads, true);
			grid.AddDefaultColumn(ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Downloads, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, true, false).AllowMoving = false;
		}

		/// <summary>
		/// Same layout as the personal grid, except that column 2 is a left-aligned SharedBy column
		/// in place of AccessType.
		/// </summary>
		private void InitGrid_SharedWorkSpaces(CustomGrid grid)
		{
			AvailableColumnInfo columnInfo = AvailableColumnsService.Instance.GetColumnInfo(ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Description, true);

			//0
			iGCol column = grid.AddDefaultColumn(ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Description, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, false, false);
			column.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
			column.MinWidth = 80;
			column.SortType = iGSortType.None;
			column.AllowMoving = false;

			//1
			columnInfo = AvailableColumnsService.Instance.GetColumnInfo(ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Title, true);
			iGCol column2 = grid.AddDefaultColumn(ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Title, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, true, false);
			column2.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
			column2.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
			column2.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
			column2.AllowMoving = false;

			//2	
			columnInfo = AvailableColumnsService.Instance.GetColumnInfo(ControlsHeaderColumnInfo.ColumnName_CloudSharedWorkSpaceGrid_SharedBy, true);
			iGCol column3 = grid.AddDefaultColumn(ControlsHeaderColumnInfo.ColumnName_CloudSharedWorkSpaceGrid_SharedBy, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, true, false);
			column3.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
			column3.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
			column3.AllowMoving = false;

			//3
			columnInfo = AvailableColumnsService.Instance.GetColumnInfo(ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_LastUpdated, true);
			grid.AddDefaultColumn(ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_LastUpdated, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, true, false).AllowMoving = false;

			//4 
			columnInfo = AvailableColumnsService.Instance.GetColumnInfo(ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Downloads, true);
			grid.AddDefaultColumn(ControlsHeaderColumnInfo.ColumnName_CloudWorkSpaceGrid_Downloads, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, true, false).AllowMoving = false;
		}

		/// <summary>
		/// Cancels the menu when the pointer is over the header or not over any row, so it opens
		/// only over a data row. On the shared tab only Open stays visible, matching
		/// DeleteWorkSpace_Clicked, which ignores workspaces shared to the user.
		/// </summary>
		private void ContextMenuOnOpening (object sender, CancelEventArgs e)
		{
			var grid = (CustomGrid)pnlWorkSpacesViewer.Controls[0];

			if (grid.Header.Rows.FromY(grid.MouseLocation.Y) != null)
			{
				e.Cancel = true;
				return;
			}

			if (grid.Rows.FromY(grid.MouseLocation.Y) == null)
			{
				e.Cancel = true;
				return;
			}

			containerShare.Visible = !cwtSharedWorkSpaces.Selected;
			containerEdit.Visible = !cwtSharedWorkSpaces.Selected;
			containerSeparator.Visible = !cwtSharedWorkSpaces.Selected;
			containerDelete.Visible = !cwtSharedWorkSpaces.Selected;
		}

		protected override void Dispose (bool disposing)
		{
			// Disposes the designer container; child controls are disposed by the base form's
			// Dispose.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Runs first in the constructor; the 973 x 615 client size set here is what every Width
		/// and Height based position in InitDesigner is computed from.
		/// </summary>
		private void InitializeComponent ()
		{
			components = new Container();
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(973, 615);
			Text = "";
		}

	}
}
