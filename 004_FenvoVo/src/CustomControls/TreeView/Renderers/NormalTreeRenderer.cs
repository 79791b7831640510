/*
 * Measures and paints the rows of a custom tree control and the small controls embedded in each
 * row, using GDI+ with colors copied from ThemeMain.CurrentTheme when the renderer is built.
 * RenderNode paints one row in layers: background, expand handle, border, icon and text. It then
 * hands off to RenderControls, which gives each embedded control its ClientRectangle and calls its
 * OnPaint, which can come back into RenderControl. RenderChilds stacks the child rows below a
 * node, copying the parent's spacing settings onto each child, and paints each one through
 * RenderSingleChild. MeasureFullRect does the same stacking without painting. Every paint writes
 * layout state back onto nodes and controls (ClientRectangle, ExpandRegionRect, Parent, Owner), so
 * a parent's ClientRectangle must be set before its children are laid out.
 */
#region

using System;
using Common;
using System.Drawing;
using System.Drawing.Drawing2D;
using ThemeMain = ObtaRia.Main;

#endregion

namespace FenvoVo.CustomControls.TreeView.Renderers
{
    /// <summary>
    /// Default renderer for DockTrees.
    /// </summary>
    public class NormalTreeRenderer : ITreeRenderer
    {
        #region Properties

        /// <summary>
        /// Idle background for rows without children; rows with children use the Expanded or
        /// Collapsed variant instead.
        /// </summary>
        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        public Color HandleColor { get; set; }

        /// <summary>
        /// Idle border for rows without children; rows with children use ExpandedBorderColor or
        /// CollapsedBorderColor.
        /// </summary>
        public Color BorderColor { get; set; }

        /// <summary>
        /// The Collapsed colors apply only to rows that have children and are not expanded, in the
        /// idle state.
        /// </summary>
        public Color CollapsedBackColor { get; set; }

        public Color CollapsedForeColor { get; set; }

        public Color CollapsedHandleColor { get; set; }

        public Color CollapsedBorderColor { get; set; }

        /// <summary>
        /// The Expanded colors apply only to rows that have children and are expanded, in the idle
        /// state.
        /// </summary>
        public Color ExpandedBackColor { get; set; }

        public Color ExpandedForeColor { get; set; }

        public Color ExpandedHandleColor { get; set; }

        public Color ExpandedBorderColor { get; set; }

        /// <summary>
        /// The Hover colors apply when the pointer is over the row. HoverHandleColor applies only
        /// when the pointer is over the expand strip itself.
        /// </summary>
        public Color HoverBackColor { get; set; }

        public Color HoverForeColor { get; set; }

        public Color HoverHandleColor { get; set; }

        public Color HoverBorderColor { get; set; }

        public Color SelectedBackColor { get; set; }

        public Color SelectedForeColor { get; set; }

        public Color SelectedHandleColor { get; set; }

        public Color SelectedBorderColor { get; set; }

        /// <summary>
        /// The Control colors paint the embedded node controls rather than the rows themselves.
        /// </summary>
        public Color ControlBackColor { get; set; }

        public Color ControlForeColor { get; set; }

        public Color ControlBorderColor { get; set; }

        public Color ControlHoverBackColor { get; set; }

        public Color ControlHoverForeColor { get; set; }

        public Color ControlHoverBorderColor { get; set; }

        public Color ControlCheckedBackColor { get; set; }

        public Color ControlCheckedForeColor { get; set; }

        public Color ControlCheckedBorderColor { get; set; }

        /// <summary>
        /// When true, control text takes its color from the parent row's expanded state instead of
        /// the control's own colors.
        /// </summary>
        public bool ColorTextFromParent { get; set; }

        /// <summary>
        /// Explicit font override; null means the getter falls back to the tree's font.
        /// </summary>
        private Font font;

        /// <summary>
        /// Kept only so the Font getter can fall back to the owning tree's font.
        /// </summary>
        private TreeView tree;

        /// <summary>
        /// Resolves the font in order: the explicit font if set, otherwise the tree's font,
        /// otherwise SystemFonts.DefaultFont. Setting null brings the fallback back.
        /// </summary>
        public Font Font
        {
            get
            {
                if (font == null)
                {
                    if (tree != null)
                        return tree.Font;

                    return SystemFonts.DefaultFont;
                }
                return font;
            }
            set { font = value; }
        }

        /// <summary>
        /// Return a proper font for child nodes
        /// </summary>
        /// <returns></returns>
        private Font ChildFont(bool isDocked)
        {
            // Creates a new 8-point font of the current family on every call; when not docked it
            // returns the shared Font unchanged. Callers pass node.isCompact here.
            if (isDocked) return new Font(Font.Name, 8);

            return Font;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Theme colors are read once here. Color is a value type, so a later theme change does not
        /// reach this renderer unless the properties are assigned again.
        /// </summary>
        public NormalTreeRenderer(TreeView tree)
        {
            this.tree = tree;

            //Back color
            BackColor = Color.Transparent;

            //Fore color
            ForeColor = ThemeMain.CurrentTheme.Chart_ObjectTree_ForeColor;

            //Handle color
            HandleColor = ThemeMain.CurrentTheme.Chart_ObjectTree_HandleColor;

            //Border color
            BorderColor = ThemeMain.CurrentTheme.Chart_ObjectTree_BorderColor;

            //Collapsed
            CollapsedBackColor = Color.Transparent;
            CollapsedForeColor = ThemeMain.CurrentTheme.Chart_ObjectTree_CollapsedForeColor;
            CollapsedHandleColor = ThemeMain.CurrentTheme.Chart_ObjectTree_CollapsedHandleColor;
            CollapsedBorderColor = ThemeMain.CurrentTheme.Chart_ObjectTree_CollapsedBorderColor;

            //Expanded
            ExpandedBackColor = Color.Transparent;
            ExpandedForeColor = ThemeMain.CurrentTheme.Chart_ObjectTree_ExpandedForeColor;
            ExpandedHandleColor = ThemeMain.CurrentTheme.Chart_ObjectTree_ExpandedHandleColor;
            ExpandedBorderColor = ThemeMain.CurrentTheme.Chart_ObjectTree_ExpandedBorderColor;

            //Hover
            HoverBackColor = ThemeMain.CurrentTheme.MenuItem_SelectedBackground;
            // Hover and Selected share the menu-item background and border theme colors, so the
            // two states differ only in their fore colors.
            HoverForeColor = ThemeMain.CurrentTheme.Chart_ObjectTree_HoverForeColor;
            HoverHandleColor = ThemeMain.CurrentTheme.MenuItem_SelectedBorder;
            HoverBorderColor = ThemeMain.CurrentTheme.MenuItem_SelectedBorder;

            //Selected
            SelectedBackColor = ThemeMain.CurrentTheme.MenuItem_SelectedBackground;
            SelectedForeColor = ThemeMain.CurrentTheme.Chart_ObjectTree_SelectionForeColor;
            SelectedHandleColor = ThemeMain.CurrentTheme.MenuItem_SelectedBorder;
            SelectedBorderColor = ThemeMain.CurrentTheme.MenuItem_SelectedBorder;

            //Control - Widget
            ControlBackColor = ThemeMain.CurrentTheme.Chart_ObjectTree_ControlBackColor;
            ControlForeColor = ThemeMain.CurrentTheme.Chart_ObjectTree_ControlForeColor;
            // Control borders reuse the tree's own border color rather than a control-specific
            // theme value.
            ControlBorderColor = ThemeMain.CurrentTheme.Chart_ObjectTree_BorderColor;
            ControlHoverBackColor = ThemeMain.CurrentTheme.Chart_ObjectTree_ControlHoverBackColor;
            ControlHoverForeColor = ThemeMain.CurrentTheme.Chart_ObjectTree_ControlHoverForeColor;
            ControlHoverBorderColor = ThemeMain.CurrentTheme.Chart_ObjectTree_ControlHoverBorderColor;
            ControlCheckedBackColor = ThemeMain.CurrentTheme.Chart_ObjectTree_ControlCheckedBackColor;
            ControlCheckedForeColor = ThemeMain.CurrentTheme.Chart_ObjectTree_ControlCheckedForeColor;
            ControlCheckedBorderColor = ThemeMain.CurrentTheme.Chart_ObjectTree_ControlCheckedBorderColor;

            // Off by default, so control text uses the control colors unless a caller opts in.
            ColorTextFromParent = false;
        }

        #endregion

        #region ITreeRenderer Members

        /// <summary>
        /// Calculates the size of given node when graphics and the fonts of the node is applied.
        /// The boundaries doesn't have to be same with the final renderation.
        /// </summary>
        /// <param name="g">Graphics handle</param>
        /// <param name="node">Node</param>
        /// <returns>Size of the node</returns>
        public virtual Size CalcualteSize(Graphics g, CustomTreeNode node)
        {
            // Hidden nodes take no space. Width adds padding on both sides, the expand handle
            // width, the text width, and the image plus spacing. Height is the larger of text plus
            // padding and image plus padding. Example: padding 2, handle 16, text 50x13, image
            // 16x16, spacing 4 gives width 4+16+50+16+4=90 and height max(17, 20)=20. The handle
            // width is counted even for leaves, and the text is measured with the renderer Font,
            // not node.Font.
            if (!node.Visible) return new Size(0, 0);
            Size calculatedSize = new Size(0, 0);

            int width = node.Padding * 2 + node.ExpandHandleWidth;
            int height = node.Padding * 2;

            // With no text, the height is only the two paddings unless an image raises it.
            if (!string.IsNullOrEmpty(node.Text))
            {
                Size textSize = Size.Round(TextUtils.MeasureString(g, node.Text, Font));
                width += textSize.Width;
                height += textSize.Height;
            }

            if (node.Image != null)
            {
                width += node.Image.Width + node.ImageTextSpacing;
                height = Math.Max(height, node.Image.Height + node.Padding * 2);
            }

            calculatedSize = new Size(width, height);
            return calculatedSize;
        }

        /// <summary>
        /// Sizes a row control the same way as a node but without a handle. It uses the image the
        /// control would currently show.
        /// </summary>
        public Size CalcualteControlSize(Graphics g, CustomTreeNodeControl control)
        {
            int width = control.Padding * 2;
            int height = control.Padding * 2;

            if (!string.IsNullOrEmpty(control.Text))
            {
                Size textSize = Size.Round(TextUtils.MeasureString(g, control.Text, Font));
                width += textSize.Width;
                height += textSize.Height;
            }

            Image img = control.Image;
            if (control.Checked && control.ImageChecked != null) img = control.ImageChecked;
            // Hover is checked last, so a hover image wins over a checked image, and a checked
            // image wins over the default.
            if (control.IsHovered && control.ImageHover != null) img = control.ImageHover;
            if (img != null)
            {
                width += img.Width;
                height = Math.Max(height, img.Height + control.Padding * 2);
            }

            // Spacing is added only when both text and an image exist. Example: padding 1, text
            // 30x13, image 16x16, spacing 3 gives width 2+30+16+3=51 and height max(15, 18)=18.
            if (!string.IsNullOrEmpty(control.Text) && img != null)
            {
                width += control.ImageTextSpacing;
            }

            Size calculatedSize = new Size(width, height);
            return calculatedSize;
        }

        /// <summary>
        /// Renders the node and its child tree
        /// </summary>
        /// <param name="g">Graphics handle</param>
        /// <param name="node">Node</param>
        public virtual void RenderNode(Graphics g, CustomTreeNode node)
        {
            if (!node.Visible) return;

            // Compact leaf rows get an extra 10px indent before anything else is placed.
            int left = node.ClientRectangle.X + node.Padding + (node.isCompact && node.ChildNodes.Count == 0 ? 10 : 0);
            int top = node.ClientRectangle.Y;

            // Background precedence is hover, then selected, then idle. Border precedence below
            // differs: selected, then hover, then focused, then idle.
            if (node.IsHovered) DrawHoverBackground(g, node);
            else if (node.Selected) DrawSelectedBackground(g, node);
            else DrawIdleBackground(g, node);

            // The handle strip is reserved and given a hit rectangle when the node has children or
            // the owner sets AlwaysCalculateHandle. DrawExpandArea paints nothing for leaves, so a
            // leaf only reserves the space. Otherwise ExpandRegionRect is reset to Empty so a
            // rectangle from an earlier paint does not linger.
            if (node.ChildNodes.Count > 0 || (node.Owner != null && node.Owner.AlwaysCalculateHandle))
            {
                // The strip is ExpandHandleWidth wide and spans the row's full height from its
                // left edge. It goes through DrawingUtils.rtl against the row rectangle when
                // IsRightToLeft.
                node.ExpandRegionRect =
                    Rectangle.Round(DrawingUtils.rtl(node.IsRightToLeft,
                        new RectangleF(node.ClientRectangle.X, node.ClientRectangle.Y, node.ExpandHandleWidth,
                            node.ClientRectangle.Height), node.ClientRectangle));
                DrawExpandArea(g, node);
                // The icon, start controls and text all begin after the handle strip.
                left += node.ExpandHandleWidth;
            }
            else node.ExpandRegionRect = Rectangle.Empty;

            //Border
            SmoothingMode oldSmoothing = g.SmoothingMode;
            // Borders are drawn with smoothing off so the one-pixel lines are not antialiased. The
            // previous mode is restored right after.
            g.SmoothingMode = SmoothingMode.None;
            if (node.Selected) DrawSelectedBorder(g, node);
            else if (node.IsHovered) DrawHoverBorder(g, node);
            else if (node.IsFocused) DrawFocusedBorder(g, node);
            else DrawIdleBorder(g, node);
            g.SmoothingMode = oldSmoothing;

            Rectangle imgRect = Rectangle.Empty;
            //Draw Icon
            if (node.Image != null)
            {
                // Centers the icon vertically with a 1px downward nudge. Example: row height 20,
                // icon 16 gives top + (10 - 8.0) + 1 = top + 3.
                imgRect = new Rectangle(left, (int)(top + (node.ClientRectangle.Height / 2 - (node.Image.Height / 2.0))) + 1, node.Image.Width, node.Image.Height);
                imgRect = DrawingUtils.rtl(node.IsRightToLeft, imgRect, Rectangle.Round(node.ClientRectangle));
                // Draws the image at its native size, clipped to imgRect.
                g.DrawImageUnscaledAndClipped(node.Image, imgRect);
                left += node.Image.Width + node.ImageTextSpacing;
            }

            // Start controls only push the text start rightward here; they are painted later in
            // RenderControls. This loop reserves space without checking Visible.
            if (node.Controls.Count > 0)
            {
                foreach (var c in node.Controls)
                {
                    if (c.Position == ControlPosition.Start)
                    {
                        // Parent and Owner are assigned before the control measures itself.
                        c.Parent = node;
                        c.Owner = node.Owner;
                        var size = c.MeasureControlSize(g);
                        left += c.Padding + size.Width;
                    }
                }
            }

            Rectangle textRect = Rectangle.Empty;
            //Draw Text
            if (!string.IsNullOrEmpty(node.Text))
            {
                // Right-to-left text uses DirectionRightToLeft with NoWrap; left-to-right adds
                // LineLimit and MeasureTrailingSpaces. Both are single-line and vertically
                // centered.
                StringFormat format = new StringFormat(node.IsRightToLeft
                    ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap
                    : StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.MeasureTrailingSpaces);
                format.Alignment = StringAlignment.Near;
                format.LineAlignment = StringAlignment.Center;
                // Walks the controls from last to first, subtracting each visible non-start
                // control's width plus padding from the right edge. padding ends up as the Padding
                // of the lowest-index such control, or -1 when there is none.
                int right = node.ClientRectangle.Right;
                int padding = -1;
                for (int i = node.Controls.Count - 1; i > -1; i--)
                {
                    CustomTreeNodeControl ctrl = node.Controls[i];
                    ctrl.Parent = node;
                    ctrl.Owner = node.Owner;
                    if (ctrl.Visible && ctrl.Position != ControlPosition.Start)
                    {
                        Size controlSize = ctrl.MeasureControlSize(g);
                        right -= controlSize.Width + ctrl.Padding;
                        padding = ctrl.Padding;
                    }
                }
                // Text is skipped when 10px or less remains between the text start and the
                // right-side controls.
                if (right - left - 10 > 0)
                {
                    // Example with ClientRectangle X=0 and width 200, left=40, and one end control
                    // of width 20 with padding 2: right = 200 - 22 = 178, so width = 200 - 40 -
                    // (200 - 178 - 2) = 140. The text spans 40 to 180.
                    textRect = new Rectangle(left, top + 1, node.ClientRectangle.Width - left -
                                                           (right > -1 ? node.ClientRectangle.Width - right - padding : 0), node.ClientRectangle.Height - 2);
                    Rectangle transformedTextRect = DrawingUtils.rtl(node.IsRightToLeft, textRect, node.ClientRectangle);
                    // Text precedence matches the background: hover, then selected, then idle.
                    if (node.IsHovered) DrawHoverText(g, node, transformedTextRect, format);
                    else if (node.Selected) DrawSelectedText(g, node, transformedTextRect, format);
                    else DrawIdleText(g, node, transformedTextRect, format);
                }
            }

            // Controls are placed and painted last, so they draw over the text.
            this.RenderControls(g, node, textRect, imgRect);
        }

        /// <summary>
        /// Paints one control inside the ClientRectangle that RenderControls gave it. Hover states
        /// count only when Enabled. HideContent skips all drawing, but the image offset is still
        /// applied to left.
        /// </summary>
        public void RenderControl(Graphics g, CustomTreeNodeControl control)
        {
            if (!control.Visible) return;
            int left = control.ClientRectangle.X + control.Padding;
            int top = control.ClientRectangle.Y;

            //manage backcolor
            if (!control.HideContent)
            {
                if (control.IsHovered && control.Enabled) DrawControlHoverBackground(g, control);
                else if (control.Checked) DrawControlCheckedBackground(g, control);
                else DrawControlIdleBackground(g, control);
                //manage border
                if (control.IsHovered && control.Enabled) DrawControlHoverBorder(g, control);
                else if (control.Checked) DrawControlCheckedBorder(g, control);
                else DrawControlIdleBorder(g, control);
            }

            #region contorl image render
            //control image
            if (control.Image != null)
            {
                Image img = control.Image;
                if (control.Checked && control.ImageChecked != null) img = control.ImageChecked;
                // Precedence is hover (only when enabled), then checked, then the default image.
                if (control.IsHovered && control.Enabled && control.ImageHover != null) img = control.ImageHover;
                // Centers the image in the control, first relative to the control, then offset by
                // its origin. Example: a 20x20 control with a 16x16 image gives x = 10 - 8 = 2 and
                // y = 10 - 8 + 1 = 3.
                Rectangle imgRect = new Rectangle(control.ClientRectangle.Width / 2 - img.Width / 2, control.ClientRectangle.Height / 2 - img.Height / 2 + 1, img.Height, img.Width);
                imgRect = new Rectangle(imgRect.X + control.ClientRectangle.X, imgRect.Y + control.ClientRectangle.Y, img.Width, img.Height);
                if (!control.HideContent) g.DrawImageUnscaledAndClipped(img, Rectangle.Round(imgRect));
                // Advances by the default Image width even when a checked or hover image was
                // drawn.
                left += control.Image.Width + control.ImageTextSpacing;
            }

            #endregion

            #region control text render
            //control text
            if (!string.IsNullOrEmpty(control.Text))
            {
                StringFormat format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoWrapNoClip, StringAlignment.Near, StringAlignment.Center);
                // The text rectangle keeps the full control width, so it is not shortened by the
                // image offset.
                Rectangle textRect = new Rectangle(left, top, control.ClientRectangle.Width, control.ClientRectangle.Height);
                if (!control.HideContent)
                {
                    if (control.IsHovered && control.Enabled) DrawControlHoverText(g, control, textRect, format);
                    else if (control.Checked) DrawControlCheckedText(g, control, textRect, format);
                    else DrawControlIdleText(g, control, textRect, format);
                }
            }
            #endregion
        }

        /// <summary>
        /// Lays out and paints a row's controls. End controls are packed leftward from the right
        /// edge minus ControlsStartPadding. Other controls are packed rightward from the icon's
        /// right edge, or from the row's left edge when there is no icon. Because the loop runs
        /// from the last index, the highest-index control sits outermost on each side. Each control
        /// is vertically centered with integer division.
        /// </summary>
        public void RenderControls(Graphics g, CustomTreeNode node, Rectangle textRect, Rectangle imgRect)
        {
            #region control handling
            int right = node.ClientRectangle.Right - node.ControlsStartPadding;
            int left = node.ClientRectangle.Left;
            if (!imgRect.IsEmpty) left = imgRect.Right;
            for (int i = node.Controls.Count - 1; i > -1; i--)
            {
                CustomTreeNodeControl c = node.Controls[i];
                c.Parent = node;
                c.Owner = node.Owner;
                if (c.Visible)
                {
                    var size = c.MeasureControlSize(g);
                    if (c.Position == ControlPosition.End)
                    {
                        right -= size.Width + c.Padding;
                        c.ClientRectangle = Rectangle.Round(DrawingUtils.rtl(
                                node.IsRightToLeft,
                                new RectangleF(right,
                                               node.ClientRectangle.Y + node.ClientRectangle.Height / 2 - size.Height / 2,
                                               size.Width,
                                               size.Height),
                                node.ClientRectangle));
                    }
                    else
                    {
                        left += c.Padding;
                        c.ClientRectangle = Rectangle.Round(DrawingUtils.rtl(
                                node.IsRightToLeft,
                                new RectangleF(left,
                                               node.ClientRectangle.Y + node.ClientRectangle.Height / 2 - size.Height / 2,
                                               size.Width,
                                               size.Height),
                                node.ClientRectangle));
                        left += size.Width;
                    }
                    // AlignXWith and AlignYWith replace one coordinate with the other control's.
                    // That control's rectangle is from this pass only if it has a higher index;
                    // otherwise it is from the previous paint.
                    if (c.AlignXWith != null)
                    {
                        c.ClientRectangle = new Rectangle(c.AlignXWith.ClientRectangle.X,
                                                          c.ClientRectangle.Y,
                                                          c.ClientRectangle.Width,
                                                          c.ClientRectangle.Height);
                    }
                    if (c.AlignYWith != null)
                    {
                        c.ClientRectangle = new Rectangle(c.ClientRectangle.X,
                                                          c.AlignYWith.ClientRectangle.Y,
                                                          c.ClientRectangle.Width,
                                                          c.ClientRectangle.Height);
                    }
                    // Each control paints itself only after its rectangle is final.
                    c.OnPaint(g);
                }
            }
            #endregion
        }

        /// <summary>
        /// Renders the node childs
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="node">Parent node</param>
        /// <returns>Total space of childs in px. (Height)</returns>
        public virtual int RenderChilds(Graphics g, CustomTreeNode node)
        {
            // Returns 0 for hidden nodes. Otherwise it returns the vertical space used by all
            // children plus the top padding.
            if (!node.Visible) return 0;

            int firstTop = node.FirstChildTopPadding;

            int totalSpace = 0;

            //Add one row height padding
            if (node.Parent != null) firstTop += node.ClientRectangle.Height;

            int top = node.ClientRectangle.Y + firstTop;
            int left = node.ClientRectangle.X + node.ChildItemXShift;

            // The width is measured from the child's left to the node's right edge, not from the
            // node's own width. This keeps the right edge fixed while the indent grows with depth.
            int width = node.ClientRectangle.Right - left;

            for (int i = 0; i < node.ChildNodes.Count; ++i)
            {
                CustomTreeNode child = node.ChildNodes[i];
                // Spacing and direction settings are copied from the parent on every paint, so
                // changing them on an upper node cascades down the tree.
                child.Parent = node;
                child.Owner = node.Owner;
                //Set rendering styles from parent node
                child.ChildItemXShift = node.ChildItemXShift;
                child.ChildSpacing = node.ChildSpacing;
                child.ImageTextSpacing = node.ImageTextSpacing;
                child.ExpandHandleWidth = node.ExpandHandleWidth;
                child.Padding = node.Padding;
                child.FirstChildTopPadding = node.FirstChildTopPadding;

                child.IsRightToLeft = node.IsRightToLeft;

                Size childSize = child.MeasureSize(g);
                // Children get the parent-derived left and width, with their own measured height.
                child.ClientRectangle = new Rectangle(left, top, width, childSize.Height);

                RenderSingleChild(g, child);

                // Advances by child.Height as it stands after painting, not by childSize.Height.
                totalSpace += child.Height + node.ChildSpacing;
                top += child.Height + node.ChildSpacing;
            }
            // The top padding is added once more at the end. Example: two children of height 20
            // with spacing 2 and padding 2 give 22 + 22 + 2 = 46.
            totalSpace += node.FirstChildTopPadding;
            return totalSpace;
        }

        /// <summary>
        /// Runs the same stacking as RenderChilds without painting, and without setting Parent,
        /// Owner or IsRightToLeft, to return the same total height.
        /// </summary>
        public virtual int MeasureFullRect(Graphics g, CustomTreeNode node)
        {
            if (!node.Visible) return 0;

            int firstTop = node.FirstChildTopPadding;

            int totalSpace = 0;

            //Add one row height padding
            if (node.Parent != null) firstTop += node.ClientRectangle.Height;

            int top = node.ClientRectangle.Y + firstTop;
            int left = node.ClientRectangle.X + node.ChildItemXShift;

            int width = node.ClientRectangle.Right - left;

            for (int i = 0; i < node.ChildNodes.Count; ++i)
            {
                CustomTreeNode child = node.ChildNodes[i];
                //Set rendering styles from parent node
                child.ChildItemXShift = node.ChildItemXShift;
                child.ChildSpacing = node.ChildSpacing;
                child.ImageTextSpacing = node.ImageTextSpacing;
                child.ExpandHandleWidth = node.ExpandHandleWidth;
                child.Padding = node.Padding;
                child.FirstChildTopPadding = node.FirstChildTopPadding;

                Size childSize = child.MeasureSize(g);
                child.ClientRectangle = new Rectangle(left, top, width, childSize.Height);

                totalSpace += child.Height + node.ChildSpacing;
                top += child.Height + node.ChildSpacing;
            }
            totalSpace += node.FirstChildTopPadding;
            return totalSpace;
        }

        /// <summary>
        /// Invokes renderation of the given node. This method exists for extendability purpose.
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="child">Child node</param>
        protected virtual void RenderSingleChild(Graphics g, CustomTreeNode child)
        {
            // Override point for subclasses that change how each child row is painted.
            child.OnPaint(g);
        }

        #region Background&Border-Text painter

        protected virtual void DrawHoverBackground(Graphics g, CustomTreeNode node)
        {
            // Hover fills the whole row, including the handle strip, which the handle fill then
            // paints over.
            using (SolidBrush b = new SolidBrush(HoverBackColor))
                g.FillRectangle(b, node.ClientRectangle);
        }

        protected virtual void DrawHoverBorder(Graphics g, CustomTreeNode node)
        {
            // Unlike the other node borders, the hover border uses Graphics.DrawRectangle rather
            // than DrawingUtils.DrawActualRect.
            using (Pen p = new Pen(HoverBorderColor))
                g.DrawRectangle(p, Rectangle.Round(node.ClientRectangle));
        }

        protected virtual void DrawHoverExpandArea(Graphics g, CustomTreeNode node)
        {
            using (SolidBrush b = new SolidBrush(HoverHandleColor))
                g.FillRectangle(b, node.ExpandRegionRect);
        }

        protected virtual void DrawHoverText(Graphics g, CustomTreeNode node, Rectangle rect, StringFormat format)
        {
            // Rows with children use the renderer Font. Leaves use node.Font, falling back to
            // ChildFont, and lose StarImageWidth from their width when HasStar.
            bool hasChild = node.ChildNodes.Count > 0;

            // The text goes through this TextUtils call with true for every node, whatever
            // IsRightToLeft is.
            string nodeText = TextUtils.InforceRightToLeftDirectionForArarbicString(true, node.Text);
            if (hasChild)
            {
                using (SolidBrush b = new SolidBrush(HoverForeColor))
                    g.DrawString(nodeText, Font, b, rect, format);
            }
            else
            {
                using (SolidBrush b = new SolidBrush(HoverForeColor))
                    g.DrawString(nodeText, (node.Font ?? ChildFont(node.isCompact)), b, new RectangleF(rect.X, rect.Y, rect.Width - (node.HasStar ? node.StarImageWidth : 0), rect.Height), format);
            }
        }

        /// <summary>
        /// Rows with children pick the Expanded or Collapsed background; leaves use BackColor.
        /// </summary>
        protected virtual void DrawIdleBackground(Graphics g, CustomTreeNode node)
        {
            bool hasChild = node.ChildNodes.Count > 0;
            Color color = BackColor;
            if (hasChild)
                color = node.IsExpanded ? ExpandedBackColor : CollapsedBackColor;

            using (SolidBrush b = new SolidBrush(color))
                g.FillRectangle(b, node.ClientRectangle);
        }

        protected virtual void DrawIdleBorder(Graphics g, CustomTreeNode node)
        {
            bool hasChild = node.ChildNodes.Count > 0;
            Color color = BorderColor;
            if (hasChild)
                color = node.IsExpanded ? ExpandedBorderColor : CollapsedBorderColor;

            using (Pen p = new Pen(color))
                DrawingUtils.DrawActualRect(g, node.ClientRectangle, p);
        }

        /// <summary>
        /// Leaves would use HandleColor here, but DrawExpandArea returns before reaching this
        /// method for leaves.
        /// </summary>
        protected virtual void DrawIdleExpandArea(Graphics g, CustomTreeNode node)
        {
            bool hasChild = node.ChildNodes.Count > 0;
            Color color = HandleColor;
            if (hasChild)
                color = node.IsExpanded ? ExpandedHandleColor : CollapsedHandleColor;

            using (SolidBrush b = new SolidBrush(color))
                g.FillRectangle(b, node.ExpandRegionRect);
        }

        /// <summary>
        /// Leaves keep ForeColor; rows with children switch to the Expanded or Collapsed fore color
        /// and the renderer Font.
        /// </summary>
        protected virtual void DrawIdleText(Graphics g, CustomTreeNode node, Rectangle rect, StringFormat format)
        {
            bool hasChild = node.ChildNodes.Count > 0;
            Color color = ForeColor;
            string nodeText = TextUtils.InforceRightToLeftDirectionForArarbicString(true, node.Text);
            if (hasChild)
            {
                color = node.IsExpanded ? ExpandedForeColor : CollapsedForeColor;
                using (SolidBrush b = new SolidBrush(color))
                    g.DrawString(nodeText, Font, b, rect, format);
            }
            else
            {
                using (SolidBrush b = new SolidBrush(color))
                    g.DrawString(nodeText, (node.Font ?? ChildFont(node.isCompact)), b, new RectangleF(rect.X, rect.Y, rect.Width - (node.HasStar ? node.StarImageWidth : 0), rect.Height), format);
            }
        }

        protected virtual void DrawSelectedBackground(Graphics g, CustomTreeNode node)
        {
            using (SolidBrush b = new SolidBrush(SelectedBackColor))
                g.FillRectangle(b, node.ClientRectangle);
        }

        protected virtual void DrawSelectedBorder(Graphics g, CustomTreeNode node)
        {
            using (Pen p = new Pen(SelectedBorderColor))
                DrawingUtils.DrawActualRect(g, node.ClientRectangle, p);
        }

        /// <summary>
        /// A focused row gets the same border as a selected one.
        /// </summary>
        protected virtual void DrawFocusedBorder(Graphics g, CustomTreeNode node)
        {
            DrawSelectedBorder(g, node);
        }

        protected virtual void DrawExpandArea(Graphics g, CustomTreeNode node)
        {
            // Leaves get no handle paint. Otherwise the precedence is selected, then pointer over
            // the strip, then idle. Hovering elsewhere on the row does not change the handle
            // color.
            if (node.ChildNodes.Count == 0) return;
            if (node.Selected)
                DrawSelectedExpandArea(g, node);
            else if (node.IsOverExpandRegion)
                DrawHoverExpandArea(g, node);
            else
                DrawIdleExpandArea(g, node);
        }

        protected virtual void DrawSelectedExpandArea(Graphics g, CustomTreeNode node)
        {
            using (SolidBrush b = new SolidBrush(SelectedHandleColor))
                g.FillRectangle(b, node.ExpandRegionRect);
        }

        /// <summary>
        /// Unlike hover and idle text, selected leaf text is not shortened by StarImageWidth.
        /// </summary>
        protected virtual void DrawSelectedText(Graphics g, CustomTreeNode node, Rectangle rect, StringFormat format)
        {
            bool hasChild = node.ChildNodes.Count > 0;
            string nodeText = TextUtils.InforceRightToLeftDirectionForArarbicString(true, node.Text);
            if (hasChild)
            {
                using (SolidBrush b = new SolidBrush(SelectedForeColor))
                    g.DrawString(nodeText, Font, b, rect, format);
            }
            else
            {
                using (SolidBrush b = new SolidBrush(SelectedForeColor))
                    g.DrawString(nodeText, (node.Font ?? ChildFont(node.isCompact)), b, new RectangleF(rect.X, rect.Y, rect.Width, rect.Height), format);
            }
        }
        #endregion
        #region Control Painter

        protected virtual void DrawControlHoverBackground(Graphics g, CustomTreeNodeControl node)
        {
            // The smoothing change is not restored here, so it stays in effect on g for the
            // drawing that follows.
            g.SmoothingMode = SmoothingMode.None;
            using (SolidBrush b = new SolidBrush(ControlHoverBackColor))
                DrawingUtils.FillActualRect(g, node.ClientRectangle, b);
        }

        protected virtual void DrawControlHoverBorder(Graphics g, CustomTreeNodeControl node)
        {
            using (Pen p = new Pen(ControlHoverBorderColor))
                DrawingUtils.DrawActualRect(g, node.ClientRectangle, p);
        }

        protected virtual void DrawControlHoverText(Graphics g, CustomTreeNodeControl node, Rectangle rect, StringFormat format)
        {
            // Control text uses the control's own Font when set, otherwise the renderer Font.
            using (SolidBrush b = new SolidBrush(ControlHoverForeColor))
                g.DrawString(TextUtils.InforceRightToLeftDirectionForArarbicString(true, node.Text), (node.Font ?? Font), b, rect, format);
        }

        protected virtual void DrawControlIdleBackground(Graphics g, CustomTreeNodeControl node)
        {
            using (SolidBrush b = new SolidBrush(ControlBackColor))
                DrawingUtils.FillActualRect(g, node.ClientRectangle, b);
        }

        protected virtual void DrawControlIdleBorder(Graphics g, CustomTreeNodeControl node)
        {
            using (Pen p = new Pen(ControlBorderColor))
                DrawingUtils.DrawActualRect(g, node.ClientRectangle, p);
        }

        protected virtual void DrawControlIdleText(Graphics g, CustomTreeNodeControl node, Rectangle rect, StringFormat format)
        {
            // With ColorTextFromParent set, the color follows the parent row: ExpandedForeColor
            // when expanded, CollapsedForeColor otherwise. node.Parent must then be non-null;
            // RenderControls assigns it before painting. Without the flag, ControlBorderColor is
            // used.
            using (SolidBrush b = new SolidBrush(ColorTextFromParent ? (node.Parent.IsExpanded ? ExpandedForeColor : CollapsedForeColor) : ControlBorderColor))
                g.DrawString(TextUtils.InforceRightToLeftDirectionForArarbicString(true, node.Text), (node.Font ?? Font), b, new RectangleF(rect.X, rect.Y, rect.Width, rect.Height), format);
        }

        protected virtual void DrawControlCheckedBackground(Graphics g, CustomTreeNodeControl node)
        {
            using (SolidBrush b = new SolidBrush(ControlCheckedBackColor))
                DrawingUtils.FillActualRect(g, node.ClientRectangle, b);
        }

        protected virtual void DrawControlCheckedBorder(Graphics g, CustomTreeNodeControl node)
        {
            using (Pen p = new Pen(ControlCheckedBorderColor))
                DrawingUtils.DrawActualRect(g, node.ClientRectangle, p);
        }

        protected virtual void DrawControlCheckedText(Graphics g, CustomTreeNodeControl node, Rectangle rect, StringFormat format)
        {
            // Checked text with ColorTextFromParent falls back to ForeColor for a collapsed
            // parent. Without the flag it uses ControlCheckedForeColor.
            using (SolidBrush b = new SolidBrush(ColorTextFromParent ? (node.Parent.IsExpanded ? ExpandedForeColor : ForeColor) : ControlCheckedForeColor))
                g.DrawString(TextUtils.InforceRightToLeftDirectionForArarbicString(true, node.Text), (node.Font ?? Font), b, new RectangleF(rect.X, rect.Y, rect.Width, rect.Height), format);
        }
        #endregion
        #endregion
    }
}
