/*
 * Lets the user pick one existing free column from a list and returns the choice through
 * SelectedFreeColumn. The constructor builds the controls, applies translated text, mirrors their
 * positions for Arabic and then fills the list. It preselects the entry whose caption matches the
 * column passed in. Ok and a double-click on an item share one path: it copies the selected item's
 * FreeColumnInfo into SelectedFreeColumn and sets DialogResult to OK. Cancel sets DialogResult to
 * Cancel and leaves SelectedFreeColumn as it was passed in.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.FreeColumns
{
    public class AddFreeColumnDialog : CustomDialogBox
    {
        #region ' Properties '

        private FreeColumnInfo _selectedFreeColumn;
        /// <summary>
        /// Holds the column given to the constructor until Ok replaces it with the chosen one. Read
        /// it as the user's choice only when DialogResult is OK, because Cancel leaves the input
        /// value in place.
        /// </summary>
        public FreeColumnInfo SelectedFreeColumn
        {
            get { return _selectedFreeColumn; }
            set { _selectedFreeColumn = value; }
        }
        #endregion

        #region ' Constructor '

        public AddFreeColumnDialog(FreeColumnInfo selectedFreeColumn)
        {
            InitializeComponent();
            InitDesigner();

            // Must be set before LoadAvailableFreeColumns runs, because that method matches list
            // items against it to choose the initial selection.
            SelectedFreeColumn = selectedFreeColumn;

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            SetControlsText();
            // Runs after InitDesigner has added every control, because it repositions whatever is
            // in Controls at that moment.
            UpdateLayout();
            LoadAvailableFreeColumns();
        }

        #endregion

        #region ' Initialize Designer Controls '

        private void InitDesigner()
        {
            _lblColumnName = new CustomLabel();
            _lstFreeColumns = new CustomListBox();
            _btnOk = new CustomButton();
            _btnCancel = new CustomButton();

            this.SuspendLayout();

            _lblColumnName.BackColor = System.Drawing.Color.Transparent;
            _lblColumnName.Location = new System.Drawing.Point(10, 40);
            _lblColumnName.Size = new System.Drawing.Size(230, 24);
            _lblColumnName.NonResizableFont = true;

            _lstFreeColumns.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            _lstFreeColumns.BorderStyle = BorderStyle.None;
            _lstFreeColumns.Location = new System.Drawing.Point(10, 70);
            _lstFreeColumns.MultiSelect = false;
            _lstFreeColumns.Padding = new System.Windows.Forms.Padding(4);
            // The list starts with nothing selected; LoadAvailableFreeColumns picks the initial
            // item once the list is filled.
            _lstFreeColumns.SelectedIndex = -1;
            _lstFreeColumns.SelectedItem = null;
            _lstFreeColumns.ShowTick = false;
            _lstFreeColumns.ShowVerticalScroll = true;
            _lstFreeColumns.Size = new System.Drawing.Size(230, 253);
            _lstFreeColumns.NonResizableFont = true;
            // A double-click on an item takes the same path as the Ok button.
            _lstFreeColumns.ItemDoubleClicked += LstFreeColumns_ItemDoubleClicked;

            _btnOk.Location = new System.Drawing.Point(80, 345);
            _btnOk.Size = new System.Drawing.Size(75, 22);
            _btnOk.NonResizableFont = true;
            _btnOk.Click += BtnOk_Click;

            _btnCancel.Location = new System.Drawing.Point(165, 345);
            _btnCancel.Size = new System.Drawing.Size(75, 22);
            _btnCancel.NonResizableFont = true;
            _btnCancel.Click += BtnCancel_Click;

            Controls.Add(_lblColumnName);
            Controls.Add(_lstFreeColumns);
            Controls.Add(_btnOk);
            Controls.Add(_btnCancel);

            this.ResumeLayout();
        }

        #endregion


        #region ' Private Methods '

        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText("Show FreeColumn", 0);
            _lblColumnName.Text = TcTextTranslation.ArabizingFormText("Column Name :", 1);
            _btnOk.Text = TcTextTranslation.ArabizingFormText("Ok", 2);
            _btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 3);
        }

        /// <summary>
        /// Mirrors each control horizontally for Arabic, with new X equal to Width minus old X
        /// minus the control's width. If Width is 250, Ok (X 80, width 75) moves to 95 and Cancel
        /// (X 165, width 75) moves to 10, so the two buttons swap sides.
        /// </summary>
        private void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;
            foreach (Control control in Controls)
            {
                control.Location = new System.Drawing.Point(Width - control.Location.X - control.Width, control.Location.Y);
            }
        }

        /// <summary>
        /// Rebuilds the list from the service. Each item keeps the column's Id as Name, its Caption
        /// as Text and the FreeColumnInfo itself in Tag, which BtnOk_Click casts back.
        /// </summary>
        private void LoadAvailableFreeColumns()
        {
            _lstFreeColumns.SuspendLayout();

            _lstFreeColumns.Items.Clear();

            // Defaults to the first item, so the first column is selected when SelectedFreeColumn
            // is null or no caption matches.
            int selectedFreeColumnIndex = 0;

            foreach (var freeColumnInfo in FreeColumnsService.Instance.GetAllFreeColumnsInfo(FreeColumnsIncludedType.NumericColAndStrChangedPriceColumns))
            {
                CustomListBoxItem item = new CustomListBoxItem();
                item.Name = freeColumnInfo.Id;
                item.Text = freeColumnInfo.Caption;
                item.Tag = freeColumnInfo;

                _lstFreeColumns.Items.Add(item);

                // Matches by caption, ignoring case, not by Id. If several captions match, the
                // last one wins because each match overwrites the index.
                if ((SelectedFreeColumn != null) && (String.Equals(freeColumnInfo.Caption, SelectedFreeColumn.Caption, StringComparison.OrdinalIgnoreCase)))
                {
                    selectedFreeColumnIndex = _lstFreeColumns.Items.Count - 1;
                }
            }

            // Skipped for an empty list, where no index is valid; Ok then does nothing because
            // SelectedItem stays null.
            if (_lstFreeColumns.Items.Count > 0)
            {
                _lstFreeColumns.SelectedIndex = selectedFreeColumnIndex;
            }

            _lstFreeColumns.ResumeLayout();
        }

        private void LstFreeColumns_ItemDoubleClicked(object sender, CustomListBox.ItemActionEventArgs e)
        {
            // Passing nulls causes no problem, because BtnOk_Click does not read its arguments.
            BtnOk_Click(null, null);
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // With nothing selected the dialog stays open and SelectedFreeColumn keeps its
            // previous value.
            if (_lstFreeColumns.SelectedItem == null)
                return;

            SelectedFreeColumn = (FreeColumnInfo)_lstFreeColumns.SelectedItem.Tag;
            DialogResult = DialogResult.OK;
        }

        #endregion


        #region ' Dispose & Designer '

        /// <summary>
        /// components holds only the container created in InitializeComponent; nothing in this
        /// class adds anything to it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;
        internal CustomLabel _lblColumnName;
        internal CustomListBox _lstFreeColumns;
        internal CustomButton _btnOk;
        internal CustomButton _btnCancel;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(250, 380);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
        }

        #endregion
    }

}
