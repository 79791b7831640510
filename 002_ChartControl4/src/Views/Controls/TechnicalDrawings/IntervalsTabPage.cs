/*
 * Provides the Intervals tab of a drawing's settings dialog, which picks the chart time frames on
 * which the selected drawing object is shown. The static factory creates the page only for objects
 * whose type has a browsable editable property configured for the Visibility tab. The page then
 * stacks one IntervalsEditorControl each for minutes, hours, days, weeks and months, followed by a
 * Year checkbox. Each edit is written straight into the object's Intervals and then reported
 * through IntervalsObjectPropertiesUpdated. The owner calls HandleWidthChanged to size the panel
 * and, for Arabic, to mirror it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomTabControl;
using ObtaRia;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using Common.Lang;
using FenvoVo.CustomControls;
using TickerChartLib;
using Common;
using ChartControl4.Views.Dialogs.TechnicalDrawings;

namespace ChartControl4.Views.Controls.TechnicalDrawings
{
    public class IntervalsTabPage : CustomTabPage, ITechnicalDrawingsTabPage
    {

        public delegate void IntervalsObjectPropertiesUpdatedEventHandler();
        public event IntervalsObjectPropertiesUpdatedEventHandler IntervalsObjectPropertiesUpdated;

        BaseObject selectedObject;
        /// <summary>
        /// Vertical gap between stacked controls; xMargin is the left indent shared by every row.
        /// </summary>
        int yMargin = 10;
        int xMargin = 25;
        CustomPanel mainPanel = null;
        private IContainer components = null;

        public IntervalsTabPage(BaseObject baseObject)
        {
            InitializeComponent();
            InitDesigner();
            // Assigned after InitDesigner, which does not use it; SetupIntervalsSettings does use
            // it and must run only after construction.
            selectedObject = baseObject;
        }

        private void InitDesigner()
        {
            TitleText = "Intervals".Localize("IntervalsKey", 155);
            mainPanel = new CustomPanel();
            mainPanel.Dock = DockStyle.Fill;
            mainPanel.MaximumSize = new Size(435, 452);
            Controls.Add( mainPanel);			
        }

        private void SetupIntervalsSettings()
        {
            Visible = true;
            AddIntervalsControls();
        }

        private void AddIntervalsControls()
        {
            // Running layout cursor: each add places its control at y and advances y to that
            // control's bottom plus yMargin.
            int y = 17;
            var intervals = selectedObject.Intervals;

            AddIntervalsEditorControl(intervals.Minutes, "Minutes".Localize("MinutesKey", 156), ref y);
            AddIntervalsEditorControl(intervals.Hours, "Hours".Localize("HoursKey", 157), ref y);
            AddIntervalsEditorControl(intervals.Days, "Days".Localize("DaysKey", 158), ref y);
            AddIntervalsEditorControl(intervals.Weeks, "Weeks".Localize("WeeksKey", 159), ref y);
            AddIntervalsEditorControl(intervals.Months, "Months".Localize("MonthsKey", 160), ref y);
            AddYearIntervalControl(ref y);

            // Sizes the page to its content with 20 pixels of bottom space, so the page height
            // depends on the editor controls' heights.
            Height = y + 20;
        }

        private void AddIntervalsEditorControl(ObjectIntervalInfo objectInterval, string text, ref int y)
        {
            IntervalsEditorControl intervalsControl = new IntervalsEditorControl();
            intervalsControl.Location = new Point(xMargin, y);
            intervalsControl.EditInterval = objectInterval;
            intervalsControl.Text = text;
            intervalsControl.IntervalsSettingsChanged += new IntervalsEditorControl.IntervalsSettingsChangedEventHandler(IntervalsEditorControl_IntervalsSettingsChanged);
            mainPanel.Controls.Add( intervalsControl);
            y = intervalsControl.Bottom + yMargin;
        }

        private void AddYearIntervalControl(ref int y)
        {
            var chkYear = new CustomCheckBox();
            chkYear.Size = new Size(74, 20);
            // With a 20-pixel-high box this places it at y + 7, aligned with the editor rows above
            // it.
            chkYear.Location = new Point(xMargin, y + chkYear.Height / 2 - 3);
            chkYear.Font = Main.CurrentTheme.NormalNumberFont.NonResizableFont;
            chkYear.Text = "Year".Localize("YearKey", 161);
            chkYear.Checked = selectedObject.Intervals.AllowYear;
            chkYear.CheckedChanged += new EventHandler(ChkYear_CheckedChanged);

            mainPanel.Controls.Add( chkYear);
            y = chkYear.Bottom + yMargin;
        }

        private void IntervalsEditorControl_IntervalsSettingsChanged(Object sender)
        {
            IntervalsEditorControl ctrl = (IntervalsEditorControl)sender;
            var val = ctrl.EditInterval;

            // The edited value is written back to the slot matching its Type; a type outside these
            // five is not stored, but the update event still fires.
            switch (val.Type)
            {
                case IntervalType.Minutes:
                    selectedObject.Intervals.Minutes = val;
                    break;
                case IntervalType.Hours:
                    selectedObject.Intervals.Hours = val;
                    break;
                case IntervalType.Days:
                    selectedObject.Intervals.Days = val;
                    break;
                case IntervalType.Weeks:
                    selectedObject.Intervals.Weeks = val;
                    break;
                case IntervalType.Months:
                    selectedObject.Intervals.Months = val;
                    break;
            }
            HandleIntervalsObjectPropertiesUpdated();
        }

        private void ChkYear_CheckedChanged(object sender, EventArgs e)
        {
            // AllowYear is a plain flag with no editor control, so the checkbox state is copied as
            // is.
            selectedObject.Intervals.AllowYear = ((CustomCheckBox)sender).Checked;
            HandleIntervalsObjectPropertiesUpdated();
        }

        private void HandleIntervalsObjectPropertiesUpdated()
        {
            if (IntervalsObjectPropertiesUpdated != null)
            {
                IntervalsObjectPropertiesUpdated();
            }
        }

        /// <summary>
        /// Returns null unless some key of SplitsSettingsTabPage.EditableProperties is a property
        /// of the object's runtime type, is browsable, and lists the Visibility tab type.
        /// </summary>
        public static IntervalsTabPage CreateIntervalsTabPageIfNeeded(BaseObject localSelectedObject)
        {
            Type type = localSelectedObject.GetType();
            IntervalsTabPage intervalsTabPage = null;

            foreach (string item in SplitsSettingsTabPage.EditableProperties.Keys)
            {
                var propertyInfo = type.GetProperty(item);
                // TypeDescriptor's attribute indexer returns the default BrowsableAttribute
                // (Browsable = true) when the property has none, so only properties explicitly
                // marked not browsable are skipped.
                if (propertyInfo != null && ((BrowsableAttribute)TypeDescriptor.GetProperties(type)[item].Attributes[typeof(BrowsableAttribute)]).Browsable)
                {
                    DrawingPropertyConfig dt = (DrawingPropertyConfig)SplitsSettingsTabPage.EditableProperties[item];
                    foreach (var tabType in dt.TabType)
                    {
                        if (tabType == ChartControl4.Views.Dialogs.TechnicalDrawings.TabType.Visibility)
                        {
                            intervalsTabPage = InitializeIntervalsTab(localSelectedObject);
                        }
                    }
                }
            }
            return intervalsTabPage;
        }

        private static IntervalsTabPage InitializeIntervalsTab(BaseObject localSelectedObject)
        {
            var intervalsTabPage = new IntervalsTabPage(localSelectedObject)
            {
                BackColor = Color.Transparent,
                Location = new Point(0, 0),
                Size = new Size(435, 100),
                Padding = new Padding(3),
                Font = Main.CurrentTheme.NormalFont.NonResizableFont
            };
            // Filling the page here means that callers of the factory get a page that already has
            // its controls.
            intervalsTabPage.SetupIntervalsSettings();
            return intervalsTabPage;
        }

        public void HandleWidthChanged()
        {
            mainPanel.Width = Width;
            if (GlobalFlags.IsArabic)
            {
                foreach (Control control in mainPanel.Controls)
                {
                    // Mirrors each child within the panel, less 2 pixels; for example, a 200-wide
                    // control at Left 25 in a 435-wide panel moves to 435 - 200 - 25 - 2 = 208.
                    // The result depends on the current Left, so controls are expected to be in
                    // their left-to-right positions when this runs.
                    control.Left = mainPanel.Width - control.Width - control.Left - 2;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
