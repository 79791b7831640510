/*
 * Builds the filter-alert condition panel: a headline, a combo of saved custom filters, and a
 * combo choosing when the alert fires. The constructor lays the controls out in code and mirrors
 * them for Arabic. The Load handler then fills both combos from the filter service and the alert
 * parameters, and shows an existing alert's condition. GetAlertCondition copies the choices back
 * into an alert equation. The _inFilterFill flag keeps ConditionChangedEvent silent until loading
 * finishes, and the Load handler locks both combos at its end.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Controls.Alerts
{
    public partial class FilterAlertConditionControl : AlertConditionControl
    {
        #region Constructor

        public FilterAlertConditionControl(FilterAlertParams alertParams)
        {
            // InitializeComponent must come first, because it sets the 426x200 size that
            // InitDesigner and UpdateLayout read through this.Width. InitDesigner must then create
            // the child controls before the text and layout steps touch them.
            InitializeComponent();
            InitDesigner();

            this.SetControlsDirection();
            this.SetControlsProperties();
            this.SetControlsText();

            this.UpdateLayout();

            // The params are read only later, by the Load handler, so storing them after layout is
            // enough.
            _alertParams = alertParams;

            this.Load += ctrl_FilterAlert_Load;
        }

        /// <summary>
        /// Stays true while the Load handler fills and selects combo items, so
        /// FireConditionChangedEvent drops any selection events raised by that filling.
        /// </summary>
        bool _inFilterFill = true;

        #endregion


        #region Event Handlers

        /// <summary>
        /// Order matters here: filters must be listed before SetAlertCondition can match a stored
        /// filter id against them, and the alert-on items must exist before SetAlertOn picks one.
        /// </summary>
        void ctrl_FilterAlert_Load(object sender, EventArgs eventArgs)
        {
            try
            {
                FillAvailableFilters();

                FillAlertOn();

                SetAlertCondition();

                // Cleared only after all programmatic selection is done, so listeners get one
                // ConditionChanged call that reflects the final state.
                _inFilterFill = false;

                FireConditionChangedEvent();

                // Both combos are locked on every path that reaches here, including when the
                // stored filter was not found, so the choices are fixed once loading ends.
                _cmboFilter.Enabled = false;
                _cmboAlertOn.Enabled = false;
            }
            catch (Exception ex)
            {
                // Any failure during loading is logged and swallowed. The combos then stay
                // enabled, and _inFilterFill may stay true, which keeps later change events
                // silent.
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Designer
        /// <summary>
        /// Creates the child controls in code, wires both combo change events to the same notifier,
        /// and places everything at fixed left-to-right coordinates that UpdateLayout later mirrors
        /// for Arabic.
        /// </summary>
        private void InitDesigner()
        {
            _videoLinkHelp = new CustomHelpButton(VideoTutorialID.AddFilterAlertForm);

            _alertTypeHeadlineControl = new AlertTypeHeadlineControl();
            _lblFilter = new CustomLabel();
            _cmboFilter = new CustomComboBox();
            _cmboFilter.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(cmboFilter_SelectedIndexChanged);
            _lblAlertOn = new CustomLabel();
            _cmboAlertOn = new CustomComboBox();
            _cmboAlertOn.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(cmboAlertOn_SelectedIndexChanged);

            this.SuspendLayout();

            _alertTypeHeadlineControl.BackColor = Color.Transparent;
            _alertTypeHeadlineControl.AlertAlphaBackColor = Main.CurrentTheme.AlphaFilterAlertColor;
            _alertTypeHeadlineControl.AlertBackColor = Main.CurrentTheme.FilterAlertColor;
            _alertTypeHeadlineControl.AlertImage = Main.CurrentTheme.FilterAlert_24;
            _alertTypeHeadlineControl.Location = new Point(4, 2);
            _alertTypeHeadlineControl.Name = "alertTypeHeadlineControl1";
            // The headline is 8 pixels narrower than the control and offset 4 pixels, so it is
            // centred; with the 426 width it is 418 wide.
            _alertTypeHeadlineControl.Size = new Size(this.Width - 8, 34);
            _alertTypeHeadlineControl.TextFont = Main.CurrentTheme.LargeFont.NonResizableFont;
            _alertTypeHeadlineControl.AlertFontColor = Main.CurrentTheme.FilterAlertTextColor;
            _alertTypeHeadlineControl.TabStop = false;

            _videoLinkHelp.BackColor = Color.Transparent;
            _videoLinkHelp.AutoSize = true;
            _videoLinkHelp.TabIndex = 6;
            // Placed 23 pixels in from the headline's right edge, and added to the headline rather
            // than to this control.
            _videoLinkHelp.Location = new Point(_alertTypeHeadlineControl.Width - 23, 8);
            _videoLinkHelp.Name = "videoLinkHelp";
            _alertTypeHeadlineControl.Controls.Add(_videoLinkHelp);

            _lblFilter.AutoSize = true;
            _lblFilter.BackColor = Color.Transparent;
            _lblFilter.Location = new Point(64, 43);
            _lblFilter.Size = new Size(54, 18);
            _lblFilter.NonResizableFont = true;
            _lblFilter.TabStop = false;

            _cmboFilter.BackColor = Color.Transparent;
            _cmboFilter.Location = new Point(165, 40);
            _cmboFilter.SelectedIndex = -1;
            _cmboFilter.SelectedItem = null;
            _cmboFilter.Size = new Size(229, 23);
            _cmboFilter.TabIndex = 0;
            _cmboFilter.NonResizableFont = true;

            _cmboAlertOn.BackColor = Color.Transparent;
            // Stacked 14 pixels under the filter combo; with the sizes set here that gives Y = 40
            // + 23 + 14 = 77.
            _cmboAlertOn.Location = new Point(164, _cmboFilter.Bottom + 14);
            _cmboAlertOn.Name = "_cmboAlertOn";
            _cmboAlertOn.SelectedIndex = -1;
            _cmboAlertOn.SelectedItem = null;
            _cmboAlertOn.Size = new Size(230, 23);
            _cmboAlertOn.TabIndex = 5;
            _cmboAlertOn.NonResizableFont = true;

            _lblAlertOn.AutoSize = false;
            _lblAlertOn.BackColor = Color.Transparent;
            // The label sits 2 pixels lower than its combo, here at Y 79.
            _lblAlertOn.Location = new Point(64, _cmboAlertOn.Location.Y + 2);
            _lblAlertOn.Name = "_lblAlertOn";
            _lblAlertOn.Size = new Size(100, 18);
            _lblAlertOn.NonResizableFont = true;
            _lblAlertOn.TabStop = false;

            // The control height shrinks to fit the last row: 79 + 18 + 5 = 102 with the sizes
            // above.
            this.Height = _lblAlertOn.Bottom + 5;

            this.Controls.Add(_alertTypeHeadlineControl);
            this.Controls.Add(_lblFilter);
            this.Controls.Add(_cmboFilter);
            this.Controls.Add(_cmboAlertOn);
            this.Controls.Add(_lblAlertOn);

            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Utility function

        private void SetControlsDirection()
        {
            // Only the Arabic UI switches to right-to-left; other languages keep the default
            // direction.
            if (GlobalFlags.IsArabic == false) return;
            this.RightToLeft = RightToLeft.Yes;
        }
        private void SetControlsProperties()
        {
        }
        private void SetControlsText()
        {
            // Captions come from the translation service by numeric id, so they follow the current
            // UI language.
            _alertTypeHeadlineControl.Caption = TcTextTranslation.ArabizingFormText("", 105);
            _lblFilter.Text = TcTextTranslation.ArabizingFormText("", 106);
            _lblAlertOn.Text = TcTextTranslation.ArabizingFormText("", 93);
        }
        private void UpdateLayout()
        {
            // For Arabic each control is mirrored horizontally with new X = Width - control width
            // - old X, which keeps the same margin from the opposite edge. For example, the filter
            // combo moves to 426 - 229 - 165 = 32.
            if (GlobalFlags.IsArabic == false) return;
            //Headline control
            _alertTypeHeadlineControl.Location = new Point(this.Width - _alertTypeHeadlineControl.Size.Width - _alertTypeHeadlineControl.Location.X, _alertTypeHeadlineControl.Location.Y);

            //Help button 
            _videoLinkHelp.Location = new Point(this.Width - _videoLinkHelp.Size.Width - _videoLinkHelp.Location.X, _videoLinkHelp.Location.Y);

            // "Filter" lable and filters combo box
            _lblFilter.Location = new Point(this.Width - _lblFilter.Size.Width - _lblFilter.Location.X, _lblFilter.Location.Y);
            _cmboFilter.Location = new Point(this.Width - _cmboFilter.Size.Width - _cmboFilter.Location.X, _cmboFilter.Location.Y);

            //"Alert on" Label and combo box
            _lblAlertOn.Location = new Point(this.Width - _lblAlertOn.Size.Width - _lblAlertOn.Location.X, _lblAlertOn.Location.Y);
            _cmboAlertOn.Location = new Point(this.Width - _cmboAlertOn.Size.Width - _cmboAlertOn.Location.X, _cmboAlertOn.Location.Y);
        }
        /// <summary>
        /// Fill the combobox that contains the available filters
        /// </summary>
        private void FillAvailableFilters()
        {
            // Defaults to the first filter when the alert has no filter id or the id matches
            // nothing; otherwise it holds the position of the last match.
            int index = 0;
            try
            {
                // Suspend and resume are paired through try/finally, so layout resumes even if the
                // filter service throws.
                _cmboFilter.SuspendLayout();
                _cmboFilter.Items.Clear();
                //fill the combox with the available filters
                foreach (CustomFilterInfo customFilterInfo in MarketWatchFilterService.Instance.CustomFilters())
                {
                    _cmboFilter.Items.Add(new ExtendedComboBoxItem(customFilterInfo.ID, customFilterInfo.FilterName));
                    if (!string.IsNullOrEmpty(_alertParams.FilterID) && customFilterInfo.ID == _alertParams.FilterID)
                        index = _cmboFilter.Items.Count - 1;
                }
                _cmboFilter.SelectedIndex = index;
            }
            finally
            {
                _cmboFilter.ResumeLayout();
            }

        }

        /// <summary>
        /// Selects, without raising change events, the first filter item whose value equals the
        /// equation's FilterId, and reports whether one was found. EquationDescriptionInfo must be
        /// a FilterAlertEquation for the cast to succeed.
        /// </summary>
        bool CmboFilterSetSelectedIndex(clsAlertInfo alertInfo)
        {
            bool status = false;
            foreach (ExtendedComboBoxItem item in _cmboFilter.Items)
            {
                if (item.ItemValue == ((FilterAlertEquation)alertInfo.EquationDescriptionInfo).FilterId)
                {
                    _cmboFilter.SelectedItemWithoutEvents = item;
                    status = true;
                    break;
                }
            }

            return status;
        }

        /// <summary>
        /// An alert stays valid only while its filter is still among the listed custom filters.
        /// When the filter is found, it also becomes the combo selection.
        /// </summary>
        public bool StillValidAlert(clsAlertInfo alertInfo, out string errorMessage)
        {
            errorMessage = string.Empty;
            if (!CmboFilterSetSelectedIndex(alertInfo))
            {
                errorMessage = TcTextTranslation.ArabizingFormText("", 112);
                return false;
            }
            return true;
        }

        //Model to view
        private void SetAlertCondition()
        {
            // New alerts have no equation yet, so there is nothing to show and the defaults from
            // filling stay.
            if (_alertParams.AlertInfo.EquationDescriptionInfo == null) return;

            string errorMessage;
            if (!StillValidAlert(_alertParams.AlertInfo, out errorMessage))
            {
                // When the filter is missing, the user sees the translated error owned by the main
                // form, and the alert-on choice is not restored.
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("", 0), "", errorMessage), TcAppSharedMethods.MainForm, false);
                return;
            }

            SetAlertOn();

            _cmboFilter.Enabled = false;
            _cmboAlertOn.Enabled = false;
        }

        //View to model
        public override void GetAlertCondition(clsAlertInfo alertInfo, bool inEditMode)
        {
            // Only a new alert gets a fresh equation: operand 0 is the filter's condition formula
            // from the filter service, plus the fixed operation and the chosen filter id. In edit
            // mode the existing equation is kept.
            if (!inEditMode)
            {
                alertInfo.EquationDescriptionInfo = new FilterAlertEquation();
                // Requires a selected filter item, whose value is the filter id.
                string filterId = ((ExtendedComboBoxItem)_cmboFilter.SelectedItem).ItemValue;

                alertInfo.EquationDescriptionInfo.Operands.Clear();
                alertInfo.EquationDescriptionInfo.Operands.Add(MarketWatchFilterService.Instance.GetConditionFormulaInBasicContent(filterId));
                alertInfo.EquationDescriptionInfo.Operation = "𐘊魌𑹮ꜻ墯㿽㰳血𢸞ּّᲭ᪦ᐟ⁑⃑⇣≵⌷ⓝ┋■◥⤫⦹⨫⪝ⲟⵁ⺛⼅⾣⿳⺎ⶋ❑╭▫◵☹⚽☁♑Ӿח؞߯ࠆ⚔⛙﹊ﺆﻂ四✏𢕋𐨓𑂽첯㼑";

                ((FilterAlertEquation)alertInfo.EquationDescriptionInfo).FilterId = filterId;
            }

            // With no alert-on choice, the equation gets no further operand and AlertOnEnter keeps
            // its previous value.
            if (_cmboAlertOn.SelectedItem == null) return;
            // The alert-on value is appended after the existing operands; for a new alert it lands
            // at index 1, which the next line compares to set AlertOnEnter.
            alertInfo.EquationDescriptionInfo.Operands.Add(((ExtendedComboBoxItem)_cmboAlertOn.SelectedItem).ItemValue);
            ((FilterAlertEquation)alertInfo.EquationDescriptionInfo).AlertOnEnter = alertInfo.EquationDescriptionInfo.Operands[1] == "⡉";
        }

        //Always valid condition
        public override bool IsValidCondition(out string errorMessage)
        {
            errorMessage = string.Empty;
            return true;
        }
        /// <summary>
        /// Picks the alert-on item whose lowercased value equals the stored AlertOnEnter flag,
        /// converted by ConversionUtils to an int and then to a string. With no match, the
        /// selection made by FillAlertOn stays.
        /// </summary>
        void SetAlertOn()
        {
            foreach (ExtendedComboBoxItem eli in _cmboAlertOn.Items)
            {
                if (eli.ItemValue.ToLower() == ConversionUtils.ToString(ConversionUtils.ToInt(((FilterAlertEquation)_alertParams.AlertInfo.EquationDescriptionInfo).AlertOnEnter)))
                {
                    _cmboAlertOn.SelectedItemWithoutEvents = eli;
                    break;
                }
            }
        }

        /// <summary>
        /// Offers two fixed alert-on items and preselects from the params: index 0 when
        /// AlertOnEnter is true, index 1 otherwise.
        /// </summary>
        void FillAlertOn()
        {
            try
            {
                _cmboAlertOn.SuspendLayout();
                _cmboAlertOn.Items.Clear();
                _cmboAlertOn.Items.Add(new ExtendedComboBoxItem("\u06e2\u1e38\u1f5c\u1de2쓜⹪溠兹ﶀ෴⼀䷐倰𘻋쬙玎귗캅踟⯯遶㷘灺⍶蟨稚𘂩夠ʠ쓽㑞ꈗꁺ쥩", TcTextTranslation.ArabizingFormText("", 108)));
                _cmboAlertOn.Items.Add(new ExtendedComboBoxItem("ⱥ", TcTextTranslation.ArabizingFormText("", 109)));
                _cmboAlertOn.SelectedIndex = !_alertParams.AlertOnEnter ? 1 : 0;
            }
            finally
            {
                _cmboAlertOn.ResumeLayout();
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Called when the user changes the selected filter
        /// </summary>
        void cmboFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both combo handlers only forward to the shared notifier, which applies the loading
            // guard.
            this.FireConditionChangedEvent();
        }

        void cmboAlertOn_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.FireConditionChangedEvent();
        }

        /// <summary>
        /// Notifies every subscriber unless loading is still in progress or nobody has subscribed.
        /// </summary>
        private void FireConditionChangedEvent()
        {
            if (_inFilterFill) return;
            if (_conditionChangedEvent != null)
            {
                _conditionChangedEvent();
            }
        }

        #endregion

    }
}
