/*
 * Hosts an autocomplete text box inside a ToolStripControlHost so it can sit on a tool strip. The
 * properties and SetSelectedItem pass straight through to the inner control. The constructor
 * subscribes to the inner control's selection and clear events, and this host raises its own
 * events of the same names in turn.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Common.Market;
using FenvoVo.CustomControls.AutoCompleteTextBox;

namespace FenvoVo.CustomControls
{
    public class CustomAutoCompleteTextBoxHost : ToolStripControlHost
    {
        #region Events

        public delegate void ItemSelectedEventHandler(CompanyRowInfo company);
        public event ItemSelectedEventHandler ItemSelected;

        public delegate void ClearEventHandler();
        public event ClearEventHandler ClearRequested;

        #endregion

        public CustomAutoCompleteTextBoxHost()
            : base(new CustomAutoCompleteTextBoxControl())
        {
            // The base constructor has already created the inner control, so every cast of Control
            // to CustomAutoCompleteTextBoxControl in this class relies on that control type.
            InitializeComponent();
            ((CustomAutoCompleteTextBoxControl)Control).ItemSelected += AutoCompleteControl_Selected;
            ((CustomAutoCompleteTextBoxControl)Control).ClearRequested += AutoCompleteControl_ClearRequested;
        }

        /// <summary>
        /// A host whose box shows the given text while it is empty.
        /// </summary>
        public CustomAutoCompleteTextBoxHost(string defaultText)
            : this()
        {
            // This runs after the chained constructor, so the inner control already exists when
            // the text is passed to it.
            DefaultText = defaultText;
        }

        #region Component Designer generated code

        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            // The finally block makes base disposal run even if disposing the container throws.
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion

        public string DefaultText
        {
            get { return ((CustomAutoCompleteTextBoxControl)Control).DefaultText; }
            set { ((CustomAutoCompleteTextBoxControl)Control).DefaultText = value; }
        }

        public bool ContainsFocus { get { return ((CustomAutoCompleteTextBoxControl)Control).ContainsFocus; } }

        public bool IsStreched
        {
            get { return ((CustomAutoCompleteTextBoxControl)Control).IsStreched; }
            set { ((CustomAutoCompleteTextBoxControl)Control).IsStreched = value; }
        }

        public void SetSelectedItem(string symbol)
        {
            ((CustomAutoCompleteTextBoxControl)Control).SetSelectedItem(symbol);
        }

        /// <summary>
        /// These forwarders re-raise the inner control's events; the constructor subscribes them to
        /// the inner control.
        /// </summary>
        private void AutoCompleteControl_Selected(CompanyRowInfo company)
        {
            // With no subscribers the event field is null, so this check keeps an unhandled
            // selection from throwing. The company from the inner control is passed on unchanged.
            if (ItemSelected != null)
                ItemSelected(company);
        }

        private void AutoCompleteControl_ClearRequested()
        {
            // This check stops a clear request from throwing when nothing is subscribed.
            if (ClearRequested != null)
                ClearRequested();
        }
    }
}
