/*
 * A modal picker for one column field. The constructor turns the incoming caption into an ID,
 * builds and places the controls, fills the category combo, and picks the category that holds that
 * ID. Choosing a category refills the field list from the cached `_availableColumns`. OK turns the
 * chosen field's name back into a caption and stores it in `SelectedColumnName` before closing
 * with `DialogResult.OK`. Every path that reads the selection compares names case-insensitively
 * against that stored ID.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using System.Drawing.Design;
using Common.ServerLogger;
using System.Linq;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Screens.CustomColumn
{
    public class AddCustomColumnFieldDialog : CustomDialogBox
    {
        #region "Properties"

        /// <summary>
        /// Holds a technical-indicator ID from the constructor until OK is pressed, then holds the
        /// caption converted back from the chosen item, so callers should read `SelectedColumnName`
        /// only after an OK result.
        /// </summary>
        private string _SelectedColumnName;
        public string SelectedColumnName
        {
            get { return _SelectedColumnName; }
        }

        internal FenvoVo.CustomControls.CustomLabel lblFields;
        internal FenvoVo.CustomControls.ComboBox.CustomComboBox cmboColumnsCategories;
        internal FenvoVo.CustomControls.CustomLabel txtFilter;
        internal FenvoVo.CustomControls.CustomListBox lstFields;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnOk;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnCancel;
        /// <summary>
        /// Cached by `LoadAvailableCategories` and reused by `LoadAvailableFields`, so categories
        /// must be loaded before any field list is built.
        /// </summary>
        private AvailableColumnInfo[] _availableColumns;
        private System.ComponentModel.IContainer components;

        #endregion
        #region "Constructor"
        public AddCustomColumnFieldDialog(string selectedColumnName)
        {
            // The caller passes a caption, but list and combo items are matched against column
            // IDs, so the value is converted first; trimming is skipped for null or empty results
            // so `Trim` is never called on null.
            this._SelectedColumnName  = CustomColumnService.Instance.ConvertTechnicalIndicatorCaptionToID(selectedColumnName);
            if (!string.IsNullOrEmpty(this._SelectedColumnName))
            {
                this._SelectedColumnName = this._SelectedColumnName.Trim();
            }


            // `InitializeComponent` runs afterwards and assigns `AutoScaleMode` again, so the
            // value it sets is the one in effect.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

            InitializeComponent();
            // `InitDesigner` creates every child control, so the direction, text and layout steps
            // below must run after it or they would touch null fields.
            this.InitDesigner();

            IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;

            SetControlsDirection();
            SetControlsText();
            UpdateLayout();


            // Runs last because the category list selects an item, and the field list it leads to
            // depends on the controls existing.
            LoadAvailableCategories();



        }

        #endregion
        #region "Methods"

        /// <summary>
        /// Builds the controls by hand at fixed pixel positions for a 250-wide client area and
        /// wires the combo, list and button events before they are added to the form.
        /// </summary>
        private void InitDesigner()
        {
            lstFields = new FenvoVo.CustomControls.CustomListBox();
            lblFields = new FenvoVo.CustomControls.CustomLabel();
            txtFilter = new FenvoVo.CustomControls.CustomLabel();
            cmboColumnsCategories = new FenvoVo.CustomControls.ComboBox.CustomComboBox();
            cmboColumnsCategories.ComboBox_SelectedIndexChanged += cmboColumnsCategories_OnComboBoxSelectedIndexChanged;
            btnOk = new FenvoVo.CustomControls.CustomButton.CustomButton();
            btnOk.Click += this.btnOk_Click;
            btnCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();
            btnCancel.Click += this.btnCancel_Click;
            this.SuspendLayout();
            lblFields.BackColor = Color.Transparent;
            lblFields.Location = new Point(10, 40);
            lblFields.Size = new System.Drawing.Size(230, 24);
            lblFields.TabStop = false;
            lblFields.NonResizableFont = true;
            cmboColumnsCategories.BackColor = Color.Transparent;
            cmboColumnsCategories.Location = new Point(10, 67);
            cmboColumnsCategories.Name = bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494338909);
            cmboColumnsCategories.SelectedIndex = -1;
            cmboColumnsCategories.SelectedItem = null;
            cmboColumnsCategories.Size = new System.Drawing.Size(230, 26);
            cmboColumnsCategories.NonResizableFont = true;
            txtFilter.BackColor = Color.Transparent;
            txtFilter.Location = new Point(10, 100);
            txtFilter.Size = new System.Drawing.Size(230, 24);
            txtFilter.TabStop = false;
            txtFilter.NonResizableFont = true;
            lstFields.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;

            lstFields.BorderStyle = BorderStyle.None;
            lstFields.ItemWidth = 0;
            lstFields.Location = new System.Drawing.Point(10, 129);
            lstFields.MultiSelect = false;
            lstFields.Name = bv.ajj.tE1kD1vbB(769030715 ^ 769010549);
            lstFields.Padding = new System.Windows.Forms.Padding(4);
            lstFields.SelectedIndex = -1;
            lstFields.SelectedItem = null;
            lstFields.ShowTick = false;
            lstFields.ShowVerticalScroll = true;
            lstFields.Size = new System.Drawing.Size(230, 253);
            lstFields.TabIndex = 18;
            lstFields.TickDisplayMode = TickDisplayMode.SelectedItem;
            lstFields.TickImage = null;
            lstFields.NonResizableFont = true;
            // Double-clicking a field acts like pressing OK.
            lstFields.ItemDoubleClicked += lstFields_ItemDoubleClicked;

            btnOk.Text = bv.ajj.tE1kD1vbB(~-688718323 ^ 688727728);
            btnOk.Location = new System.Drawing.Point(80, 400);
            btnOk.Name = bv.ajj.tE1kD1vbB(769030715 ^ 769023353);
            btnOk.Size = new System.Drawing.Size(75, 22);
            btnOk.TabIndex = 21;
            btnOk.NonResizableFont = true;
            btnCancel.Text = bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 979078205);
            btnCancel.Location = new System.Drawing.Point(165, 400);
            btnCancel.Name = bv.ajj.tE1kD1vbB(-1409005705 ^ -1409000219);
            btnCancel.Size = new System.Drawing.Size(75, 22);
            btnCancel.TabIndex = 21;
            btnCancel.NonResizableFont = true;

            this.Controls.Add(lstFields);
            this.Controls.Add(cmboColumnsCategories);
            this.Controls.Add(lblFields);
            this.Controls.Add(txtFilter);
            this.Controls.Add(btnOk);
            this.Controls.Add(btnCancel);
            base.ResumeLayout();
        }

        private void lstFields_ItemDoubleClicked(object sender, CustomListBox.ItemActionEventArgs e)
        { 
            // Both arguments are unused by `btnOk_Click`, so passing null is enough.
            btnOk_Click(null, null);
           
        }

        private void SetControlsDirection()
        {
            try
            {
                // Any exception while reading the flag or setting direction is logged and the
                // dialog keeps its default left-to-right layout.
                if (Common.GlobalFlags.IsArabic)
                {
                    this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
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
                // Each caption comes from `TcTextTranslation.ArabizingFormText` with its own index
                // argument, and this overwrites the button text set in `InitDesigner`.
                this.TitleText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(351238485 ^ 351217713), 0);
                this.btnOk.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765358260), 3);
                this.btnCancel.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 912988533), 4);
                this.lblFields.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-805057894) ^ -805069826), 5);
                this.txtFilter.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-1755728575) ^ -1755716571), 6);

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// In Arabic mode the combo, list and buttons are mirrored horizontally with newX = Width -
        /// controlWidth - oldX. On a form 250 wide, the list gives 250-230-10 = 10 and stays put,
        /// OK gives 250-75-80 = 95 and Cancel gives 250-75-165 = 10, so the two buttons swap sides.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    cmboColumnsCategories.Location = new Point(this.Width - cmboColumnsCategories.Size.Width - cmboColumnsCategories.Location.X, cmboColumnsCategories.Location.Y);
                    lstFields.Location = new Point(this.Width - lstFields.Size.Width - lstFields.Location.X, lstFields.Location.Y);
                    btnOk.Location = new Point(this.Width - btnOk.Size.Width - btnOk.Location.X, btnOk.Location.Y);
                    btnCancel.Location = new Point(this.Width - btnCancel.Size.Width - btnCancel.Location.X, btnCancel.Location.Y);
                }

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Fetches all custom-column infos once and stores them in `_availableColumns`. It then
        /// adds one combo entry per category, skipping columns with Width 0 or Category None, and
        /// selects the category of the column whose Name equals `SelectedColumnName`. If no column
        /// matches, index 0, the first category, is selected. Failures are logged and leave the
        /// combo as far as it got.
        /// </summary>
        public void LoadAvailableCategories()
        {
            try
            {
                _availableColumns = AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.CustomColumnDialog,  AvailableColumnCategory.CustomColumn);
                cmboColumnsCategories.SuspendLayout();
                cmboColumnsCategories.Items.Clear();
                int selectedItemIndex = 0;
                foreach (var col in _availableColumns)
                {
                    // Both conditions use non-short-circuit `&`, so both are evaluated; a column
                    // must have non-zero Width and a real Category to add its category.
                    if (col.Width !=  0 & col.Category !=  global::TickerChartLive.Services.AvailableColumns.ColumnCategory.None)
                    {
                        var newItem = new  Common.ExtendedComboBoxItem(col.Category.ToString(), global::TickerChartLive.Services.AvailableColumns.AvailableColumnsService.Instance.GetCategoryText(col.Category));
                        // `Items.Contains` decides whether this category is already listed;
                        // `IndexOf` below then finds the position of the matching entry even when
                        // no new item was added.
                        if (cmboColumnsCategories.Items.Contains(newItem) == false)
                        {
                            cmboColumnsCategories.Items.Add(newItem);
                        }
                        if (string.Equals(col.Name, SelectedColumnName, StringComparison.OrdinalIgnoreCase))
                        {
                            selectedItemIndex = cmboColumnsCategories.Items.IndexOf((newItem));
                        }

                    }
                }


                cmboColumnsCategories.SelectedIndex = selectedItemIndex;
                cmboColumnsCategories.ResumeLayout();

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Lists every cached column whose `Category.ToString()` equals `categoryName`, the same
        /// text used as the first argument when the combo item was built. Unlike the category pass,
        /// Width is not checked here. The matching column is selected, otherwise the first item; an
        /// empty list is left with no selection.
        /// </summary>
        private void LoadAvailableFields(string categoryName)
        {

            lstFields.SuspendLayout();
            lstFields.Items.Clear();
            int selectedItemIndex = 0;
            foreach (var col in _availableColumns)
            {
                if (col.Category.ToString() == categoryName)
                {
                    var lstFieldItem = new CustomListBoxItem();
                    lstFieldItem.Name =col.Name;
                    lstFieldItem.Text = col.Caption;
                    lstFields.Items.Add(lstFieldItem);
                    if (string.Equals(col.Name, SelectedColumnName, StringComparison.OrdinalIgnoreCase))
                    {
                        // The item was just appended, so its index is Count - 1.
                        selectedItemIndex = lstFields.Items.Count - 1;
                    }
                }
            }
            if (lstFields.Items.Count > 0)
            {
                lstFields.SelectedIndex = selectedItemIndex;
            }

            lstFields.ResumeLayout();
        }

        /// <summary>
        /// Reads the selected item's Name, which is a column ID, and converts it back to a caption
        /// for the caller. There is no try/catch here, unlike the other handlers.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs eventArgs)
        {

            var selectedColumnname = lstFields.SelectedItem.Name;
            selectedColumnname = CustomColumnService.Instance.ConvertTechnicalIndicatorIDToCaption(selectedColumnname);
            _SelectedColumnName = selectedColumnname;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private void btnCancel_Click(object sender, EventArgs eventArgs)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void cmboColumnsCategories_OnComboBoxSelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                // The combo item's `ItemValue` carries the category text that
                // `LoadAvailableFields` compares against; a failed cast or null selection is
                // caught and logged.
                LoadAvailableFields(((Common.ExtendedComboBoxItem)this.cmboColumnsCategories.SelectedItem).ItemValue);

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

        }

        #endregion

        #region "Dispose"
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


        #region "Windows Form Designer generated code"
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 303872720);
            this.ClientSize = new System.Drawing.Size(250, 435);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }

}
