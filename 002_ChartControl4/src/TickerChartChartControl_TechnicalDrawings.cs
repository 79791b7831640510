/*
 * Keeps a chart's drawing objects in step with a per-symbol store of saved drawings, and relays
 * drawing events to whoever subscribes. User commands such as add, clone, duplicate, hide, lock,
 * delete and edit act on the ObjectManager's object list. Most read paths call
 * UpdateTechnicalDrawings first, so the store matches the live objects before drawings or counts
 * are returned. Loading runs the other way: a dictionary or XML string fills the store, and
 * PutTechnicalDrawings rebuilds the manager's objects for the current symbol and restores the eye
 * and lock flags. Manager events for create start, create finish, select, delete and click are
 * forwarded through the public delegate properties and also drive the quick editor, undo states
 * and dialogs.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TickerChartLib;
using RalreVel.TickerDrawing;
using ObtaRia;
using ChartControl4.GaldaTix.CustomControls;
using RalreVel.TickerDrawing.TechnicalDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Shapes;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Comments;
using TickerChartLive_Properties;
using ArabicUtil = ChartControl4.FormTextLocalizer;
using ChartControl4.Views.Dialogs.TechnicalDrawings;
using CursorUtil = ChartControl4.clsCursor;

namespace ChartControl4
{
    /// <summary>
    /// Callers subscribe through the delegate properties below, and every raise site checks for
    /// null first, so leaving any of them unset is allowed.
    /// </summary>
    public class TickerChartChartControl_TechnicalDrawings
    {
        #region Delegates

        /// <summary>
        /// Raised by both AddTechnicalDrawing overloads with the drawing's type and its init method
        /// name.
        /// </summary>
        public delegate void TechnicalDrawingAddedEventHandler(object sender, Type obj, string init);

        public delegate void TickerChart_Object_Manager_AfterSelectEventHandler(object sender,
            BaseObject Object);

        public delegate void TickerChart_Object_Manager_AfterCreateStartEventHandler(object sender,
            BaseObject obj);

        public delegate void TickerChart_Object_Manager_AfterCreateFinishedEventHandler(object sender,
            BaseObject Object);

        public delegate void TickerChart_Object_Manager_AfteDeleteEventHandler(object sender, BaseObject Object);

        /// <summary>
        /// Invoked by DeleteThisCompanyTechnicalDrawings with the object collection while it still
        /// holds every drawing, before the collection is cleared.
        /// </summary>
        public delegate void TickerChart_Object_Manager_AfteAllDrawingsDeletedEventHandler(ObjectCollection baseObjects);

        public delegate void TechnicalDrawingObject_ChangedEventHandler(BaseObject Object);

        public delegate void LockAllCheckedEventHandler();

        public delegate void HideCheckedEventHandler();

        public delegate void TechnicalDrawingAddEditAlertRequestedEventHandler(
            BaseObject baseObject);

        #endregion

        #region Events

        /// <summary>
        /// These are plain delegate properties, not events: assigning with = replaces any earlier
        /// subscriber, while += on the property reads the current delegate and combines it with the
        /// new one.
        /// </summary>
        public TechnicalDrawingAddedEventHandler TechnicalDrawingAdded { get; set; }
        public TechnicalDrawingAddEditAlertRequestedEventHandler TechnicalDrawingAddEditAlertRequested { get; set; }
        public TickerChart_Object_Manager_AfterCreateStartEventHandler TickerChart_Object_Manager_AfterCreateStart { get; set; }

        public TickerChart_Object_Manager_AfterCreateFinishedEventHandler TickerChart_Object_Manager_AfterCreateFinished { get; set; }

        public TickerChart_Object_Manager_AfteDeleteEventHandler TickerChart_Object_Manager_AfterDelete { get; set; }
        public TickerChart_Object_Manager_AfteAllDrawingsDeletedEventHandler
            TickerChart_Object_Manager_BeforeAllDrawingsDeleted { get; set; }
        public TickerChart_Object_Manager_AfterSelectEventHandler TickerChart_Object_Manager_AfterSelect { get; set; }
        public TechnicalDrawingObject_ChangedEventHandler TechnicalDrawingObject_Changed { get; set; }
        public TechnicalDrawingObject_ChangedEventHandler TechnicalDrawingUpdated { get; set; }
        /// <summary>
        /// Raised by PutTechnicalDrawings both when a stored set was found for the symbol and when
        /// none was.
        /// </summary>
        public EventHandler DrawingsLoaded;
        /// <summary>
        /// Raised by ShowMyDrawingsDialog after the store has been refreshed from the live objects.
        /// </summary>
        public EventHandler MyDrawingsRectClicked;
        public LockAllCheckedEventHandler LockAllChecked { get; set; }
        public HideCheckedEventHandler HideAllChecked { get; set; }

        /// <summary>
        /// Raised by DrawingSettingsChangedFire and whenever a property editor reports a changed
        /// drawing.
        /// </summary>
        public EventHandler DrawingSettingsChanged;
        #endregion

        #region TickerChart_TechnicalDrawings

        /// <summary>
        /// Created in the constructor and bound to the chart window control; PutTechnicalDrawings
        /// may replace it with the instance returned by XmlToObjectManager.
        /// </summary>
        private ObjectManager _objectManager;
        private ChartTechnicalDrawings _technicalDrawingManager;
        /// <summary>
        /// Theme cursor bitmap. ValidateDrawingCross recolours it in place, and AddTechnicalDrawing
        /// clones it as the base of each drawing cursor.
        /// </summary>
        private Bitmap _instructionImage;
        private TickerChartChartControl _tickerChartChartControl;
        /// <summary>
        /// When true, clicking a drawing deletes it instead of opening the quick properties editor.
        /// </summary>
        private bool _removeOnClick;

        #endregion

        #region Property

        /// <summary>
        /// Forwards to the manager's while-drawing cursor; AddTechnicalDrawing sets it again each
        /// time a drawing tool is chosen.
        /// </summary>
        public Cursor DrawingCursor
        {
            get { return ObjectManager.WhileDrawingCursor; }
            set { ObjectManager.WhileDrawingCursor = value; }
        }

        public ObjectManager ObjectManager
        {
            get { return _objectManager; }
            private set { _objectManager = value; }
        }

        public ChartTechnicalDrawings TechnicalDrawingManager
        {
            get { return _technicalDrawingManager; }
            private set { _technicalDrawingManager = value; }
        }

        private Bitmap InstructionImage
        {
            get { return _instructionImage; }
            set { _instructionImage = value; }
        }

        public bool RemoveOnClick
        {
            get { return _removeOnClick; }
            set { _removeOnClick = value; }
        }

        /// <summary>
        /// Reading always returns an empty string. Writing parses the XML into the store and then
        /// syncs the current symbol. If the manager holds no objects, that sync deletes the
        /// just-loaded entry for the symbol.
        /// </summary>
        public string TechnicalDrawingsXml
        {
            get { return string.Empty; }
            set
            {
                LoadDrawingsFromXml(value);
                UpdateTechnicalDrawings(_tickerChartChartControl.CompanySymbol);
            }
        }

        /// <summary>
        /// The getter syncs the current symbol and then returns the store's whole dictionary. The
        /// setter swaps in the given dictionary and then syncs, which overwrites or removes the
        /// current symbol's entry based on the live objects.
        /// </summary>
        public SerializableDictionary<string, clsChartTechnicalDrawing> TechnicalDrawings
        {
            get { return GetDrawingsXml(); }
            set
            {
                LoadDrawings(value);
                UpdateTechnicalDrawings(_tickerChartChartControl.CompanySymbol);
            }
        }

        /// <summary>
        /// Recomputed on every read from the current object list and the main area's ID, so it
        /// changes whenever the drawings change.
        /// </summary>
        public string UniqueDrawingsIdentifier
        {
            get { return ObjectManager.GenerateUniqeStateIdentifer(ObjectManager.Objects,_tickerChartChartControl.ChartWinControl1.Chart.MainArea.AreaID); }
        }

        public BaseObject SelectedDrawing
        {
            get { return ObjectManager.SelectedObject; }
            set { ObjectManager.SelectedObject = value; }
        }

        /// <summary>
        /// Reads false and ignores writes while no manager exists.
        /// </summary>
        public bool TechnicalDrawing_LockDrawing
        {
            get { return ObjectManager != null && ObjectManager.LockDraw; }
            set 
            {
                if (ObjectManager != null)
                    ObjectManager.LockDraw = value; 
            }
        }

        /// <summary>
        /// Write-only; sets the cursor shown while the pointer hovers over a drawing.
        /// </summary>
        public Cursor ObjectManagerCursor
        {
            set { ObjectManager.DrawingHoveringCursor = value; }
        }

        /// <summary>
        /// Backing flag for two properties: ToolBarEyeChecked exposes its negation and
        /// DrawingsVisibility exposes it directly. It starts true in the constructor, and
        /// PutTechnicalDrawings sets it from the stored eye flag.
        /// </summary>
        private bool _areDrawingsHidden;
        public bool ToolBarEyeChecked 
        { 
            get{ return !_areDrawingsHidden; }
            // Only stores the flag and raises HideAllChecked; no object is touched and no redraw
            // is requested here.
            set 
            { 
                _areDrawingsHidden = !value;
                if (HideAllChecked != null)
                    HideAllChecked();
            }
        }

        private bool _areDrawingsLocked;
        /// <summary>
        /// The setter stores the flag even when there are no objects, so the next
        /// UpdateTechnicalDrawings still saves it. With objects, each one is locked or unlocked and
        /// reported, then the chart is redrawn once and LockAllChecked is raised.
        /// </summary>
        public bool DrawingsLocked
        {
            get { return _areDrawingsLocked; }
            set
            {
                try
                {
                    _areDrawingsLocked = value;
                    // Leaving here also skips the redraw and the LockAllChecked notification.
                    if (ObjectManager == null || ObjectManager.Objects.Count == 0) return;

                    foreach (BaseObject _bo in ObjectManager.Objects)
                    {
                        _bo.IsLocked = _areDrawingsLocked;
                        _tickerChartChartControl.TechnicalDrawingPropertiesUpdated(_bo);
                    }
                    _tickerChartChartControl.ChartWinControl1.NeedRedraw();

                    if (LockAllChecked != null)
                        LockAllChecked();
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
        }

        /// <summary>
        /// Writing copies the value to every object's Visible, reports each object, and redraws.
        /// Like DrawingsLocked, the flag is stored even when the object list is empty.
        /// </summary>
        public bool DrawingsVisibility
        {
            get { return _areDrawingsHidden; }
            set
            {
                try
                {
                    _areDrawingsHidden = value;
                    if (ObjectManager == null || ObjectManager.Objects.Count == 0) return;

                    foreach (BaseObject _bo in ObjectManager.Objects)
                    {
                        _bo.Visible = _areDrawingsHidden;
                        _tickerChartChartControl.TechnicalDrawingPropertiesUpdated(_bo);
                    }

                    // Objects have just been made invisible, so the selection is dropped so that
                    // no hidden drawing stays selected.
                    if (!_areDrawingsHidden)
                        ObjectManager.SelectedObject = null;

                    _tickerChartChartControl.ChartWinControl1.NeedRedraw();
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Creates the ObjectManager before subscribing to its events, so the handlers are attached
        /// before any drawing can be created, selected, clicked or deleted.
        /// </summary>
        public TickerChartChartControl_TechnicalDrawings(TickerChartChartControl tickerChartChartControl)
        {
            // Drawing lock starts off, because the bool field defaults to false.
            _areDrawingsHidden = true;
            _tickerChartChartControl = tickerChartChartControl;
            InstructionImage =
                (Bitmap)ObtaRia.Main.CurrentTheme.Chart_WhileDrawing_Cursor;
            RemoveOnClick = false;

            ObjectManager = new ObjectManager(_tickerChartChartControl.ChartWinControl1);

            ObjectManager.AfterCreateStart += Object_Manager_AfterCreateStart;
            ObjectManager.AfterCreateFinished += Object_Manager_AfterCreateFinished;
            ObjectManager.AfterSelect += Object_Manager_AfterSelect;
            ObjectManager.AfterDelete += Object_Manager_AfterDelete;
            ObjectManager.ObjectClicked += ObjectManager_ObjectClicked;
            ObjectManager.ApplyDefaultCursorRequested += ObjectManager_ApplyDefaultCursorRequested;
            TechnicalDrawingManager = new ChartTechnicalDrawings();
        }

        #endregion

        #region TechnicalDrawingsAlerts

        /// <summary>
        /// Syncs the store first so the dialog opened by the MyDrawingsRectClicked subscriber sees
        /// the current drawings.
        /// </summary>
        public void ShowMyDrawingsDialog()
        {
            UpdateTechnicalDrawings(_tickerChartChartControl.CompanySymbol);
            if (MyDrawingsRectClicked != null)
                MyDrawingsRectClicked(this, EventArgs.Empty);
        }

        #endregion

        /// <summary>
        /// Walks every pixel of the instruction bitmap and gives each non-empty pixel the crosshair
        /// line colour while keeping its own alpha. For example, a pixel (A=128, black) with a red
        /// crosshair becomes (A=128, red). The bitmap is changed in place, so cursors built later
        /// in AddTechnicalDrawing use the new colour.
        /// </summary>
        public void ValidateDrawingCross()
        {
            for (int x = 0; x <= InstructionImage.Width - 1; x++)
            {
                for (int y = 0; y <= InstructionImage.Height - 1; y++)
                {
                    Color pxl = InstructionImage.GetPixel(x, y);
                    if (!pxl.IsEmpty && !pxl.Equals(Color.Transparent))
                        InstructionImage.SetPixel(x, y,
                            Color.FromArgb(pxl.A, 
                            _tickerChartChartControl.ChartControlProperties.CrossHair_Lines_Color));
                }
            }
        }

        /// <summary>
        /// Stops the manager's pending drawing operation (if any) and always resets the chart
        /// cursor to the default.
        /// </summary>
        public void CancelCurrentDrawingOperation()
        {
            if (ObjectManager != null)
                ObjectManager.CancelCurrentDrawingOperation();
            _tickerChartChartControl.ApplyCurrentCursor(ChartCursor.Default);
        }

        /// <summary>
        /// Updating technical drawings to list
        /// </summary>
        public void UpdateTechnicalDrawings(string companySymbol)
        {
            // With objects present, the store entry for the symbol is rewritten from the live
            // objects together with the eye and lock flags. With none, the entry is deleted, so an
            // emptied chart leaves no saved record behind.
            if (ObjectManager.Objects != null && ObjectManager.Objects.Count > 0)
                TechnicalDrawingManager.UpdateTechnicalDrawings(companySymbol, _tickerChartChartControl.ChartCompanyName, ObjectManager, ToolBarEyeChecked, DrawingsLocked);
            else
                TechnicalDrawingManager.DeleteTechnicalDrawingsBySymbol(companySymbol);
        }

        /// <summary>
        /// Despite the name this returns the dictionary, not XML text, and it syncs the current
        /// symbol before returning it.
        /// </summary>
        public SerializableDictionary<string, clsChartTechnicalDrawing> GetDrawingsXml()
        {
            UpdateTechnicalDrawings(_tickerChartChartControl.CompanySymbol);
            return TechnicalDrawingManager.Drawings;
        }

        public void LoadDrawingsFromXml(string xml)
        {
            TechnicalDrawingManager.ReadFromStringXml(xml);
        }

        /// <summary>
        /// Only replaces the stored dictionary; the chart's objects are not rebuilt until
        /// PutTechnicalDrawings runs.
        /// </summary>
        public void LoadDrawings(SerializableDictionary<string, clsChartTechnicalDrawing> drawings)
        {
            TechnicalDrawingManager.Drawings = drawings;
        }

        /// <summary>
        /// returns all technical drwing in one list
        /// </summary>
        public List<clsChartTechnicalDrawing> GetAllDrawings()
        {
            // Syncs the current symbol first so the returned list includes unsaved edits on this
            // chart.
            UpdateTechnicalDrawings(_tickerChartChartControl.CompanySymbol);
            return TechnicalDrawingManager.GetAllDrawings();
        }

        /// <summary>
        /// Loads the stored drawings for the current symbol into the manager.
        /// </summary>
        public void PutTechnicalDrawings()
        {
            clsChartTechnicalDrawing drawing = TechnicalDrawingManager.GetAllDrawings(_tickerChartChartControl.CompanySymbol);
            // No saved entry: the flags go back to their constructor defaults (hidden flag true,
            // unlocked). DrawingsLoaded is raised before Clear, so handlers still see the previous
            // objects.
            if (drawing == null)
            {
                _areDrawingsHidden = true;
                _areDrawingsLocked = false;
                if (DrawingsLoaded != null)
                    DrawingsLoaded(this, EventArgs.Empty);
                ObjectManager.Clear();
                return;
            }
            // The manager may be replaced by the returned instance, so code holding the old
            // ObjectManager reference would no longer see the chart's objects.
            ObjectManager = ChartTechnicalDrawings.XmlToObjectManager(ObjectManager,drawing.Drawings);
            // The store keeps the eye state, and the hidden flag is its negation; for example,
            // EyeChecked true gives _areDrawingsHidden false.
            _areDrawingsHidden = !drawing.EyeChecked;
            _areDrawingsLocked = drawing.LockChecked;
            UpdateTechnicalDrawings(_tickerChartChartControl.CompanySymbol);
            if (DrawingsLoaded != null) 
                DrawingsLoaded(this,EventArgs.Empty);
        }

        /// <summary>
        /// Syncs before counting, so the count covers the drawings currently on the chart.
        /// </summary>
        public int TechnicalDrawingsCount()
        {
            UpdateTechnicalDrawings(_tickerChartChartControl.CompanySymbol);
            return TechnicalDrawingManager.GetTechnicalDrawingsCount();
        }

        /// <summary>
        /// Delete removes the manager's selected object; the undo state is recorded after the
        /// redraw request so it captures the state without that object.
        /// </summary>
        public void DeleteCurrentTechnicalDrawing()
        {
            ObjectManager.Delete();
            _tickerChartChartControl.ChartWinControl1.NeedRedraw();
            _tickerChartChartControl.CreateUndoRedoState();
        }

        /// <summary>
        /// Order matters here. Subscribers get the full collection and then one delete notification
        /// per object, with a null sender, before Clear empties the list. After that the store
        /// entry is removed, any pending drawing is cancelled, and one undo state is recorded.
        /// </summary>
        public void DeleteThisCompanyTechnicalDrawings()
        {
            if (TickerChart_Object_Manager_BeforeAllDrawingsDeleted != null)
                TickerChart_Object_Manager_BeforeAllDrawingsDeleted(ObjectManager.Objects);

            foreach (BaseObject ob in ObjectManager.Objects)
            {
                if (TickerChart_Object_Manager_AfterDelete != null)
                    TickerChart_Object_Manager_AfterDelete(null, ob);
            }

            ObjectManager.Clear();
            TechnicalDrawingManager.DeleteTechnicalDrawingsBySymbol(_tickerChartChartControl.CompanySymbol);
            ObjectManager.CancelCurrentDrawingOperation();
            _tickerChartChartControl.CreateUndoRedoState();

            // The quick editor is hidden because the drawing it was editing no longer exists.
            if(QuickDrawingsPropertiesEditorDialog.IsShown)
            {
                _tickerChartChartControl.ChartElementsSyncronizer.Hide
                (
                    QuickDrawingsPropertiesEditorDialog.GlobalForm
                );
            }
        }

        public BaseObject SelectedTechnicalDrawingObject()
        {
            if (ObjectManager != null)
                return ObjectManager.SelectedObject;

            return null;
        }

        /// <summary>
        /// CloneObject is expected to append the copy at the end of the list. If the last object is
        /// still the original, no clone is treated as added and the method stops. Otherwise the
        /// clone gets fresh ObjectPoint copies of every control point, so it sits exactly over the
        /// original without sharing point instances.
        /// </summary>
        public void CloneTechnicalDrawing(BaseObject baseObject)
        {
            if (baseObject == null) return;

            BaseObject old_object = baseObject;
            ObjectManager.CloneObject(baseObject,false);
            BaseObject new_object =
                ObjectManager.Objects[ObjectManager.Objects.Count - 1];
            if (old_object == new_object) return;
            for (int i = 0; i <= old_object.ControlPointNum - 1; i++)
            {
                var point = new ObjectPoint(old_object.ControlPoints[i].X, old_object.ControlPoints[i].Y);
                new_object.ControlPoints[i] = point;
            }

            _tickerChartChartControl.ChartWinControl1.NeedRedraw
                (_tickerChartChartControl.ChartWinControl1.Chart.SelectedArea);
        }

        /// <summary>
        /// Like CloneTechnicalDrawing, it detects the new copy by checking that the list's last
        /// element differs from the original.
        /// </summary>
        public void DuplicateSelectedTechnicalDrawing()
        {
            BaseObject org_object = SelectedTechnicalDrawingObject();
            if (org_object == null) return;

            ObjectManager.CloneObject(org_object,true);
            BaseObject object_clone =
                ObjectManager.Objects[ObjectManager.Objects.Count - 1];
            if (org_object == object_clone) return;

            // reset synchronize id not to get affected by original
            // drawing updates
            if (!String.IsNullOrEmpty(object_clone.SynchronizeID))
                object_clone.SynchronizeID = String.Empty;

            // Original control points in pixel coordinates, used below to shift the copy on
            // screen.
            PointF[] clone_pnts = org_object.ToPoints(org_object.ControlPoints);
            // Each copy point keeps its X and takes the Y value 20 pixels further down. For
            // example, a point drawn at pixel y=100 maps to the price at y=120, which appears
            // lower because screen Y grows downward.
            for (int i = 0; i <= org_object.ControlPointNum - 1; i++)
            {
                var point = new ObjectPoint(org_object.ControlPoints[i].X,
                    (object_clone.Area.AxisY.GetValueFromY(clone_pnts[i].Y +20))); // slightyl below
                object_clone.ControlPoints[i] = point;
            }
            _tickerChartChartControl.ChartWinControl1.NeedRedraw
                (_tickerChartChartControl.ChartWinControl1.Chart.SelectedArea);
        }

        /// <summary>
        /// Does nothing without a selection. Text drawings get the text dialog, shown through the
        /// synchronizer's PostShow and then disposed; every other drawing gets the modal properties
        /// dialog, wired for alert, smart order and property-update requests. Afterwards the chart
        /// is redrawn and the quick editor's change path runs, recording undo and raising
        /// DrawingSettingsChanged.
        /// </summary>
        public void ShowTechnicalDrawingsPropertiesWindow()
        {
            BaseObject current_object =
                SelectedTechnicalDrawingObject();
            if (current_object == null)
                return;

            if (current_object is TickerTextBase)
            {
                var img_settings = new TextObjectPropertiesDialog
                    (_tickerChartChartControl, (TickerTextBase)current_object);

                img_settings.TechnicalDrawingPropertiesUpdated += 
                    _tickerChartChartControl.TechnicalDrawingPropertiesUpdated;

                _tickerChartChartControl.ChartElementsSyncronizer.PostShow
                    (img_settings, _tickerChartChartControl);

                img_settings.Dispose();
            }
            else
            {
                var _settings = new TechnicalDrawingPropertiesDialog(ref current_object, _tickerChartChartControl.ChartWinControl1);

                _settings.ShowAddEditTrendAlertRequested +=
                    _tickerChartChartControl.ShowAddEditTrendAlert;


                _settings.ShowAddEditSmartOrderRequested +=
                    _tickerChartChartControl.ShowAddEditSmartOrder;


                _settings.TechnicalDrawingSmartOrderRequested +=
                    _tickerChartChartControl.TechnicalDrawingSmartOrder;

                _settings.TechnicalDrawingPropertiesUpdated +=
                    _tickerChartChartControl.TechnicalDrawingPropertiesUpdated;

                _settings.ShowDialog(_tickerChartChartControl);
            }

            _tickerChartChartControl.ChartWinControl1.NeedRedraw();
            QuickDrawingsPropertiesEditorDialog_TechnicalDrawingPropertiesChanged
                (SelectedTechnicalDrawingObject());
        }

        /// <summary>
        /// Hides only the selected drawing and clears the selection. No undo state or store update
        /// is made here.
        /// </summary>
        public void TechnicalDrawingsHideSelected()
        {
            try
            {
                if (ObjectManager.SelectedObject == null)
                    return;

                ObjectManager.SelectedObject.Visible = false;
                ObjectManager.SelectedObject = null;
                _tickerChartChartControl.ChartNeedRedraw();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Deletes the current selection, if any; errors are logged and not rethrown.
        /// </summary>
        public void RemoveTechnicalDrawingObject()
        {
            try
            {
                if (ObjectManager.SelectedObject != null)
                {
                    ObjectManager.Delete();
                    _tickerChartChartControl.ChartWinControl1.NeedRedraw();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Forwards the selected drawing to the alert subscriber, and only when both a selection
        /// and a subscriber exist.
        /// </summary>
        public void TechnicalDrawingAddEditAlert()
        {
            try
            {
                if (ObjectManager.SelectedObject != null && 
                    TechnicalDrawingAddEditAlertRequested != null)
                {
                    TechnicalDrawingAddEditAlertRequested(ObjectManager.SelectedObject);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Adds an already-built object to the main area. obj.Area must already be set, because its
        /// Name is copied into AreaName. The object's own type is reported through
        /// TechnicalDrawingAdded.
        /// </summary>
        public void AddTechnicalDrawing(BaseObject obj, string initMethod)
        {
            obj.AreaID = _tickerChartChartControl.ChartWinControl1.Chart.MainArea.AreaID;
            obj.AreaName = obj.Area.Name;
            obj.InitMethod = initMethod;
            ObjectManager.AddObject(obj);

            if (TechnicalDrawingAdded != null)
                TechnicalDrawingAdded(this, obj.GetType(), initMethod);
        }

        /// <summary>
        /// Does not create a drawing. It builds the drawing cursor and arms the manager with an
        /// ObjectInit for the given type and init method; the create-start and create-finished
        /// handlers below then handle the objects the manager builds.
        /// </summary>
        public void AddTechnicalDrawing(Type obj, string initMethod, Bitmap drawingIcon, string tag = null)
        {
            try
            {
                Bitmap cursorBitmap = (Bitmap)this.InstructionImage.Clone();

                if(drawingIcon != null && 
                    clsChartGlobaleProperties.ShowDrawingIconWithCursor)
                {
                    // The composite stacks the cursor above the icon. For a 32x32 cursor and a
                    // 16x16 icon: width is max(32,16)+5=37 and height is 32+16+2=50. The cursor is
                    // drawn at x=18-16=2, y=0, the icon at x=18-8-2=8, y=33, and the hotspot is at
                    // (18, 4).
                    int width = Math.Max(cursorBitmap.Width, drawingIcon.Width) + 5;
                    int height = cursorBitmap.Height + drawingIcon.Height + 2;

                    Bitmap bmp = new Bitmap(width, height);

                    Graphics g = Graphics.FromImage(bmp);
                    g.DrawImageUnscaledAndClipped(
                        cursorBitmap,
                        new Rectangle(
                            width / 2 - cursorBitmap.Width / 2, 
                            0,
                            cursorBitmap.Width, 
                            cursorBitmap.Height)
                    );

                    g.DrawImageUnscaledAndClipped(
                        drawingIcon,
                        new Rectangle(
                            width / 2 - drawingIcon.Width / 2 - 2,
                            cursorBitmap.Height + 1,
                            drawingIcon.Width,
                            drawingIcon.Height)
                    );

                    g.Flush();
                    g.Dispose();

                    this.DrawingCursor = CursorUtil.CreateCursor(bmp,
                        (int)(width / 2.0f), 4);
                }
                else
                {
                    // Without an icon, or with the option off, the cursor is built from the theme
                    // bitmap, with its hotspot at half the clone's width and 4 pixels down.
                    this.DrawingCursor = CursorUtil.CreateCursor(
                    (Bitmap)ObtaRia.Main.CurrentTheme.Chart_WhileDrawing_Cursor,
                    cursorBitmap.Width / 2, 4);
                }

                // The clone is needed only for sizing and compositing, so it is released here in
                // both branches.
                cursorBitmap.Dispose();

                _tickerChartChartControl.ChartWinControl1.Designing = true;
                ObjectManager.ObjectType =
                    new ObjectInit("", obj, initMethod);
                // The tag is kept on the armed ObjectInit so it can be read when the drawing is
                // created.
                ObjectManager.ObjectType.Tag = tag;

                if (TechnicalDrawingAdded != null)
                    TechnicalDrawingAdded(this, obj, initMethod);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Delete acts on the selection, so the given object is selected first; this replaces
        /// whatever was selected before.
        /// </summary>
        public void RemoveTechnicalDrawingObject(BaseObject obj)
        {
            try
            {
                ObjectManager.SelectedObject = obj;
                ObjectManager.Delete();
                _tickerChartChartControl.ChartWinControl1.NeedRedraw();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #region ObjectManager Handlers

        /// <summary>
        /// The shared quick editor form opens only when all of these hold: the global option is on,
        /// the object is in this manager's list, it is not a count-candles object, and a pen object
        /// qualifies only while no drawing tool is armed. The single GlobalForm is re-targeted to
        /// this chart and drawing on each call.
        /// </summary>
        public void ShowQuickDrawingsPropertiesEditor(BaseObject obj)
        {
            if (clsChartGlobaleProperties.ShowQuickDrawingsEditToolbar)
            {
                if (ObjectManager.Objects.IndexOf(obj) != (-1))
                {
                    if (!(obj is CountCandlesObject))
                    {
                        if (!(obj is PenObject) || ObjectManager.ObjectType == null)
                        {
                            QuickDrawingsPropertiesEditorDialog.GlobalForm.Chart = _tickerChartChartControl;
                            QuickDrawingsPropertiesEditorDialog.GlobalForm.Drawing = obj;
                            QuickDrawingsPropertiesEditorDialog.GlobalForm.ParentControl = _tickerChartChartControl.ChartWinControl1;
                            // Plain assignment, so the form reports changes only to the chart that
                            // showed it last.
                            QuickDrawingsPropertiesEditorDialog.GlobalForm.TechnicalDrawingPropertiesUpdated =
                                QuickDrawingsPropertiesEditorDialog_TechnicalDrawingPropertiesChanged;

                            QuickDrawingsPropertiesEditorDialog.GlobalForm.Refresh();
                            QuickDrawingsPropertiesEditorDialog.GlobalForm.Show();
                        }
                    }
                }
            }
        }

        public void DrawingSettingsChangedFire(object sender, EventArgs e)
        {
            if (DrawingSettingsChanged != null)
                DrawingSettingsChanged(sender, e);
        }

        /// <summary>
        /// Shared change path for both property editors: first an undo state, then
        /// DrawingSettingsChanged, then the chart's per-object update, which is skipped when the
        /// object is null.
        /// </summary>
        public void QuickDrawingsPropertiesEditorDialog_TechnicalDrawingPropertiesChanged
            (BaseObject updatedObject)
        {
            _tickerChartChartControl.CreateUndoRedoState();
            if(DrawingSettingsChanged != null)
                DrawingSettingsChanged(this, EventArgs.Empty);

            if(updatedObject != null)
                _tickerChartChartControl.TechnicalDrawingPropertiesUpdated(updatedObject);
        }

        /// <summary>
        /// Subscribers are told first, then saved defaults are applied. When defaults exist for the
        /// object they take precedence, and the count-candles localisation below is skipped. That
        /// branch matches the exact CountCandlesObject type only, so subclasses are not filled.
        /// </summary>
        public void Object_Manager_AfterCreateStart(object sender, BaseObject obj)
        {
            if (TickerChart_Object_Manager_AfterCreateStart != null)
                TickerChart_Object_Manager_AfterCreateStart(sender, obj);

            if(TechnicalDrawingDefaultsManager.Instance.HasDefaults(obj))
            {
                TechnicalDrawingDefaultsManager.Instance.ApplyDefaults(ref obj);
            }
            else if (obj != null && 
                obj.GetType() == typeof(CountCandlesObject))
            {
                CountCandlesObject countObj = ((CountCandlesObject)obj);

                // Each label is filled from the localizer, using its own index as the entry
                // number.
                for (int i = 0; i <= countObj.Labels.Length - 1; i++)
                    countObj.Labels[i] = ArabicUtil.ArabizingFormText("TickerChart4.WelcomeDialog" + "_" + "DiscountTimer", i);

                countObj.Days = ArabicUtil.ArabizingFormText("WelcomeDialog" + "_" + "I_days", 7);
                if (GlobalFlags.IsArabic)
                    countObj.IsRightToLeft = true;
            }
        }

        /// <summary>
        /// An undo state is recorded only while a tool is armed and the object is not one of the
        /// three detection or count types. Without an armed tool the handler stops before the quick
        /// editor, dialogs, store sync and relay.
        /// </summary>
        private void Object_Manager_AfterCreateFinished(object sender, BaseObject obj)
        {
            if (obj == null) return;
            if (ObjectManager.ObjectType != null && 
                obj.GetType() != typeof(CountCandlesObject) &&
                obj.GetType() != typeof(ABeqCDDetectionObject) &&
                obj.GetType() != typeof(XABCDDetectionObject))
                _tickerChartChartControl.CreateUndoRedoState();

            if (ObjectManager.ObjectType == null)
                return;

            ShowQuickDrawingsPropertiesEditor(obj);
            try
            {
                // A newly created text object with empty text opens the text dialog, unless the
                // armed type derives directly from TickerTextBase. The dialog is placed just below
                // the object's bounding rectangle in screen coordinates. For example, a chart
                // origin at screen (100,200) and a rect (50,30,80,20) place it at (150,250).
                if (obj is TickerTextBase &&
                    (((TickerTextBase)obj).Text == "") &&
                     ObjectManager.ObjectType != null &&
                     !(ObjectManager.ObjectType.BaseType == typeof(TickerTextBase)))
                {

                    var tdSettings = new TextObjectPropertiesDialog(_tickerChartChartControl, (TickerTextBase)obj);
                    tdSettings.TechnicalDrawingPropertiesUpdated +=
                        _tickerChartChartControl.TechnicalDrawingPropertiesUpdated;

                    Point screenPoint = ChartPointToScreen(new Point(0, 0));
                    RectangleF rect = obj.GetMaxRect();
                    tdSettings.SetDesktopLocation((int)(screenPoint.X + rect.X),
                        (int)(screenPoint.Y + rect.Y+rect.Height));

                    _tickerChartChartControl.ChartElementsSyncronizer.ScheduleToShow
                        (tdSettings, _tickerChartChartControl, 0);
                }

                // An image with nonzero alpha already has its picture, so the method returns here,
                // which also skips the store sync and the create-finished relay. Otherwise the
                // user picks a file: a chosen file makes the image opaque and loads it, and
                // cancelling removes the drawing.
                if (obj is ImageObject)
                {
                    var selected_object =
                        SelectedTechnicalDrawingObject();

                    if (((ImageObject)selected_object).Alpha != 0) return;

                    string fp;
                    string title = "TickerChart4.OpenFileDialogWindowTitles" + "_" + "SelectImage";
                    string startupfolder = FilesPaths.UserDocumentsPath;
                    string filter = TickerChartChartControl_Drawings.AllowedImageFormats;
                    if (FileUtils.TryOpenFileUsingOpenFileDialog
                        (_tickerChartChartControl, title, startupfolder, filter, out fp))
                    {
                        ((ImageObject)selected_object).Alpha = 255;
                        ((ImageObject)selected_object).ImageFile = fp;
                        _tickerChartChartControl.ChartNeedRedraw();
                    }
                    else
                    {
                        this.RemoveTechnicalDrawingObject(selected_object);
                    }
                }
                // Saves the new drawing to the store under the current symbol.
                UpdateTechnicalDrawings(_tickerChartChartControl.CompanySymbol);

                // Only main-area drawings other than count-candles objects are relayed to
                // create-finished subscribers.
                if (obj.Area.IsMain && obj.GetType() != typeof(CountCandlesObject))
                    if (TickerChart_Object_Manager_AfterCreateFinished != null)
                        TickerChart_Object_Manager_AfterCreateFinished(sender, obj);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Null deletions are neither relayed nor allowed to close the quick editor; otherwise the
        /// editor is hidden because its drawing may be the one removed.
        /// </summary>
        private void Object_Manager_AfterDelete(object sender, BaseObject obj)
        {
            if(obj != null)
            {
                if (TickerChart_Object_Manager_AfterDelete != null)
                    TickerChart_Object_Manager_AfterDelete(sender, obj);
            }

            if(obj != null && QuickDrawingsPropertiesEditorDialog.IsShown)
            {
                _tickerChartChartControl.ChartElementsSyncronizer.Hide
                (
                    QuickDrawingsPropertiesEditorDialog.GlobalForm
                );
            }
        }

        private void Object_Manager_AfterSelect(object sender, BaseObject obj)
        {
            if (TickerChart_Object_Manager_AfterSelect != null)
                TickerChart_Object_Manager_AfterSelect(sender, obj);
        }

        /// <summary>
        /// In remove-on-click mode, Delete removes the manager's current selection. In every other
        /// case the quick editor opens for the clicked drawing.
        /// </summary>
        private void ObjectManager_ObjectClicked(BaseObject clickedObject)
        {
            if (RemoveOnClick)
            {
                ObjectManager.Delete();
            }
            else
            {
                ShowQuickDrawingsPropertiesEditor(clickedObject);
            }
        }

        /// <summary>
        /// The manager asks for the default cursor, and the chart applies it through its own cursor
        /// logic.
        /// </summary>
        void ObjectManager_ApplyDefaultCursorRequested()
        {
            _tickerChartChartControl.ApplyCurrentCursor(ChartCursor.Default);
        }

        /// <summary>
        /// Converts a point in the chart window's client coordinates to screen coordinates; used to
        /// position dialogs next to drawings.
        /// </summary>
        public Point ChartPointToScreen(Point pnt)
        {
            return _tickerChartChartControl.ChartWinControl1.PointToScreen(pnt);
        }
        #endregion
    }
}
