/*
 * Defines an abstract base for tab-like buttons that a host control paints itself, rather than as
 * separate controls. The base holds the button's bounds, a rounded outline path built from them,
 * and idle, hover and selected colours for the background, line and border. Two flags pick which
 * colour set is live, and clicked wins over hover. The host feeds mouse positions to
 * HandleMouseMove, uses the ref flag to decide whether to repaint, and then calls each subclass's
 * Draw.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using ObtaRia;

namespace FenvoVo.CustomControls {
    public abstract class ColorTabPaintedButton {
        #region ui properties

        /// <summary>
        /// Bounds of the button in the host's coordinates, also used by HandleMouseMove for hit
        /// testing.
        /// </summary>
        public Rectangle Rectangle {
            get {
                return _Rectangle;
            }
            set {
                _Rectangle = value;
                // The outline path is rebuilt only here, from the RoundLeft and RoundRight values
                // current at this moment, with a corner radius of 5. Set the rounding flags before
                // assigning Rectangle, because changing them afterwards leaves the old path in
                // place.
                this.RectGraphicPath = Common.DrawingUtils.RoundSpecificRectCorners(_Rectangle, 5, this.RoundLeft, this.RoundRight, this.RoundLeft, this.RoundRight);
            }
        }

        // background
        public Color BackColor_Idle {
            get {
                return _BackColor_Idle;
            }
            set {
                _BackColor_Idle = value;
            }
        }

        public Color BackColor_Hover {
            get {
                return _BackColor_Hover;
            }
            set {
                _BackColor_Hover = value;
            }
        }

        public Color BackColor_Selected {
            get {
                return _BackColor_Selected;
            }
            set {
                _BackColor_Selected = value;
            }
        }

        /// <summary>
        /// Resolved colour for drawing. A clicked button shows the selected colour even while
        /// hovered, a hovered one shows the hover colour, and any other shows the idle colour.
        /// </summary>
        public Color BackColor {
            get {
                if (IsClicked) {
                    return BackColor_Selected;
                } else if (IsMouseHover) {
                    return this.BackColor_Hover;
                }
                return this.BackColor_Idle;
            }
        }

        // line
        public Color LineColor_Idle {
            get {
                return _LineColor_Idle;
            }
            set {
                _LineColor_Idle = value;
            }
        }

        public Color LineColor_Hover {
            get {
                return _LineColor_Hover;
            }
            set {
                _LineColor_Hover = value;
            }
        }

        public Color LineColor_Selected {
            get {
                return _LineColor_Selected;
            }
            set {
                _LineColor_Selected = value;
            }
        }

        /// <summary>
        /// Same precedence as BackColor: clicked, then hover, then idle.
        /// </summary>
        public Color LineColor {
            get {
                if (IsClicked) {
                    return LineColor_Selected;
                } else if (IsMouseHover) {
                    return this.LineColor_Hover;
                }
                return this.LineColor_Idle;
            }
        }

        // border
        public Color BorderColor_Idle {
            get {
                return _BorderColor_Idle;
            }
            set {
                _BorderColor_Idle = value;
            }
        }

        public Color BorderColor_Hover {
            get {
                return _BorderColor_Hover;
            }
            set {
                _BorderColor_Hover = value;
            }
        }

        public Color BorderColor_Selected {
            get {
                return _BorderColor_Selected;
            }
            set {
                _BorderColor_Selected = value;
            }
        }

        /// <summary>
        /// Same precedence as BackColor: clicked, then hover, then idle.
        /// </summary>
        public Color BorderColor {
            get {
                if (IsClicked) {
                    return BorderColor_Selected;
                } else if (IsMouseHover) {
                    return this.BorderColor_Hover;
                }
                return this.BorderColor_Idle;
            }
        }

        
        /// <summary>
        /// Read only when Rectangle is assigned, so a change here takes effect on the next
        /// Rectangle assignment.
        /// </summary>
        public bool RoundLeft {
            get {
                return _RoundLeft;
            }
            set {
                _RoundLeft = value;
            }
        }

        public bool RoundRight {
            get {
                return _RoundRight;
            }
            set {
                _RoundRight = value;
            }
        }

        public bool IsMouseHover {
            get {
                return _IsMouseHover;
            }
            set {
                _IsMouseHover = value;
            }
        }

        /// <summary>
        /// Nothing in this class sets this to true, so the host owns the selected state.
        /// </summary>
        public bool IsClicked {
            get {
                return _IsClicked;
            }
            set {
                _IsClicked = value;
            }
        }
        #endregion

        #region integral

        Rectangle _Rectangle;
        Color _BackColor_Idle;
        Color _BackColor_Hover;
        Color _BackColor_Selected;

        Color _LineColor_Idle;
        Color _LineColor_Hover;
        Color _LineColor_Selected;

        Color _BorderColor_Idle;
        Color _BorderColor_Hover;
        Color _BorderColor_Selected;

        /// <summary>
        /// Built in the Rectangle setter and left null until a rectangle is first assigned.
        /// </summary>
        public GraphicsPath RectGraphicPath;
        bool _RoundLeft;
        bool _RoundRight;
        bool _IsMouseHover;
        bool _IsClicked;

        #endregion


        #region constructor & methods

        /// <summary>
        /// Idle background defaults to transparent and every other colour is read from the current
        /// theme when the button is constructed, so a later theme change does not reach buttons
        /// that already exist.
        /// </summary>
        public ColorTabPaintedButton() {
            FenvoVo.AssemblyHelper.Load();

            //default visuals
            this.BackColor_Idle = Color.Transparent;
            this.BackColor_Hover = Main.CurrentTheme.ColorTabPaintedButton_BackColor_Hover;
            this.BackColor_Selected = Main.CurrentTheme.ColorTabPaintedButton_BackColor_Selected;

            this.LineColor_Idle = Main.CurrentTheme.ColorTabPaintedButton_LineColor_Idle;
            this.LineColor_Hover = Main.CurrentTheme.ColorTabPaintedButton_LineColor_Hover;
            this.LineColor_Selected = Main.CurrentTheme.ColorTabPaintedButton_LineColor_Selected;

            this.BorderColor_Idle = Main.CurrentTheme.ColorTabPaintedButton_BorderColor_Idle;
            this.BorderColor_Hover = Main.CurrentTheme.ColorTabPaintedButton_BorderColor_Hover;
            this.BorderColor_Selected = Main.CurrentTheme.ColorTabPaintedButton_BorderColor_Selected;

            this.IsMouseHover = false;
        }

        /// <summary>
        /// Updates the hover state and sets needInvalidate to true only when the state actually
        /// flips. The method never sets it to false, so a host can pass one flag through several
        /// buttons and repaint once if any of them changed.
        /// </summary>
        public void HandleMouseMove(Point mouseLocation, ref bool needInvalidate) {
            // An unassigned Rectangle is empty and contains no point, so the button is never
            // hovered until it has bounds.
            bool contains = Rectangle.Contains(mouseLocation);
            if (contains != IsMouseHover) {
                IsMouseHover = contains;
                needInvalidate = true;
            }
        }

        #endregion

        /// <summary>
        /// Subclasses paint using the resolved BackColor, LineColor and BorderColor and
        /// RectGraphicPath.
        /// </summary>
        public abstract void Draw(Graphics g);
    }
}
