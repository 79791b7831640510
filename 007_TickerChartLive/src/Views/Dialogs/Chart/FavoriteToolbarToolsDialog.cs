/*
 * Shows a borderless, owned tool window holding one image button per favorite technical drawing,
 * and clicking a button asks the active chart screen to add that drawing. Each favorite is keyed
 * as "TypeName;InitMethod"; the keys are parsed from the pipe-joined string in
 * ChartCenterProperties and written back after each add or remove. ChartCenterProperties and
 * TechnicalDrawingsToolbarControl must be set before InitFavoriteToolbar runs. InitFavoriteToolbar
 * builds the buttons from the drawing configuration, marks the matching star items on the main
 * toolbar, then hides the window until ShowFavoriteToolbar is called. Dragging the left handle
 * panel moves the window and records the position that later shows reuse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ChartControl4.TechnicalDrawings;
using Common;
using Common.ServerLogger;
using FenvoVo;
using FenvoVo.CustomControls;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;
using FenvoVo.ToolTips;
using TickerChartLive.Services.TechnicalDrawings;
using TickerChartLive.Views.Controls.TechnicalDrawing;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.Chart
{
    public class FavoriteToolbarToolsDialog : Form, IPainter
    {
        #region The Fields Region

        /// <summary>
        /// Colour of the handle's grip dots, read from the theme once at construction, so a later
        /// theme change does not repaint the grip.
        /// </summary>
        private Color _innerImageBackColor;
        /// <summary>
        /// Favorite keys in "TypeName;InitMethod" form, in load or add order; a key that matches no
        /// configured drawing gets no button but stays here and is written back.
        /// </summary>
        private List<string> _favoriteTechnicalDrawings;
        private clsChartCenterProperties _ChartCenterProperties;
        public TechnicalDrawingsToolbarControl TechnicalDrawingsToolbarControl;
        /// <summary>
        /// Point.Empty means no position has been recorded yet, and ShowFavoriteToolbar then falls
        /// back to (100, 200).
        /// </summary>
        private Point _savedLocation;
        internal InnerButton _btnClose;
        internal Panel _pnlHandle;
        /// <summary>
        /// Point inside the handle panel where the left button went down; mouse move measures the
        /// drag from it.
        /// </summary>
        private Point _pnlPointOnMouseDown;
        private IContainer components;

        #endregion The Fields Region

        #region The Properties Region

        private static FavoriteToolbarToolsDialog _instance;

        /// <summary>
        /// Created lazily on first access with no locking, so it is meant to be reached from the UI
        /// thread only.
        /// </summary>
        public static FavoriteToolbarToolsDialog Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new FavoriteToolbarToolsDialog();

                return _instance;
            }
        }

        /// <summary>
        /// Closes any current window and replaces it, so favorites, properties and the saved
        /// location held by the old instance are gone and callers must set them again.
        /// </summary>
        public static void CreateNewInstance()
        {
            if (_instance != null)
                _instance.Close();

            _instance = null;
            _instance = new FavoriteToolbarToolsDialog();
        }



        /// <summary>
        /// Get a bool value which will make the form does not get the focus when it is activated.
        /// Note: when the form is not displayed to the user, the prop. value must be true
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Get the list to hold all the saved favorite technical drawings
        /// </summary>
        public List<string> ListOfFavoriteTechnicalDrawings
        {
            get { return _favoriteTechnicalDrawings; }
        }
        /// <summary>
        /// Set the chart center properties object
        /// </summary>
        public clsChartCenterProperties ChartCenterProperties
        {
            get { return _ChartCenterProperties; }
            set
            {
                _ChartCenterProperties = value;
                // Every assignment re-parses the stored string; an empty or null stored string
                // returns early and keeps whatever favorites are already in memory.
                GetSavedFavoriteTechnicalDrawings(_ChartCenterProperties.FavoriteTechnicalDrawings);
            }
        }
        /// <summary>
        /// Set and get the saved location of the form
        /// </summary>
        public Point SavedLocation
        {
            get { return _savedLocation; }
            // Assigning also moves the window at once, so the drag handler and HideFavoriteToolbar
            // both record and place in a single step.
            set { _savedLocation = value; this.Location = _savedLocation; }
        }

        #endregion The Properties Region

        #region "Constructors Region"
        /// <summary>
        /// Default Constructor
        /// </summary>
        private FavoriteToolbarToolsDialog()
        {
            _pnlPointOnMouseDown = Point.Empty;
            _innerImageBackColor = Main.CurrentTheme.Chart_InChart_Toolbar_Handle;
            _favoriteTechnicalDrawings = new List<string>();
            // InitializeComponent runs first so the form and its container exist before
            // InitDesigner adds the handle and close button.
            InitializeComponent();
            InitDesigner();
            DoubleBuffered = true;
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Inactive and active states share one image, so the close button only changes look
            // while highlighted.
            _btnClose.InactiveImage = Main.CurrentTheme.MessageBox_CloseImageInactive;
            _btnClose.ActiveImage = Main.CurrentTheme.MessageBox_CloseImageInactive;
            _btnClose.HighlightedImage = Main.CurrentTheme.MessageBox_CloseImageActive;
        }
        #endregion "Constructors Region"

        #region The Events region

        /// <summary>
        /// Raised by the close button; the window does not hide itself, so the subscriber decides
        /// what closing means.
        /// </summary>
        public EventHandler CancelImaged_Clicked;
        public EventHandler ShowFavoriteToolbarEventHandler;

        #endregion The Events region

        #region The methods region

        /// <summary>
        /// Initialize the designer characteristics
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                _btnClose = new InnerButton();
                _btnClose.Click += btnCloseForm_Click;
                _pnlHandle = new Panel();
                _pnlHandle.MouseEnter += pnlHandle_OnMouseEnter;
                _pnlHandle.MouseLeave += pnlHandle_OnMouseLeave;
                _pnlHandle.MouseDown += pnlHandle_OnMouseDown;
                _pnlHandle.MouseUp += pnlHandle_OnMouseUp;
                _pnlHandle.MouseMove += pnlHandle_OnMouseMove;
                _pnlHandle.Paint += pnlHandle_OnPaint;
                SuspendLayout();
                // 
                // pnlHandle
                // 
                _pnlHandle.Location = new Point(8, 6);
                _pnlHandle.Name = "pnlHandle";
                _pnlHandle.Size = new Size(17, 26);
                _pnlHandle.TabIndex = 1;
                // 
                // btnClose
                // 
                _btnClose.Size = new Size(15, 15);
                _btnClose.Name = "btnClose";
                // Width here is whatever the form has at construction; DoPaintMe re-anchors the
                // button 20 px from the right edge on each paint, so it follows later width
                // changes.
                _btnClose.Location = new Point(Width - 20, 5);
                _btnClose.TabIndex = 1;
                _btnClose.BackColor = Color.Transparent;
                _btnClose.Text = "Close";
                // 
                // FavoriteToolbarToolsDialog
                // 
                BackColor = Main.CurrentTheme.Chart_InChart_Toolbar_BackColor;
                FormBorderStyle = FormBorderStyle.None;
                Controls.Add(_btnClose);
                Controls.Add(_pnlHandle);
                // InitializeComponent sets a client width of 0, so this minimum is what gives the
                // empty toolbar its 159 px width, and it also floors the shrinking done in
                // RemoveTechnicalDrawing.
                MinimumSize = new Size(159, 40);
                ResumeLayout(false);
                PerformLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// For each saved key, groups are scanned in configuration order and the first group
        /// containing a match wins, so one key yields at most one button even if several groups
        /// list the same drawing.
        /// </summary>
        public void InitFavoriteToolbar()
        {
            try
            {
                DrawingUtils.beginUpdate(this);
                foreach (string favoriteTechnicalDrawing in _favoriteTechnicalDrawings)
                {
                    foreach (clsGroupInfo groupInfo in TechnicalDrawingsConfigurations.Instance.Infos)
                    {
                        // Hidden groups are skipped, so a favorite that only exists in a hidden
                        // group gets no button.
                        if (!groupInfo.Visible)
                            continue;


                        if (groupInfo is clsGridGroupInfo)
                            continue;


                        if (AddTechnicalDrawingToFavToolBarIfExist(favoriteTechnicalDrawing,
                                                                   groupInfo.DrawingInfos))
                            break;
                    }
                }

                // Only top-level wide items that have dropdowns are walked; their nested sub-items
                // are handled recursively by AddStarsToToolBarItems.
                for (int i = 0; i < TechnicalDrawingsToolbarControl.MenuItems.Count; i++)
                {
                    if (TechnicalDrawingsToolbarControl.MenuItems[i] is FlatToolbarWideItem)
                    {
                        FlatToolbarWideItem itm = (FlatToolbarWideItem)TechnicalDrawingsToolbarControl.MenuItems[i];
                        if (itm.HasDropDownItems)
                        {
                            AddStarsToToolBarItems(itm.MenuItems.getDropDownItems());
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                DrawingUtils.endUpdate(this);
            }
            // Hide sits outside the try, so the window ends hidden even if building failed;
            // callers show it afterwards with ShowFavoriteToolbar.
            Hide();
        }

        /// <summary>
        /// Recursively walks dropdown items, setting each star item's flag to whether its key is a
        /// favorite; setting false as well as true resyncs stars after a removal.
        /// </summary>
        private void AddStarsToToolBarItems(IEnumerable items)
        {
            foreach (var itm in items)
            {
                if (itm is FlatContextMenuSubItemWithStar)
                {
                    clsTechnicalDrawingParams param =
                        (clsTechnicalDrawingParams)(itm as FlatContextMenuSubItemWithStar).Tag;
                    
                    // The star item's Tag is cast to clsTechnicalDrawingParams, and the key is
                    // built the same way as in AddTechnicalDrawing so the lookup matches the
                    // stored strings.
                    if (_favoriteTechnicalDrawings.Contains(param.ObjectType.Name + ";" + param.InitMethod))
                    {
                        (itm as FlatContextMenuSubItemWithStar).IsStarImageActivated = true;
                    }
                    else
                    {
                        (itm as FlatContextMenuSubItemWithStar).IsStarImageActivated = false;
                    }
                }
                else if (itm is FlatMenuSubItem)
                {
                    FlatMenuSubItem item = (FlatMenuSubItem)itm;
                    if (item.HasDropDownItems)
                    {
                        AddStarsToToolBarItems(item.MenuItems.getDropDownItems());
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search: an item's sub-items are searched before the item itself, and the
        /// first match adds a button and returns true so the caller stops scanning.
        /// </summary>
        private bool AddTechnicalDrawingToFavToolBarIfExist(string favoriteTechnicalDrawing, List<clsDrawingInfo> DrawingInfos)
        {
            foreach (clsDrawingInfo technicalDrawing in DrawingInfos)
            {
                // Exact type comparison, so only plain separators are skipped, not types derived
                // from clsDrawingSeparator.
                if (technicalDrawing.GetType() == typeof(clsDrawingSeparator))
                    continue;


                if (technicalDrawing.SubItems.Count > 0)
                {
                    if (AddTechnicalDrawingToFavToolBarIfExist(favoriteTechnicalDrawing, technicalDrawing.SubItems))
                        return true;
                }

                // Items without Params act only as containers and cannot be favorites themselves.
                if (technicalDrawing.Params == null)
                    continue;


                var TechnicalDrawingName = technicalDrawing.Params.ObjectType.Name + ";" +
                                           technicalDrawing.Params.InitMethod;
                if (string.Equals(favoriteTechnicalDrawing, TechnicalDrawingName))
                {
                    AddTechnicalDrawing(technicalDrawing.Text, technicalDrawing.Image, technicalDrawing.Params);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Example: "Line;Init1|Arc;Init2" becomes the two keys "Line;Init1" and "Arc;Init2";
        /// nothing trims or removes duplicates.
        /// </summary>
        private void GetSavedFavoriteTechnicalDrawings(string favoriteTechnicalDrawings)
        {
            try
            {
                if (string.IsNullOrEmpty(favoriteTechnicalDrawings))
                    return;


                // The old list object is cleared and then replaced, so a list obtained earlier
                // through ListOfFavoriteTechnicalDrawings ends up empty rather than updated.
                if (_favoriteTechnicalDrawings != null && _favoriteTechnicalDrawings.Count > 0)
                    _favoriteTechnicalDrawings.Clear();
                _favoriteTechnicalDrawings = new List<string>(favoriteTechnicalDrawings.Split('|'));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void ShowFavoriteToolbar(Form mdiParent)
        {
            try
            {
                // Location is applied before the visibility check, so calling this on an already
                // visible window still snaps it back to the saved or default position.
                Location = SavedLocation.IsEmpty ? new Point(100, 200) : SavedLocation;
                // Nothing is shown without a visible owner, so the toolbar never appears on its
                // own.
                if (Visible || mdiParent == null || !mdiParent.Visible)
                    return;


                try
                {
                    DrawingUtils.beginUpdate(this);
                    // Showing with the owner keeps the toolbar above that form; focus then goes
                    // back to the owner, in line with ShowWithoutActivation.
                    Show(mdiParent);
                    BringToFront();
                    mdiParent.Focus();
                }
                finally
                {
                    DrawingUtils.endUpdate(this);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Hide the favorite toolbar and save its last location
        /// </summary>
        public void HideFavoriteToolbar()
        {
            try
            {
                // Only a visible window records its location, so hiding twice never replaces the
                // saved position with a stale one.
                if (!Visible)
                    return;


                SavedLocation = Location;
                Hide();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Adds the key once, then creates a 35×31 button unless one with the same Tag object
        /// exists; that early return also skips relayout and persisting.
        /// </summary>
        public void AddTechnicalDrawing(string itemText, Image itemImage, object itemTag)
        {
            try
            {
                if (itemTag == null)
                    return;
                
                var param = (itemTag as clsTechnicalDrawingParams);
                if (param == null)
                    return;


                if (!_favoriteTechnicalDrawings.Contains(param.ObjectType.Name + ";" + param.InitMethod))
                    _favoriteTechnicalDrawings.Add(param.ObjectType.Name + ";" + param.InitMethod);

                foreach (Control ctrl in Controls)
                {
                    if (ctrl.GetType() != typeof(ImagedButton))
                        continue;


                    // Object equality on Tag is a reference comparison, so only the same params
                    // instance counts as a duplicate button.
                    if (ctrl.Tag == itemTag)
                        return;
                }
                var _btn = new ImagedButton
                               {
                                   BackColor = Color.Transparent,
                                   Text = itemText,
                                   BackgroundImage_Idle = itemImage,
                                   HoverBackColor = Main.CurrentTheme.Toolbar_Item_Mouse_Hover_BackColor,
                                   HoverBorderColor = Main.CurrentTheme.Toolbar_Item_Mouse_Hover_BorderColor,
                                   Size = new Size(35, 31),
                                   BackgroundImageLayout = ImageLayout.Center,
                                   Tag = itemTag
                               };
                _btn.Click += btnTechnicalDrawing_OnClick;
                _btn.MouseEnter += btnTechnicalDrawing_OnMouseEnter;
                _btn.MouseLeave += btnTechnicalDrawing_OnMouseLeave;
                Controls.Add(_btn);
                // Layout first so the width covers the new button, then the updated key list is
                // written back to ChartCenterProperties.
                AdjustControlsLocation();
                UpdateSavedTechnicalDrawings();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Removes the key and persists the list before removing the button, then narrows the form
        /// by the button's width plus the 5 px gap; for example, 200 minus 35 minus 5 gives 160,
        /// floored by the 159 minimum size.
        /// </summary>
        public void RemoveTechnicalDrawing(string itemText, object itemTag)
        {
            try
            {
                if (itemTag == null)
                    return;


                var param = (itemTag as clsTechnicalDrawingParams);
                if (param == null)
                    return;


                var currentFavLink = param.ObjectType.Name + ";" + param.InitMethod;
                if (_favoriteTechnicalDrawings.Contains(currentFavLink))
                    _favoriteTechnicalDrawings.Remove(currentFavLink);

                UpdateSavedTechnicalDrawings();

                var val = 0;
                foreach (Control ctrl in Controls)
                    if (ctrl.Tag == itemTag)
                    {
                        Controls.Remove(ctrl);
                        val = ctrl.Width;
                    }
                Width = Width - val - 5;
                AdjustControlsLocation();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #region The private methods region

        /// <summary>
        /// Lays out buttons left to right in Controls order, starting at x = 25 just right of the
        /// handle, with a 5 px gap and y = 4.
        /// </summary>
        private void AdjustControlsLocation()
        {
            try
            {
                var xPos = 25;
                foreach (Control ctrl in Controls)
                    if (ctrl is ImagedButton)
                    {
                        ctrl.Location = new Point(xPos, 4);
                        xPos = xPos + ctrl.Width + 5;
                    }

                // The form only grows here, never shrinks; for example, with the close button at x
                // = 139, three buttons end at xPos = 145, so Width becomes 145 + 15 = 160.
                if (xPos > _btnClose.Location.X)
                    Width = xPos + _btnClose.Width;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            // Outside the try, so the form repaints even when layout threw.
            Refresh();
        }

        private void UpdateSavedTechnicalDrawings()
        {
            try
            {
                _ChartCenterProperties.FavoriteTechnicalDrawings = "";
                // Produces the same pipe-joined format that GetSavedFavoriteTechnicalDrawings
                // splits, for example "Line;Init1|Arc;Init2".
                _ChartCenterProperties.FavoriteTechnicalDrawings = string.Join("|",
                                                                               _favoriteTechnicalDrawings.ToArray());
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void btnCloseForm_Click(object sender, EventArgs e)
        {
            if (CancelImaged_Clicked != null)
                CancelImaged_Clicked(sender, e);
        }

        /// <summary>
        /// Does nothing without an active chart screen; otherwise passes the button's params and a
        /// new Bitmap copied from its idle image to the chart's drawing service.
        /// </summary>
        private void btnTechnicalDrawing_OnClick(object sender, EventArgs e)
        {
            if (sender == null)
                return;


            if (!(sender is ImagedButton))
                return;


            if (ChartCenterScreen.Instance.ActiveChartScreen == null)
                return;

            // The cast holds because AddTechnicalDrawing only creates buttons whose Tag is a
            // clsTechnicalDrawingParams.
            var param = (clsTechnicalDrawingParams)(sender as ImagedButton).Tag;
            ChartCenterScreen.Instance.ActiveChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.AddTechnicalDrawing(
                    param.ObjectType,
                    param.InitMethod,
                    new Bitmap((sender as ImagedButton).BackgroundImage_Idle),
                    param.ObjectTag);
        }

        private void btnTechnicalDrawing_OnMouseLeave(object sender, EventArgs e)
        {
            ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
        }

        private void btnTechnicalDrawing_OnMouseEnter(object sender, EventArgs e)
        {
            if (sender == null)
                return;


            if (!(sender is ImagedButton))
                return;


            // The button's own Text holds the drawing name, so the tooltip shows it without any
            // lookup.
            CustomTextToolTip.Instance.ToolTipText = (sender as ImagedButton).Text;

            // Places the tooltip just past the button's right edge and raised by the tooltip's
            // height, using the button's bounds in this form's client coordinates.
            var bounds = (sender as ImagedButton).Bounds;
            bounds.X = bounds.X + bounds.Width;
            bounds.Y = bounds.Y - CustomTextToolTip.Instance.Height;

            ToolTipService.Instance.Show(CustomTextToolTip.Instance, this, bounds);
        }

        #endregion The private methods region

        #endregion The methods region

        #region The painting region

        protected override void OnPaint(PaintEventArgs e)
        {
            // Painting is routed through DrawingUtils.paintMe with this form as the IPainter, and
            // DoPaintMe holds the actual drawing for this form.
            DrawingUtils.paintMe(this, e);
        }

        public void DoPaintMe(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Re-anchors the close button 20 px from the right edge whenever width changes from
            // adding or removing buttons.
            if (_btnClose.Location.X != Width - 20)
                _btnClose.Location = new Point(Width - 20, 5);
            var pen = new Pen(Main.CurrentTheme.Chart_InChart_Toolbar_BorderColor);

            try
            {
                // Width - 1 and Height - 1 keep the one-pixel border inside the client area.
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
            finally
            {
                if (pen != null)
                    pen.Dispose();
            }
        }

        private void pnlHandle_OnPaint(object sender, PaintEventArgs e)
        {
            // With the 26 px handle this gives 6 rows of two 2×2 dots at x = 2 and 6, with rows at
            // y = 2, 6, …, 22.
            var numberOfElipses = (int)(_pnlHandle.Height / 4.0);
            var startingTop = 2;
            for (var ctr = 1; ctr <= numberOfElipses; ctr++)
            {
                var brush = new SolidBrush(_innerImageBackColor);

                try
                {
                    e.Graphics.FillRectangle(brush, new Rectangle(2, startingTop, 2, 2));
                    e.Graphics.FillRectangle(brush, new Rectangle(6, startingTop, 2, 2));
                }
                finally
                {
                    if (brush != null)
                        brush.Dispose();
                }
                startingTop = startingTop + 4;
            }
        }

        private void pnlHandle_OnMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Mouse coordinates are relative to the handle, which moves with the form, so each
                // move shifts the form by the offset from the press point; pressing at (5, 10) and
                // moving to (8, 12) moves the window 3 right and 2 down.
                Location = new Point(Location.X + (e.X - _pnlPointOnMouseDown.X),
                                     Location.Y + (e.Y - _pnlPointOnMouseDown.Y));
            }
        }

        private void pnlHandle_OnMouseUp(object sender, MouseEventArgs e)
        {
            _pnlPointOnMouseDown = Point.Empty;
            // Recording the position after each drag lets the next ShowFavoriteToolbar reopen the
            // toolbar where it was left.
            SavedLocation = Location;
        }

        private void pnlHandle_OnMouseDown(object sender, MouseEventArgs e)
        {
            _pnlPointOnMouseDown = e.Location;
        }

        private void pnlHandle_OnMouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void pnlHandle_OnMouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        #endregion The painting region

        #region Designer region

        /// <summary>
        /// Disposes the designer container, then lets the form dispose its controls, including the
        /// dynamically added buttons.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Manual start position makes the explicit Location values take effect, and hiding it from
        /// the taskbar keeps it acting as a tool window.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(0, 40);
            Text = "FavoriteToolbarToolsDialog";
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.None;
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.Manual;
            ResumeLayout(false);
        }

        #endregion Designer region
    }
}
