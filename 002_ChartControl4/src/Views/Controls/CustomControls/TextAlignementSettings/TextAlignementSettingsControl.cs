/*
 * Provides a labelled combo box for choosing a text alignment (Center, Far or Near) and reports
 * each choice together with the name of the property it edits. The host sets Title, PropertyName
 * and TextAlign, then calls SetProperties, which fills the options, selects the entry matching
 * TextAlign and attaches the selection handler. Each later selection maps the index back to a
 * StringAlignment, stores it in TextAlign and raises TextAlignementSettingsChanged with
 * PropertyName, so one handler can serve several such controls. In Arabic mode the label and combo
 * box are mirrored to the other side.
 */
using ArabicText = ChartControl4.FormTextLocalizer;
namespace ChartControl4.Views.Controls.CustomControls.TextAlignementSettings
{
    public class TextAlignementSettingsControl : System.Windows.Forms.UserControl
    {
        #region Instance Variables
	
        /// <summary>
        /// The propertyName argument carries the control's PropertyName, which lets a shared
        /// handler tell which setting changed.
        /// </summary>
        public delegate void TextAlignementSettingsEventHandler(object sender, string propertyName);
        private string propertyName;
        /// <summary>
        /// This is a plain backing field. Setting TextAlign does not touch the combo box, so the
        /// value only shows on screen when SetProperties runs.
        /// </summary>
        private System.Drawing.StringAlignment textAlign;

        private FenvoVo.CustomControls.CustomLabel label;
        private FenvoVo.CustomControls.ComboBox.CustomComboBox comboBox;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor
	
        /// <summary>
        /// InitializeComponent has to run before InitDesigner, which positions the children from
        /// the 272x37 size. SetControlsDirection then mirrors the positions that InitDesigner set.
        /// </summary>
        public TextAlignementSettingsControl()
        {
            ModuleInitializer.Initialize();
            this.InitializeComponent();
            this.InitDesigner();	
            this.SetControlsDirection();
        }

        #endregion

        #region Public Properties

        public event TextAlignementSettingsEventHandler TextAlignementSettingsChanged;

        public string PropertyName
        {
            get
            {
                return this.propertyName;
            }
            set
            {
                this.propertyName = value;
            }
        }

        public System.Drawing.StringAlignment TextAlign
        {
            get
            {
                return this.textAlign;
            }
            set
            {
                this.textAlign = value;
            }
        }
        /// <summary>
        /// Write-only; it sets the label text directly.
        /// </summary>
        public string Title
        {
            set
            {
                label.Text = value;
            }
        }

        #endregion

        #region Initializations

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Size = new System.Drawing.Size(272, 37);
        }

        private void InitDesigner()
        {
            this.label = new FenvoVo.CustomControls.CustomLabel();
            label.Size = new System.Drawing.Size(115, 22);
            label.Location = new System.Drawing.Point(0, this.Height / 2 - label.Height / 2 + 2);
            label.FontMapper = ObtaRia.Main.CurrentTheme.NormalFont;
            label.NonResizableFont = true;
            label.LabelForeColor = ObtaRia.Main.CurrentTheme.TextAlignementSettingsControl_Label_ForeColor;

            this.comboBox = new FenvoVo.CustomControls.ComboBox.CustomComboBox(null);
            comboBox.Size = new System.Drawing.Size(85, 24);
            // With integer division, x = 272/2 - 85/4 = 136 - 21 = 115, which lines the combo box
            // up with the label's right edge, since the label is 115 wide. The vertical position
            // is y = 18 - 12 = 6.
            comboBox.Location = new System.Drawing.Point(this.Width / 2 - comboBox.Width / 4, this.Height / 2 - comboBox.Height / 2);

            this.Controls.Add(label);
            this.Controls.Add(comboBox);
        }

        /// <summary>
        /// Mirrors each child as Width - childWidth - oldLeft, which moves the label to 272 - 115 =
        /// 157 and the combo box to 272 - 85 - 115 = 72.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!Common.GlobalFlags.IsArabic)
            {
                return;
            }
            this.label.Left = this.Width - this.label.Width;
            this.comboBox.Left = this.Width - this.comboBox.Width - this.comboBox.Left;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The index mapping here has to match the order in which FillOptions adds the items
        /// (Center, Far, Near). The handler is attached before SelectedIndex is assigned. If the
        /// combo box raises its event on that assignment, TextAlignementSettingsChanged fires with
        /// the initial value.
        /// </summary>
        public void SetProperties()
        {
            int _index = 0;
            // Set the options of the combobox
            this.FillOptions();
            // Set the selected index of the combobox, based on the textAlign property value
            switch (this.TextAlign)
            {
                case System.Drawing.StringAlignment.Center:
                    _index = 0;
                    break;
                case System.Drawing.StringAlignment.Far:
                    _index = 1;
                    break;
                case System.Drawing.StringAlignment.Near:
                    _index = 2;
                    break;
            }
            this.comboBox.ComboBox_SelectedIndexChanged += new FenvoVo.CustomControls.ComboBox.CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.CmboPriceLevelAlignOptions_SelectedIndexChanged);
            this.comboBox.SelectedIndex = _index;
        }

        #endregion

        #region Local Methods
	
        /// <summary>
        /// Each item pairs the enum name with a localised caption. Positions 0, 1 and 2 are what
        /// both SetProperties and the selection handler rely on.
        /// </summary>
        private void FillOptions()
        {
            this.comboBox.Items.Add(new Common.ExtendedComboBoxItem(System.Drawing.StringAlignment.Center.ToString(), ArabicText.ArabizingFormText(StringTable.GetString(~-688718323 ^ 688689130), 25)));
            this.comboBox.Items.Add(new Common.ExtendedComboBoxItem(System.Drawing.StringAlignment.Far.ToString(), ArabicText.ArabizingFormText(StringTable.GetString(2086189940 ^ 2086221164), 24)));
            this.comboBox.Items.Add(new Common.ExtendedComboBoxItem(System.Drawing.StringAlignment.Near.ToString(), ArabicText.ArabizingFormText(StringTable.GetString(1123279486 >> 3 ^ 140505687), 23)));
        }

        #endregion

        #region Events

        /// <summary>
        /// Reverses the mapping in SetProperties. Any index outside 0 to 2, such as -1 when nothing
        /// is selected, falls back to Center.
        /// </summary>
        private void CmboPriceLevelAlignOptions_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            System.Drawing.StringAlignment _textAlign = System.Drawing.StringAlignment.Center;
            switch (this.comboBox.SelectedIndex)
            {
                case 0:
                    _textAlign = System.Drawing.StringAlignment.Center;
                    break;
                case 1:
                    _textAlign = System.Drawing.StringAlignment.Far;
                    break;
                case 2:
                    _textAlign = System.Drawing.StringAlignment.Near;
                    break;
            }
            this.TextAlign = _textAlign;
            if (this.TextAlignementSettingsChanged != null)
            {
                this.TextAlignementSettingsChanged(this, this.PropertyName);
            }
        }
        
        #endregion

        /// <summary>
        /// Disposes the components container, then lets the base class dispose the control and its
        /// children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
