/*
 * Builds a tab page of editors, one per control point of a selected drawing object, and writes
 * each edit back into that object. CreateControlPointsTabPageIfNeeded checks the object's type
 * against the shared editable-property table. If a browsable property maps to the control-points
 * tab, it builds the page and stacks the editors in a panel. Editor events update the object's
 * points or focused index and then ask the chart to redraw; point edits also raise
 * ControlPointsTechnicalDrawingPropertiesUpdated. All handlers share the object and chart
 * references given to the constructor.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ChartControl4.GaldaTix.CustomControls.DesignerBasedControls;
using ChartControl4.Views.Dialogs.TechnicalDrawings;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomTabControl;
using TickerChartLib;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLib.TickerForm;
using ObtaRia;
using LocalizationManager = ChartControl4.FormTextLocalizer;


namespace ChartControl4.Views.Controls.TechnicalDrawings
{
    public class ControlPointsTabPage : CustomTabPage, ITechnicalDrawingsTabPage
    {
        public delegate void ControlPointsTechnicalDrawingPropertiesUpdatedEventHandler();

        /// <summary>
        /// Raised with no arguments after every point edit, so listeners must read the new values
        /// from the object itself.
        /// </summary>
        public event ControlPointsTechnicalDrawingPropertiesUpdatedEventHandler ControlPointsTechnicalDrawingPropertiesUpdated;
        //Private Settings

        #region Fields

        private BaseObject _localSelectedObject;
        private ChartWinControl _chartWinControl;

        /// <summary>
        /// The gap in pixels between stacked editors; the next field is the left offset they all
        /// share.
        /// </summary>
        private int _controlPointTextBoxVerticalSpace = 10;
        private int _controlPointLocationX = 23;
        //Controls' Instantiations
        private CustomPanel _panelControlPoints;
        private System.ComponentModel.IContainer components;

        #endregion //Fields

        #region Constructors

        /// <summary>
        /// The constructor builds no editors, so SetupControlPointsSettings must run after it, as
        /// InitializeControlPointsTab does. InitDesigner runs before the fields are set, so it
        /// cannot use the object.
        /// </summary>
        public ControlPointsTabPage(BaseObject baseObject, ChartWinControl chartWinControl)
        {
            InitializeComponent();
            InitDesigner();
            _localSelectedObject = baseObject;
            _chartWinControl = chartWinControl;
        }

        #endregion //Constructors

        //Private Methods
        private void InitDesigner()
        {
            TitleText = LocalizationManager.ArabizingFormText(ObtaRia.GUIText.ControlPoints, 43);

            // The panel fills the page but is capped at 435 by 452, which matches the 435 width
            // InitializeControlPointsTab gives the page.
            _panelControlPoints = new CustomPanel { Dock = DockStyle.Fill, MaximumSize = new System.Drawing.Size(435, 452) };
            Controls.Add(_panelControlPoints);
        }

        private void SetupControlPointsSettings()
        {
            Visible = true;
            AddControlPointsTextBoxes();
        }

        private void AddControlPointsTextBoxes()
        {
            // The first editor starts 17 pixels below the top of the panel.
            var tmpLocation = 17;
            for (var i = 0; i < _localSelectedObject.ControlPoints.Length; i++)
            {
                var point = _localSelectedObject.ControlPoints[i];
                var price = point.Y;
                // Only objects on the main area have their Y value rounded to the tick size; on
                // other areas it is formatted as stored.
                if (_localSelectedObject.Area.IsMain)
                    price = _chartWinControl.Chart.DataProvider.RoundAccordingToTickSize(price);

                var priceDescription = _chartWinControl.Chart.DataProvider.ToStringFormattedAccordingToDecimalPlaces(price, 5, 2);

                var cpControl = new ControlPointsEditorControl()
                {
                    Location = new System.Drawing.Point(_controlPointLocationX, tmpLocation),
                    EditPoint = point,
                    ControlPointIndex = i,
                    Price = priceDescription
                };


                // The editor keeps its index i, so the handlers can write an edit back to the same
                // slot of ControlPoints.
                cpControl.ControlPointsFocusedIndexChanged += ControlPointsEditor_ControlPointsFocusedIndexChanged;
                cpControl.ControlPointsChanged += ControlPointsEditor_ControlPointsChanged;
                _panelControlPoints.Controls.Add(cpControl);
                // If an editor's Bottom is 40, the next one starts at 50. The page height becomes
                // the last such value plus 20, so with no control points it is 37.
                tmpLocation = cpControl.Bottom + _controlPointTextBoxVerticalSpace;
            }
            Height = tmpLocation + 20;
        }

        private void RefreshChart()
        {
            if (_chartWinControl != null)
                _chartWinControl.NeedRedraw();
        }

        //Public Static Methods
        public static ControlPointsTabPage CreateControlPointsTabPageIfNeeded(BaseObject localSelectedObject, ChartWinControl chartWinControl)
        {
            var objType = localSelectedObject.GetType();
            ControlPointsTabPage controlPointsPage = null;
            // Returns null when no browsable property of the object's type maps to the
            // ControlPoints tab.
            foreach (string item in SplitsSettingsTabPage.EditableProperties.Keys)
            {
                // Skips keys that the type lacks as a property or marks as not browsable.
                if ((objType.GetProperty(item) == null) ||
                    (!((BrowsableAttribute)TypeDescriptor.GetProperties(objType)[item].Attributes[typeof(BrowsableAttribute)]).Browsable))
                    continue;

                foreach (var tabType in ((DrawingPropertyConfig)SplitsSettingsTabPage.EditableProperties[item]).TabType)
                {
                    if (tabType == TabType.ControlPoints)
                        controlPointsPage = InitializeControlPointsTab(localSelectedObject, chartWinControl);
                }
            }
            return controlPointsPage;
        }

        private static ControlPointsTabPage InitializeControlPointsTab(BaseObject localSelectedObject, ChartWinControl chartWinControl)
        {
            var controlPointsPage = new ControlPointsTabPage(localSelectedObject, chartWinControl)
            {
                BackColor = System.Drawing.Color.Transparent,
                Location = new System.Drawing.Point(0, 0),
                Size = new System.Drawing.Size(435, 100),
                Padding = new Padding(3),
                Font = Main.CurrentTheme.NormalFont.NonResizableFont
            };
            // Setup runs after the initializer, so the height computed from the editors replaces
            // the initial 100.
            controlPointsPage.SetupControlPointsSettings();
            return controlPointsPage;
        }

        //Public Methods
        public void HandleWidthChanged()
        {
            _panelControlPoints.Width = Width;
            // Editors are mirrored right to left only in Arabic mode.
            if (!GlobalFlags.IsArabic)
                return;

            // Each new Left is the panel width minus the control width minus its current Left
            // minus 2, less the scrollbar width when it shows. With a width of 435, a control of
            // 300 and a Left of 23, the new Left is 110.
            foreach (Control control in _panelControlPoints.Controls)
                control.Left = _panelControlPoints.VerticalScroll.Visible ? _panelControlPoints.Width - control.Width - control.Left - _panelControlPoints.VerticalScroll.Width - 2 : _panelControlPoints.Width - control.Width - control.Left - 2;
        }

        private void ControlPointsEditor_ControlPointsFocusedIndexChanged(object sender)
        {
            var editor = (ControlPointsEditorControl)sender;
            _localSelectedObject.FocusedControlPointIndex = editor.FocusedIndex;
            RefreshChart();
        }

        private void ControlPointsEditor_ControlPointsChanged(object sender)
        {
            var editor = (ControlPointsEditorControl)sender;
            // The X comparison reads the previously stored point before the edited point is
            // written back.
            var xChanged = editor.EditPoint.X != _localSelectedObject.ControlPoints[editor.ControlPointIndex].X;
            _localSelectedObject.ControlPoints[editor.ControlPointIndex] = editor.EditPoint;
            // The object is notified only when X changed; edits to Y alone skip
            // OnControlPointsValuesChange.
            if (xChanged)
                _localSelectedObject.OnControlPointsValuesChange();
            HandleControlPointsChanged();
            RefreshChart();
        }

        private void HandleControlPointsChanged()
        {
            // The event is null when nothing has subscribed.
            if (ControlPointsTechnicalDrawingPropertiesUpdated != null)
                ControlPointsTechnicalDrawingPropertiesUpdated();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
        	components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        	this.components = new System.ComponentModel.Container();
        }
    }
}
