namespace TickerChartLive.Views.Controls.ApplicationSettings
{
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using EvteRio.Windows.iGridLib;
    using EvteRio.Windows.iGridLib.Collections;
    using EvteRio.Windows.iGridLib.ControlPaint;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.CustomButton;
    using FenvoVo.CustomControls.CustomGridControl;
    using FenvoVo.Forms.MessageBox.Service;
    using TickerChartLive;
    using TickerChartLive.Services.TextTranslation;
    using Common;
    using Common.ServerLogger;
    using TickerChartLive_Properties;
    using ObtaRia;

    [DesignerGenerated]
    public class ApplicationGridColorsColumnColorsControl : UserControl
    {
        private Container components;
        private clsApplicationProperties_GridColors mProperties;
        internal CustomLabel lblDefaultColors;
        internal CustomLabel lblUpColor;
        internal CustomLabel lblDownColor;
        internal CustomLabel lblPriceColors;
        internal CustomVerticalSeparator vsepDefaultColorsStart;
        internal CustomColorPicker clrDefaultBackColor1;
        internal CustomColorPicker clrDefaultBackColor2;
        internal CustomColorPicker clrDefaultFontColor;
        internal CustomColorPicker clrUpBackColor2;
        internal CustomColorPicker clrUpBackColor1;
        internal CustomColorPicker clrUpFontColor;
        internal CustomVerticalSeparator vsepUpColorsStart;
        internal CustomColorPicker clrDownBackColor1;
        internal CustomColorPicker clrDownBackColor2;
        internal CustomColorPicker clrDownFontColor;
        internal CustomVerticalSeparator vsepDownColorsStart;
        internal CustomColorPicker clrPriceBackColor1;
        internal CustomColorPicker clrPriceBackColor2;
        internal CustomColorPicker clrPriceFontColor;
        internal CustomVerticalSeparator vsepPriceColorsStart;
        internal CustomVerticalSeparator vseqp;
        internal CustomGrid gridColors;
        internal CustomButton btnRestoreDefaults;
        internal CustomHelpButton btnHelp;

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (this.components != null))
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ApplicationGridColorsColumnColorsControl";
            this.Size = new Size(0x1a9, 400);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public ApplicationGridColorsColumnColorsControl(clsApplicationProperties_GridColors Properties)
        {
            if (GlobalFlags.IsArabic)
            {
                this.AutoScaleMode = AutoScaleMode.None;
            }
            this.InitializeComponent();
            this.InitDesigner();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.mProperties = Properties;
            SetControlsDirection();
            SetControlsText();
            this.setControlsProperties();
            UpdateLayout();
            SetProperties(this.mProperties);
        }

        private void InitDesigner()
        {
            try
            {
                this.btnRestoreDefaults = new CustomButton();
                btnRestoreDefaults.Click += new EventHandler(this.btnRestoreDefaults_Click);
                this.gridColors = new CustomGrid();
                this.vseqp = new CustomVerticalSeparator();
                this.clrPriceFontColor = new CustomColorPicker();
                this.clrPriceFontColor.ColorChanged += new EventHandler(this.clrPriceFontColor_ColorChanged);
                this.clrPriceBackColor2 = new CustomColorPicker();
                this.clrPriceBackColor2.ColorChanged += new EventHandler(this.clrPriceBackColor2_ColorChanged);
                this.clrPriceBackColor1 = new CustomColorPicker();
                this.clrPriceBackColor1.ColorChanged += new EventHandler(this.clrPriceBackColor1_ColorChanged);
                this.vsepPriceColorsStart = new CustomVerticalSeparator();
                this.clrDownFontColor = new CustomColorPicker();
                this.clrDownFontColor.ColorChanged += new EventHandler(this.clrDownFontColor_ColorChanged);
                this.clrDownBackColor2 = new CustomColorPicker();
                this.clrDownBackColor2.ColorChanged += new EventHandler(this.clrDownBackColor2_ColorChanged);
                this.clrDownBackColor1 = new CustomColorPicker();
                this.clrDownBackColor1.ColorChanged += new EventHandler(this.clrDownBackColor1_ColorChanged);
                this.vsepDownColorsStart = new CustomVerticalSeparator();
                this.clrUpFontColor = new CustomColorPicker();
                this.clrUpFontColor.ColorChanged += new EventHandler(this.clrUpFontColor_ColorChanged);
                this.clrUpBackColor2 = new CustomColorPicker();
                this.clrUpBackColor2.ColorChanged += new EventHandler(this.clrUpBackColor2_ColorChanged);
                this.clrUpBackColor1 = new CustomColorPicker();
                this.clrUpBackColor1.ColorChanged += new EventHandler(this.clrUpBackColor1_ColorChanged);
                this.vsepUpColorsStart = new CustomVerticalSeparator();
                this.clrDefaultFontColor = new CustomColorPicker();
                this.clrDefaultFontColor.ColorChanged += new EventHandler(this.clrDefaultFontColor_ColorChanged);
                this.clrDefaultBackColor2 = new CustomColorPicker();
                this.clrDefaultBackColor2.ColorChanged += new EventHandler(this.clrDefaultBackColor2_ColorChanged);
                this.clrDefaultBackColor1 = new CustomColorPicker();
                this.clrDefaultBackColor1.ColorChanged += new EventHandler(this.clrDefaultBackColor1_ColorChanged);
                this.vsepDefaultColorsStart = new CustomVerticalSeparator();
                this.lblPriceColors = new CustomLabel();
                this.lblDownColor = new CustomLabel();
                this.lblUpColor = new CustomLabel();
                this.lblDefaultColors = new CustomLabel();
                this.btnHelp = new CustomHelpButton(Common.VideoTutorialID.GridColors);
                this.gridColors.BeginInit();
                this.SuspendLayout();
                this.btnRestoreDefaults.Location = new Point(0xd7, 0x177);
                this.btnRestoreDefaults.Name = "btnRestoreDefaults";
                this.btnRestoreDefaults.Size = new Size(190, 0x16);
                this.btnRestoreDefaults.TabIndex = 0x16;
                this.btnRestoreDefaults.NonResizableFont = true;
                this.gridColors.BorderStyle = (iGBorderStyle)3;
                this.gridColors.BorderColor = Main.CurrentTheme.Grid_BorderColor;
                this.gridColors.VerticalGridlinesColor = Main.CurrentTheme.Grid_Gridlines_Vertical_Color;
                this.gridColors.HorizontalGridlinesColor = Main.CurrentTheme.Grid_Gridlines_Horizontal_Color;
                this.gridColors.GridLines.ExtendMode = (iGGridLinesMode)3;
                this.gridColors.Header.Appearance = (iGControlPaintAppearance)1;
                this.gridColors.Header.DrawSystem = false;
                this.gridColors.HotTracking = false;
                this.gridColors.LayoutObject.Flags = (iGLayoutFlags)0x72;
                this.gridColors.Location = new Point(0x6e, 0x85);
                this.gridColors.Name = "gridColors";
                this.gridColors.PageCapacity = 300;
                this.gridColors.RowHeader.Appearance = (iGControlPaintAppearance)1;
                this.gridColors.RowHeader.DrawSystem = false;
                this.gridColors.RowHeader.Visible = true;
                this.gridColors.RowHeader.Width = 0x25;
                this.gridColors.ScrollBarSettings.Appearance = (iGControlPaintAppearance)1;
                this.gridColors.ScrollBarSettings.UseXPStyles = false;
                this.gridColors.SelCellsForeColor = Color.Empty;
                this.gridColors.SelCellsForeColorNoFocus = Color.Empty;
                this.gridColors.SelectionMode = iGSelectionMode.MultiExtended;
                this.gridColors.ShowHorizontalGridlines = false;
                this.gridColors.ShowVerticalGridlines = true;
                this.gridColors.SingleClickEdit = true;
                this.gridColors.Size = new Size(0x108, 150);
                this.gridColors.TabIndex = 0x15;
                this.gridColors.TreeCol = null;
                this.gridColors.NonResizableFont = true;
                this.vseqp.Location = new Point(0x175, 40);
                this.vseqp.Name = "vseqp";
                this.vseqp.Size = new Size(1, 0x4e);
                this.vseqp.TabIndex = 20;
                this.clrPriceFontColor.Color = Color.White;
                this.clrPriceFontColor.Image = null;
                this.clrPriceFontColor.Location = new Point(0x13c, 0x5c);
                this.clrPriceFontColor.MouseOverImage = null;
                this.clrPriceFontColor.Name = "clrPriceFontColor";
                this.clrPriceFontColor.Size = new Size(0x35, 0x13);
                this.clrPriceFontColor.TabIndex = 0x13;
                this.clrPriceBackColor2.Color = Color.White;
                this.clrPriceBackColor2.Image = null;
                this.clrPriceBackColor2.Location = new Point(0x13c, 0x43);
                this.clrPriceBackColor2.MouseOverImage = null;
                this.clrPriceBackColor2.Name = "clrPriceBackColor2";
                this.clrPriceBackColor2.Size = new Size(0x35, 0x13);
                this.clrPriceBackColor2.TabIndex = 0x12;
                this.clrPriceBackColor1.Color = Color.White;
                this.clrPriceBackColor1.Image = null;
                this.clrPriceBackColor1.Location = new Point(0x13c, 0x2a);
                this.clrPriceBackColor1.MouseOverImage = null;
                this.clrPriceBackColor1.Name = "clrPriceBackColor1";
                this.clrPriceBackColor1.Size = new Size(0x35, 0x13);
                this.clrPriceBackColor1.TabIndex = 0x11;
                this.vsepPriceColorsStart.Location = new Point(0x135, 40);
                this.vsepPriceColorsStart.Name = "vsepPriceColorsStart";
                this.vsepPriceColorsStart.Size = new Size(1, 0x4e);
                this.vsepPriceColorsStart.TabIndex = 0x10;
                this.clrDownFontColor.Color = Color.White;
                this.clrDownFontColor.Image = null;
                this.clrDownFontColor.Location = new Point(250, 0x5d);
                this.clrDownFontColor.MouseOverImage = null;
                this.clrDownFontColor.Name = "clrDownFontColor";
                this.clrDownFontColor.Size = new Size(0x35, 0x13);
                this.clrDownFontColor.TabIndex = 15;
                this.clrDownBackColor2.Color = Color.White;
                this.clrDownBackColor2.Image = null;
                this.clrDownBackColor2.Location = new Point(250, 0x44);
                this.clrDownBackColor2.MouseOverImage = null;
                this.clrDownBackColor2.Name = "clrDownBackColor2";
                this.clrDownBackColor2.Size = new Size(0x35, 0x13);
                this.clrDownBackColor2.TabIndex = 14;
                this.clrDownBackColor1.Color = Color.White;
                this.clrDownBackColor1.Image = null;
                this.clrDownBackColor1.Location = new Point(250, 0x2b);
                this.clrDownBackColor1.MouseOverImage = null;
                this.clrDownBackColor1.Name = "clrDownBackColor1";
                this.clrDownBackColor1.Size = new Size(0x35, 0x13);
                this.clrDownBackColor1.TabIndex = 13;
                this.vsepDownColorsStart.Location = new Point(0xf3, 40);
                this.vsepDownColorsStart.Name = "vsepDownColorsStart";
                this.vsepDownColorsStart.Size = new Size(1, 0x4e);
                this.vsepDownColorsStart.TabIndex = 12;
                this.clrUpFontColor.Color = Color.White;
                this.clrUpFontColor.Image = null;
                this.clrUpFontColor.Location = new Point(0xb8, 0x5c);
                this.clrUpFontColor.MouseOverImage = null;
                this.clrUpFontColor.Name = "clrUpFontColor";
                this.clrUpFontColor.Size = new Size(0x35, 0x13);
                this.clrUpFontColor.TabIndex = 11;
                this.clrUpBackColor2.Color = Color.White;
                this.clrUpBackColor2.Image = null;
                this.clrUpBackColor2.Location = new Point(0xb8, 0x43);
                this.clrUpBackColor2.MouseOverImage = null;
                this.clrUpBackColor2.Name = "clrUpBackColor2";
                this.clrUpBackColor2.Size = new Size(0x35, 0x13);
                this.clrUpBackColor2.TabIndex = 10;
                this.clrUpBackColor1.Color = Color.White;
                this.clrUpBackColor1.Image = null;
                this.clrUpBackColor1.Location = new Point(0xb8, 0x2a);
                this.clrUpBackColor1.MouseOverImage = null;
                this.clrUpBackColor1.Name = "clrUpBackColor1";
                this.clrUpBackColor1.Size = new Size(0x35, 0x13);
                this.clrUpBackColor1.TabIndex = 9;
                this.vsepUpColorsStart.Location = new Point(0xb1, 40);
                this.vsepUpColorsStart.Name = "vsepUpColorsStart";
                this.vsepUpColorsStart.Size = new Size(1, 0x4e);
                this.vsepUpColorsStart.TabIndex = 8;
                this.clrDefaultFontColor.Color = Color.White;
                this.clrDefaultFontColor.Image = null;
                this.clrDefaultFontColor.Location = new Point(0x75, 0x5c);
                this.clrDefaultFontColor.MouseOverImage = null;
                this.clrDefaultFontColor.Name = "clrDefaultFontColor";
                this.clrDefaultFontColor.Size = new Size(0x35, 0x13);
                this.clrDefaultFontColor.TabIndex = 7;
                this.clrDefaultBackColor2.Color = Color.White;
                this.clrDefaultBackColor2.Image = null;
                this.clrDefaultBackColor2.Location = new Point(0x75, 0x43);
                this.clrDefaultBackColor2.MouseOverImage = null;
                this.clrDefaultBackColor2.Name = "clrDefaultBackColor2";
                this.clrDefaultBackColor2.Size = new Size(0x35, 0x13);
                this.clrDefaultBackColor2.TabIndex = 6;
                this.clrDefaultBackColor1.Color = Color.White;
                this.clrDefaultBackColor1.Image = null;
                this.clrDefaultBackColor1.Location = new Point(0x76, 0x2a);
                this.clrDefaultBackColor1.MouseOverImage = null;
                this.clrDefaultBackColor1.Name = "clrDefaultBackColor1";
                this.clrDefaultBackColor1.Size = new Size(0x35, 0x13);
                this.clrDefaultBackColor1.TabIndex = 5;
                this.vsepDefaultColorsStart.Location = new Point(110, 40);
                this.vsepDefaultColorsStart.Name = "vsepDefaultColorsStart";
                this.vsepDefaultColorsStart.Size = new Size(1, 0x4e);
                this.vsepDefaultColorsStart.TabIndex = 4;
                this.lblPriceColors.AutoSize = true;
                this.lblPriceColors.BackColor = Color.Transparent;
                this.lblPriceColors.Location = new Point(0x13, 0x5d);
                this.lblPriceColors.Name = "lblPriceColors";
                this.lblPriceColors.Size = new Size(0x45, 0x12);
                this.lblPriceColors.TabIndex = 3;
                this.lblPriceColors.Text = "Price Column";
                this.lblPriceColors.NonResizableFont = true;
                this.lblDownColor.AutoSize = true;
                this.lblDownColor.BackColor = Color.Transparent;
                this.lblDownColor.Location = new Point(0x13, 0x44);
                this.lblDownColor.Name = "lblDownColor";
                this.lblDownColor.Size = new Size(0x55, 0x12);
                this.lblDownColor.TabIndex = 2;
                this.lblDownColor.Text = "Down Trend";
                this.lblDownColor.NonResizableFont = true;
                this.lblUpColor.AutoSize = true;
                this.lblUpColor.BackColor = Color.Transparent;
                this.lblUpColor.Location = new Point(0x13, 0x2b);
                this.lblUpColor.Name = "lblUpColor";
                this.lblUpColor.Size = new Size(0x55, 0x12);
                this.lblUpColor.TabIndex = 1;
                this.lblUpColor.Text = "Up Trend";
                this.lblUpColor.NonResizableFont = true;
                this.lblDefaultColors.AutoSize = true;
                this.lblDefaultColors.BackColor = Color.Transparent;
                this.lblDefaultColors.Location = new Point(0x12, 2);
                this.lblDefaultColors.Name = "lblDefaultColors";
                this.lblDefaultColors.Size = new Size(0x6b, 0x13);
                this.lblDefaultColors.TabIndex = 0;
                this.lblDefaultColors.Text = "Default Colors";
                this.lblDefaultColors.NonResizableFont = true;
                this.btnHelp.BackColor = Color.Transparent;
                this.btnHelp.AutoSize = true;
                this.btnHelp.TabIndex = 6;
                if (GlobalFlags.IsArabic)
                {
                    this.btnHelp.Location = new Point(0x67, 3);
                }
                else
                {
                    this.btnHelp.Location = new Point(0x7b, 3);
                }
                this.btnHelp.Name = "btnHelp";
                base.Controls.Add(this.btnRestoreDefaults);
                base.Controls.Add(this.gridColors);
                base.Controls.Add(this.vseqp);
                base.Controls.Add(this.clrPriceFontColor);
                base.Controls.Add(this.clrPriceBackColor2);
                base.Controls.Add(this.clrPriceBackColor1);
                base.Controls.Add(this.vsepPriceColorsStart);
                base.Controls.Add(this.clrDownFontColor);
                base.Controls.Add(this.clrDownBackColor2);
                base.Controls.Add(this.clrDownBackColor1);
                base.Controls.Add(this.vsepDownColorsStart);
                base.Controls.Add(this.clrUpFontColor);
                base.Controls.Add(this.clrUpBackColor2);
                base.Controls.Add(this.clrUpBackColor1);
                base.Controls.Add(this.vsepUpColorsStart);
                base.Controls.Add(this.clrDefaultFontColor);
                base.Controls.Add(this.clrDefaultBackColor2);
                base.Controls.Add(this.clrDefaultBackColor1);
                base.Controls.Add(this.vsepDefaultColorsStart);
                base.Controls.Add(this.lblPriceColors);
                base.Controls.Add(this.lblDownColor);
                base.Controls.Add(this.lblUpColor);
                base.Controls.Add(this.lblDefaultColors);
                base.Controls.Add(this.btnHelp);
                this.gridColors.EndInit();
                this.ResumeLayout(false);
                this.PerformLayout();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ServerLogger.Instance.LogError(ex, new object[0]);
                ProjectData.ClearProjectError();
            }
        }

        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    this.lblDefaultColors.RightToLeft = RightToLeft.Yes;
                    this.lblUpColor.RightToLeft = RightToLeft.Yes;
                    this.lblDownColor.RightToLeft = RightToLeft.Yes;
                    this.lblPriceColors.RightToLeft = RightToLeft.Yes;
                    this.gridColors.RightToLeft = RightToLeft.Yes;
                    this.btnRestoreDefaults.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ServerLogger.Instance.LogError(ex, new object[0]);
                ProjectData.ClearProjectError();
            }
        }

        private void SetControlsText()
        {
            try
            {
                this.lblDefaultColors.Text = TcTextTranslation.ArabizingFormText("Default Colors", 0x17);
                this.lblUpColor.Text = TcTextTranslation.ArabizingFormText("Up Trend", 0x18);
                this.lblDownColor.Text = TcTextTranslation.ArabizingFormText("Down Trend", 0x19);
                this.lblPriceColors.Text = TcTextTranslation.ArabizingFormText("Price Column", 0x1a);
                this.btnRestoreDefaults.Text = TcTextTranslation.ArabizingFormText("Restore Defaults", 0x1b);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ServerLogger.Instance.LogError(ex, new object[0]);
                ProjectData.ClearProjectError();
            }
        }

        private void setControlsProperties()
        {
            try
            {
                this.gridColors.Header.AllowPress = false;
                this.gridColors.RowHeader.Visible = false;
                this.gridColors.Cols.Count = 4;
                this.gridColors.Cols[0].Key = "Property";
                this.gridColors.Cols[0].Text = TcTextTranslation.ArabizingFormText("Item Names", 0x1c);
                this.gridColors.Cols[0].Width = 0x42;
                this.gridColors.Cols[0].ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
                this.gridColors.Cols[0].CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                this.gridColors.Cols[0].CellStyle.ReadOnly = iGBool.False;
                this.gridColors.Cols[0].CellStyle.Selectable = iGBool.True;
                this.gridColors.Cols[0].SortType = iGSortType.None;
                this.gridColors.Cols[0].AllowSizing = false;
                this.gridColors.Cols[0].AllowMoving = false;
                this.gridColors.Cols[0].ColHdrStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
                this.gridColors.Cols[1].Key = "Color1";
                this.gridColors.Cols[1].Text = TcTextTranslation.ArabizingFormText("1st Color", 0x1d);
                this.gridColors.Cols[1].Width = 0x42;
                this.gridColors.Cols[1].ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
                this.gridColors.Cols[1].CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
                this.gridColors.Cols[1].CellStyle.ReadOnly = iGBool.False;
                this.gridColors.Cols[1].CellStyle.Selectable = iGBool.True;
                this.gridColors.Cols[1].SortType = iGSortType.None;
                this.gridColors.Cols[1].AllowSizing = false;
                this.gridColors.Cols[1].AllowMoving = false;
                this.gridColors.Cols[1].ColHdrStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
                this.gridColors.Cols[2].Key = "Color2";
                this.gridColors.Cols[2].Text = TcTextTranslation.ArabizingFormText("2nd Color", 30);
                this.gridColors.Cols[2].Width = 0x42;
                this.gridColors.Cols[2].ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
                this.gridColors.Cols[2].CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
                this.gridColors.Cols[2].CellStyle.ReadOnly = iGBool.False;
                this.gridColors.Cols[2].CellStyle.Selectable = iGBool.True;
                this.gridColors.Cols[2].SortType = iGSortType.None;
                this.gridColors.Cols[2].AllowSizing = false;
                this.gridColors.Cols[2].AllowMoving = false;
                this.gridColors.Cols[2].ColHdrStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
                this.gridColors.Cols[3].Key = "FontColor";
                this.gridColors.Cols[3].Text = TcTextTranslation.ArabizingFormText("Font Color", 0x1f);
                this.gridColors.Cols[3].Width = 0x40;
                this.gridColors.Cols[3].ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
                this.gridColors.Cols[3].CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
                this.gridColors.Cols[3].CellStyle.ReadOnly = iGBool.False;
                this.gridColors.Cols[3].CellStyle.Selectable = iGBool.True;
                this.gridColors.Cols[3].SortType = iGSortType.None;
                this.gridColors.Cols[3].AllowSizing = false;
                this.gridColors.Cols[3].AllowMoving = false;
                this.gridColors.Cols[3].ColHdrStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
                this.gridColors.DefaultRow.Height = 0x15;
                this.gridColors.Rows.Count = 6;
                this.gridColors.Rows[0].Cells["Property"].Value = "Default Colors";
                this.gridColors.Rows[0].Cells["Color1"].Value = 0;
                this.gridColors.Rows[0].Cells["Color2"].Value = 0x15;
                this.gridColors.Rows[0].Cells["FontColor"].Value = 40;
                this.gridColors.Rows[1].Cells["Property"].Value = "Up Trend";
                this.gridColors.Rows[1].Cells["Color1"].Value = 0x2b;
                this.gridColors.Rows[1].Cells["Color2"].Value = 0x29;
                this.gridColors.Rows[1].Cells["FontColor"].Value = 0x3f;
                this.gridColors.Rows[2].Cells["Property"].Value = "Down Trend";
                this.gridColors.Rows[2].Cells["Color1"].Value = 0x42;
                this.gridColors.Rows[2].Cells["Color2"].Value = 0x42 + 0x542;
                this.gridColors.Rows[2].Cells["FontColor"].Value = 0x41;
                this.gridColors.Rows[3].Cells["Property"].Value = "Price Column";
                this.gridColors.Rows[3].Cells["Color1"].Value = 0x542;
                this.gridColors.Rows[3].Cells["Color2"].Value = 0x53b;
                this.gridColors.Rows[3].Cells["FontColor"].Value = 0x51e;
                this.gridColors.Rows[4].Cells["Property"].Value = "2";
                this.gridColors.Rows[4].Cells["Color1"].Value = 0x803;
                this.gridColors.Rows[4].Cells["Color2"].Value = 0x24;
                this.gridColors.Rows[4].Cells["FontColor"].Value = 0x28;
                this.gridColors.Rows[5].Cells["Property"].Value = "3";
                this.gridColors.Rows[5].Cells["Color1"].Value = 9;
                this.gridColors.Rows[5].Cells["Color2"].Value = 10;
                this.gridColors.Rows[5].Cells["FontColor"].Value = 0x2b;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ServerLogger.Instance.LogError(ex, new object[0]);
                ProjectData.ClearProjectError();
            }
        }

        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    this.lblDefaultColors.Location = new Point((this.Width - this.lblDefaultColors.Size.Width) - this.lblDefaultColors.Location.X, this.lblDefaultColors.Location.Y);
                    this.lblUpColor.Location = new Point((this.Width - this.lblUpColor.Size.Width) - this.lblUpColor.Location.X, this.lblUpColor.Location.Y);
                    this.lblDownColor.Location = new Point((this.Width - this.lblDownColor.Size.Width) - this.lblDownColor.Location.X, this.lblDownColor.Location.Y);
                    this.lblPriceColors.Location = new Point((this.Width - this.lblPriceColors.Size.Width) - this.lblPriceColors.Location.X, this.lblPriceColors.Location.Y);
                    this.vsepDefaultColorsStart.Location = new Point((this.Width - this.vsepDefaultColorsStart.Size.Width) - this.vsepDefaultColorsStart.Location.X, this.vsepDefaultColorsStart.Location.Y);
                    this.clrDefaultBackColor1.Location = new Point((this.Width - this.clrDefaultBackColor1.Size.Width) - this.clrDefaultBackColor1.Location.X, this.clrDefaultBackColor1.Location.Y);
                    this.clrDefaultBackColor2.Location = new Point((this.Width - this.clrDefaultBackColor2.Size.Width) - this.clrDefaultBackColor2.Location.X, this.clrDefaultBackColor2.Location.Y);
                    this.clrDefaultFontColor.Location = new Point((this.Width - this.clrDefaultFontColor.Size.Width) - this.clrDefaultFontColor.Location.X, this.clrDefaultFontColor.Location.Y);
                    this.vsepUpColorsStart.Location = new Point((this.Width - this.vsepUpColorsStart.Size.Width) - this.vsepUpColorsStart.Location.X, this.vsepUpColorsStart.Location.Y);
                    this.clrUpBackColor1.Location = new Point((this.Width - this.clrUpBackColor1.Size.Width) - this.clrUpBackColor1.Location.X, this.clrUpBackColor1.Location.Y);
                    this.clrUpBackColor2.Location = new Point((this.Width - this.clrUpBackColor2.Size.Width) - this.clrUpBackColor2.Location.X, this.clrUpBackColor2.Location.Y);
                    this.clrUpFontColor.Location = new Point((this.Width - this.clrUpFontColor.Size.Width) - this.clrUpFontColor.Location.X, this.clrUpFontColor.Location.Y);
                    this.vsepDownColorsStart.Location = new Point((this.Width - this.vsepDownColorsStart.Size.Width) - this.vsepDownColorsStart.Location.X, this.vsepDownColorsStart.Location.Y);
                    this.clrDownBackColor1.Location = new Point((this.Width - this.clrDownBackColor1.Size.Width) - this.clrDownBackColor1.Location.X, this.clrDownBackColor1.Location.Y);
                    this.clrDownBackColor2.Location = new Point((this.Width - this.clrDownBackColor2.Size.Width) - this.clrDownBackColor2.Location.X, this.clrDownBackColor2.Location.Y);
                    this.clrDownFontColor.Location = new Point((this.Width - this.clrDownFontColor.Size.Width) - this.clrDownFontColor.Location.X, this.clrDownFontColor.Location.Y);
                    this.vsepPriceColorsStart.Location = new Point((this.Width - this.vsepPriceColorsStart.Size.Width) - this.vsepPriceColorsStart.Location.X, this.vsepPriceColorsStart.Location.Y);
                    this.clrPriceBackColor1.Location = new Point((this.Width - this.clrPriceBackColor1.Size.Width) - this.clrPriceBackColor1.Location.X, this.clrPriceBackColor1.Location.Y);
                    this.clrPriceBackColor2.Location = new Point((this.Width - this.clrPriceBackColor2.Size.Width) - this.clrPriceBackColor2.Location.X, this.clrPriceBackColor2.Location.Y);
                    this.clrPriceFontColor.Location = new Point((this.Width - this.clrPriceFontColor.Size.Width) - this.clrPriceFontColor.Location.X, this.clrPriceFontColor.Location.Y);
                    this.vseqp.Location = new Point((this.Width - this.vseqp.Size.Width) - this.vseqp.Location.X, this.vseqp.Location.Y);
                    this.gridColors.Location = new Point((this.Width - this.gridColors.Size.Width) - this.gridColors.Location.X, this.gridColors.Location.Y);
                    this.btnHelp.Location = new Point((this.Width - this.btnHelp.Size.Width) - this.btnHelp.Location.X, this.btnHelp.Location.Y);
                    this.btnRestoreDefaults.Location = new Point((this.Width - this.btnRestoreDefaults.Size.Width) - this.btnRestoreDefaults.Location.X, this.btnRestoreDefaults.Location.Y);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ServerLogger.Instance.LogError(ex, new object[0]);
                ProjectData.ClearProjectError();
            }
        }

        private void clrDefaultBackColor1_ColorChanged(object sender, EventArgs e)
        {
            this.UpdateColor();
        }

        private void clrDefaultBackColor2_ColorChanged(object sender, EventArgs e)
        {
            this.UpdateColor();
        }

        private void clrDefaultFontColor_ColorChanged(object sender, EventArgs e)
        {
            this.UpdateColor();
        }

        private void clrUpBackColor1_ColorChanged(object sender, EventArgs e)
        {
            this.UpdateColor();
        }

        private void clrUpBackColor2_ColorChanged(object sender, EventArgs e)
        {
            this.UpdateColor();
        }

        private void clrUpFontColor_ColorChanged(object sender, EventArgs e)
        {
            this.UpdateColor();
        }

        private void clrDownBackColor1_ColorChanged(object sender, EventArgs e)
        {
            this.UpdateColor();
        }

        private void clrDownBackColor2_ColorChanged(object sender, EventArgs e)
        {
            this.UpdateColor();
        }

        private void clrDownFontColor_ColorChanged(object sender, EventArgs e)
        {
            this.UpdateColor();
        }

        private void clrPriceBackColor1_ColorChanged(object sender, EventArgs e)
        {
            this.UpdateColor();
        }

        private void clrPriceBackColor2_ColorChanged(object sender, EventArgs e)
        {
            this.UpdateColor();
        }

        private void clrPriceFontColor_ColorChanged(object sender, EventArgs e)
        {
            this.UpdateColor();
        }

        private void UpdateColor()
        {
            try
            {
                foreach (iGCell cell1 in this.gridColors.Cells)
                {
                    switch (cell1.ColKey)
                    {
                        case "Property":
                            cell1.BackColor = (cell1.RowIndex % 2) == 0 ? this.clrDefaultBackColor1.Color : this.clrDefaultBackColor2.Color;
                            cell1.ForeColor = this.clrDefaultFontColor.Color;
                            break;
                        case "Color1":
                            cell1.BackColor = (cell1.RowIndex % 2) == 0 ? this.clrUpBackColor1.Color : this.clrUpBackColor2.Color;
                            cell1.ForeColor = this.clrUpFontColor.Color;
                            break;
                        case "Color2":
                            cell1.BackColor = (cell1.RowIndex % 2) == 0 ? this.clrDownBackColor1.Color : this.clrDownBackColor2.Color;
                            cell1.ForeColor = this.clrDownFontColor.Color;
                            break;
                        case "FontColor":
                            cell1.BackColor = (cell1.RowIndex % 2) == 0 ? this.clrPriceBackColor1.Color : this.clrPriceBackColor2.Color;
                            cell1.ForeColor = this.clrPriceFontColor.Color;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ServerLogger.Instance.LogError(ex, new object[0]);
                ProjectData.ClearProjectError();
            }
        }

        public void SetProperties(clsApplicationProperties_GridColors properties)
        {
            try
            {
                this.clrDefaultBackColor1.Color = properties.DefaultColumnColor1;
                this.clrDefaultBackColor2.Color = properties.DefaultColumnColor2;
                this.clrDefaultFontColor.Color = properties.DefaultColumnFontColor;
                this.clrUpBackColor1.Color = properties.UpColumnColor1;
                this.clrUpBackColor2.Color = properties.UpColumnColor2;
                this.clrUpFontColor.Color = properties.UpColumnFontColor;
                this.clrDownBackColor1.Color = properties.DownColumnColor1;
                this.clrDownBackColor2.Color = properties.DownColumnColor2;
                this.clrDownFontColor.Color = properties.DownColumnFontColor;
                this.clrPriceBackColor1.Color = properties.PriceColumnColor1;
                this.clrPriceBackColor2.Color = properties.PriceColumnColor2;
                this.clrPriceFontColor.Color = properties.PriceColumnFontColor;
                this.UpdateColor();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ServerLogger.Instance.LogError(ex, new object[0]);
                ProjectData.ClearProjectError();
            }
        }

        public void GetProperties()
        {
            try
            {
                this.mProperties.DefaultColumnColor1 = this.clrDefaultBackColor1.Color;
                this.mProperties.DefaultColumnColor2 = this.clrDefaultBackColor2.Color;
                this.mProperties.DefaultColumnFontColor = this.clrDefaultFontColor.Color;
                this.mProperties.UpColumnColor1 = this.clrUpBackColor1.Color;
                this.mProperties.UpColumnColor2 = this.clrUpBackColor2.Color;
                this.mProperties.UpColumnFontColor = this.clrUpFontColor.Color;
                this.mProperties.DownColumnColor1 = this.clrDownBackColor1.Color;
                this.mProperties.DownColumnColor2 = this.clrDownBackColor2.Color;
                this.mProperties.DownColumnFontColor = this.clrDownFontColor.Color;
                this.mProperties.PriceColumnColor1 = this.clrPriceBackColor1.Color;
                this.mProperties.PriceColumnColor2 = this.clrPriceBackColor2.Color;
                this.mProperties.PriceColumnFontColor = this.clrPriceFontColor.Color;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ServerLogger.Instance.LogError(ex, new object[0]);
                ProjectData.ClearProjectError();
            }
        }

        private void btnRestoreDefaults_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("TickerChart", 0), "", TcTextTranslation.ArabizingFormText("Are you sure you want to restore the column colors to the default values?", 0x44)), this.FindForm(), false) == DialogResult.Yes)
                {
                    clsApplicationProperties_GridColors properties = new clsApplicationProperties_GridColors();
                    properties.SetThemeColors();
                    this.SetProperties(properties);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ServerLogger.Instance.LogError(ex, new object[0]);
                ProjectData.ClearProjectError();
            }
        }
    }
}
