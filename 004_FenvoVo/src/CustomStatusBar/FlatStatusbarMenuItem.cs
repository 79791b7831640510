/*
 * Adapts the auto-hide toolbar item so it can sit in the custom status bar. It adds gravity
 * resolution and measures through the base class's drawable menu. It also raises a hook on every
 * mouse release before the base class handles it. Its hover border and back colors are taken from
 * the current theme when it is built.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Common;
using FenvoVo.AutoHideToolbar;
using ObtaRia;

namespace FenvoVo.CustomStatusBar
{
    public class FlatStatusbarMenuItem : FlatAutoHideToolbarItem, IStatusBarItem
    {
        private Gravity gravity;
        public FlatStatusbarMenuItem() :
            base()
        {
            InitializeComponent();
            MouseHoverBorderColor = Main.CurrentTheme.MainMenu_Toolbar_StatusbarItem_BorderColor;
            MouseHoverBackColor = Main.CurrentTheme.MainMenu_Toolbar_StatusbarItem_BackColor1;
        }

        public EventHandler OnItemContextMenuOpening;

        #region IStatusBarItem Members

        /// <summary>
        /// Inherited resolves to Right under right-to-left and to Left otherwise, and it is checked
        /// on every read.
        /// </summary>
        public Gravity Gravity
        {
            get
            {
                if (gravity == Gravity.Inherited)
                {
                    if (IsRightToLeft)
                        return Gravity.Right;
                    else
                        return Gravity.Left;
                }
                else
                    return gravity;
            }
            set { gravity = value; }
        }

        /// <summary>
        /// populateDrawableMenu refreshes the inherited drawable so that MenuDrawer measures
        /// current values.
        /// </summary>
        SizeF IStatusBarItem.MeasureSize()
        {
            populateDrawableMenu();
            return MenuDrawer.MeasureSize(_DrawableMenu);
        }
        #endregion

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // This is raised for any mouse button with a null sender and null args, before the
            // base class handles the release, so handlers must not rely on either argument.
            if (OnItemContextMenuOpening != null)
                OnItemContextMenuOpening(null, null);
            base.OnMouseUp(e);
        }

        #region Form Designer Generated Codes

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
