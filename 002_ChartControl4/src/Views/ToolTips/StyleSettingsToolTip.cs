/*
 * Provides a drop-down panel for editing a drawing's style: a color picker, plus optional opacity,
 * line-size and line-pattern rows stacked below a separator. Callers store the current values with
 * SetColorSettings or SetLineSettings, and HandleToolTipBeforeShown copies them into the controls
 * just before display. Every control's change event leads to HandleStyleSettingsChanged, which
 * reads the visible controls back into the properties and raises StyleSettingsChanged with all
 * four values. The Show flags hide or reveal rows and restack the rest, resizing the panel's
 * height.
 */
using System;
using System.Windows.Forms;
using FenvoVo.ToolTips;
using System.Drawing;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomColorPickerControl;
using FenvoVo.CustomControls.CustomLineSizeControl;
using FenvoVo.CustomControls.LinePatternControl;
using FenvoVo.CustomControls.CustomLineTransparentControl;
using LanguageManager = ChartControl4.FormTextLocalizer;

namespace ChartControl4.Views.ToolTips
{
    public class StyleSettingsToolTip : CustomToolTipBase
    {
        /// <summary>
        /// Carries the full style on every change, including values whose rows are hidden, which
        /// keep their last stored value.
        /// </summary>
        public delegate void StyleSettingsChangedEventHandler(Color selectedColor, int opacity, int size, int pattern);

        public event StyleSettingsChangedEventHandler StyleSettingsChanged;

        private CustomPanel pnl_Main;
        private ColorPickerControl ctrlColorPicker;
        private CustomHorizentalSeparator hrLine1;
        private CustomLabel lbl_Transparency;
        private TransparencyControl transparencyCtrl;
        private CustomLabel lbl_LineSize;
        private LineSizeControl lineSizeCtrl;
        private CustomLabel lbl_LinePattern;
        private LinePatternControl linePatternCtrl;
        private System.ComponentModel.IContainer components;
        
        private bool showTransparency;
        /// <summary>
        /// Toggling a row's visibility re-runs CalculateHeight so the remaining rows close the gap;
        /// the setter needs the controls InitDesigner creates.
        /// </summary>
        public bool ShowTransparency
        {
            get { return showTransparency; }
            set
            {
                showTransparency = value;
                lbl_Transparency.Visible = value;
                transparencyCtrl.Visible = value;
                CalculateHeight();
            }
        }

        private bool showLineSize;
        public bool ShowLineSize
        {
            get { return showLineSize; }
            set
            {
                showLineSize = value;
                lbl_LineSize.Visible = value;
                lineSizeCtrl.Visible = value;
                CalculateHeight();
            }
        }

        private bool showLinePattern;
        public bool ShowLinePattern
        {
            get { return showLinePattern; }
            set
            {
                showLinePattern = value;
                lbl_LinePattern.Visible = value;
                linePatternCtrl.Visible = value;
                CalculateHeight();
            }
        }

        private Color color;
        /// <summary>
        /// The stored style values are copied into the controls only by HandleToolTipBeforeShown
        /// and read back only by HandleStyleSettingsChanged, so assigning them while the panel is
        /// open does not change what is shown.
        /// </summary>
        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        private int opacity;
        public int Opacity
        {
            get { return opacity; }
            set { opacity = value; }
        }

        private int lineSize;
        public int LineSize
        {
            get { return lineSize; }
            set { lineSize = value; }
        }

        private int linePattern;
        public int LinePattern
        {
            get { return linePattern; }
            set { linePattern = value; }
        }

        public override ToolTipType ToolTipType
        {
            get { return ToolTipType.StyleSettingsToolTip; }
        }

        private static StyleSettingsToolTip instance;
        /// <summary>
        /// A rebuilt instance starts again with theme colors and all three rows shown.
        /// </summary>
        public static StyleSettingsToolTip Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                {
                    instance = new StyleSettingsToolTip();
                }
                return instance;
            }
        }

        /// <summary>
        /// Order matters: InitDesigner creates the controls that SetControlsText,
        /// SetControlsDirection and the Show setters touch. The 286 height is provisional, since
        /// each Show setter recalculates Height. While the three setters run in turn, the
        /// intermediate heights reflect only the rows enabled so far.
        /// </summary>
        public StyleSettingsToolTip()
        {
            Alignment = ToolTipAlignment.BottomCenter;
            BackColor = ObtaRia.Main.CurrentTheme.StyleSettingsToolTip_BackColor;
            this.Color = ObtaRia.Main.CurrentTheme.StyleSettingsToolTip_Color;
            IsClosedOnlyOnMouseClick = true;
            this.Size = new Size(250, 286);

            InitDesigner();
            SetControlsText();
            SetControlsDirection();

            ShowTransparency = true;
            ShowLineSize = true;
            ShowLinePattern = true;
        }

        /// <summary>
        /// Places the controls at absolute positions in a fill-docked, bordered panel: the picker
        /// at y 3, the separator 10 below it at x 14, then each label and its control stacked from
        /// the separator's left edge. CalculateHeight later overwrites these tops, and
        /// SetControlsDirection mirrors them for Arabic. The same handler is attached to all four
        /// change events.
        /// </summary>
        public void InitDesigner()
        {
            pnl_Main = new CustomPanel();
            pnl_Main.Dock = DockStyle.Fill;
            pnl_Main.BorderStyle = BorderStyle.FixedSingle;

            ctrlColorPicker = new ColorPickerControl();
            ctrlColorPicker.Location = new Point(0, 3);
            ctrlColorPicker.Size = new Size(250, 200);
            ctrlColorPicker.ColorChanged += new ColorPickerControl.LineColorChangedEventHandler(HandleStyleSettingsChanged);

            hrLine1 = new CustomHorizentalSeparator();
            hrLine1.Location = new Point(14, ctrlColorPicker.Bottom + 10);
            hrLine1.Size = new Size(223, 1);
            hrLine1.BackColor = ObtaRia.Main.CurrentTheme.StyleSettingsToolTip_HorizontalLine_Color;

            lbl_Transparency = new CustomLabel();
            lbl_Transparency.AutoSize = true;
            lbl_Transparency.Location = new Point(hrLine1.Left, hrLine1.Bottom + 15);
            lbl_Transparency.FontMapper = ObtaRia.Main.CurrentTheme.NormalFont;
            lbl_Transparency.NonResizableFont = true;

            transparencyCtrl = new TransparencyControl();
            transparencyCtrl.Location = new Point(hrLine1.Left, lbl_Transparency.Bottom);
            transparencyCtrl.TransparencyChanged += new TransparencyControl.LineTransparentChangedEventHandler(HandleStyleSettingsChanged);
            
            lbl_LineSize = new CustomLabel();
            lbl_LineSize.AutoSize = true;
            lbl_LineSize.Location = new Point(hrLine1.Left, transparencyCtrl.Bottom + 10);
            lbl_LineSize.FontMapper = ObtaRia.Main.CurrentTheme.NormalFont;
            lbl_LineSize.NonResizableFont = true;

            lineSizeCtrl = new LineSizeControl();
            lineSizeCtrl.Location = new Point(hrLine1.Left, lbl_LineSize.Bottom + 5);
            lineSizeCtrl.LineSizeChanged +=new LineSizeControl.LineSizeChangedEventHandler(HandleStyleSettingsChanged);

            lbl_LinePattern = new CustomLabel();
            lbl_LinePattern.AutoSize = true;
            lbl_LinePattern.Location = new Point(hrLine1.Left, lineSizeCtrl.Bottom + 10);
            lbl_LinePattern.FontMapper = ObtaRia.Main.CurrentTheme.NormalFont;
            lbl_LinePattern.NonResizableFont = true;

            linePatternCtrl = new LinePatternControl();
            linePatternCtrl.Location = new Point(hrLine1.Left, lbl_LinePattern.Bottom + 5);
            linePatternCtrl.LinePatternChanged += new LinePatternControl.LinePatternChangedEventHandler(HandleStyleSettingsChanged);

            pnl_Main.Controls.Add(ctrlColorPicker);
            pnl_Main.Controls.Add(hrLine1);
            pnl_Main.Controls.Add(lbl_Transparency);
            pnl_Main.Controls.Add(transparencyCtrl);
            pnl_Main.Controls.Add(lbl_LineSize);
            pnl_Main.Controls.Add(lineSizeCtrl);
            pnl_Main.Controls.Add(lbl_LinePattern);
            pnl_Main.Controls.Add(linePatternCtrl);

            Controls.Add(pnl_Main);
        }

        private void SetControlsText()
        {
            // Text is set before SetControlsDirection runs because the auto-sized labels' widths
            // feed its mirror formula.
            lbl_Transparency.Text = LanguageManager.ArabizingFormText("Plot Area" + " :: " + "Styles" + " :: " + "Opacity" + " :: " + "Title", 142);
            lbl_LineSize.Text = LanguageManager.ArabizingFormText("Plot Area" + " :: " + "Styles" + " :: " + "Line" + " :: " + "Size" + " :: " + "Title", 143);
            lbl_LinePattern.Text = LanguageManager.ArabizingFormText("Plot Area" + " :: " + "Styles" + " :: " + "Line" + " :: " + "Pattern" + " :: " + "Title", 144);
        }

        /// <summary>
        /// Mirrors each control horizontally within the panel: new left = Width − control width −
        /// old left. With Width 250, the 223-wide separator at 14 moves to 13. Only Left changes,
        /// and only when the Arabic flag is on.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!Common.GlobalFlags.IsArabic) return;

            ctrlColorPicker.Left = Width - ctrlColorPicker.Width - ctrlColorPicker.Left;
            hrLine1.Left = Width - hrLine1.Width - hrLine1.Left;
            lbl_Transparency.Left = Width - lbl_Transparency.Width - lbl_Transparency.Left;
            transparencyCtrl.Left = Width - transparencyCtrl.Width - transparencyCtrl.Left;
            lbl_LineSize.Left = Width - lbl_LineSize.Width - lbl_LineSize.Left;
            lineSizeCtrl.Left = Width - lineSizeCtrl.Width - lineSizeCtrl.Left;
            lbl_LinePattern.Left = Width - lbl_LinePattern.Width - lbl_LinePattern.Left;
            linePatternCtrl.Left = Width - linePatternCtrl.Width - linePatternCtrl.Left;
        }

        /// <summary>
        /// Restacks the visible rows top to bottom and sets Height to the end of the last one. With
        /// every row hidden, the separator is hidden too and Height becomes the picker's bottom
        /// plus 10. That is 213 when the picker keeps y 3 and height 200. Otherwise rows start 15
        /// below the separator, with 10 between rows and 15 after a pattern row. The opacity
        /// control sits directly under its label and the other controls 5 below. Hidden rows keep
        /// their old Top and are skipped.
        /// </summary>
        private void CalculateHeight()
        {
            if (!ShowTransparency && !ShowLinePattern && !ShowLineSize)
            {
                Height = ctrlColorPicker.Bottom + 10;
                hrLine1.Visible = false;
                return;
            }

            hrLine1.Visible = true;

            int top = ctrlColorPicker.Bottom + 10;

            hrLine1.Top = top;

            top = hrLine1.Bottom + 15;
            if (ShowTransparency)
            {
                lbl_Transparency.Top = top;
                transparencyCtrl.Top = lbl_Transparency.Bottom;
                top = transparencyCtrl.Bottom + 10;
            }
            if (ShowLineSize)
            {
                lbl_LineSize.Top = top;
                lineSizeCtrl.Top = lbl_LineSize.Bottom + 5;
                top = lineSizeCtrl.Bottom + 10;
            }
            if (ShowLinePattern)
            {
                lbl_LinePattern.Top = top;
                linePatternCtrl.Top = lbl_LinePattern.Bottom + 5;
                top = linePatternCtrl.Bottom + 15;
            }
            Height = top;
        }

        /// <summary>
        /// Only the stored values change; the controls pick them up at the next
        /// HandleToolTipBeforeShown, and LineSize and LinePattern stay as they were.
        /// </summary>
        public void SetColorSettings(int opacity, Color color)
        {
            this.Opacity = opacity;
            this.Color = color;
        }

        public void SetLineSettings(int opacity, Color color, int size, int pattern)
        {
            this.Opacity = opacity;
            this.Color = color;
            this.LineSize = size;
            this.LinePattern = pattern;
        }

        /// <summary>
        /// The picker's color is always read, but opacity, size and pattern are read only from
        /// visible rows, so a hidden row's stored value passes through unchanged. The opacity
        /// control is given the new color at full alpha, since opacity travels separately. The
        /// event is raised only when it has a subscriber.
        /// </summary>
        private void HandleStyleSettingsChanged()
        {
            Color = ctrlColorPicker.SelectedColor;

            if (ShowTransparency)
            {
                Opacity = transparencyCtrl.OpacityPercentage;
                transparencyCtrl.SelectedColor = System.Drawing.Color.FromArgb(255, Color);
            }
            if (ShowLineSize)
            {
                LineSize = lineSizeCtrl.LineSize;
            }
            if (ShowLinePattern)
            {
                LinePattern = linePatternCtrl.LinePattern;
            }

            if (StyleSettingsChanged != null)
            {
                StyleSettingsChanged(Color, Opacity, LineSize, LinePattern);
            }
        }

        public override void HandleToolTipOnShown()
        {
        }

        /// <summary>
        /// Pushes the stored values into every control, hidden ones included, with the opacity
        /// control again given the color at full alpha.
        /// </summary>
        public override void HandleToolTipBeforeShown()
        {
            transparencyCtrl.OpacityPercentage = Opacity;
            transparencyCtrl.SelectedColor = System.Drawing.Color.FromArgb(255, Color);

            ctrlColorPicker.SelectedColor = Color;

            lineSizeCtrl.LineSize = LineSize;
            linePatternCtrl.LinePattern = LinePattern;
        }

        #region IDisposable Members

        /// <summary>
        /// Releases the components container when disposing and one exists, then lets the base
        /// class dispose the rest.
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
