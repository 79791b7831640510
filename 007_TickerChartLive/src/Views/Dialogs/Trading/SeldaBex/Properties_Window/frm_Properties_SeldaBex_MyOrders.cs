/*
 * Shows a fixed-size properties dialog for the SeldaBex my-orders panel. A list of three settings
 * pages on the left picks which page control is visible in the main panel, and a combo at the
 * bottom picks the scope returned through ApplyProperties. The page controls are built lazily by
 * the UserControl_ getters, all over the properties object passed to the constructor. Each page
 * switch first calls GetProperties on every page already built, then adds and refreshes all three
 * pages while hidden, and only then shows the chosen one. OK repeats that GetProperties pass
 * before setting DialogResult.OK, while Cancel only sets DialogResult.Cancel; in Arabic mode the
 * form is right-to-left and its controls are mirrored.
 */
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Services.Trading.SeldaBex;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Views.Controls.Trading.SeldaBex.Properties_Controls;
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using ObtaRia;
using static FenvoVo.ComboDropDown;
using Common;

namespace TickerChartLive.Views.Dialogs.Trading.SeldaBex.Properties_Window
{
    public class frm_Properties_SeldaBex_MyOrders : CustomDialogBox
    {
        /// <summary>
        /// The settings object handed to the constructor. Each page control is constructed over it,
        /// the summary page over its ColumnsSummaryProperties, and callers read it back through
        /// Properties.
        /// </summary>
        private TickerChartLive_Properties.clsSeldaBexMyOrdersProperties Properties_Private;
                    
        internal CustomComboBox Combo_ApplyPropertiesTo;
        internal CustomLabel Label_ApplyPropertiesTo_Label;

        internal CustomButton Button_OK;
        internal CustomButton Button_CANCEL;

        internal CustomGroupBox Panel_MainPanel;
        internal CustomListBox list_Settings;

        /// <summary>
        /// These three page fields stay null until the matching UserControl_ getter first runs; the
        /// null checks in the page switch and in the OK handler rely on that to skip pages never
        /// built.
        /// </summary>
        private SeldaBexMyOrdersColumnsColorControl PropertiesControl_MyOrdersColumnsColor;
        private SeldaBexMyOrdersEditSelectedColumnsControl PropertiesControl_MyOrdersEditSelectedColumns;
        private ColumnsSummaryPropertiesControl PropertiesControl_MyOrdersColumnsSummary;

        private System.ComponentModel.Container components;

        public ApplyPropertiesTo ApplyProperties
        {
            get
            {
                // Round-trips the enum: each combo item's ItemValue is an ApplyPropertiesTo name
                // from ToString, so Enum.Parse maps "OnlyCurrent" back to
                // ApplyPropertiesTo.OnlyCurrent. It needs a selected item, which
                // SetControlsProperties provides by selecting index 0 in the constructor.
                return (ApplyPropertiesTo)Enum.Parse(typeof(ApplyPropertiesTo), ((ExtendedComboBoxItem)this.Combo_ApplyPropertiesTo.SelectedItem).ItemValue);
            }
        }

        public string CurrentTab
        {
            set
            {
                // Names not in the list are ignored and the current page stays. The valid names
                // are the keys added in SetControlsProperties: EditColumns, ColumnsColors and
                // ColumnsSummary.
                if (list_Settings.Items.ContainsName(value))
                {
                    list_Settings.SelectedItem = list_Settings.Items[value];
                }
            }
        }

        public int ColumnsSummaryCurrentRow
        {
            set
            {
                // Goes through the lazy getter, so setting this before the summary page has been
                // shown creates the control without adding it to the panel; the next page switch
                // adds it.
                this.UserControl_MyOrdersColumnsSummary.CurrentRow = value;
            }
        }

        public string ColumnsSummaryCurrentColumn
        {
            set
            {
                // Creates the summary control on demand, the same way ColumnsSummaryCurrentRow
                // does.
                this.UserControl_MyOrdersColumnsSummary.CurrentColumn = value;
            }
        }

        public TickerChartLive_Properties.clsSeldaBexMyOrdersProperties Properties
        {
            get
            {
                return this.Properties_Private;
            }
        }

        /// <summary>
        /// Order matters here: InitDesigner must create the controls before the text, list and
        /// combo setup touch them. UpdateLayout comes last so that mirroring works on positions and
        /// texts already set.
        /// </summary>
        public frm_Properties_SeldaBex_MyOrders(TickerChartLive_Properties.clsSeldaBexMyOrdersProperties properties)
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.StartPosition = FormStartPosition.CenterParent;
            this.InitializeComponent();
            this.InitDesigner();

            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;

            // Assigned before SetControlsProperties, which selects the first settings item; the
            // page controls built on a selection read this object.
            this.Properties_Private = properties;

            this.SetControlsDirection();
            this.SetControlsText();
            this.SetControlsProperties();
            this.UpdateLayout();
        }

        /// <summary>
        /// Builds and places the controls by hand. Worked layout in the 710 by 620 client area: the
        /// list at x 10 with width 175 ends at 185, and the main panel starts at 191 with width 511
        /// and ends at 702. Cancel at 627 with width 75 also ends at 702, leaving 8 pixels on the
        /// right.
        /// </summary>
        private void InitDesigner()
        {
            this.Combo_ApplyPropertiesTo = new CustomComboBox(null);
            this.Label_ApplyPropertiesTo_Label = new CustomLabel();
            this.Button_OK = new CustomButton();
            this.Button_OK.Click += new EventHandler(this.BtnOK_Click);
            this.Button_CANCEL = new CustomButton();
            this.Button_CANCEL.Click += new EventHandler(this.BtnCancel_Click);
            this.Panel_MainPanel = new CustomGroupBox();
            this.list_Settings = new CustomListBox();
            // The handlers are wired before any selection is made, so selections made later in
            // SetControlsProperties reach LstSettings_CurCellChanged if the list raises
            // ItemSelected for them.
            this.list_Settings.ItemSelected += new CustomListBox.ItemActionEventHandler(this.LstSettings_CurCellChanged);
            this.SuspendLayout();
            //
            //ComboBox_ApplyPropertiesTo
            //
            this.Combo_ApplyPropertiesTo.BackColor = System.Drawing.Color.Transparent;
            this.Combo_ApplyPropertiesTo.Location = new System.Drawing.Point(141, 584);
            this.Combo_ApplyPropertiesTo.Name = "ComboBox_ApplyPropertiesTo";
            this.Combo_ApplyPropertiesTo.SelectedIndex = -1;
            this.Combo_ApplyPropertiesTo.SelectedItem = null;
            this.Combo_ApplyPropertiesTo.Size = new System.Drawing.Size(288, 24);
            this.Combo_ApplyPropertiesTo.TabIndex = 15;
            this.Combo_ApplyPropertiesTo.NonResizableFont = true;
            //
            //Label_ApplyPropertiesTo_Label
            //
            this.Label_ApplyPropertiesTo_Label.AutoSize = true;
            this.Label_ApplyPropertiesTo_Label.BackColor = System.Drawing.Color.Transparent;
            this.Label_ApplyPropertiesTo_Label.Location = new System.Drawing.Point(7, 588);
            this.Label_ApplyPropertiesTo_Label.Name = "Label_ApplyPropertiesTo_Label";
            this.Label_ApplyPropertiesTo_Label.Size = new System.Drawing.Size(128, 18);
            this.Label_ApplyPropertiesTo_Label.TabIndex = 14;
            // SetControlsText later overwrites this text, and the button texts below, with the
            // translated strings.
            this.Label_ApplyPropertiesTo_Label.Text = "Apply Properties To:";
            this.Label_ApplyPropertiesTo_Label.NonResizableFont = true;
            //
            //Button_OK
            //
            this.Button_OK.Text = "OK";
            this.Button_OK.Location = new System.Drawing.Point(546, 585);
            this.Button_OK.Name = "Button_OK";
            this.Button_OK.Size = new System.Drawing.Size(75, 22);
            this.Button_OK.TabIndex = 13;
            this.Button_OK.NonResizableFont = true;
            //
            //Button_CANCEL
            //
            this.Button_CANCEL.Text = "Cancel";
            this.Button_CANCEL.Location = new System.Drawing.Point(627, 585);
            this.Button_CANCEL.Name = "Button_CANCEL";
            this.Button_CANCEL.Size = new System.Drawing.Size(75, 22);
            this.Button_CANCEL.TabIndex = 12;
            this.Button_CANCEL.NonResizableFont = true;
            //
            //Panel_MainPanel
            //
            this.Panel_MainPanel.BackColor = Color.Transparent;
            this.Panel_MainPanel.FlatStyle = FlatStyle.Flat;
            this.Panel_MainPanel.Location = new System.Drawing.Point(191, 39);
            this.Panel_MainPanel.Margin = new Padding(0);
            this.Panel_MainPanel.Name = "Panel_MainPanel";
            this.Panel_MainPanel.Padding = new Padding(0);
            this.Panel_MainPanel.Size = new System.Drawing.Size(511, 530);
            this.Panel_MainPanel.TabIndex = 11;
            this.Panel_MainPanel.TabStop = false;
            this.Panel_MainPanel.Text = "Panel";
            //
            //List_Settings
            //
            this.list_Settings.BackColor = Main.CurrentTheme.ListBox_BackColor;
            this.list_Settings.BorderStyle = BorderStyle.None;
            this.list_Settings.ItemWidth = 0;
            this.list_Settings.Location = new System.Drawing.Point(10, 39);
            this.list_Settings.MultiSelect = false;
            this.list_Settings.Name = "List_Settings";
            this.list_Settings.Padding = new Padding(4);
            this.list_Settings.SelectedIndex = -1;
            this.list_Settings.SelectedItem = null;
            this.list_Settings.ShowTick = false;
            this.list_Settings.ShowVerticalScroll = true;
            this.list_Settings.Size = new System.Drawing.Size(175, 530);
            this.list_Settings.TabIndex = 10;
            this.list_Settings.TickDisplayMode = TickDisplayMode.SelectedOnly;
            this.list_Settings.TickImage = null;
            this.list_Settings.NonResizableFont = true;
            //
            //Frm_Properties_SeldaBex_MyOrders
            //
            this.Controls.Add(this.Combo_ApplyPropertiesTo);
            this.Controls.Add(this.Label_ApplyPropertiesTo_Label);
            this.Controls.Add(this.Button_OK);
            this.Controls.Add(this.Button_CANCEL);
            this.Controls.Add(this.Panel_MainPanel);
            this.Controls.Add(this.list_Settings);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Only Arabic mode changes the direction; otherwise the form keeps its default.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            this.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            base.TitleText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Panel Properties", 0);
        
            this.Label_ApplyPropertiesTo_Label.Text = TcTextTranslation.ArabizingFormText("Apply Properties To:", 38);
            this.Button_OK.Text = TcTextTranslation.ArabizingFormText("OK", 29);
            this.Button_CANCEL.Text = TcTextTranslation.ArabizingFormText("Cancel", 30);
        }


        private void SetControlsProperties()
        {
            this.list_Settings.Width = this.list_Settings.Width;

            // The first argument becomes the item's Name, which CurrentTab and the switch in
            // LstSettings_CurCellChanged match on; the second is the displayed text. The order of
            // these calls fixes the list order, so index 0 below selects Edit Columns.
            this.AddNewWatchListToAvailableWatchlist("EditColumns", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Edit Columns", 37), Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);
            this.AddNewWatchListToAvailableWatchlist("ColumnsColors", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Columns Colors", 36), Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);
            this.AddNewWatchListToAvailableWatchlist("ColumnsSummary", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Panel Summary", 0), Main.CurrentTheme.Columns_Summary_Icon);
            this.list_Settings.SelectedIndex = 0;

            // Item values are enum names so that ApplyProperties can parse them back. All Windows
            // is added first and becomes the default through index 0.
            this.Combo_ApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ApplyPropertiesTo.All.ToString(), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("All Windows", 39)));
            this.Combo_ApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ApplyPropertiesTo.OnlyCurrent.ToString(), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Only Current Window", 40)));
            this.Combo_ApplyPropertiesTo.SelectedIndex = 0;
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            // Lists each of the six controls added in InitDesigner, so a control added there must
            // also be added here to be mirrored.
            ControlMirroringUtils.MirrorControls(new Control[] { list_Settings, Panel_MainPanel, Label_ApplyPropertiesTo_Label, Combo_ApplyPropertiesTo, Button_OK, Button_CANCEL }, false, false);
        }

        /// <summary>
        /// The key is kept in Name rather than Text, so translating the displayed text does not
        /// change how pages are looked up.
        /// </summary>
        private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, Image img)
        {
            CustomListBoxItem newSetting = new CustomListBoxItem();
            newSetting.Name = settingKey;
            newSetting.Text = settingName;
            newSetting.Image = img;

            list_Settings.Items.Add(newSetting);
        }

        private void LstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            // The key is the item Name set in AddNewWatchListToAvailableWatchlist.
            string settingKey = e.Item.Name;

            this.Panel_MainPanel.Padding = new Padding(0);
            this.Panel_MainPanel.Margin = new Padding(0);

            // GetProperties runs on every page already built before any SetProperties or
            // ReloadProperties call below, so each page's state is read before that page is
            // refreshed. Pages still null were never built and are skipped.
            if (this.PropertiesControl_MyOrdersEditSelectedColumns != null)
            {
                this.PropertiesControl_MyOrdersEditSelectedColumns.GetProperties();
            }

            if (this.PropertiesControl_MyOrdersColumnsColor != null)
            {
                this.PropertiesControl_MyOrdersColumnsColor.GetProperties();
            }

            if (this.PropertiesControl_MyOrdersColumnsSummary != null)
            {
                this.PropertiesControl_MyOrdersColumnsSummary.GetProperties();
            }

            // The getter creates the page on first use. All three pages are added and refreshed
            // while hidden on every switch, so after the first switch none of the page fields is
            // null.
            this.Panel_MainPanel.Controls.Add(this.UserControl_MyOrdersColumnsColor);
            this.PropertiesControl_MyOrdersColumnsColor.SetProperties();
            this.PropertiesControl_MyOrdersColumnsColor.Visible = false;

            this.Panel_MainPanel.Controls.Add(this.UserControl_MyOrdersEditSelectedColumns);
            this.PropertiesControl_MyOrdersEditSelectedColumns.ReloadProperties();
            this.PropertiesControl_MyOrdersEditSelectedColumns.Visible = false;

            this.Panel_MainPanel.Controls.Add(this.UserControl_MyOrdersColumnsSummary);
            // The summary's column info is recomputed from the current VisibleColumns each time,
            // so it follows changes to that list made since the page was built.
            this.PropertiesControl_MyOrdersColumnsSummary.SetProperties(SeldaBexAvailableColumns.Instance.GetColumnsInfo(this.Properties.VisibleColumns));
            this.PropertiesControl_MyOrdersColumnsSummary.Visible = false;

            // A key that matches no case leaves all three pages hidden.
            switch (settingKey)
            {
                case "EditColumns":
                    {
                        this.PropertiesControl_MyOrdersEditSelectedColumns.Visible = true;
                        this.PropertiesControl_MyOrdersEditSelectedColumns.ReloadProperties();
                        break;
                    }

                case "ColumnsColors":
                    {
                        this.PropertiesControl_MyOrdersColumnsColor.Visible = true;
                        this.PropertiesControl_MyOrdersColumnsColor.SetProperties();
                        break;
                    }

                case "ColumnsSummary":
                    {
                        this.PropertiesControl_MyOrdersColumnsSummary.Visible = true;
                        this.PropertiesControl_MyOrdersColumnsSummary.SetProperties(SeldaBexAvailableColumns.Instance.GetColumnsInfo(this.Properties.VisibleColumns));
                        break;
                    }
            }
        }

        /// <summary>
        /// Creates the page once and caches it in the field. The page fills the main panel from its
        /// top-left corner, taking 511 by 530 from Panel_MainPanel.Size at creation.
        /// </summary>
        private SeldaBexMyOrdersColumnsColorControl UserControl_MyOrdersColumnsColor
        {
            get
            {
                if (this.PropertiesControl_MyOrdersColumnsColor != null)
                {
                    return this.PropertiesControl_MyOrdersColumnsColor;
                }

                this.PropertiesControl_MyOrdersColumnsColor = new SeldaBexMyOrdersColumnsColorControl(this.Properties_Private);
            

                this.PropertiesControl_MyOrdersColumnsColor.Padding = new Padding(0);
                this.PropertiesControl_MyOrdersColumnsColor.Margin = new Padding(0);
                this.PropertiesControl_MyOrdersColumnsColor.Location = new System.Drawing.Point(0, 0);
                this.PropertiesControl_MyOrdersColumnsColor.Size = this.Panel_MainPanel.Size;
                this.PropertiesControl_MyOrdersColumnsColor.BackColor = Color.Transparent;

                return this.PropertiesControl_MyOrdersColumnsColor;
            }
        }

        /// <summary>
        /// Uses the same create-once caching and full-panel placement as
        /// UserControl_MyOrdersColumnsColor.
        /// </summary>
        private SeldaBexMyOrdersEditSelectedColumnsControl UserControl_MyOrdersEditSelectedColumns
        {
            get
            {
                if (this.PropertiesControl_MyOrdersEditSelectedColumns != null)
                {
                    return this.PropertiesControl_MyOrdersEditSelectedColumns;
                }

                this.PropertiesControl_MyOrdersEditSelectedColumns = new SeldaBexMyOrdersEditSelectedColumnsControl(this.Properties_Private);
             

                this.PropertiesControl_MyOrdersEditSelectedColumns.Padding = new Padding(0);
                this.PropertiesControl_MyOrdersEditSelectedColumns.Margin = new Padding(0);
                this.PropertiesControl_MyOrdersEditSelectedColumns.Location = new System.Drawing.Point(0, 0);
                this.PropertiesControl_MyOrdersEditSelectedColumns.Size = this.Panel_MainPanel.Size;
                this.PropertiesControl_MyOrdersEditSelectedColumns.BackColor = Color.Transparent;

                return this.PropertiesControl_MyOrdersEditSelectedColumns;
            }
        }

        private ColumnsSummaryPropertiesControl UserControl_MyOrdersColumnsSummary
        {
            get
            {
                if (this.PropertiesControl_MyOrdersColumnsSummary != null)
                {
                    return this.PropertiesControl_MyOrdersColumnsSummary;
                }

                // Unlike the other pages, this one gets only the ColumnsSummaryProperties part,
                // plus the column info for the VisibleColumns at the time it is created.
                this.PropertiesControl_MyOrdersColumnsSummary = new ColumnsSummaryPropertiesControl(this.Properties_Private.ColumnsSummaryProperties, SeldaBexAvailableColumns.Instance.GetColumnsInfo(this.Properties.VisibleColumns));

                this.PropertiesControl_MyOrdersColumnsSummary.Padding = new Padding(0);
                this.PropertiesControl_MyOrdersColumnsSummary.Margin = new Padding(0);
                this.PropertiesControl_MyOrdersColumnsSummary.Location = new System.Drawing.Point(0, 0);
                this.PropertiesControl_MyOrdersColumnsSummary.Size = this.Panel_MainPanel.Size;
                this.PropertiesControl_MyOrdersColumnsSummary.BackColor = Color.Transparent;

                return this.PropertiesControl_MyOrdersColumnsSummary;
            }
        }

        private void BtnOK_Click(Object sender, System.EventArgs e)
        {
            // Runs the same read-back pass as a page switch, so the page showing when OK is
            // pressed is read too; pages never opened are skipped.
            if (this.PropertiesControl_MyOrdersEditSelectedColumns != null)
            {
                this.PropertiesControl_MyOrdersEditSelectedColumns.GetProperties();
            }

            if (this.PropertiesControl_MyOrdersColumnsColor != null)
            {
                this.PropertiesControl_MyOrdersColumnsColor.GetProperties();
            }

            if (this.PropertiesControl_MyOrdersColumnsSummary != null)
            {
                this.PropertiesControl_MyOrdersColumnsSummary.GetProperties();
            }

            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            this.DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(Object sender, System.EventArgs e)
        {
            // Closes without the GetProperties pass that OK runs.
            this.DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            // Follows the standard dispose pattern: the container is disposed only when disposing
            // and it exists, then the base form is disposed.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only the form's scaling, size and name; the child controls come from InitDesigner,
        /// which the constructor calls right after this.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(710, 620);
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.Name = "frm_Properties_SeldaBex_MyOrders";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
