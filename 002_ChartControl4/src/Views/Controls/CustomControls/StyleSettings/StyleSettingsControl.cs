/*
 * Supplies shared state and hover behaviour for abstract style-picker controls. That state is a
 * display color with a separate opacity, a transparency option, and three background and three
 * border colors chosen by state. Mouse enter and leave flip a hover flag, swap the cursor and
 * repaint. The protected _BackColor and _BorderColor then resolve disabled first, hover second and
 * idle otherwise, for derived classes to paint with. Only Color, ColorOpacity and the hover
 * changes request a repaint; the state color setters just store their value.
 */
namespace ChartControl4.Views.Controls.CustomControls.StyleSettings
{
    public abstract class StyleSettingsControl : System.Windows.Forms.UserControl
    {
        #region Private Fields

        /// <summary>
        /// Hover flag read by _BackColor and _BorderColor; it is set and cleared only by the mouse
        /// handlers and ResetIsMouseOver.
        /// </summary>
        private bool _mouseOver;
        private bool _showTransparency;
        private int _colorOpacity;
        private System.Drawing.Color _color;
        private System.Drawing.Color _idleBackColor;
        private System.Drawing.Color _hoverBackColor;
        private System.Drawing.Color _disableBackColor;

        private System.Drawing.Color _idleBorderColor;
        private System.Drawing.Color _hoverBorderColor;
        private System.Drawing.Color _disableBorderColor;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Public Methods

        /// <summary>
        /// Clears hover without a mouse-leave event and repaints, so the idle or disabled colors
        /// show again; the cursor is not reset here.
        /// </summary>
        public void ResetIsMouseOver()
        {
            _mouseOver = false;
            this.Invalidate();
        }

        #endregion

        #region Events

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);

            // Each mouse transition repaints so the state colors update at once.
            _mouseOver = true;
            Cursor = System.Windows.Forms.Cursors.Hand;
            this.Invalidate();
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);

            _mouseOver = false;
            Cursor = System.Windows.Forms.Cursors.Default;
            this.Invalidate();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Stored only, since this class never reads it; the constructor defaults it to true.
        /// </summary>
        public bool ShowTransparency
        {
            get
            {
                return _showTransparency;
            }
            set
            {
                _showTransparency = value;
            }
        }

        /// <summary>
        /// Opacity of the Color given between 0 and 255
        /// </summary>
        public int ColorOpacity
        {
            get
            {
                return _colorOpacity;
            }
            // No clamping: values outside 0 to 255 are stored as given and passed on to whatever
            // paints them.
            set
            {
                _colorOpacity = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Color to Disply
        /// </summary>
        public System.Drawing.Color Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Idle Background Color
        /// </summary>
        public System.Drawing.Color IdleBackColor
        {
            get
            {
                return _idleBackColor;
            }
            // Setting any of the six state colors does not invalidate; the new color appears on
            // the next repaint.
            set
            {
                _idleBackColor = value;
            }
        }

        /// <summary>
        /// Background Color when the Mouse is Over the control
        /// </summary>
        public System.Drawing.Color HoverBackColor
        {
            get
            {
                return _hoverBackColor;
            }
            set
            {
                _hoverBackColor = value;
            }
        }

        /// <summary>
        /// Background Color when the control is Disabled
        /// </summary>
        public System.Drawing.Color DisableBackColor
        {
            get
            {
                return _disableBackColor;
            }
            set
            {
                _disableBackColor = value;
            }
        }

        /// <summary>
        /// Background Color for the Current State of the control
        /// </summary>
        protected System.Drawing.Color _BackColor
        {
            // Disabled wins over hover, so a disabled control under the mouse still returns
            // DisableBackColor. An enabled control returns HoverBackColor while hovered and
            // IdleBackColor otherwise.
            get
            {
                if (!this.Enabled)
                {
                    return DisableBackColor;
                }
                else if (_mouseOver)
                {
                    return HoverBackColor;
                }

                return IdleBackColor;
            }
        }

        /// <summary>
        /// Idle Border Color
        /// </summary>
        public System.Drawing.Color IdleBorderColor
        {
            get
            {
                return _idleBorderColor;
            }
            set
            {
                _idleBorderColor = value;
            }
        }
        /// <summary>
        /// Border Color when the Mouse is Over the control
        /// </summary>
        public System.Drawing.Color HoverBorderColor
        {
            get
            {
                return _hoverBorderColor;
            }
            set
            {
                _hoverBorderColor = value;
            }
        }
        /// <summary>
        /// Border Color when the control is Disabled
        /// </summary>
        public System.Drawing.Color DisableBorderColor
        {
            get
            {
                return _disableBorderColor;
            }
            set
            {
                _disableBorderColor = value;
            }
        }
        /// <summary>
        /// Border Color for the Current State of the control
        /// </summary>
        protected System.Drawing.Color _BorderColor
        {
            get
            {
                // Same precedence as _BackColor, applied to the border colors.
                if (!this.Enabled)
                {
                    return DisableBorderColor;
                }
                else if (_mouseOver)
                {
                    return HoverBorderColor;
                }

                return IdleBorderColor;
            }
        }

        #endregion
        #region Contructor

        /// <summary>
        /// Defaults are a transparent background when idle or disabled and a transparent border
        /// when disabled. The idle border and both hover colors come from the current theme and are
        /// copied when the control is built.
        /// </summary>
        public StyleSettingsControl()
        {
            ModuleInitializer.Initialize();
            InitializeComponent();

            this.ShowTransparency = true;
            IdleBackColor = System.Drawing.Color.Transparent;
            HoverBackColor = ObtaRia.Main.CurrentTheme.Toolbar_Item_Mouse_Hover_BackColor;
            DisableBackColor = System.Drawing.Color.Transparent;

            IdleBorderColor = ObtaRia.Main.CurrentTheme.PreviewColorSettingsControl_BorderColor;
            HoverBorderColor = ObtaRia.Main.CurrentTheme.Toolbar_Item_Mouse_Hover_BorderColor;
            DisableBorderColor = System.Drawing.Color.Transparent;
        }

        #endregion
        /// <summary>
        /// Sets the color, then the opacity; each setter invalidates, and WinForms merges pending
        /// invalidations into one repaint.
        /// </summary>
        public void SetProperties(System.Drawing.Color color, int alpha)
        {
            this.Color = color;
            this.ColorOpacity = alpha;
        }

        /// <summary>
        /// Disposes the components container before the base class releases the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }
    }
}
