/*
 * Holds the state shared by the control's partial halves: the condition-changed subscriber list,
 * the alert parameters, the child control fields filled by InitDesigner, and the starting size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using Common;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.Alerts
{
    public partial class FilterAlertConditionControl : AlertConditionControl
    {
        private DelegateConditionChanged _conditionChangedEvent = null;
        /// <summary>
        /// Custom accessors keep subscribers in a private delegate, so FireConditionChangedEvent
        /// can check it and invoke it directly.
        /// </summary>
        public override sealed event DelegateConditionChanged ConditionChangedEvent
        {
            add
            {
                _conditionChangedEvent = (DelegateConditionChanged)Delegate.Combine(_conditionChangedEvent, value);
            }
            remove
            {
                _conditionChangedEvent = (DelegateConditionChanged)Delegate.Remove(_conditionChangedEvent, value);
            }
        }

        FilterAlertParams _alertParams;

        #region controls declarations
        internal AlertTypeHeadlineControl _alertTypeHeadlineControl;
        internal CustomLabel _lblFilter;
        internal CustomComboBox _cmboFilter;
        internal CustomLabel _lblAlertOn;
        internal CustomComboBox _cmboAlertOn;
        internal CustomHelpButton _videoLinkHelp;

        #endregion

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal, before the base class
            // cleanup.
            if (disposing && (this.components != null)) this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 426x200 size set here is the width that InitDesigner and UpdateLayout measure
        /// against, before the height is shrunk to fit.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new Size(426, 200);
        }
    }
}
