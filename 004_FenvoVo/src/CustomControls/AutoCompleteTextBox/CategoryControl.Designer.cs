using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.ToolTips;
using ObtaRia;

namespace FenvoVo.CustomControls.AutoCompleteTextBox
{
    public class CategoryControl : UserControl
    {
        public delegate void CategoryCheckedEventHandler(bool checkedState, CategoryInfo curCategory);

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        public event CategoryCheckedEventHandler CategoryChecked;

        private Color hoverBackColor;
        private CategoryInfo categoryInfo;
        private CustomCheckBox chkCategory;
        private bool isHover;

        public bool Checked
        {
            get { return chkCategory.Checked; }
            set { chkCategory.Checked = value; }
        }

        public Color HoverBackColor
        {
            get { return hoverBackColor; }
            set { hoverBackColor = value; }
        }

        public CategoryControl(CategoryInfo categoryInfo)
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            this.categoryInfo = categoryInfo;
            BackColor = Color.Transparent;
            HoverBackColor = ObtaRia.Main.CurrentTheme.Company_HoverColor;

            InitializeComponent();

            InitDesigner();

            //Events
            MouseEnter += CategoryControl_MouseEnter;
            MouseLeave += CategoryControl_MouseLeave;

            Paint += CategoryControl_Paint;
            SizeChanged += CategoryControl_SizeChanged;

        }

        private void InitDesigner()
        {
            chkCategory = new CustomCheckBox();

            this.SuspendLayout();

            chkCategory.BackColor = Color.Transparent;
            chkCategory.Location = new Point(10, 2);
            chkCategory.Size = new Size(this.Width - 20, 23);
            chkCategory.Text = categoryInfo.Name;
            chkCategory.NonResizableFont = true;

            chkCategory.MouseEnter += CategoryControl_MouseEnter;
            chkCategory.MouseLeave += CategoryControl_MouseLeave;
            chkCategory.Click += ChkCategory_Click;

            this.Controls.Add(chkCategory);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void ChkCategory_Click(object sender, EventArgs e)
        {
            if (CategoryChecked != null)
            {
                CategoryChecked(chkCategory.Checked, categoryInfo);
            }
        }

        private void CategoryControl_SizeChanged(object sender, EventArgs e)
        {
            chkCategory.Left = 10;
            chkCategory.Width = this.Width - 20;
            if (GlobalFlags.IsArabic)
            {
                chkCategory.Left = this.Width - chkCategory.Width - chkCategory.Left;
            }
        }

        private void CategoryControl_MouseLeave(object sender, EventArgs e)
        {
            isHover = false;
            Invalidate();
        }

        private void CategoryControl_MouseEnter(object sender, EventArgs e)
        {
            isHover = true;
            Invalidate();
        }

        private void CategoryControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                using (SolidBrush brush = new SolidBrush(isHover ? HoverBackColor : BackColor))
                {
                    e.Graphics.FillRectangle(brush, this.ClientRectangle);
                }
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(100, 25);
        }
    }
}
