/*
 * A Windows Forms user control that lets the user pick a back-testing strategy from a combo box
 * and then apply, cancel or close a filter, raising a matching event for each button. The combo
 * box is built from the back-testing alerts list: each alert's strategy is looked up, and only
 * strategies that resolve get an item. The chosen strategy identifier lives in one field, written
 * by the StrategyId setter, the combo selection handler and the Apply and Cancel buttons. Each
 * time the control becomes visible, the list is rebuilt and that identifier is reselected. In
 * Arabic mode, the controls are mirrored to the right side once, during construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common.ServerLogger;
using Common;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.BackTesting;



namespace TickerChartLive.Views.Controls.BackTesting
{
    public class StrategyBackTestingAlertsCenterControl : UserControl
    {
        #region Delegates

        public delegate void ApplyFilterEventHandler(object sender, EventArgs e);

        public delegate void CancelFilterEventHandler(object sender, EventArgs e);

        public delegate void CloseFilterEventHandler(object sender, EventArgs e);

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first because it sets the 762x105 size that UpdateLayout
        /// reads as Width. InitDesigner must create the child controls before SetControlsText and
        /// UpdateLayout touch them.
        /// </summary>
        public StrategyBackTestingAlertsCenterControl()
        {
            InitializeComponent();
            InitDesigner();

            BackColor = ObtaRia.Main.CurrentTheme.Others_Filter_BackColor;

            SetControlsText();
            UpdateLayout();
        }

        #endregion

        #region Instances Variables

        /// <summary>
        /// Holds a strategy identifier, not a combo index, and is null until something sets it.
        /// </summary>
        string _selectedStrategyId;

        #endregion

        #region Public Methods

        /// <summary>
        /// The setter stores the value even when SetStrategy rejects it, so the next refill on
        /// becoming visible still tries to reselect it.
        /// </summary>
        public string StrategyId
        {
            get
            {
                return _selectedStrategyId;
            }
            set
            {
                _selectedStrategyId = value;
                SetStrategy(value);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised only after the Apply handler has copied the current selection into the field, so
        /// handlers can read StrategyId.
        /// </summary>
        public event ApplyFilterEventHandler ApplyFilter;

        public event CancelFilterEventHandler CancelFilter;

        public event CloseFilterEventHandler CloseFilter;

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the child controls in code and wires their handlers. Any exception is logged and
        /// not rethrown.
        /// </summary>
        void InitDesigner()
        {
            try
            {
                btnCloseFilter = new CustomButton();
                this.btnCloseFilter.Click += new EventHandler(btnCloseFilter_Click);
                btnCancelFilter = new CustomButton();
                this.btnCancelFilter.Click += new EventHandler(btnCancelFilter_Click);
                btnApplyFilter = new CustomButton();
                this.btnApplyFilter.Click += new EventHandler(btnApplyFilter_Click);
                lblStrategy = new FenvoVo.CustomControls.CustomLabel();
                cmboStrategy = new FenvoVo.CustomControls.ComboBox.CustomComboBox(null);
                this.cmboStrategy.ComboBox_SelectedIndexChanged += new FenvoVo.CustomControls.ComboBox.CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.cmboStrategy_SelectedIndexChanged);
                this.SuspendLayout();
                // 
                // btnCloseFilter
                // 
                this.btnCloseFilter.Location = new Point(340, 69);
                this.btnCloseFilter.Name = "btnCloseFilter";
                this.btnCloseFilter.Size = new Size(90, 22);
                this.btnCloseFilter.TabIndex = 23;
                this.btnCloseFilter.NonResizableFont = true;
                // 
                // btnCancelFilter
                // 
                this.btnCancelFilter.Location = new Point(240, 69);
                this.btnCancelFilter.Name = "btnCancelFilter";
                this.btnCancelFilter.Size = new Size(90, 22);
                this.btnCancelFilter.TabIndex = 22;
                this.btnCancelFilter.NonResizableFont = true;
                // 
                // btnApplyFilter
                // 
                this.btnApplyFilter.Location = new Point(140, 69);
                this.btnApplyFilter.Name = "btnApplyFilter";
                this.btnApplyFilter.Size = new Size(90, 22);
                this.btnApplyFilter.TabIndex = 21;
                this.btnApplyFilter.NonResizableFont = true;
                // 
                // lblStrategy
                // 
                this.lblStrategy.AutoSize = true;
                this.lblStrategy.BackColor = System.Drawing.Color.Transparent;
                this.lblStrategy.Location = new System.Drawing.Point(11, 24);
                this.lblStrategy.Size = new System.Drawing.Size(39, 18);
                this.lblStrategy.TabIndex = 12;
                this.lblStrategy.NonResizableFont = true;
                // 
                // cmboStrategy
                // 
                this.cmboStrategy.BackColor = System.Drawing.Color.Transparent;
                this.cmboStrategy.Location = new System.Drawing.Point(90, 20);
                this.cmboStrategy.Name = "cmboStrategy";
                this.cmboStrategy.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
                // The combo box starts with no selection, so SelectedItem is null until
                // FillStrategies selects an item.
                this.cmboStrategy.SelectedIndex = -1;
                this.cmboStrategy.SelectedItem = null;
                this.cmboStrategy.Size = new System.Drawing.Size(340, 22);
                this.cmboStrategy.TabIndex = 12;
                this.cmboStrategy.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                this.cmboStrategy.NonResizableFont = true;
                // 
                // StrategyBackTestingAlertsCenterControl
                // 
                this.Controls.Add(this.btnCloseFilter);
                this.Controls.Add(this.btnCancelFilter);
                this.Controls.Add(this.btnApplyFilter);
                this.Controls.Add(this.lblStrategy);
                this.Controls.Add(this.cmboStrategy);
                // ResumeLayout(false) followed by PerformLayout applies the queued layout once,
                // after all five children are added.
                this.ResumeLayout(false);
                this.PerformLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        void SetControlsText()
        {
            lblStrategy.Text = TcTextTranslation.ArabizingFormText("Strategy - ", 1);
            btnApplyFilter.Text = TcTextTranslation.ArabizingFormText("Apply Filter", 1);
            btnCancelFilter.Text = TcTextTranslation.ArabizingFormText("Cancel", 2);
            btnCloseFilter.Text = TcTextTranslation.ArabizingFormText("Close", 3);
        }

        /// <summary>
        /// Mirrors each control horizontally with new X = Width - width - oldX, so its gap from the
        /// left edge becomes its gap from the right edge. For the combo box: 762 - 340 - 90 = 332.
        /// Right anchoring then keeps that gap when the control is resized. Running it twice at the
        /// same Width restores the original positions.
        /// </summary>
        void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            lblStrategy.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmboStrategy.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnApplyFilter.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancelFilter.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCloseFilter.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            lblStrategy.Location = new Point(Width - lblStrategy.Size.Width - lblStrategy.Location.X, lblStrategy.Location.Y);

            cmboStrategy.Location = new Point(Width - cmboStrategy.Size.Width - cmboStrategy.Location.X, cmboStrategy.Location.Y);

            btnApplyFilter.Location = new Point(Width - btnApplyFilter.Size.Width - btnApplyFilter.Location.X, btnApplyFilter.Location.Y);

            btnCancelFilter.Location = new Point(Width - btnCancelFilter.Size.Width - btnCancelFilter.Location.X, btnCancelFilter.Location.Y);

            btnCloseFilter.Location = new Point(Width - btnCloseFilter.Size.Width - btnCloseFilter.Location.X, btnCloseFilter.Location.Y);
        }

        /// <summary>
        /// Rebuilds the whole list. currentItemIndex counts only the items actually added, so it
        /// matches combo positions. Example: alerts for A (not found), B and C with strategyId C
        /// give B index 0 and C index 1, so 1 is selected. Because index starts at 0, a null or
        /// unknown identifier selects the first item. If two alerts share a strategy, it is listed
        /// twice and the later match wins.
        /// </summary>
        void FillStrategies(string strategyId = null)
        {
            cmboStrategy.Items.Clear();

            int index = 0;
            int currentItemIndex = -1;

            foreach (clsStrategyBackTestingAlertInfo strategyAlertInfo in clsStrategyBackTestingAlertsOperation.Instance.GetAllBackTestingAlerts())
            {
                cls_BackTesting_Info strategy = cls_StrategyBackTesting_Operation.Instance.GetStrategy(strategyAlertInfo.StrategyId);

                if (strategy == null)
                {
                    continue;
                }

                currentItemIndex++;

                // Strategies that are not found are skipped above and get no item.
                if (strategy.Identifier == strategyId)
                {
                    index = currentItemIndex;
                }

                // Picks the display title by language, then passes it through the right-to-left
                // helper with the same flag.
                var itemName = !GlobalFlags.IsArabic ? strategy.Title : strategy.ArabicTitle;

                itemName = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, itemName);

                cmboStrategy.Items.Add(new ExtendedComboBoxItem(strategy.Identifier, itemName));
            }

            // With no items, nothing is selected and SelectedItem stays null, so Apply keeps the
            // previous identifier.
            if (cmboStrategy.Items.Count > 0)
            {
                // The field is not written in this method. It changes only through the selection
                // handler, the setter or the buttons.
                cmboStrategy.SelectedIndexWithoutEvetns = index;
            }
        }

        /// <summary>
        /// Rebuilds the list only for a non-empty identifier whose strategy resolves. Otherwise the
        /// combo box is left untouched. Exceptions are logged.
        /// </summary>
        void SetStrategy(string strategyId)
        {
            try
            {
                if (!string.IsNullOrEmpty(strategyId) && cls_StrategyBackTesting_Operation.Instance.GetStrategy(strategyId) != null)
                {
                    FillStrategies(strategyId);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// With no selection, the previously stored identifier is kept. The button itself is passed
        /// on as the sender.
        /// </summary>
        private void btnApplyFilter_Click(object sender, System.EventArgs e)
        {
            if (cmboStrategy.SelectedItem != null)
            {
                _selectedStrategyId = ((ExtendedComboBoxItem)cmboStrategy.SelectedItem).ItemValue;
            }

            if (ApplyFilter != null)
            {
                ApplyFilter(sender, e);
            }
        }

        /// <summary>
        /// Clearing the identifier means the next refill on becoming visible selects the first
        /// item.
        /// </summary>
        private void btnCancelFilter_Click(object sender, System.EventArgs e)
        {
            _selectedStrategyId = null;

            if (CancelFilter != null)
            {
                CancelFilter(sender, e);
            }
        }

        /// <summary>
        /// Only raises the event. The stored identifier is kept, so reopening the control restores
        /// the same selection.
        /// </summary>
        private void btnCloseFilter_Click(object sender, System.EventArgs e)
        {
            if (CloseFilter != null)
            {
                CloseFilter(sender, e);
            }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// If the cast or the null selection throws, the exception is logged and the field keeps
        /// its previous value.
        /// </summary>
        private void cmboStrategy_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                _selectedStrategyId = ((ExtendedComboBoxItem)cmboStrategy.SelectedItem).ItemValue;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Refilling on every show keeps the list in step with the current alerts and reselects the
        /// stored identifier. Hiding the control does nothing.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (this.Visible)
            {
                FillStrategies(_selectedStrategyId);
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Only the components container is disposed here. The child controls in Controls are
        /// disposed by the base Control.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// These fields are created in InitDesigner, not in InitializeComponent, so they are null
        /// until the constructor's second call.
        /// </summary>
        private FenvoVo.CustomControls.ComboBox.CustomComboBox cmboStrategy;

        private CustomButton btnCloseFilter;

        private CustomButton btnCancelFilter;

        private CustomButton btnApplyFilter;

        private FenvoVo.CustomControls.CustomLabel lblStrategy;
        
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(762, 105);
        }
        #endregion
    }
}
