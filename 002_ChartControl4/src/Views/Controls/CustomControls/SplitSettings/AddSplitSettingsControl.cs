/*
 * Provides a row control for entering a numeric split value, choosing its line style and adding
 * it, using a text box, a line-style preview and an add button. The line style properties pass
 * straight through to the preview control, while the last accepted value is kept in txtValueValue.
 * A change to the line style raises SplitSettingsUpdated. Pressing the button, or pressing Enter
 * with a value different from the last accepted one, raises SplitSettingsAdded, and handlers then
 * read SplitValue and the line properties from the sender. The constructor lays out the children
 * at fixed offsets and mirrors them when the UI is Arabic.
 */
using ArabicText = ChartControl4.FormTextLocalizer;
namespace ChartControl4.Views.Controls.CustomControls.SplitSettings
{
    public class AddSplitSettingsControl : System.Windows.Forms.UserControl
    {
        #region Instance Variables

        /// <summary>
        /// Both events use this delegate, and the sender is always this control, so handlers read
        /// the values back from its properties.
        /// </summary>
        public delegate void SplitSettingsUpdatedEventHandler(object sender);
        /// <summary>
        /// Holds the last value accepted through Enter or set through SplitValue. Enter raises
        /// SplitSettingsAdded only when the parsed text differs from it, and a failed parse
        /// restores the text from it.
        /// </summary>
        private float txtValueValue = 0f;
        /// <summary>
        /// Backing field for EnableAll. It starts false, but the button and preview stay in their
        /// default state until the EnableAll setter runs.
        /// </summary>
        private bool enableAll = false;

        public FenvoVo.CustomControls.CustomTextBox txtValue;
        private ChartControl4.Views.Controls.CustomControls.CustomPreviewLineSettingsControl.PreviewLineSettingsControl previewLineSettings;
        private FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton addSplitButton;

        private System.ComponentModel.IContainer components;

        #endregion
        #region Public Events

        public event SplitSettingsUpdatedEventHandler SplitSettingsUpdated;

        public event SplitSettingsUpdatedEventHandler SplitSettingsAdded;

        #endregion

        #region Public Properties

        /// <summary>
        /// Reads and writes the opacity directly on the preview control. LineColor, LineSize and
        /// LinePattern below pass through the same way.
        /// </summary>
        public int LineAlpha
        {
            get
            {
                return previewLineSettings.ColorOpacity;
            }
            set
            {
                previewLineSettings.ColorOpacity = value;
            }
        }

        public System.Drawing.Color LineColor
        {
            get
            {
                return previewLineSettings.Color;
            }
            set
            {
                previewLineSettings.Color = value;
            }
        }

        public int LineSize
        {
            get
            {
                return previewLineSettings.LineSize;
            }
            set
            {
                previewLineSettings.LineSize = value;
            }
        }

        public int LinePattern
        {
            get
            {
                return previewLineSettings.LinePattern;
            }
            set
            {
                previewLineSettings.LinePattern = value;
            }
        }

        /// <summary>
        /// Reading this property has side effects: non-numeric text is cleared, all inputs are
        /// disabled and NaN is returned, so a caller has to test the result with float.IsNaN.
        /// Setting it stores the value as the last accepted one and shows the preview, but does not
        /// write it into the text box.
        /// </summary>
        public float SplitValue
        {
            get
            {
                if (!Common.ConversionUtils.IsNumeric(this.txtValue.Text))
                {
                    this.txtValue.Text = string.Empty;
                    this.EnableAll = false;
                    return float.NaN;
                }
                else
                {
                    return Common.ConversionUtils.ToFloat(this.txtValue.Text);
                }
            }
            set
            {
                this.txtValueValue = value;
                previewLineSettings.Visible = true;
            }
        }

        /// <summary>
        /// Enables or disables the add button and the preview together. The text box stays
        /// editable, but Enter is ignored while the button is disabled.
        /// </summary>
        public bool EnableAll
        {
            get
            {
                return this.enableAll;
            }
            set
            {
                this.enableAll = value;
                this.addSplitButton.Enabled = this.enableAll;
                previewLineSettings.Enabled = this.enableAll;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Order matters here. InitializeComponent sets the 313x40 size that InitDesigner centres
        /// the children against, and SetControlsDirection mirrors the Left values that InitDesigner
        /// computed.
        /// </summary>
        public AddSplitSettingsControl()
        {
            ModuleInitializer.Initialize();
            this.InitializeComponent();
            this.InitDesigner();
            this.SetControlsText();
            this.SetControlsDirection();
        }		

        #endregion

        #region Initializations

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Size = new System.Drawing.Size(313, 40);
        }

        private void InitDesigner()
        {
            this.BackColor = System.Drawing.Color.Transparent;

            this.txtValue = new FenvoVo.CustomControls.CustomTextBox();
            txtValue.BackColor = System.Drawing.Color.Transparent;
            txtValue.HideSelection = true;
            txtValue.Location = new System.Drawing.Point(0, this.Height / 2 - txtValue.Height / 2 + 2);
            txtValue.SelectedText = "";
            txtValue.SelectionLength = 0;
            txtValue.SelectionStart = 0;
            txtValue.Size = new System.Drawing.Size(85, 22);
            txtValue.NonResizableFont = true;
            txtValue.InnerTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InnerTextBox_KeyUp);

            this.previewLineSettings = new ChartControl4.Views.Controls.CustomControls.CustomPreviewLineSettingsControl.PreviewLineSettingsControl();
            // Children run left to right: the preview starts 20 pixels after the 85-wide text box
            // (x = 105), and the button starts 10 pixels after the preview.
            previewLineSettings.Location = new System.Drawing.Point(txtValue.Right + 20, this.Height / 2 - previewLineSettings.Height / 2 + 1);
            previewLineSettings.LinePattern = 0;
            previewLineSettings.LineSize = 1;
            previewLineSettings.ShowTransparency = false;
            previewLineSettings.PreviewLineSettingsChanged += new ChartControl4.Views.Controls.CustomControls.CustomPreviewLineSettingsControl.PreviewLineSettingsControl.PreviewLineSettingsEventHandler(this.PreviewLineSettingsControl_PreviewLineSettingsChanged);

            this.addSplitButton = new FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton();
            addSplitButton.Location = new System.Drawing.Point(previewLineSettings.Right + 10, this.Height / 2 - addSplitButton.Height / 2 + 1);
            addSplitButton.Size = new System.Drawing.Size(65, 22);
            addSplitButton.NonResizableFont = true;
            addSplitButton.Button_Image_Idle = ObtaRia.Main.CurrentTheme.Chart_DrawingProperties_Add_Level_Image;
            addSplitButton.NonResizableFont = true;
            addSplitButton.Click += new System.EventHandler(this.AddSplitButton_Click);

            this.Controls.Add(txtValue);
            this.Controls.Add(this.previewLineSettings);
            this.Controls.Add(this.addSplitButton);
        }

        private void SetControlsText()
        {
            this.addSplitButton.Text = ArabicText.ArabizingFormText(StringTable.GetString(2086189940 ^ 2086221164), 40);
        }

        /// <summary>
        /// In Arabic mode each child is mirrored as Width - childWidth - oldLeft. For the text box
        /// at x 0 that gives 313 - 85 = 228, which puts it against the right edge.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!Common.GlobalFlags.IsArabic)
            {
                return;
            }
            this.txtValue.Left = this.Width - this.txtValue.Width;
            this.previewLineSettings.Left = this.Width - this.previewLineSettings.Width - this.previewLineSettings.Left;
            this.addSplitButton.Left = this.Width - this.addSplitButton.Width - this.addSplitButton.Left;
        }

        #endregion

        /// <summary>
        /// Resets both the text and the last accepted value to 0. After Clear, entering 0 and
        /// pressing Enter raises no SplitSettingsAdded because it equals the stored value.
        /// </summary>
        public void Clear()
        {
            this.txtValue.Text = "";
            this.txtValueValue = 0f;
        }
        
        #region Events

        /// <summary>
        /// Commits the typed value on Enter by keeping the first line, parsing it and raising
        /// SplitSettingsAdded only if the value changed. For example, with 0 stored, typing 1.5 and
        /// pressing Enter stores 1.5 and raises the event, and pressing Enter again on 1.5 does
        /// nothing.
        /// </summary>
        private void InnerTextBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                if (!this.addSplitButton.Enabled)
                {
                    return;
                }
                try
                {
                    // may be multilines with invalid values
                    if (this.txtValue.InnerTextBox.Lines.Length > 1)
                    {
                        // Keeps only the first line of the text, dropping any further lines before
                        // parsing.
                        this.txtValue.Text = this.txtValue.InnerTextBox.Lines[0];
                    }
                    // may be with an invalid value
                    float _splitValue = Common.ConversionUtils.ToFloat(this.txtValue.Text);
                    
                    if (_splitValue != this.txtValueValue)
                    {
                        this.txtValueValue = _splitValue;
                        this.txtValue.Text = this.txtValue.InnerTextBox.Lines[0];
                        if (this.SplitSettingsAdded != null)
                        {
                            this.SplitSettingsAdded(this);
                        }      
                    }
                }
                catch (System.Exception)
                {
                    // When the conversion throws, the text falls back to the last accepted value
                    // and the invalid entry is discarded.
                    this.txtValue.Text = Common.ConversionUtils.ToString(this.txtValueValue);
                }
            }
        }

        private void PreviewLineSettingsControl_PreviewLineSettingsChanged()
        {
            if (this.SplitSettingsUpdated != null)
            {
                this.SplitSettingsUpdated(this);
            }
        }

        /// <summary>
        /// Unlike Enter, the button raises SplitSettingsAdded without parsing the text or comparing
        /// it with the last accepted value.
        /// </summary>
        private void AddSplitButton_Click(object sender, System.EventArgs e)
        {
            if (this.SplitSettingsAdded != null)
            {
                this.SplitSettingsAdded(this);
            }
        }

        #endregion

        /// <summary>
        /// Disposes the components container. The child controls sit in Controls and are disposed
        /// by the base class.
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
