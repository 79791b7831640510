/*
 * Shows one editable variable of a technical strategy template as a description label next to
 * either a numeric spinner or a drop-down of choices. The constructor builds and positions both
 * editors, and ApplyDataToControls later binds a variable info object and picks which editor is
 * visible. Either editor's change handler writes the new value back into that object's
 * DefaultValue as a string. It then raises VariableValueChanged with the variable's name and
 * value. The variable info is null until ApplyDataToControls runs, so the change handlers depend
 * on that call coming first.
 */
namespace TickerChartLive.Views.Controls.TechnicalStrategy
{
    using Common;
    using Common.ServerLogger;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.ComboBox;
    using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
    using TickerChartLive.Services.TechnicalStrategyTemplate;

    /// <summary>
    /// Each instance edits a single variable; the variable named SessionPeriod gets the drop-down,
    /// and every other variable gets the spinner.
    /// </summary>
    public class ReadyTechnicalStrategyTemplateVariableControl : UserControl
    {
        /// <summary>
        /// Backing delegate for VariableValueChanged; the change handlers read it directly to raise
        /// the event.
        /// </summary>
        private VariableValueChangedEventHandler VariableValueChangedEvent;
        /// <summary>
        /// Bound by ApplyDataToControls; the change handlers update its DefaultValue in place.
        /// </summary>
        private cls_TechnicalStrategyTemplatesVariablesInfo variableInfo;
        private CustomLabel lblDescription;
        private CustomNumericUpDown numValue;
        private CustomComboBox cmboVariableValues;
        private IContainer components;

        public event VariableValueChangedEventHandler VariableValueChanged
        {
            // Lock-free add: combine with the current delegate and swap it in only if no other
            // thread replaced it since it was read; otherwise retry with the newer delegate.
            add
            {
                VariableValueChangedEventHandler handler2;
                VariableValueChangedEventHandler variableValueChangedEvent = this.VariableValueChangedEvent;
                do
                {
                    handler2 = variableValueChangedEvent;
                    VariableValueChangedEventHandler handler3 = (VariableValueChangedEventHandler) Delegate.Combine(handler2, value);
                    variableValueChangedEvent = Interlocked.CompareExchange<VariableValueChangedEventHandler>(ref this.VariableValueChangedEvent, handler3, handler2);
                }
                while (variableValueChangedEvent != handler2);
            }
            // Same compare-exchange retry loop as add, using Delegate.Remove; removing a handler
            // that is not subscribed leaves the list as it was.
            remove
            {
                VariableValueChangedEventHandler handler2;
                VariableValueChangedEventHandler variableValueChangedEvent = this.VariableValueChangedEvent;
                do
                {
                    handler2 = variableValueChangedEvent;
                    VariableValueChangedEventHandler handler3 = (VariableValueChangedEventHandler) Delegate.Remove(handler2, value);
                    variableValueChangedEvent = Interlocked.CompareExchange<VariableValueChangedEventHandler>(ref this.VariableValueChangedEvent, handler3, handler2);
                }
                while (variableValueChangedEvent != handler2);
            }
        }

        public cls_TechnicalStrategyTemplatesVariablesInfo VariableInfo
        {
            get
            {
                return this.variableInfo;
            }
            private set
            {
                this.variableInfo = value;
            }
        }

        /// <summary>
        /// The order matters: InitializeComponent sets the control's size, and UpdateLayout mirrors
        /// child positions using that width. Exceptions are logged and swallowed, so a partly built
        /// control is still returned.
        /// </summary>
        public ReadyTechnicalStrategyTemplateVariableControl()
        {
            try
            {
                this.InitializeComponent();
                this.InitDesign();
                this.SetControlsDirection();
                this.UpdateLayout();
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception, new object[0]);
            }
        }

        /// <summary>
        /// Both editors sit at roughly the same spot to the right of the label. Only one is made
        /// visible once data is applied.
        /// </summary>
        private void InitDesign()
        {
            try
            {
                this.lblDescription = new CustomLabel();
                this.numValue = new CustomNumericUpDown();
                this.cmboVariableValues = new CustomComboBox(null);
                base.SuspendLayout();
                this.lblDescription.Location = new Point(0, 3);
                this.lblDescription.NonResizableFont = true;
                this.lblDescription.Size = new Size(0xd7, 20);
                this.lblDescription.TabIndex = 0;
                this.numValue.Location = new Point(220, 1);
                this.numValue.Name = base.GetType().Name;
                this.numValue.Size = new Size(0x67, 0x17);
                this.numValue.TabIndex = 2;
                // The handler is attached before the limits are set, so any change event raised by
                // setting them would reach numValue_ValueChanged.
                this.numValue.ValueChanged += new EventHandler(this.numValue_ValueChanged);
                // Default range of plus or minus 100000. ApplyDataToControls replaces it when an
                // indicator parameter is found.
                this.numValue.MinValue = new decimal(-100000);
                this.numValue.MaxValue = new decimal(100000);
                this.cmboVariableValues.BackColor = Color.Transparent;
                this.cmboVariableValues.Location = new Point(0xdb, 0);
                this.cmboVariableValues.SelectedItem = null;
                this.cmboVariableValues.Size = new Size(0x69, 0x19);
                this.cmboVariableValues.NonResizableFont = true;
                this.cmboVariableValues.TabIndex = 2;
                this.cmboVariableValues.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.cmboVariableValues_ComboBox_SelectedIndexChanged);
                this.Controls.Add(this.lblDescription);
                this.Controls.Add(this.cmboVariableValues);
                this.Controls.Add(this.numValue);
                base.ResumeLayout();
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception, new object[0]);
            }
        }

        /// <summary>
        /// The cast relies on every item being an ExtendedComboBoxItem, which
        /// InitCmboVariableValues ensures. The item's value, not its display text, becomes the new
        /// DefaultValue.
        /// </summary>
        private void cmboVariableValues_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.VariableInfo.DefaultValue = ((ExtendedComboBoxItem) this.cmboVariableValues.SelectedItem).ItemValue;
            if (this.VariableValueChangedEvent != null)
            {
                this.VariableValueChangedEvent(this.VariableInfo.Name, this.VariableInfo.DefaultValue);
            }
        }

        /// <summary>
        /// The decimal is stored as a string, so listeners get the same string form from both
        /// editors.
        /// </summary>
        private void numValue_ValueChanged(object sender, EventArgs e)
        {
            this.VariableInfo.DefaultValue = ConversionUtils.ToString(this.numValue.NumValue);
            if (this.VariableValueChangedEvent != null)
            {
                this.VariableValueChangedEvent(this.VariableInfo.Name, this.VariableInfo.DefaultValue);
            }
        }

        private void SetControlsDirection()
        {
            try
            {
                // Only the Arabic setting changes direction; otherwise the inherited RightToLeft
                // value is kept.
                if (GlobalFlags.IsArabic)
                {
                    this.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception, new object[0]);
            }
        }

        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    // Mirrors horizontally as Width minus child width minus old X. For example,
                    // with a width of 300, a child at X 10 that is 50 wide moves to 240. This runs
                    // once from the constructor, so later resizes are not mirrored again.
                    this.lblDescription.Location = new Point((base.Width - this.lblDescription.Width) - this.lblDescription.Location.X, this.lblDescription.Location.Y);
                    this.numValue.Location = new Point((base.Width - this.numValue.Width) - this.numValue.Location.X, this.numValue.Location.Y);
                    this.cmboVariableValues.Location = new Point((base.Width - this.cmboVariableValues.Width) - this.cmboVariableValues.Location.X, this.cmboVariableValues.Location.Y);
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception, new object[0]);
            }
        }

        /// <summary>
        /// Fills the drop-down from a comma-separated list, using each piece as both text and
        /// value. For example, "Day,Week" gives two items, and an empty string gives a single empty
        /// item.
        /// </summary>
        private void InitCmboVariableValues()
        {
            try
            {
                this.cmboVariableValues.SuspendLayout();
                this.cmboVariableValues.Items.Clear();
                // The saved value is captured before any selection is made, in case selecting
                // raises the change handler, which overwrites DefaultValue.
                var str = this.VariableInfo.DefaultValue;
                var strArray = this.VariableInfo.SourceIndicator_ParameterName.Split(new char[] { ',' });
                for (var i = 0; i < strArray.Length; i++)
                {
                    this.cmboVariableValues.Items.Add(new ExtendedComboBoxItem(strArray[i], strArray[i]));
                }
                // The first option is selected up front, so something is still selected when the
                // saved value is not in the list.
                this.cmboVariableValues.SelectedIndex = 0;
                var item = new ExtendedComboBoxItem(str, str);
                // The saved value is selected only when IndexOf finds an equal item; otherwise the
                // first option stays.
                if (this.cmboVariableValues.Items.IndexOf(item) != -1)
                {
                    this.cmboVariableValues.SelectedItem = item;
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception, new object[0]);
            }
            finally
            {
                // Runs even after a logged exception, so layout is never left suspended.
                this.cmboVariableValues.ResumeLayout();
            }
        }

        /// <summary>
        /// Binds the variable and picks the editor by name. The comparison with "SessionPeriod"
        /// ignores case.
        /// </summary>
        public void ApplyDataToControls(cls_TechnicalStrategyTemplatesVariablesInfo variableInfo)
        {
            try
            {
                this.VariableInfo = variableInfo;
                this.lblDescription.Text = this.VariableInfo.Description;
                if (string.Equals(this.VariableInfo.Name, "SessionPeriod", StringComparison.CurrentCultureIgnoreCase))
                {
                    this.numValue.Visible = false;
                    this.cmboVariableValues.Visible = true;
                    this.InitCmboVariableValues();
                }
                else
                {
                    this.numValue.Visible = true;
                    this.cmboVariableValues.Visible = false;
                    // The saved value is read before the limits are set, because clamping may raise
                    // the change handler, which overwrites DefaultValue.
                    var savedValue = this.VariableInfo.DefaultValue;
                    // When no indicator parameter is returned, the limits already on the spinner
                    // stay in force: the defaults, or those from an earlier call.
                    var indicatorParameter = TechnicalStrategyTemplateService.Manager.GetIndicatorParameter(this.VariableInfo);
                    if (indicatorParameter != null)
                    {
                        this.numValue.MaxValue = ConversionUtils.ToDecimal(indicatorParameter.MaxValue);
                        this.numValue.MinValue = ConversionUtils.ToDecimal(indicatorParameter.MinValue);
                    }
                    // The saved string is converted to a decimal only after the limits are in
                    // place.
                    this.numValue.NumValue = ConversionUtils.ToDecimal(savedValue);
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception, new object[0]);
            }
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose; the base class handles the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only the container, the scaling mode and the overall size; the child controls are
        /// created in InitDesign.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new Size(0x145, 0x19);
        }

        /// <summary>
        /// Both the variable name and its new value are passed as strings, whichever editor
        /// produced them.
        /// </summary>
        public delegate void VariableValueChangedEventHandler(string variableName, string value);
    }
}
