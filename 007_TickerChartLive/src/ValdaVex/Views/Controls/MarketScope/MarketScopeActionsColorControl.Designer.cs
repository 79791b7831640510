using Microsoft.VisualBasic.CompilerServices;
using Common;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using FenvoVo.CustomControls;
using TickerChartLive.Services.MarketScope;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using ObtaRia;


namespace TickerChartLive.Views.Controls.MarketScope
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class MarketScopeActionsColorControl : UserControl
    {
        private clsMarketScopeProperties marketScopeProperties;

        internal FenvoVo.CustomControls.CustomVerticalSeparator sepVertical;
        internal FenvoVo.CustomControls.CustomColorPicker clrMarketScopeActionColor;
        internal FenvoVo.CustomControls.CustomLabel lblMarketScopeActionColor;
        internal FenvoVo.CustomControls.CustomLabel lblCurActionProperties;
        internal FenvoVo.CustomControls.CustomListBox lstAvailableActions;
        internal FenvoVo.CustomControls.CustomLabel lblAvailableActions;
        //Required by the Windows Form Designer
        private System.ComponentModel.Container components;

        public MarketScopeActionsColorControl(clsMarketScopeProperties Properties)
        {
            bw.ajz.adtl();
            this.AutoScaleMode = AutoScaleMode.None;
            InitializeComponent();
            InitDesigner();

            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            marketScopeProperties = Properties;

            SetControlsDirection();
            SetControlsText();
            setControlsProperties();
            UpdateLayout();
        }

        private void InitDesigner()
        {
            this.sepVertical = new FenvoVo.CustomControls.CustomVerticalSeparator();
            this.clrMarketScopeActionColor = new FenvoVo.CustomControls.CustomColorPicker();
            this.clrMarketScopeActionColor.ColorChanged += new System.EventHandler(this.clrActionColor_ColorChanged);
            this.lblMarketScopeActionColor = new FenvoVo.CustomControls.CustomLabel();
            this.lblCurActionProperties = new FenvoVo.CustomControls.CustomLabel();
            this.lstAvailableActions = new FenvoVo.CustomControls.CustomListBox();
            this.lstAvailableActions.ItemSelected += new FenvoVo.CustomControls.CustomListBox.ItemActionEventHandler(this.lstAvailableActions_CurCellChanged);
            this.lblAvailableActions = new FenvoVo.CustomControls.CustomLabel();
            this.SuspendLayout();
            // 
            // sepVertical
            // 
            this.sepVertical.Location = new System.Drawing.Point(206, 55);
            this.sepVertical.Name = bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574760883);
            this.sepVertical.Size = new System.Drawing.Size(2, 443);
            this.sepVertical.TabIndex = 74;
            // 
            // clrMarketScopeActionColor
            // 
            this.clrMarketScopeActionColor.Color = System.Drawing.Color.White;
            this.clrMarketScopeActionColor.Image = null;
            this.clrMarketScopeActionColor.Location = new System.Drawing.Point(275, 88);
            this.clrMarketScopeActionColor.MouseOverImage = null;
            this.clrMarketScopeActionColor.Name = bv.ajj.tE1kD1vbB(-618471139 ^ -618415641);
            this.clrMarketScopeActionColor.Size = new System.Drawing.Size(80, 22);
            this.clrMarketScopeActionColor.TabIndex = 72;
            // 
            // lblMarketScopeActionColor
            // 
            this.lblMarketScopeActionColor.AutoSize = true;
            this.lblMarketScopeActionColor.BackColor = System.Drawing.Color.Transparent;
            this.lblMarketScopeActionColor.Location = new System.Drawing.Point(220, 89);
            this.lblMarketScopeActionColor.Name = bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289684367);
            this.lblMarketScopeActionColor.Size = new System.Drawing.Size(136, 18);
            this.lblMarketScopeActionColor.TabIndex = 66;
            this.lblMarketScopeActionColor.Text = bv.ajj.tE1kD1vbB(1826026672 ^ 1826074026);
            this.lblMarketScopeActionColor.NonResizableFont = true;

            // 
            // lblCurActionProperties
            // 
            this.lblCurActionProperties.BackColor = System.Drawing.Color.Transparent;
            this.lblCurActionProperties.Location = new System.Drawing.Point(220, 25);
            this.lblCurActionProperties.Name = bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -8064673);
            this.lblCurActionProperties.Size = new System.Drawing.Size(269, 18);
            this.lblCurActionProperties.TabIndex = 64;
            this.lblCurActionProperties.Text = bv.ajj.tE1kD1vbB(-655458288 ^ -655369864);
            this.lblCurActionProperties.NonResizableFont = true;

            // 
            // lstAvailableActions
            // 
            this.lstAvailableActions.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            this.lstAvailableActions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstAvailableActions.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lstAvailableActions.ItemWidth = 0;
            this.lstAvailableActions.Location = new System.Drawing.Point(20, 55);
            this.lstAvailableActions.MultiSelect = false;
            this.lstAvailableActions.Name = bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -200538068);
            this.lstAvailableActions.Padding = new System.Windows.Forms.Padding(4);
            this.lstAvailableActions.SelectedIndex = -1;
            this.lstAvailableActions.SelectedItem = null;
            this.lstAvailableActions.ShowTick = false;
            this.lstAvailableActions.ShowVerticalScroll = true;
            this.lstAvailableActions.Size = new System.Drawing.Size(170, 443);
            this.lstAvailableActions.TabIndex = 63;
            this.lstAvailableActions.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.Never;
            this.lstAvailableActions.TickImage = null;
            this.lstAvailableActions.NonResizableFont = true;

            // 
            // lblAvailableActions
            // 
            this.lblAvailableActions.AutoSize = true;
            this.lblAvailableActions.BackColor = System.Drawing.Color.Transparent;
            this.lblAvailableActions.Location = new System.Drawing.Point(17, 25);
            this.lblAvailableActions.Name = bv.ajj.tE1kD1vbB(1503303668 ^ 1503383108);
            this.lblAvailableActions.Size = new System.Drawing.Size(95, 18);
            this.lblAvailableActions.TabIndex = 62;
            this.lblAvailableActions.Text = bv.ajj.tE1kD1vbB(-1547446362 ^ -1547530634);
            this.lblAvailableActions.NonResizableFont = true;

            // 
            // contol
            // 
            this.Controls.Add(this.sepVertical);
            this.Controls.Add(this.clrMarketScopeActionColor);
            this.Controls.Add(this.lblMarketScopeActionColor);
            this.Controls.Add(this.lblCurActionProperties);
            this.Controls.Add(this.lstAvailableActions);
            this.Controls.Add(this.lblAvailableActions);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void SetControlsDirection()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;

            this.lblAvailableActions.RightToLeft = RightToLeft.Yes;
            this.lstAvailableActions.RightToLeft = RightToLeft.Yes;
            this.lblCurActionProperties.RightToLeft = RightToLeft.Yes;
            this.lblMarketScopeActionColor.RightToLeft = RightToLeft.Yes;
            this.clrMarketScopeActionColor.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {

            this.lblAvailableActions.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-640206263 ^ -640190715), 25);
            this.lblCurActionProperties.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457576080), 26);
            this.lblMarketScopeActionColor.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -200467226), 27);
        }

        private void setControlsProperties()
        {
        }

        private void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;
            this.lblAvailableActions.Location = new System.Drawing.Point(this.Width - this.lblAvailableActions.Size.Width - this.lblAvailableActions.Location.X, this.lblAvailableActions.Location.Y);
            this.lstAvailableActions.Location = new System.Drawing.Point(this.Width - this.lstAvailableActions.Size.Width - this.lstAvailableActions.Location.X, this.lstAvailableActions.Location.Y);
            this.sepVertical.Location = new System.Drawing.Point(this.Width - this.sepVertical.Size.Width - this.sepVertical.Location.X, this.sepVertical.Location.Y);
            this.lblCurActionProperties.Location = new System.Drawing.Point(this.Width - this.lblCurActionProperties.Size.Width - this.lblCurActionProperties.Location.X, this.lblCurActionProperties.Location.Y);
            this.lblMarketScopeActionColor.Location = new System.Drawing.Point(this.Width - this.lblMarketScopeActionColor.Size.Width - this.lblMarketScopeActionColor.Location.X, this.lblMarketScopeActionColor.Location.Y);
            this.clrMarketScopeActionColor.Location = new System.Drawing.Point(this.Width - this.clrMarketScopeActionColor.Size.Width - this.clrMarketScopeActionColor.Location.X, this.clrMarketScopeActionColor.Location.Y);
        }

        public void ReloadProperties()
        {
            FillAllAvailableActions();
        }

        public void GetProperties()
        {
        }

        private void FillAllAvailableActions()
        {
            this.lstAvailableActions.SuspendLayout();
            try
            {
                this.lstAvailableActions.Items.Clear();
                var actions = marketScopeProperties.VisibleActions;
                foreach (var actionName in actions)
                {
                    var item = new CustomListBoxItem();
                    this.lstAvailableActions.Items.Add(item);
                    item.Name = actionName;
                    item.Text = AvailableActions.Instance.GetActionCaption(actionName);
                }

                this.lstAvailableActions.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            this.lstAvailableActions.ResumeLayout();
        }

        private void lstAvailableActions_CurCellChanged(object sender, FenvoVo.CustomControls.CustomListBox.ItemActionEventArgs e)
        {
            UpdateCurActionProperties();
        }

        private void UpdateCurActionProperties()
        {
            try
            {
                var item = this.lstAvailableActions.SelectedItem;
                if (item != null)
                {
                    var actionName = item.Name;
                    this.lblCurActionProperties.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-640206263 ^ -640190715), 26) + bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373565911) + AvailableActions.Instance.GetActionCaption(actionName);
                    this.clrMarketScopeActionColor.Color = marketScopeProperties.ActionsColor.GetColor(actionName);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void clrActionColor_ColorChanged(object sender, EventArgs e)
        {
            var item = this.lstAvailableActions.SelectedItem;
            if (item == null || item.Name == "")
                return;
            marketScopeProperties.ActionsColor.UpdateActionColor(item.Name, this.clrMarketScopeActionColor.Color);
        }

        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508616013);
            this.Size = new System.Drawing.Size(506, 532);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
