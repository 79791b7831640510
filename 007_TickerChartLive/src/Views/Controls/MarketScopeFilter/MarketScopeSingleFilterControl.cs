/*
 * Edits one filter row made of an action combo, an action-type combo, a value-condition combo and
 * two numeric bounds, and reads or restores it as one '@'-separated string through FilterValues.
 * The constructor builds the child controls in code, fills the three combos and hides everything
 * except the label and the action combo. After that, changing the action combo shows, hides and
 * moves the dependent controls, and changing the value combo shows or hides the second bound. When
 * GlobalFlags.IsArabic is set, child positions are written left-to-right and then mirrored against
 * the control's width. Failures inside each step are logged through ServerLogger instead of being
 * thrown to the caller.
 */
namespace TickerChartLive.Views.Controls.MarketScopeFilter
{
    #region Imports

    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.ComboBox;

    using Common.ServerLogger;

    using TickerChartLive.Services.MarketScope;
    using TickerChartLive.Services.TextTranslation;

    using ConversionUtils = Common.ConversionUtils;
    using ExtendedComboBoxItem = Common.ExtendedComboBoxItem;
    using GlobalFlags = Common.GlobalFlags;

    #endregion

    /// <summary>
    /// InitializeComponent only sets the control's own size and scaling, so every child control
    /// field stays null until InitDesigner has run; any method that touches a child must run after
    /// it.
    /// </summary>
    public class MarketScopeSingleFilterControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Built as a new List from GetAllActions, and its order becomes the item order of
        /// cmboActionCondition. UpdateVisibilityOfOtherControls and UpdateOtherControlsLocation
        /// test that combo by index (0, 1, 2 and 3 or more), so reordering the actions changes
        /// which controls appear.
        /// </summary>
        private System.Collections.Generic.List<ActionInfo> availableActions;

        private CustomLabel lblFilter;

        private CustomComboBox cmboActionCondition;

        private CustomComboBox cmboActionTypeCondition;

        private CustomComboBox cmboValueCondition;

        private CustomNumericUpDown numValue;

        private CustomNumericUpDown numToValue;

        private System.ComponentModel.Container components;

        #region Public Properties

        /// <summary>
        /// The getter joins five fields in a fixed order: action key, action-type key,
        /// value-condition key, lower bound, upper bound. An unselected combo gives null, which C#
        /// concatenation turns into an empty field, so action K with no type or value condition
        /// gives "K@@" followed by the two number fields.
        /// </summary>
        public string FilterValues
        {
            get
            {
                // With no action selected the whole filter counts as absent and the getter returns
                // null, even if the numbers hold values.
                if (!string.IsNullOrEmpty(this.ActionCondition))
                {
                    return this.ActionCondition + "@" + this.ActionTypeCondition + "@" + this.ValueCondition + "@" + this.FromValue + "@"
                           + this.ToValue;
                }

                return null;
            }

            // A null value leaves the control as it is. An empty or any other string without '@'
            // takes the reset branch below.
            set
            {
                if (value != null)
                {
                    if (value.Contains("@"))
                    {
                        // Fields are read by position in the same order the getter writes them;
                        // any field after the fifth is ignored.
                        string[] args = value.Split(new char[] { '@' });
                        // The action is applied first because UpdateVisibilityOfOtherControls,
                        // which runs from the action combo's change handler and from the
                        // ActionCondition setter on an empty key, resets the type and value combos
                        // and the numbers. Assigning those afterwards keeps the restored values.
                        this.ActionCondition = args[0];
                        this.ActionTypeCondition = args[1];
                        this.ValueCondition = args[2];
                        this.FromValue = args[3];
                        this.ToValue = args[4];
                    }
                    else
                    {
                        // Each empty key clears its combo's selection, and the numbers go back to
                        // zero. Clearing the action also hides the dependent controls.
                        this.ValueCondition = string.Empty;
                        this.FromValue = "0";
                        this.ActionCondition = string.Empty;
                        this.ActionTypeCondition = string.Empty;
                        this.ToValue = "0";
                    }
                }
            }
        }

        #endregion

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The order is fixed. Children must exist before layout and filling, the Arabic mirroring
        /// must run once on the designer positions, and the visibility steps need filled combos. An
        /// exception in any step is logged and the remaining steps are skipped.
        /// </summary>
        public MarketScopeSingleFilterControl()
        {
            try
            {
                this.InitializeComponent();
                this.InitDesigner();

                // The action list is taken once here; later changes to AvailableActions are not
                // reflected in the combo.
                this.availableActions = new List<ActionInfo>(AvailableActions.Instance.GetAllActions());
                this.SetControlsText();
                // Runs after SetControlsText so the mirrored label position uses the label size at
                // that moment, and it relies on the 700-pixel width set in InitializeComponent.
                // For example, the Arabic action combo at x 60 with width 152 moves to 700 - 152 -
                // 60 = 488.
                this.UpdateLayout();
                // The value combo is filled before the action combo so that a change handler that
                // selects index 0 in it finds items there.
                this.FillAvailable_ValueCondition_ComboBox(this.cmboValueCondition);
                this.FillAllAvailable_ActionCondition_Combox(this.cmboActionCondition, this.availableActions);
                this.FillAvailable_ActionTypeCondition_ComboBox(this.cmboActionTypeCondition);
                // With no action selected, UpdateVisibilityOfOtherControls takes its -1 branch and
                // also zeroes both numbers.
                this.InitControlsVisibility();
                this.UpdateVisibilityOfOtherControls();

                // Reapplies the 0 to int.MaxValue range and zero values last, so anything changed
                // by handlers during setup starts from zero.
                this.InitNums();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Methods

        #region Private Properties

        /// <summary>
        /// The getter returns the selected item's key or null. The setter selects the first item
        /// whose key equals the value. An unmatched non-empty value, or null, leaves the current
        /// selection unchanged.
        /// </summary>
        private string ValueCondition
        {
            get
            {
                if (this.cmboValueCondition.SelectedItem != null)
                {
                    return ((ExtendedComboBoxItem)this.cmboValueCondition.SelectedItem).ItemValue;
                }

                return null;
            }

            set
            {
                // String == compares content, so the keys must match exactly, including case.
                foreach (ExtendedComboBoxItem extendedComboBoxItem in this.cmboValueCondition.Items)
                {
                    if (extendedComboBoxItem.ItemValue == value)
                    {
                        this.cmboValueCondition.SelectedItem = extendedComboBoxItem;
                        break;
                    }
                }

                // An empty key clears the selection explicitly and refreshes the second bound's
                // visibility directly, without depending on a change event.
                if (value == string.Empty)
                {
                    this.cmboValueCondition.SelectedIndex = -1;
                    this.UpdateVisibilityOfToNum();
                }
            }
        }

        /// <summary>
        /// Converted through ConversionUtils in both directions, so the string form follows that
        /// class's formatting. The control itself limits the value to 0 through int.MaxValue with
        /// four decimal places.
        /// </summary>
        private string FromValue
        {
            get
            {
                return ConversionUtils.ToString(this.numValue.NumValue);
            }

            set
            {
                this.numValue.NumValue = ConversionUtils.ToDecimal(value);
            }
        }

        /// <summary>
        /// Same conversion as FromValue, applied to the second bound, which is shown only for
        /// value-condition indexes 2 and 5.
        /// </summary>
        private string ToValue
        {
            get
            {
                return ConversionUtils.ToString(this.numToValue.NumValue);
            }

            set
            {
                this.numToValue.NumValue = ConversionUtils.ToDecimal(value);
            }
        }

        /// <summary>
        /// Same lookup as ValueCondition, applied to the action combo.
        /// </summary>
        private string ActionCondition
        {
            get
            {
                if (this.cmboActionCondition.SelectedItem != null)
                {
                    return ((ExtendedComboBoxItem)this.cmboActionCondition.SelectedItem).ItemValue;
                }

                return null;
            }

            set
            {
                foreach (ExtendedComboBoxItem extendedComboBoxItem in this.cmboActionCondition.Items)
                {
                    if (extendedComboBoxItem.ItemValue == value)
                    {
                        this.cmboActionCondition.SelectedItem = extendedComboBoxItem;
                        break;
                    }
                }

                // Clearing the action also runs UpdateVisibilityOfOtherControls, which hides the
                // dependent controls and zeroes both numbers.
                if (value == string.Empty)
                {
                    this.cmboActionCondition.SelectedIndex = -1;
                    this.UpdateVisibilityOfOtherControls();
                }
            }
        }

        /// <summary>
        /// Same lookup as ValueCondition. Clearing it here changes no visibility.
        /// </summary>
        private string ActionTypeCondition
        {
            get
            {
                if (this.cmboActionTypeCondition.SelectedItem != null)
                {
                    return ((ExtendedComboBoxItem)this.cmboActionTypeCondition.SelectedItem).ItemValue;
                }

                return null;
            }

            set
            {
                foreach (ExtendedComboBoxItem extendedComboBoxItem in this.cmboActionTypeCondition.Items)
                {
                    if (extendedComboBoxItem.ItemValue == value)
                    {
                        this.cmboActionTypeCondition.SelectedItem = extendedComboBoxItem;
                        break;
                    }
                }

                // An empty key only clears the selection. The type combo's visibility is decided
                // by the action combo alone.
                if (value == string.Empty)
                {
                    this.cmboActionTypeCondition.SelectedIndex = -1;
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Visibility is decided first, then positions. Both read the same action index, so action
        /// 2 hides the type combo and moves the value controls into its place.
        /// </summary>
        private void cmboActionCondition_SelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            this.UpdateVisibilityOfOtherControls();
            this.UpdateOtherControlsLocation();
        }

        private void cmboActionTypeCondition_SelectedIndexChanged(object sender, EventArgs eventArgs)
        {
        }

        /// <summary>
        /// Also wired to the combo's VisibleChanged event, so hiding the value combo hides
        /// numToValue as well.
        /// </summary>
        private void cmboValueCondition_SelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            this.UpdateVisibilityOfToNum();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">The disposing.</param>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
                }
            }
            finally
            {
                // Placed in finally so the base class cleanup runs even if disposing components
                // throws.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Each ActionInfo becomes one item, with ActionKey as the stored value and ActionCaption
        /// as the shown text, in list order. The combo is cleared first, so repeated calls replace
        /// the items instead of adding to them.
        /// </summary>
        private void FillAllAvailable_ActionCondition_Combox(
            CustomComboBox tmpCmboActionCondition,
            List<ActionInfo> lstActions)
        {
            try
            {
                tmpCmboActionCondition.SuspendLayout();
                tmpCmboActionCondition.Items.Clear();

                foreach (ActionInfo objAction in lstActions)
                {
                    // The key stored here is what ActionCondition returns and what FilterValues
                    // writes as its first field.
                    tmpCmboActionCondition.Items.Add(new ExtendedComboBoxItem(objAction.ActionKey, objAction.ActionCaption));
                }

                tmpCmboActionCondition.ResumeLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Two fixed items with translated captions. UpdateVisibilityOfOtherControls selects the
        /// first one by default when action index 0 or 1 is chosen.
        /// </summary>
        private void FillAvailable_ActionTypeCondition_ComboBox(
            CustomComboBox tmpCmboActionTypeCondition)
        {
            try
            {
                tmpCmboActionTypeCondition.SuspendLayout();
                tmpCmboActionTypeCondition.Items.Clear();
                tmpCmboActionTypeCondition.Items.Add(
                    new ExtendedComboBoxItem(
                        TcTextTranslation.FilterActionTypeCondition1Key,
                        TcTextTranslation.ArabizingFormText("AddingToWatch", 45)));

                tmpCmboActionTypeCondition.Items.Add(
                    new ExtendedComboBoxItem(
                        TcTextTranslation.FilterActionTypeCondition2Key,
                        TcTextTranslation.ArabizingFormText("DoNNotAddToWatch", 46)));

                tmpCmboActionTypeCondition.ResumeLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Six fixed items whose keys come from TcTextTranslation and whose captions are
        /// translated.
        /// </summary>
        private void FillAvailable_ValueCondition_ComboBox(CustomComboBox tmpCmboCondition)
        {
            try
            {
                tmpCmboCondition.SuspendLayout();
                tmpCmboCondition.Items.Clear();

                // Item order matters. UpdateVisibilityOfOtherControls selects index 0 by default,
                // and UpdateVisibilityOfToNum tests for indexes 2 and 5.
                tmpCmboCondition.Items.Add(
                    new ExtendedComboBoxItem(
                        TcTextTranslation.FilterValueType1Key,
                        TcTextTranslation.ArabizingFormText("Equals", 19)));

                tmpCmboCondition.Items.Add(
                    new ExtendedComboBoxItem(
                        TcTextTranslation.FilterValueType2Key,
                        TcTextTranslation.ArabizingFormText("LargerThan", 20)));

                tmpCmboCondition.Items.Add(
                    new ExtendedComboBoxItem(
                        TcTextTranslation.FilterValueType3Key,
                        TcTextTranslation.ArabizingFormText("Between", 21)));

                tmpCmboCondition.Items.Add(
                    new ExtendedComboBoxItem(
                        TcTextTranslation.FilterValueType4Key,
                        TcTextTranslation.ArabizingFormText("LssThan", 22)));

                tmpCmboCondition.Items.Add(
                    new ExtendedComboBoxItem(
                        TcTextTranslation.FilterValueType5Key,
                        TcTextTranslation.ArabizingFormText("NotEqual", 23)));

                // Indexes 2 and 5 are the value conditions that show the second bound, numToValue.
                tmpCmboCondition.Items.Add(
                    new ExtendedComboBoxItem(
                        TcTextTranslation.FilterValueType6Key,
                        TcTextTranslation.ArabizingFormText("From52WK", 49)));

                tmpCmboCondition.ResumeLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Sets only the row's own scaling and its 700 by 30 size. That 700 width is the reference
        /// that UpdateLayout and UpdateOtherControlsLocation mirror Arabic positions against.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // 
            // FilterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(width: 6F, height: 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FilterControl";
            this.Size = new System.Drawing.Size(width: 700, height: 30);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Puts the row in its no-action state: the label is marked disabled and only the action
        /// combo stays visible.
        /// </summary>
        private void InitControlsVisibility()
        {
            try
            {
                this.lblFilter.MarkAsDisabled = true;
                this.cmboActionTypeCondition.Visible = false;
                this.cmboValueCondition.Visible = false;
                this.numValue.Visible = false;
                this.numToValue.Visible = false;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// All six children are created and their handlers wired before any property is set. A
        /// handler raised by setting SelectedIndex or Visible during setup therefore finds every
        /// field non-null. Arabic coordinates here are left-to-right values that UpdateLayout later
        /// mirrors.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                this.lblFilter = new CustomLabel();

                this.cmboActionCondition = new CustomComboBox(null);
                this.cmboActionCondition.ComboBox_SelectedIndexChanged += this.cmboActionCondition_SelectedIndexChanged;

                this.cmboActionTypeCondition = new CustomComboBox(null);
                this.cmboActionTypeCondition.ComboBox_SelectedIndexChanged += this.cmboActionTypeCondition_SelectedIndexChanged;
                this.cmboActionTypeCondition.VisibleChanged += this.cmboActionTypeCondition_SelectedIndexChanged;

                this.cmboValueCondition = new CustomComboBox(null);
                this.cmboValueCondition.ComboBox_SelectedIndexChanged += this.cmboValueCondition_SelectedIndexChanged;
                // Showing or hiding the value combo re-evaluates numToValue, so code that changes
                // that combo's visibility does not need to update the second bound itself.
                this.cmboValueCondition.VisibleChanged += this.cmboValueCondition_SelectedIndexChanged;

                this.numValue = new CustomNumericUpDown();

                this.numToValue = new CustomNumericUpDown();

                // Layout is suspended while positions and sizes are set and resumed once all
                // children are added.
                this.SuspendLayout();

                // lblFilter
                // 
                this.lblFilter.AutoSize = true;
                this.lblFilter.BackColor = System.Drawing.Color.Transparent;
                this.lblFilter.Location = new System.Drawing.Point(x: 10, y: 3);
                this.lblFilter.Name = "lblFilter";
                this.lblFilter.Size = new System.Drawing.Size(width: 54, height: 18);
                this.lblFilter.TabIndex = 15;
                this.lblFilter.Text = @"Filter:";

                // non resizable font label
                this.lblFilter.NonResizableFont = true;
                this.lblFilter.LabelDisabledForeColor = global::ObtaRia.Main.CurrentTheme.ConditionDisabledForeColor;

                // 
                // cmboActionCondition
                // 
                this.cmboActionCondition.BackColor = System.Drawing.Color.Transparent;
                // Positions and widths depend on the language flag. UpdateOtherControlsLocation
                // later moves the value controls again once an action is chosen.
                if (GlobalFlags.IsArabic)
                {
                    this.cmboActionCondition.Location = new System.Drawing.Point(x: 60, y: 0);
                }
                else
                {
                    this.cmboActionCondition.Location = new System.Drawing.Point(x: 110, y: 0);
                }

                this.cmboActionCondition.Name = "cmboActionCondition";
                // Starting with no selection keeps the row in its disabled, no-action state until
                // the user picks an action.
                this.cmboActionCondition.SelectedIndex = -1;
                this.cmboActionCondition.SelectedItem = null;
                if (GlobalFlags.IsArabic)
                {
                    this.cmboActionCondition.Size = new System.Drawing.Size(width: 152, height: 23);
                }
                else
                {
                    this.cmboActionCondition.Size = new System.Drawing.Size(width: 177, height: 23);
                }

                this.cmboActionCondition.TabIndex = 16;
                this.cmboActionCondition.Text = "CustomComboBox6";

                this.cmboActionCondition.NonResizableFont = true;

                // 
                // cmboActionTypeCondition
                // 
                this.cmboActionTypeCondition.BackColor = System.Drawing.Color.Transparent;
                if (GlobalFlags.IsArabic)
                {
                    this.cmboActionTypeCondition.Location = new System.Drawing.Point(x: 220, y: 0);
                }
                else
                {
                    this.cmboActionTypeCondition.Location = new System.Drawing.Point(x: 295, y: 0);
                }

                this.cmboActionTypeCondition.Name = "cmboActionTypeCondition";
                this.cmboActionTypeCondition.SelectedIndex = -1;
                this.cmboActionTypeCondition.SelectedItem = null;
                if (GlobalFlags.IsArabic)
                {
                    this.cmboActionTypeCondition.Size = new System.Drawing.Size(width: 70, height: 23);
                }
                else
                {
                    this.cmboActionTypeCondition.Size = new System.Drawing.Size(width: 85, height: 23);
                }

                this.cmboActionTypeCondition.TabIndex = 16;
                this.cmboActionTypeCondition.Text = "CustomComboBox6";

                this.cmboActionTypeCondition.NonResizableFont = true;

                // 
                // cmboValueCondition
                // 
                this.cmboValueCondition.BackColor = System.Drawing.Color.Transparent;
                if (GlobalFlags.IsArabic)
                {
                    this.cmboValueCondition.Location = new System.Drawing.Point(x: 298, y: 0);
                }
                else
                {
                    this.cmboValueCondition.Location = new System.Drawing.Point(x: 502, y: 0);
                }

                this.cmboValueCondition.Name = "cmboValueCondition";
                this.cmboValueCondition.SelectedIndex = -1;
                this.cmboValueCondition.SelectedItem = null;
                if (GlobalFlags.IsArabic)
                {
                    this.cmboValueCondition.Size = new System.Drawing.Size(width: 100, height: 23);
                }
                else
                {
                    this.cmboValueCondition.Size = new System.Drawing.Size(width: 115, height: 23);
                }

                this.cmboValueCondition.TabIndex = 16;
                this.cmboValueCondition.Text = "CustomComboBox6";

                this.cmboValueCondition.NonResizableFont = true;

                // 
                // cmboValue
                // 
                this.numValue.BackColor = System.Drawing.Color.Transparent;
                if (GlobalFlags.IsArabic)
                {
                    this.numValue.Location = new System.Drawing.Point(x: 406, y: 0);
                }
                else
                {
                    this.numValue.Location = new System.Drawing.Point(x: 510, y: 0);
                }

                // This decimal constructor reads the integer parts with a zero scale, so the range
                // is 0 to 2,147,483,647 and the starting value is 0.
                this.numValue.MaxValue = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
                this.numValue.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
                this.numValue.Name = "cmboValue";
                this.numValue.NumValue = new decimal(new int[] { 0, 0, 0, 0 });
                this.numValue.Size = new System.Drawing.Size(width: 70, height: 23);
                this.numValue.TabIndex = 20;
                this.numValue.Text = "0";

                // Four decimal places let fractional bounds be entered. The same setting is
                // applied to numToValue below.
                this.numValue.DecimalPlaces = 4;

                // 
                // cmboToValue
                // 
                this.numToValue.BackColor = System.Drawing.Color.Transparent;
                if (GlobalFlags.IsArabic)
                {
                    this.numToValue.Location = new System.Drawing.Point(x: 490, y: 0);
                }
                else
                {
                    this.numToValue.Location = new System.Drawing.Point(x: 595, y: 0);
                }

                this.numToValue.MaxValue = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
                this.numToValue.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
                this.numToValue.Name = "cmboToValue";
                this.numToValue.NumValue = new decimal(new int[] { 0, 0, 0, 0 });
                this.numToValue.Size = new System.Drawing.Size(width: 70, height: 23);
                this.numToValue.TabIndex = 20;
                this.numToValue.Text = "0";

                this.numToValue.DecimalPlaces = 4;

                // MarketScopeSingleFilterControl
                this.Controls.Add(this.lblFilter);
                this.Controls.Add(this.cmboActionCondition);
                this.Controls.Add(this.cmboActionTypeCondition);
                this.Controls.Add(this.cmboValueCondition);
                this.Controls.Add(this.numValue);
                this.Controls.Add(this.numToValue);

                this.ResumeLayout(true);
                this.PerformLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void InitNums()
        {
            try
            {
                // start

                this.numValue.MaxValue = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
                this.numValue.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
                this.numValue.NumValue = new decimal(new int[] { 0, 0, 0, 0 });

                // to
                this.numToValue.MaxValue = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
                this.numToValue.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
                this.numToValue.NumValue = new decimal(new int[] { 0, 0, 0, 0 });
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Sets the controls text.
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                // Replaces the "Filter:" placeholder from InitDesigner with the translated
                // caption.
                this.lblFilter.Text = TcTextTranslation.ArabizingFormText("Filter", 48);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Mirrors each child horizontally with x' = Width - childWidth - x and anchors it to the
        /// right so it stays at the right edge when the row resizes. The formula undoes itself when
        /// applied twice, so this must run exactly once on the designer positions.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                // update layout on arabic
                if (GlobalFlags.IsArabic)
                {
                    foreach (Control objCtrl in this.Controls)
                    {
                        objCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        objCtrl.Location = new System.Drawing.Point(
                            x: this.Width - objCtrl.Size.Width - objCtrl.Location.X,
                            y: objCtrl.Location.Y);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Sets left-to-right positions for action indexes 0 to 2 and then mirrors them for Arabic.
        /// For -1 and 3 or more, nothing moves; the value controls are hidden in those cases
        /// anyway.
        /// </summary>
        private void UpdateOtherControlsLocation()
        {
            try
            {
                int intSelectedIndex = this.cmboActionCondition.SelectedIndex;

                // For action 2 the type combo is hidden, and the value combo takes its x position
                // (220 Arabic, 295 otherwise), with the numbers following it.
                if (intSelectedIndex == 2)
                {
                    if (GlobalFlags.IsArabic)
                    {
                        this.cmboValueCondition.Location = new System.Drawing.Point(x: 220, y: 0);
                        this.numValue.Location = new System.Drawing.Point(x: 330, y: 0);
                        this.numToValue.Location = new System.Drawing.Point(x: 410, y: 0);
                    }
                    else
                    {
                        this.cmboValueCondition.Location = new System.Drawing.Point(x: 295, y: 0);
                        this.numValue.Location = new System.Drawing.Point(x: 420, y: 0);
                        this.numToValue.Location = new System.Drawing.Point(x: 500, y: 0);
                    }
                }

                else if (intSelectedIndex == 1 || intSelectedIndex == 0)
                {
                    // For actions 0 and 1 the Arabic positions are the same as in InitDesigner.
                    // The English value combo moves to x 390, and the numbers return to their
                    // designer positions.
                    if (GlobalFlags.IsArabic)
                    {
                        this.cmboValueCondition.Location = new System.Drawing.Point(x: 298, y: 0);
                        this.numValue.Location = new System.Drawing.Point(x: 406, y: 0);
                        this.numToValue.Location = new System.Drawing.Point(x: 490, y: 0);
                    }
                    else
                    {
                        this.cmboValueCondition.Location = new System.Drawing.Point(x: 390, y: 0);
                        this.numValue.Location = new System.Drawing.Point(x: 510, y: 0);
                        this.numToValue.Location = new System.Drawing.Point(x: 595, y: 0);
                    }
                }

                // update location on arabic
                if (GlobalFlags.IsArabic)
                {
                    // Mirroring is limited to the indexes that were just reset. Mirroring
                    // unchanged positions would flip them back. Example: Arabic action 2 puts the
                    // value combo, 100 wide, at 700 - 100 - 220 = 380.
                    if (intSelectedIndex == 2 || intSelectedIndex == 1 || intSelectedIndex == 0)
                    {
                        this.cmboValueCondition.Location = new System.Drawing.Point(
                            x: this.Width - this.cmboValueCondition.Width - this.cmboValueCondition.Location.X,
                            y: this.cmboValueCondition.Location.Y);
                        this.numValue.Location = new System.Drawing.Point(
                            x: this.Width - this.numValue.Width - this.numValue.Location.X,
                            y: this.numValue.Location.Y);
                        this.numToValue.Location = new System.Drawing.Point(
                            x: this.Width - this.numToValue.Width - this.numToValue.Location.X,
                            y: this.numToValue.Location.Y);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Maps the action index to which controls show and what they default to. The value combo's
        /// VisibleChanged handler then decides numToValue.
        /// </summary>
        private void UpdateVisibilityOfOtherControls()
        {
            try
            {
                int intSelectedIndex = this.cmboActionCondition.SelectedIndex;
                // No action is selected: the dependents are hidden and both numbers reset to 0.
                // numToValue is hidden through the value combo's VisibleChanged handler.
                if (intSelectedIndex == -1)
                {
                    this.lblFilter.MarkAsDisabled = true;

                    this.cmboActionTypeCondition.Visible = false;
                    this.cmboValueCondition.Visible = false;
                    this.numValue.Visible = false;
                    
                    // clear values
                    this.numValue.NumValue = 0;
                    this.numToValue.NumValue = 0;
                }

                else
                {
                    // Index 3 or more shows no further condition. The combos lose their selection,
                    // but the numbers keep their values, and FilterValues still writes them.
                    if (intSelectedIndex >= 3)
                    {
                        this.cmboActionTypeCondition.Visible = false;
                        this.cmboActionTypeCondition.SelectedIndex = -1;

                        this.cmboValueCondition.Visible = false;
                        this.cmboValueCondition.SelectedIndex = -1;
                        this.numValue.Visible = false;
                    }
                    else
                    {
                        // Index 2 uses only a value condition, so the type combo is hidden and
                        // unselected.
                        if (intSelectedIndex >= 2)
                        {
                            this.cmboActionTypeCondition.Visible = false;
                            this.cmboActionTypeCondition.SelectedIndex = -1;
                        }
                        else
                        {
                            // Indexes 0 and 1 show the type combo with its first entry selected.
                            this.cmboActionTypeCondition.Visible = true;
                            this.cmboActionTypeCondition.SelectedIndex = 0;
                        }

                        // Selecting value entry 0 by default leaves numToValue hidden, since only
                        // entries 2 and 5 show it. Picking "Between" later shows it.
                        this.cmboValueCondition.Visible = true;
                        this.cmboValueCondition.SelectedIndex = 0;
                        this.numValue.Visible = true;
                    }

                    this.lblFilter.MarkAsDisabled = false;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Called from the value combo's change and VisibleChanged handlers and from the
        /// ValueCondition setter on an empty key. A hidden value combo always hides the second
        /// bound, whatever its selection.
        /// </summary>
        private void UpdateVisibilityOfToNum()
        {
            try
            {
                if (this.cmboValueCondition.Visible)
                {
                    // The second bound is shown only when the value combo is visible and its third
                    // or sixth entry is selected. The -1 test never changes the result once index 2
                    // or 5 matches.
                    if ((this.cmboValueCondition.SelectedIndex == 2 || this.cmboValueCondition.SelectedIndex == 5) && this.cmboValueCondition.SelectedIndex != -1)
                    {
                        this.numToValue.Visible = true;
                    }
                    else
                    {
                        this.numToValue.Visible = false;
                    }
                }
                else
                {
                    this.numToValue.Visible = false;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #endregion
    }
}
