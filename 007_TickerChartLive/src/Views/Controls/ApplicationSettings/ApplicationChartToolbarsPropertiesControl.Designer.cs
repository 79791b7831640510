using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;

namespace TickerChartLive.Views.Controls.ApplicationSettings
{
    [DesignerGenerated()]
    public class ApplicationChartToolbarsPropertiesControl : System.Windows.Forms.UserControl
    {
        internal FenvoVo.CustomControls.CustomCheckBox chkQuickEditor;
        internal FenvoVo.CustomControls.CustomCheckBox chkShowAreaPanel;
        internal FenvoVo.CustomControls.CustomCheckBox chkShowMyDrawings;
        internal FenvoVo.CustomControls.CustomCheckBox chkPublishChart;
        internal FenvoVo.CustomControls.CustomCheckBox chkShowMyTrades;

        //UserControl overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.Container components = null;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            //ApplicationChartToolbarsPropertiesControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ApplicationChartToolbarsPropertiesControl";
            this.Size = new System.Drawing.Size(425, 400);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public ApplicationChartToolbarsPropertiesControl()
        {
            //This call is required by the Windows Form Designer.
            AutoScaleMode = AutoScaleMode.None;
            InitializeComponent();
            InitDesigner();
            //Add any initialization after the InitializeComponent() call

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();
        }
        private void InitDesigner()
        {
            try
            {
                chkQuickEditor = new FenvoVo.CustomControls.CustomCheckBox();
                chkShowAreaPanel = new FenvoVo.CustomControls.CustomCheckBox();
                chkShowMyDrawings = new FenvoVo.CustomControls.CustomCheckBox();
                chkShowMyTrades = new FenvoVo.CustomControls.CustomCheckBox();
                chkPublishChart = new FenvoVo.CustomControls.CustomCheckBox();
                SuspendLayout();
                // 
                // chkQuickEditor
                // 
                chkQuickEditor.BackColor = System.Drawing.Color.Transparent;
                chkQuickEditor.Location = new System.Drawing.Point(22, 3);
                chkQuickEditor.Size = new System.Drawing.Size(350, 22);
                chkQuickEditor.TabIndex = 11;
                chkQuickEditor.UseVisualStyleBackColor = false;
                chkQuickEditor.NonResizableFont = true;
                // 
                // chkShowAreaPanel
                // 
                chkShowAreaPanel.BackColor = System.Drawing.Color.Transparent;
                chkShowAreaPanel.Location = new System.Drawing.Point(22, 41);
                chkShowAreaPanel.Size = new System.Drawing.Size(350, 22);
                chkShowAreaPanel.TabIndex = 13;
                chkShowAreaPanel.UseVisualStyleBackColor = false;
                chkShowAreaPanel.NonResizableFont = true;
                // 
                // chkShowMyDrawings
                // 
                chkShowMyDrawings.BackColor = System.Drawing.Color.Transparent;
                chkShowMyDrawings.Location = new System.Drawing.Point(22, 79);
                chkShowMyDrawings.Size = new System.Drawing.Size(350, 22);
                chkShowMyDrawings.TabIndex = 14;
                chkShowMyDrawings.UseVisualStyleBackColor = false;
                chkShowMyDrawings.NonResizableFont = true;
                // 
                // chkPublishChart
                // 
                chkPublishChart.BackColor = System.Drawing.Color.Transparent;
                chkPublishChart.Location = new System.Drawing.Point(22, 117);
                chkPublishChart.Size = new System.Drawing.Size(350, 22);
                chkPublishChart.TabIndex = 15;
                chkPublishChart.UseVisualStyleBackColor = false;
                chkPublishChart.NonResizableFont = true;
                // 
                // chkShowMyTrades
                // 
                chkShowMyTrades.BackColor = System.Drawing.Color.Transparent;
                chkShowMyTrades.Location = new System.Drawing.Point(22, 155);
                chkShowMyTrades.Size = new System.Drawing.Size(350, 22);
                chkShowMyTrades.TabIndex = 14;
                chkShowMyTrades.UseVisualStyleBackColor = false;
                chkShowMyTrades.NonResizableFont = true;
                // 
                // ApplicationChartToolbarsPropertiesControl
                // 
                Controls.Add(chkQuickEditor);
                Controls.Add(chkShowAreaPanel);
                Controls.Add(chkShowMyDrawings);
                Controls.Add(chkPublishChart);
                Controls.Add(chkShowMyTrades);
                ResumeLayout(false);
                PerformLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    chkQuickEditor.RightToLeft = RightToLeft.Yes;
                    chkShowAreaPanel.RightToLeft = RightToLeft.Yes;
                    chkShowMyDrawings.RightToLeft = RightToLeft.Yes;
                    chkPublishChart.RightToLeft = RightToLeft.Yes;
                    chkShowMyTrades.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        private void SetControlsText()
        {
            try
            {
                chkQuickEditor.Text = TcTextTranslation.ArabizingFormText("Toolbar", 77);
                chkShowAreaPanel.Text = TcTextTranslation.ArabizingFormText("Information Panel", 78);
                chkShowMyDrawings.Text = TcTextTranslation.ArabizingFormText("My Drawings", 79);
                chkPublishChart.Text = TcTextTranslation.ArabizingFormText("Publish Chart", 127);
                chkShowMyTrades.Text = TcTextTranslation.ArabizingFormText("My Trades", 158);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsProperties()
        {
            try
            {
                chkShowMyDrawings.Checked = clsChartGlobaleProperties.ShowMyDrawingsButton;
                chkPublishChart.Checked = clsChartGlobaleProperties.ShowPublishChartButton;
                chkShowAreaPanel.Checked = clsChartGlobaleProperties.ShowAreaToolbar;
                chkQuickEditor.Checked = clsChartGlobaleProperties.ShowQuickDrawingsEditToolbar;
                chkShowMyTrades.Checked = clsChartGlobaleProperties.ShowMyTradesButton;
                chkShowMyTrades.Visible = BrokersController.IsConnectedWithBroker();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    chkPublishChart.Location = new Point(this.Width - chkPublishChart.Size.Width - chkPublishChart.Location.X, chkPublishChart.Location.Y);
                    chkShowMyDrawings.Location = new Point(this.Width - chkShowMyDrawings.Size.Width - chkShowMyDrawings.Location.X, chkShowMyDrawings.Location.Y);
                    chkShowAreaPanel.Location = new Point(this.Width - chkShowAreaPanel.Size.Width - chkShowAreaPanel.Location.X, chkShowAreaPanel.Location.Y);
                    chkQuickEditor.Location = new Point(this.Width - chkQuickEditor.Size.Width - chkQuickEditor.Location.X, chkQuickEditor.Location.Y);
                    chkShowMyTrades.Location = new Point(this.Width - chkShowMyTrades.Size.Width - chkShowMyTrades.Location.X, chkShowMyTrades.Location.Y);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
    }
}
