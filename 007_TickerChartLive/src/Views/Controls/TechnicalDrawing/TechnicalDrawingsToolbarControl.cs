/*
 * Builds a vertical chart toolbar of drawing tools: fixed mode buttons, one button, drop-down or
 * grid per visible group from TechnicalDrawingsConfigurations.Instance, and a remove menu. Every
 * click is forwarded as a public event, and choosing a drawing raises TechnicalDrawings_Click with
 * its type, init method and image. The favourite-star handler, the drop-down Closing handler and
 * the drawing click handler share favoriteCheckBoxClicked, which keeps a drop-down open after a
 * star click. LayoutString saves and restores each drop-down's last choice by its position in
 * MenuItems, so it must be restored on a toolbar built with the same constructor options and
 * configuration.
 */
using ChartControl4.TechnicalDrawings;
using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using FenvoVo;
using FenvoVo.CustomControls;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;
using FenvoVo.MovableToolbar;
using TickerChartLive.Services;
using TickerChartLive.Services.TechnicalDrawings;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.Chart;
using TickerChartLive.Views.Screens.ChartCenter;
using ObtaRia;

namespace TickerChartLive.Views.Controls.TechnicalDrawing
{
    public class TechnicalDrawingsToolbarControl : CustomToolbar
    {
        #region "Delegates and Events"

        /// <summary>
        /// Signature of the event raised when a drawing is chosen: obj and initMethod come from the
        /// item's clsTechnicalDrawingParams, drawingBitmap is the chosen item's image, and tag is
        /// the grid item's name for grid picks and null otherwise.
        /// </summary>
        public delegate void DelegateTechnicalDrawingsClick(Type obj, string initMethod, Bitmap drawingBitmap,
            string tag = null);

        public event DelegateTechnicalDrawingsClick TechnicalDrawings_Click;

        public event EventHandler KeepDrawing_Click;

        public event EventHandler LockDrawing_Click;

        public event EventHandler HideDrawing_Click;

        public event EventHandler CancelDrawingOperation_Click;

        public event EventHandler RemoveDrawings_Click;

        public event EventHandler RemoveIndicators_Click;

        public event EventHandler RemoveDrawingsAndIndicators_Click;

        public event EventHandler ObjectTree_Click;

        public event EventHandler MeasureCandle_Click;

        /// <summary>
        /// Raised straight from the click handlers without changing any checked state; subscribers
        /// set the matching properties if the button should look toggled.
        /// </summary>
        public event EventHandler EraseDrawings_Click;

        public event EventHandler Magnet_Click;

        public event EventHandler SyncTechnicalDrawingsAndCrossHair_Click;

        public event EventHandler CrossHair_Click;

        #endregion

        #region "Properties"

        /// <summary>
        /// Unlike most of the flag properties, the setter repaints the button at once so the
        /// checked look shows without waiting for another repaint.
        /// </summary>
        public bool EraseDrawings
        {
            get { return erasedrawings.Checked; }
            set
            {
                erasedrawings.Checked = value;
                erasedrawings.Invalidate();
            }
        }

        public bool KeepDrawings
        {
            get { return keepdrawing.Checked; }
            set { keepdrawing.Checked = value; }
        }

        public bool LockDrawings
        {
            get { return lockdrawing.Checked; }
            set { lockdrawing.Checked = value; }
        }

        public bool HideDrawings
        {
            get { return hidedrawing.Checked; }
            set { hidedrawing.Checked = value; }
        }

        /// <summary>
        /// The setter also swaps the magnet icon through UpdateMagnet, so the image always follows
        /// the checked state when it is set from code.
        /// </summary>
        public bool MagnetActive
        {
            get { return magnet.Checked; }
            set
            {
                magnet.Checked = value;
                UpdateMagnet(value);
            }
        }

        /// <summary>
        /// The button is always created even when it is not added to the toolbar, so this property
        /// can be read and set for either constructor option.
        /// </summary>
        public bool SyncTechnicalDrawingsAndCrossHair
        {
            get { return syncDrawingAndCrossHair.Checked; }
            set { syncDrawingAndCrossHair.Checked = value; }
        }

        public bool CrossHair
        {
            get { return crosshair.Checked; }
            set { crosshair.Checked = value; }
        }

        private bool _IsFavoriteToolbarShown;

        /// <summary>
        /// Only set this on a toolbar built with showFavourites, because toggleFavoriteToolbar is
        /// created only then and the setter writes its image. Setting it shows or hides the shared
        /// favourite toolbar on ChartCenterScreen.Instance and swaps the button image to match.
        /// </summary>
        public bool IsFavoriteToolbarShown
        {
            get { return _IsFavoriteToolbarShown; }
            set
            {
                _IsFavoriteToolbarShown = value;
                
                if (_IsFavoriteToolbarShown)
                {
                    FavoriteToolbarToolsDialog.Instance.ShowFavoriteToolbar(ChartCenterScreen.Instance);
                    toggleFavoriteToolbar.Image =
                        ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Favorite_Selected;
                }
                else
                {
                    FavoriteToolbarToolsDialog.Instance.HideFavoriteToolbar();
                    toggleFavoriteToolbar.Image =
                        ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Favorite_UnSelected;
                }

                this.Invalidate();
                toggleFavoriteToolbar.Invalidate();
            }
        }

        /// <summary>
        /// Serialized form: one entry per saved drop-down, each ending in '#'. A drawing entry is
        /// "TypeFullName*InitMethod*index" and a grid entry is "gridState*index", with index being
        /// the position in MenuItems.
        /// </summary>
        public string LayoutString
        {
            get { return GenerateUsageString(); }
            set { LoadUsageString(value); }
        }

        #endregion


        #region "Methodes"

        /// <summary>
        /// Walks MenuItems in order and writes an entry for every grid item and for every arrow
        /// drop-down whose selected item's Tag is clsTechnicalDrawingParams. Plain single-drawing
        /// buttons, separators and drop-downs whose selection carries no params are skipped, so
        /// their indices simply do not appear. For example an arrow item at index 7 holding type
        /// A.B with init method M gives "A.B*M*7#".
        /// </summary>
        private string GenerateUsageString()
        {
            var sb = new StringBuilder();

            // Name & Index*
            for (var i = 0; i < MenuItems.Count; i++)
            {
                var itemObj = MenuItems[i];

                if (itemObj is TechnicalDrawingGridDropDownControl.FlatToolbarGridItem)
                {
                    // Grid
                    var gridItem = (TechnicalDrawingGridDropDownControl.FlatToolbarGridItem) itemObj;
                    // The grid's own state string goes first; it must contain neither '*' nor '#'
                    // or the entry will split into the wrong number of parts when loaded.
                    sb.Append(gridItem.GridDropDownControl.GetStringState());

                    sb.Append("*");
                    sb.Append(i);
                    sb.Append("#");
                }
                else if (itemObj is FlatToolbarWithArrowItem)
                {
                    var item = ((FlatToolbarWithArrowItem) itemObj).GetSelectedItem();

                    if (item != null && item.Tag != null && item.Tag is clsTechnicalDrawingParams)
                    {
                        var tmp = (clsTechnicalDrawingParams) item.Tag;
                        sb.Append(tmp.ObjectType.FullName);
                        sb.Append("*");
                        sb.Append(tmp.InitMethod);
                        sb.Append("*");

                        sb.Append(i);
                        sb.Append("#");
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Splits on '#' and then on '*', and picks the kind of entry by part count: three parts
        /// restore a drawing drop-down, two parts restore a grid, anything else is ignored. Trace:
        /// "A.B*M*7#" splits into "A.B*M*7" and an empty string; the empty one is skipped and the
        /// other gives SetSelectedItem("A.B", "M", 7).
        /// </summary>
        private void LoadUsageString(string str)
        {
            var R = str.Split('#');
            for (var i = 0; i <= R.Length - 1; i++)
            {
                var s = R[i];
                if (!string.IsNullOrEmpty(s))
                {
                    var x = s.Split('*');
                    if (x.Length == 3)
                    {
                        if (x.Length >= 3)
                        {
                            // ConversionUtils.ToInt turns the index text into the MenuItems
                            // position; that position must exist in the current toolbar.
                            SetSelectedItem(x[0], x[1], ConversionUtils.ToInt(x[2]));
                        }
                    }
                    else if (x.Length == 2)
                    {
                        // Grid
                        var j = ConversionUtils.ToInt(x[1]);
                        var itemObj = MenuItems[j];
                        if (itemObj is TechnicalDrawingGridDropDownControl.FlatToolbarGridItem)
                        {
                            ((itemObj as TechnicalDrawingGridDropDownControl.FlatToolbarGridItem)
                                .GridDropDownControl).LoadStringState(x[0]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restores only the displayed image of the arrow drop-down at index i: it looks through
        /// the direct drop-down items for the first FlatMenuSubItem whose params match both the
        /// type full name and the init method, and copies that item's image to the toolbar button.
        /// Nested sub-items are not searched, and if nothing matches the button keeps its current
        /// image. The index must be within MenuItems.
        /// </summary>
        private void SetSelectedItem(string objString, string initString, int i)
        {
            var item = MenuItems[i];
            if (!(item is FlatToolbarWithArrowItem))
            {
                return;
            }

            var ddnew = (FlatToolbarWithArrowItem) item;
            foreach (var drop in ddnew.DropDownItems)
            {
                if (drop is FlatMenuSubItem && ((FlatMenuSubItem) drop).Tag is clsTechnicalDrawingParams)
                {
                    var tmp = (clsTechnicalDrawingParams) ((FlatMenuSubItem) drop).Tag;
                    if (tmp.ObjectType.FullName.Equals(objString) && tmp.InitMethod.Equals(initString))
                    {
                        ddnew.ItemImage = ((FlatMenuSubItem) drop).ItemImage;
                        ddnew.Invalidate();
                        break;
                    }
                }
            }
        }

        #endregion


        #region "Initialize"

        /// <summary>
        /// Created by InitializeComponent and disposed in Dispose.
        /// </summary>
        private Container components = null;

        /// <summary>
        /// Read while the items are built, so the constructor sets it before
        /// BuildToolbarTechnicalDrawings runs; it decides whether the favourite button exists and
        /// whether drawing sub-items get a star.
        /// </summary>
        private bool showFavourites;

        /// <summary>
        /// Decides whether syncDrawingAndCrossHair is added to MenuItems; the button object is
        /// created either way.
        /// </summary>
        private bool showSyncCrossHairAndDrawingsOption;

        private FlatToolbarWideItem toggleFavoriteToolbar;

        private FlatToolbarWideItem cancel;

        private FlatToolbarWideItem keepdrawing;

        private FlatToolbarWideItem hidedrawing;

        private FlatToolbarWideItem lockdrawing;

        private FlatToolbarWideItem crosshair;

        private FlatToolbarWideItem syncDrawingAndCrossHair;

        private FlatToolbarWideItem erasedrawings;

        private FlatToolbarWideItem removeall;

        private FlatToolbarWideItem magnet;

        private FlatToolbarWideItem objectTree;

        private FlatToolbarWideItem measureCandle;

        /// <summary>
        /// Set by a star click and cleared by a real drawing click or an item-click close; while it
        /// is set DropDown_Closing cancels every close.
        /// </summary>
        private bool favoriteCheckBoxClicked;

        /// <summary>
        /// The components container is disposed only on an explicit dispose; the base class is
        /// disposed in every case, even if disposing the container throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if ((components != null))
                        components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }


        /// <summary>
        /// This method is required for Windows Forms designer support.<para/>
        /// Do not change the method contents inside the source code editor. The Forms designer might<para/>
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        #region "Constructor"

        /// <summary>
        /// Create new ToolbarTechnicalDrawings
        /// </summary>
        /// <param name="showFavourites">
        /// if true, the favorite toolbar button and the favorite stars of the drawing items are shown.
        /// </param>
        /// <param name="showSyncDrawingsAndCrossHairOption">
        /// if true, the option to sync drawings and crosshair will be shown, 
        /// this parameter should be true on desktop when charts are in focus mode, otherwise this parameter should be false.
        /// </param>
        public TechnicalDrawingsToolbarControl(bool showFavourites, bool showSyncDrawingsAndCrossHairOption)
        {
            // Both options are stored before the toolbar is built, because
            // BuildToolbarTechnicalDrawings and CreateMenuSubItem read them.
            this.showFavourites = showFavourites;
            this.showSyncCrossHairAndDrawingsOption = showSyncDrawingsAndCrossHairOption;
            InitializeComponent();
            BuildToolbarTechnicalDrawings();
            LineSize = 40;
            IsHorizontal = false;

            #region initialize tooltips text
            // Sets up a shared DrawingConfigurations provider only if none is set, so an earlier
            // one is kept.
            if (DrawingConfigurations.DrawingsInfoProvider is null)
            {
                DrawingConfigurations.DrawingsInfoProvider = TechnicalDrawingsConfigurations.Instance;
            }
            // Tooltips for these two buttons are set again here after the build has created them.
            lockdrawing.ItemTooltip = TcTextTranslation.ArabizingFormText("lock drawing", 125);
            hidedrawing.ItemTooltip = TcTextTranslation.ArabizingFormText("hide drawing", 110);
            #endregion

            BackColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_BackColor;
            Overflow_R_Icon = ObtaRia.Main.CurrentTheme.Toolbar_Overflow_Right_Image;
            Overflow_L_Icon = ObtaRia.Main.CurrentTheme.Toolbar_Overflow_Left_Image;

            // With Arabic enabled the whole toolbar is mirrored right to left.
            if (GlobalFlags.IsArabic)
            {
                this.RightToLeft = RightToLeft.Yes;
            }
        }

        #endregion

        #region "Create Toolbar"

        /// <summary>
        /// Fills MenuItems in a fixed order: optional favourite button, cancel, crosshair, optional
        /// sync button, separator, the configured groups, then manage drawings, measure candle,
        /// magnet, keep, hide, lock, erase, separator and remove. This order fixes the indices used
        /// by LayoutString, so inserting, moving or removing an item here changes how saved layout
        /// strings map to buttons.
        /// </summary>
        private void BuildToolbarTechnicalDrawings()
        {
            #region "Create Items"

            if (showFavourites)
            {
                toggleFavoriteToolbar = CreateMenuItem(
                    TcTextTranslation.ArabizingFormText("drawing tool favorite list", 258),
                    ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Favorite_UnSelected,
                    null,
                    TDT_FavoriteToolbar_Click);
                base.MenuItems.Add(toggleFavoriteToolbar);
            }

            cancel = CreateMenuItem(TcTextTranslation.ArabizingFormText("cancel drawing operation", 123),
                ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_CancelTechnicalDrawingOperation,
                null,
                TDT_CancelDrawingOperation_Click);
            base.MenuItems.Add(cancel);

            crosshair = CreateMenuItem(TcTextTranslation.ArabizingFormText("crosshair", 154),
                ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawingsCrossHair,
                null,
                TDT_CrossHair_Click);

            base.MenuItems.Add(crosshair);

            syncDrawingAndCrossHair = CreateMenuItem(
                TcTextTranslation.ArabizingFormText("sync drawings and crosshair across charts", 152),
                ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_SyncDrawingsAndCrossHair,
                null,
                TDT_SyncTechnicalDrawingsAndCrossHair_Click);
            if (showSyncCrossHairAndDrawingsOption)
            {
                base.MenuItems.Add(syncDrawingAndCrossHair);
            }

            base.MenuItems.Add(new FlatToolbarHSeparator());

            // Groups are added in configuration order and invisible ones are skipped; a group
            // separator adds a line and skips the Closing hook because it has no drop-down.
            foreach (clsGroupInfo info in TechnicalDrawingsConfigurations.Instance.Infos)
            {
                if (info.Visible)
                {
                    FlatToolbarWideItem item = null;

                    if (info is clsGridGroupInfo)
                    {
                        item = CreateGridDropDown((clsGridGroupInfo) info);
                    }
                    else if (info is clsGroupSeparator)
                    {
                        base.MenuItems.Add(new FlatToolbarHSeparator());
                        continue;
                    }
                    else
                    {
                        item = CreateNormalGroupDropDown(info); // others
                    }

                    base.MenuItems.Add(item);
                    // Every group gets the shared Closing handler, so a star click inside it does
                    // not close the drop-down.
                    item.DropDown.Closing += DropDown_Closing;
                }
            }

            objectTree = CreateMenuItem(
                TcTextTranslation.ArabizingFormText("manage drawings", 122),
                ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_ObjectTree,
                null,
                TDT_ObjectTree_Click);

            measureCandle = CreateMenuItem(TcTextTranslation.ArabizingFormText("measure candle", 219),
                ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_Measure_Large,
                null,
                TDT_MeasureCandle_Click);

            magnet = CreateMenuItem(
                TcTextTranslation.ArabizingFormText("magnet", 114),
                ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Magnet_Without,
                null,
                TDT_Magnet_Click);

            keepdrawing = CreateMenuItem(TcTextTranslation.ArabizingFormText("keep drawings", 109),
                ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_KeepDrawing, 
                null,
                TDT_KeepDrawing_Click);

            hidedrawing = CreateMenuItem(TcTextTranslation.ArabizingFormText("hide drawing", 110),
                ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_HideDrawings,
                null,
                TDT_HideDrawing_Click);

            lockdrawing = CreateMenuItem(toolTipText: TcTextTranslation.ArabizingFormText("lock drawing", 125),
                img: ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_LockDrawings,
                pTag: null,
                eventH: TDT_LockDrawing_Click);

            erasedrawings = CreateMenuItem(TcTextTranslation.ArabizingFormText("erase drawings", 112),
                ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_ErazerDrawings,
                null,
                TDT_EraseDrawings_Click);

            // Passing a null handler makes CreateMenuItem return an arrow item, so remove shows a
            // menu instead of acting on click; its three sub-items carry no params and raise
            // separate remove events.
            removeall = CreateMenuItem(TcTextTranslation.ArabizingFormText("remove", 113),
                ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_RemoveDrawingsAndIndicators,
                null,
                null);
            removeall.MenuItems.AddRange(new ToolStripItem[]
            {
                CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("drawings", 155),
                    null, null, TDT_RemoveDrawings_Click),
                CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("indicators", 156),
                    null, null, TDT_RemoveIndicators_Click),
                CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("drawings and indicators", 157),
                    null, null, TDT_RemoveDrawingsAndIndicators_Click)
            });
            #endregion

            #region "Add Items"

            base.MenuItems.Add(objectTree);
            base.MenuItems.Add(measureCandle);
            base.MenuItems.Add(magnet);
            base.MenuItems.Add(keepdrawing);
            base.MenuItems.Add(hidedrawing);
            base.MenuItems.Add(lockdrawing);
            base.MenuItems.Add(erasedrawings);
            base.MenuItems.Add(new FlatToolbarHSeparator());
            base.MenuItems.Add(removeall);

            #endregion
        }

        #endregion

        #region "ToolBar Button Events"

        /// <summary>
        /// Flips the favourite toolbar through the property so the dialog and the button image
        /// change together.
        /// </summary>
        private void TDT_FavoriteToolbar_Click(object sender, EventArgs e)
        {
            IsFavoriteToolbarShown = !IsFavoriteToolbarShown;
        }

        /// <summary>
        /// Handles every drawing button and drawing sub-item. Plain toolbar buttons are matched by
        /// exact type, and any other sender is treated as a FlatMenuSubItem; in both cases a null
        /// Tag means a header with nothing to draw, and the click is ignored. After raising the
        /// event for a sub-item, the chosen image is copied to the toolbar drop-down button so the
        /// button shows the last picked drawing.
        /// </summary>
        private void TDT_TechnicalDrawings_Click(object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            clsTechnicalDrawingParams param;
            Bitmap img;
            if (sender.GetType() == typeof(FlatToolbarWideItem))
            {
                if (((FlatToolbarWideItem) sender).Tag == null)
                {
                    return;
                }

                param = (clsTechnicalDrawingParams) ((FlatToolbarWideItem) sender).Tag;
                img = (Bitmap) ((FlatToolbarWideItem) sender).ItemImage;
            }
            else
            {
                if (((FlatMenuSubItem) sender).Tag == null)
                {
                    return;
                }

                param = (clsTechnicalDrawingParams) ((FlatMenuSubItem) sender).Tag;
                img = (Bitmap) ((FlatMenuSubItem) sender).ItemImage;
            }

            // A real drawing was picked, so the star flag is cleared and the drop-down is allowed
            // to close.
            favoriteCheckBoxClicked = false;


            if (TechnicalDrawings_Click != null)
            {
                TechnicalDrawings_Click(param.ObjectType, param.InitMethod, img);
            }

            // Set the parnet button image to the selected button image
            if (sender.GetType() != typeof(FlatToolbarWideItem))
            {
                object parent = (FlatMenuSubItem) sender;
                var tmpsender = (FlatMenuSubItem) sender;

                if (tmpsender.ItemParent == null)
                {
                    return;
                }

                // A first-level sub-item's drop-down is owned by the toolbar arrow item; a
                // second-level one is owned by another sub-item, so one more step up reaches the
                // toolbar button.
                parent = ((FlatMenuItemDropDown) tmpsender.ItemParent).Owner;
                if (parent is FlatMenuSubItem)
                {
                    parent = ((FlatMenuItemDropDown) ((FlatMenuSubItem) parent).ItemParent).Owner;
                }

                ((FlatToolbarWithArrowItem) parent).ItemImage = tmpsender.ItemImage;
            }
        }

        private void TDT_KeepDrawing_Click(object sender, EventArgs e)
        {
            if (KeepDrawing_Click != null)
            {
                KeepDrawing_Click(sender, e);
            }
        }

        private void TDT_LockDrawing_Click(object sender, EventArgs e)
        {
            if (LockDrawing_Click != null)
            {
                LockDrawing_Click(sender, e);
            }
        }

        private void TDT_SyncTechnicalDrawingsAndCrossHair_Click(object sender, EventArgs e)
        {
            if (SyncTechnicalDrawingsAndCrossHair_Click != null)
            {
                SyncTechnicalDrawingsAndCrossHair_Click(sender, e);
            }
        }

        private void TDT_CrossHair_Click(object sender, EventArgs e)
        {
            if (CrossHair_Click != null)
            {
                CrossHair_Click(sender, e);
            }
        }

        private void TDT_HideDrawing_Click(object sender, EventArgs e)
        {
            if (HideDrawing_Click != null)
            {
                HideDrawing_Click(sender, e);
            }
        }

        private void TDT_CancelDrawingOperation_Click(object sender, EventArgs e)
        {
            if (CancelDrawingOperation_Click != null)
            {
                // Subscribers receive null instead of the original EventArgs for this event.
                CancelDrawingOperation_Click(sender, null);
            }
        }

        private void TDT_RemoveDrawings_Click(object sender, EventArgs e)
        {
            if (RemoveDrawings_Click != null)
            {
                RemoveDrawings_Click(sender, e);
            }
        }
        private void TDT_RemoveIndicators_Click(object sender, EventArgs e)
        {
            if (RemoveIndicators_Click != null)
            {
                RemoveIndicators_Click(sender, e);
            }
        }
        private void TDT_RemoveDrawingsAndIndicators_Click(object sender, EventArgs e)
        {
            if (RemoveDrawingsAndIndicators_Click != null)
            {
                RemoveDrawingsAndIndicators_Click(sender, e);
            }
        }

        private void TDT_ObjectTree_Click(object sender, EventArgs e)
        {
            if (ObjectTree_Click != null)
            {
                ObjectTree_Click(sender, e);
            }
        }

        private void TDT_MeasureCandle_Click(object sender, EventArgs e)
        {
            if (MeasureCandle_Click != null)
            {
                MeasureCandle_Click(sender, e);
            }
        }

        private void TDT_EraseDrawings_Click(object sender, EventArgs e)
        {
            if (EraseDrawings_Click != null)
            {
                EraseDrawings_Click(sender, e);
            }
        }

        private void TDT_Magnet_Click(object sender, EventArgs e)
        {
            if (Magnet_Click != null)
            {
                Magnet_Click(sender, e);
            }
        }

        /// <summary>
        /// Handles a click in a grid drop-down: logs the chosen item's name, shows its bitmap on
        /// the owning toolbar button and raises TechnicalDrawings_Click with the item name as tag.
        /// It depends on OwnerMenuItem being set and on the grid having a selected item.
        /// </summary>
        private void TDT_GridTechnicalDrawings_Click(object sender, EventArgs e)
        {
            var grid = (TechnicalDrawingGridDropDownControl) sender;
            ServerLogger.Instance.LogAction(ServerLogMessageType.SelectForeTechnicalDrawings,
                grid.SelectedItem.Name, "");
            Bitmap img = grid.SelectedBitmap;
            ((FlatToolbarWideItem) grid.OwnerMenuItem).ItemImage = img;
            if (TechnicalDrawings_Click != null)
            {
                TechnicalDrawings_Click(grid.SelectedItem.Params.ObjectType,
                    grid.SelectedItem.Params.InitMethod, img,
                    tag: grid.SelectedItem.Name);
            }
        }

        /// <summary>
        /// Keeps the toolbar button image in step with the grid's current selection without raising
        /// any drawing event.
        /// </summary>
        private void TDT_GridTechnicalDrawings_IndexChanged(object sender, EventArgs e)
        {
            var grid = (TechnicalDrawingGridDropDownControl) sender;
            Bitmap img = grid.SelectedBitmap;
            ((FlatToolbarWideItem) grid.OwnerMenuItem).ItemImage = img;
        }

        #endregion

        #region "Additional Methodes"

        /// <summary>
        /// The active state uses the strongest magnet icon and the inactive state the one without
        /// magnet; there are only these two images for the two states.
        /// </summary>
        private void UpdateMagnet(bool magnetActive)
        {
            if (magnetActive)
            {
                magnet.Image = ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Magnet_VeryStrong;
            }
            else
            {
                magnet.Image = ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Magnet_Without;
            }

            magnet.Invalidate();
        }

        /// <summary>
        /// in order to prevent menu item (which contain this as drop down) close when user clicks on star which is not supported in modern menu item base
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // The base handler runs first so its computed result can then be replaced for this one
            // message.
            base.WndProc(ref m);
            if (m.Msg == 0x21 && m.Result == (IntPtr) 2)
                m.Result = (IntPtr) 1;
        }

        /// <summary>
        /// Handles a click on a sub-item's star. It sets favoriteCheckBoxClicked so the surrounding
        /// drop-down stays open, shows the favourite toolbar, and then adds or removes the drawing
        /// according to the star's activated state. The item text, image and params Tag are passed
        /// to the favourite dialog, and removal is matched by text and Tag.
        /// </summary>
        private void OnStarImageClick(object sender, EventArgs eventArgs)
        {
            if (sender == null || !(sender is FlatContextMenuSubItemWithStar))
            {
                return;
            }

            favoriteCheckBoxClicked = true;

            FlatContextMenuSubItemWithStar menuItem = sender as FlatContextMenuSubItemWithStar;
            IsFavoriteToolbarShown = true;

            if (menuItem.IsStarImageActivated)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.AddingTechnicalDrawingToFavoriteToolbar,
                    "", "");
                FavoriteToolbarToolsDialog.Instance.AddTechnicalDrawing(
                    menuItem.ItemText, menuItem.ItemImage, menuItem.Tag);
            }
            else
            {
                ServerLogger.Instance.LogAction(
                    ServerLogMessageType.RemovingTechnicalDrawingFromFavoriteToolbar, "", "");
                FavoriteToolbarToolsDialog.Instance.RemoveTechnicalDrawing(menuItem.ItemText, menuItem.Tag);
            }
        }

        /// <summary>
        /// While the star flag is set every close is cancelled. Only a close caused by an item
        /// click clears the flag, so that close is still cancelled and the next one goes through;
        /// closes for other reasons leave the flag set.
        /// </summary>
        private void DropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (favoriteCheckBoxClicked)
            {
                e.Cancel = true;
            }

            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
            {
                favoriteCheckBoxClicked = false;
            }
        }

        #endregion

        #region "Create Toolbar factoriess

        /// <summary>
        /// A group with exactly one drawing becomes a plain clickable button carrying that
        /// drawing's params. Larger groups become an arrow drop-down with no handler of its own:
        /// separators become menu separators, drawings without sub-items become clickable
        /// sub-items, and drawings with sub-items become a header holding a nested menu.
        /// </summary>
        private FlatToolbarWideItem CreateNormalGroupDropDown(clsGroupInfo groupInfo)
        {
            FlatToolbarWideItem item;
            if (groupInfo.DrawingInfos.Count == 1)
            {
                clsDrawingInfo ginfo = groupInfo.DrawingInfos[0];
                item = CreateMenuItem(ginfo.Text, ginfo.Image, ginfo.Params,
                    TDT_TechnicalDrawings_Click);
            }
            else
            {
                item = CreateMenuItem(groupInfo.Name, groupInfo.Image, null, null);

                foreach (var info in groupInfo.DrawingInfos)
                {
                    if (info is clsDrawingSeparator)
                    {
                        item.MenuItems.Add(new FlatMenuStripSeparator());
                    }
                    else if (info.SubItems.Count == 0)
                    {
                        item.MenuItems.Add(CreateMenuSubItem(info.Text, info.Image, info.Params,
                            TDT_TechnicalDrawings_Click));
                    }
                    else
                    {
                        // The nested header has no params and no handler, so clicking it draws
                        // nothing; only its children raise drawing events.
                        var subItem = CreateMenuSubItem(info.Text, info.Image, null, null);
                        item.MenuItems.Add(subItem);

                        for (int i = 0; i < info.SubItems.Count; i++)
                        {
                            subItem.MenuItems.Add(CreateMenuSubItem(info.SubItems[i].Text, info.SubItems[i].Image,
                                info.SubItems[i].Params,
                                TDT_TechnicalDrawings_Click));
                        }

                        // The nested drop-down needs the same Closing hook so a star click in it
                        // does not close it.
                        subItem.DropDown.Closing += DropDown_Closing;
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// Builds a grid drop-down from the controls returned by CreateDropDownGrid, used by
        /// position: element 0 is hosted in the drop-down, element 1 is the grid and element 2 its
        /// scroll bar. The toolbar item wraps the grid and uses the host drop-down.
        /// </summary>
        private FlatToolbarWideItem CreateGridDropDown(clsGridGroupInfo groupInfo)
        {
            Control[] ctrls = TechnicalDrawingGridDropDownControl.CreateDropDownGrid(groupInfo, true);
            var grid = (TechnicalDrawingGridDropDownControl) ctrls[1];
            var item = new TechnicalDrawingGridDropDownControl.FlatToolbarGridItem(grid);
            item.ItemTooltip = groupInfo.Name;
            var dd = new FlatMenuControlHostDropDown(item, ctrls[0]);
            grid.ParentDropDown = dd;
            grid.ScrollBar = ((StandaloneVCustomScrollBar) ctrls[2]);

            // OwnerMenuItem must be set before either handler can run, because both cast it to set
            // the button image.
            grid.OwnerMenuItem = item;
            grid.SvgItemClicked += TDT_GridTechnicalDrawings_Click;
            grid.SelectedItemChanged += TDT_GridTechnicalDrawings_IndexChanged;
            item.DropDown = dd;
            // Set last, once the owner, handlers and drop-down are in place, so the grid starts on
            // its first item.
            grid.SelectedIndex = 0;

            return item;
        }

        /// <summary>
        /// Chooses the button kind from the handler: with a handler the item is a plain clickable
        /// button, and without one it is an arrow item whose action comes from its drop-down. The
        /// Tag is set only for a non-null pTag, which is what TDT_TechnicalDrawings_Click later
        /// checks to decide whether there is anything to draw.
        /// </summary>
        private FlatToolbarWideItem CreateMenuItem(string toolTipText, Image img, clsTechnicalDrawingParams pTag,
            EventHandler eventH)
        {
            FlatToolbarWideItem item = null;
            if (eventH == null)
            {
                item = new FlatToolbarWithArrowItem();
            }
            else
            {
                item = new FlatToolbarWideItem();
            }

            item.ItemTooltip = toolTipText;
            item.ItemImage = img;
            if (pTag != null)
            {
                item.Tag = pTag;
            }

            if (eventH != null)
            {
                item.Click += eventH;
            }


            return item;
        }

        private FlatMenuSubItem CreateMenuSubItem(string text, Image img, object pTag, EventHandler eventH)
        {
            // A sub-item gets a favourite star only when favourites are shown and it carries
            // drawing params; headers and remove entries get the plain item.
            if (showFavourites && pTag != null && pTag is clsTechnicalDrawingParams)
            {
                FlatContextMenuSubItemWithStar sub = new FlatContextMenuSubItemWithStar();
                sub.ItemText = text;
                sub.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_ForeColor;
                sub.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
                sub.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                sub.ItemImage = img;
                sub.Tag = pTag;
                sub.Click += eventH;
                sub.OnStarImageClickEvent += OnStarImageClick;

                return sub;
            }
            else
            {
                FlatContextMenuSubItem sub = new FlatContextMenuSubItem();
                sub.ItemText = text;
                sub.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_ForeColor;
                sub.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
                sub.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                sub.ItemImage = img;
                sub.Tag = pTag;
                sub.Click += eventH;
                return sub;
            }
        }

        /// <summary>
        /// Same as the plain sub-item in CreateMenuSubItem, but with the image gap removed so
        /// text-only entries such as the remove options line up at the left edge.
        /// </summary>
        private FlatMenuSubItem CreateMenuSubItemWithoutImage(string text, Image img, object pTag, EventHandler eventH)
        {
            var sub = new FlatContextMenuSubItem();
            sub.ItemText = text;
            sub.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_ForeColor;
            sub.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            sub.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            sub.ItemImage = img;
            sub.RemoveImageSpacing();
            sub.Tag = pTag;
            sub.Click += eventH;
            return sub;
        }

        #endregion
    }
}
