/*
 * Hosts a SearchTextBoxControl as a tool strip item and passes text, placeholder text and the
 * stretch flag through to it. Each property reads or writes the hosted control, so the host keeps
 * no copy of that state. The two-argument constructor runs the parameterless one first, so the
 * hosted control exists before layout direction and default text are applied.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FenvoVo.CustomControls
{
    public class CustomSearchTextBox : ToolStripControlHost
    {
        private IContainer components;

        public new event EventHandler TextChanged;

        /// <summary>
        /// The cast holds because every constructor passes a new SearchTextBoxControl to the base.
        /// </summary>
        private SearchTextBoxControl cntrl { get { return (SearchTextBoxControl)Control; } }

        public CustomSearchTextBox()
            : base(new SearchTextBoxControl())
        {
        }

        /// <summary>
        /// A box laid out right-to-left or not, showing the given text while it is empty.
        /// </summary>
        public CustomSearchTextBox(bool isRightToLeft, string defaultText)
            : this()
        {
            RightToLeft = isRightToLeft ? RightToLeft.Yes : RightToLeft.No;
            // The hosted control's setter repaints and, if the inner box is blank, fills it with
            // this text.
            DefaultText = defaultText;
        }

        /// <summary>
        /// Reads the inner TextBox directly, so a blank box that has lost focus returns the default
        /// text, not an empty string.
        /// </summary>
        public string Text { get { return cntrl.InnerTextBox.Text; } set { cntrl.InnerTextBox.Text = value; } }

        public string DefaultText { get { return cntrl.DefaultText; } set { cntrl.DefaultText = value; } }

        public bool IsStreched
        {
            get { return cntrl.IsStreched; }
            set { cntrl.IsStreched = value; }
        }

        private void InnerControl_TextChanged(object sender, EventArgs e)
        {
            // Forwards the original sender and arguments only when a handler is attached.
            if (TextChanged != null)
            {
                TextChanged(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion Component Designer generated code
    }
}
