using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ChartControl4;
using Microsoft.VisualBasic.CompilerServices;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.ApplicationSettings
{
    [DesignerGenerated()]
    public class ApplicationTickerTapeSettingsControl : UserControl
    {
        //UserControl overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.Container components;

        private clsApplicationProperties_TickerTape _properties;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            SuspendLayout();
            //
            //ApplicationTickerTapeSettingsControl
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.None;
            Name = bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107758433);
            Size = new Size(580, 430);
            ResumeLayout(false);
            PerformLayout();
        }

        public ApplicationTickerTapeSettingsControl(clsApplicationProperties_TickerTape Properties)
        {
            KeyValuesManagementModel.AddKeysToCashDictionary();
            InitializeComponent();
            InitDesigner();
            _properties = Properties;
            SetControlsText();
            SetControlsProperties();
            SetProperties();
        }

        //***********************************************
        private void InitDesigner()
        {
            Panle = new cntrl_PanleEx();
            CmboRollSpeed = new CustomComboBox(null);
            LblRollSpeed = new CustomLabel();
            CmboSelectWatchlist = new CustomComboBox(null);
            LblWatchlist = new CustomLabel();
            CmboDblClick = new CustomComboBox(null);
            LblDblClick = new CustomLabel();
            SuspendLayout();
            // 
            // Panle
            // 
            Panle.Dock = DockStyle.Fill;
            Panle.Location = new Point(0, 0);
            Panle.Mirrored = false;
            Panle.Size = new Size(580, 430);
            // 
            // LblWatchlist
            // 
            LblWatchlist.AutoSize = true;
            LblWatchlist.BackColor = Color.Transparent;
            LblWatchlist.Location = new Point(20, 3);
            LblWatchlist.Size = new Size(62, 18);
            LblWatchlist.NonResizableFont = true;
            // 
            // CmboSelectWatchlist
            // 
            CmboSelectWatchlist.BackColor = Color.Transparent;
            CmboSelectWatchlist.Location = new Point(159, LblWatchlist.Top - 2);
            CmboSelectWatchlist.SelectedIndex = -1;
            CmboSelectWatchlist.SelectedItem = null;
            CmboSelectWatchlist.Size = new Size(200, 23);
            CmboSelectWatchlist.TabIndex = 1;
            CmboSelectWatchlist.NonResizableFont = true;
            // 
            // LblRollSpeed
            // 
            LblRollSpeed.AutoSize = true;
            LblRollSpeed.BackColor = Color.Transparent;
            LblRollSpeed.Location = new Point(LblWatchlist.Left, LblWatchlist.Bottom + 20);
            LblRollSpeed.Size = new Size(49, 18);
            LblRollSpeed.NonResizableFont = true;
            // 
            // CmboRollSpeed
            // 
            CmboRollSpeed.BackColor = Color.Transparent;
            CmboRollSpeed.Location = new Point(CmboSelectWatchlist.Left, LblRollSpeed.Top - 2);
            CmboRollSpeed.Size = new Size(200, 23);
            CmboRollSpeed.NonResizableFont = true;
            // 
            // LblDblClick
            // 
            LblDblClick.AutoSize = true;
            LblDblClick.BackColor = Color.Transparent;
            LblDblClick.Location = new Point(LblWatchlist.Left, LblRollSpeed.Bottom + 20);
            LblDblClick.Size = new Size(62, 18);
            LblDblClick.NonResizableFont = true;
            // 
            // CmboDblClick
            // 
            CmboDblClick.BackColor = Color.Transparent;
            CmboDblClick.Location = new Point(CmboSelectWatchlist.Left, LblDblClick.Top - 2);
            CmboDblClick.Size = new Size(200, 23);
            CmboDblClick.NonResizableFont = true;
            // 
            // ApplicationTickerTapeSettingsControl
            // 
            Panle.Controls.Add(LblWatchlist);
            Panle.Controls.Add(CmboSelectWatchlist);
            Panle.Controls.Add(LblRollSpeed);
            Panle.Controls.Add(CmboRollSpeed);
            Panle.Controls.Add(LblDblClick);
            Panle.Controls.Add(CmboDblClick);
            Controls.Add(Panle);
            Panle.ResumeLayout(false);
            Panle.PerformLayout();
            ResumeLayout(false);
        }
        private cntrl_PanleEx Panle;
        private CustomLabel LblWatchlist;
        private CustomComboBox CmboSelectWatchlist;
        private CustomLabel LblRollSpeed;
        private CustomComboBox CmboRollSpeed;
        private CustomLabel LblDblClick;
        private CustomComboBox CmboDblClick;

        //***********************************************
        private void SetControlsText()
        {
            LblWatchlist.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(102178807 ^ 102180043), 77);
            LblRollSpeed.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1547446362 ^ -1547440642), 295);
            LblDblClick.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1290911907 ^ -1290926843), 309);
        }

        private void SetControlsProperties()
        {
            CmboSelectWatchlist.Items.Clear();
            var _ListEnumerator = WatchlistsService.Instance.GetPredefinedWatchlists().GetEnumerator();
            PredefinedWatchlistInfo watchlist;
            try
            {
                while (_ListEnumerator.MoveNext())
                {
                    watchlist = _ListEnumerator.Current;
                    CmboSelectWatchlist.Items.Add(new Common.ExtendedComboBoxItem(watchlist.ID, watchlist.Name));
                }
            }
            finally
            {
                _ListEnumerator.Dispose();
            }
            foreach (UserWatchlistInfo userWatchlist in WatchlistsService.Instance.GetUserWatchlists(true))
            {
                CmboSelectWatchlist.Items.Add(new Common.ExtendedComboBoxItem(userWatchlist.ID, userWatchlist.Name));
            }

            CmboSelectWatchlist.SelectedIndex = 0;

            CmboRollSpeed.Items.Add(new Common.ExtendedComboBoxItem(TickerTapeSpeed.Slow.ToString(), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(50855004 ^ 50841092), 296)));
            CmboRollSpeed.Items.Add(new Common.ExtendedComboBoxItem(TickerTapeSpeed.Medium.ToString(), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(849007752 ^ 849014480), 297)));
            CmboRollSpeed.Items.Add(new Common.ExtendedComboBoxItem(TickerTapeSpeed.Fast.ToString(), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765336464), 298)));
            CmboRollSpeed.SelectedIndex = 0;

            CmboDblClick.SuspendLayout();
            CmboDblClick.Items.Add(new Common.ExtendedComboBoxItem(ColumnDoubleClickWindow.NewsScreen.ToString(), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103211003), 28)));
            CmboDblClick.Items.Add(new Common.ExtendedComboBoxItem(ColumnDoubleClickWindow.FundamentalData.ToString(), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424759199), 24)));
            CmboDblClick.Items.Add(new Common.ExtendedComboBoxItem(ColumnDoubleClickWindow.AnalysisCenter.ToString(), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(2107136034 ^ 2107138846), 27)));
            CmboDblClick.Items.Add(new Common.ExtendedComboBoxItem(ColumnDoubleClickWindow.ChartScreen.ToString(), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457603328), 26)));
            CmboDblClick.Items.Add(new Common.ExtendedComboBoxItem(ColumnDoubleClickWindow.TickerDetailsWindow.ToString(), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -972476476), 25)));
            CmboDblClick.Items.Add(new Common.ExtendedComboBoxItem(ColumnDoubleClickWindow.ActiveTrading.ToString(), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1163703703 ^ 1163693739), 29) + bv.ajj.tE1kD1vbB(896650702 ^ 896654494) + TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(2086189940 ^ 2086174792), 30)));
            CmboDblClick.Items.Add(new Common.ExtendedComboBoxItem(ColumnDoubleClickWindow.TickerDetails.ToString(), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(849007752 ^ 849014708), 29) + bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675604620) + TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1485152368 ^ -1485151060), 31)));
            CmboDblClick.Items.Add(new Common.ExtendedComboBoxItem(ColumnDoubleClickWindow.Bloomberg.ToString(), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575655452), 29) + bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 17779990) + TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(~92743403 ^ -92741080), 32)));
            CmboDblClick.Items.Add(new Common.ExtendedComboBoxItem(ColumnDoubleClickWindow.FairValue.ToString(), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -8023253), 33) + bv.ajj.tE1kD1vbB(-1290911907 ^ -1290916339) + TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 303878268), 34)));
            CmboDblClick.Items.Add(new Common.ExtendedComboBoxItem(ColumnDoubleClickWindow.SeasonalityAnalysis.ToString(), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1017330724 ^ 1017317144), 33) + bv.ajj.tE1kD1vbB(955612057 ^ 955607753) + TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -473263906), 35)));
            CmboDblClick.Items.Add(new Common.ExtendedComboBoxItem(ColumnDoubleClickWindow.CompanyReports.ToString(), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(849007752 ^ 849002000), 0)));
            CmboDblClick.Items.Add(new Common.ExtendedComboBoxItem(ColumnDoubleClickWindow.RelatedTicker.ToString(), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(769030715 ^ 769019805), 0)));
            CmboDblClick.Items.Add(new Common.ExtendedComboBoxItem(ColumnDoubleClickWindow.Sentiment.ToString(), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -58963638), 37)));
            CmboDblClick.Items.Add(new Common.ExtendedComboBoxItem(ColumnDoubleClickWindow.Moody.ToString(), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(138115654 ^ 138101114), 87)));
            CmboDblClick.SelectedIndexWithoutEvetns = 0;
            CmboDblClick.ResumeLayout();
        }

        public void SetProperties()
        {
            foreach (Common.ExtendedComboBoxItem watchlistItem in CmboSelectWatchlist.Items)
            {
                if (watchlistItem.ItemValue == _properties.WatchlistID)
                {
                    CmboSelectWatchlist.SelectedItemWithoutEvents = watchlistItem;
                    break;
                }
            }
            foreach (Common.ExtendedComboBoxItem speedItem in CmboRollSpeed.Items)
            {
                if (speedItem.ItemValue == _properties.Speed.ToString())
                {
                    CmboRollSpeed.SelectedItemWithoutEvents = speedItem;
                    break;
                }
            }
            foreach (Common.ExtendedComboBoxItem dblClickItem in CmboDblClick.Items)
            {
                if (dblClickItem.ItemValue == _properties.DblClickScreen.ToString())
                {
                    CmboDblClick.SelectedItemWithoutEvents = dblClickItem;
                    break;
                }
            }
        }
        public void GetProperties()
        {
            TrackSelection();
            _properties.WatchlistID = ((Common.ExtendedComboBoxItem)CmboSelectWatchlist.SelectedItem).ItemValue;
            _properties.Speed = (TickerTapeSpeed)Enum.Parse(typeof(TickerTapeSpeed), ((Common.ExtendedComboBoxItem)CmboRollSpeed.SelectedItem).ItemValue);
            _properties.DblClickScreen = (ColumnDoubleClickWindow)Enum.Parse(typeof(ColumnDoubleClickWindow), ((Common.ExtendedComboBoxItem)CmboDblClick.SelectedItem).ItemValue);
        }

        private void TrackSelection()
        {
            var comboBoxItem = (Common.ExtendedComboBoxItem)CmboRollSpeed.SelectedItem;
            object cmboRollSpeedItemValue = Enum.Parse(typeof(TickerTapeSpeed), comboBoxItem.ItemValue);
            if (cmboRollSpeedItemValue.ToString() != _properties.Speed.ToString())
            {
                if (CmboRollSpeed.SelectedIndex == 0)
                {
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.SPEED_SLOW, "", "");
                }
                else if (CmboRollSpeed.SelectedIndex == 1)
                {
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.SPEED_MEDIUM, "", "");
                }
                else
                {
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.SPEED_FAST, "", "");
                }
            }
        }

        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            Panle.Mirrored = true;
        }
    }
}
