/*
 * Shows a fixed-size dialog for picking one formula function from the collection passed to the
 * constructor. The category combo box drives the list: each selection change rebuilds the list,
 * and each list selection fills the description box with the function's text and signature.
 * Choosing a function, by double-clicking it or pressing Ok with one selected, stores it and sets
 * the dialog result to OK. Callers then read SelectedFunction, which stays null until such a
 * choice is made.
 */
namespace TickerChartLive.Views.Dialogs.IndicatorBuilder
{
    using Common;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.ComboBox;
    using FenvoVo.CustomControls.CustomButton;
    using TickerChartInd.FormulaCreator;
    using TickerChartLive.Services.TextTranslation;

    public class AddFunctionIndicatorBuilderDialog : CustomDialogBox
    {

        public AddFunctionIndicatorBuilderDialog(ZenraNixFunctionsCollection functions)
        {
            // The collection must be stored before SetControlsProperties, which reads its
            // categories. InitializeComponent must run before InitDesigner, because the Ok
            // button's position is computed from the form height it sets.
            this.functionsCollection = functions;
            this.InitializeComponent();
            this.InitDesigner();
            base.IsResizable = false;
            base.ShowMaxButton = false;
            base.ShowMinButton = false;
            // This runs after InitDesigner has attached the category-change handler, so the
            // initial selection of index 0 can fill the function list through that handler.
            this.SetControlsProperties();
            this.SetControlsText();
            this.UpdateLayout();
        }

        /// <summary>
        /// Controls are stacked vertically, each 5 pixels below the previous one's Bottom. With the
        /// 370x555 form this gives: category label at y 50 to 68, combo at 73 to 99, list at 104 to
        /// 394, description at 399 to 499, and the Ok button at x 275, y 523 (555 - 22 - 10),
        /// right-aligned with the description.
        /// </summary>
        private void InitDesigner()
        {
            this.lblFunctionCategory = new CustomLabel();

            this.cmboFunctionsCategories = new CustomComboBox(null);
            this.cmboFunctionsCategories.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.cmboFunctionsCategories_SelectedIndexChanged);

            this.lstFunctions = new CustomListBox();
            this.lstFunctions.ItemSelected += new CustomListBox.ItemActionEventHandler(this.LstFunctions_ItemSelected);
            this.lstFunctions.ItemDoubleClicked += new CustomListBox.ItemActionEventHandler(this.LstFunctionsOnItemDoubleClicked);

            this.lblFunctionDescription = new CustomLabel();

            this.btnOk = new CustomButton();

            this.lblFunctionCategory.BackColor = Color.Transparent;

            this.lblFunctionCategory.Location = new Point(15, 50);
            this.lblFunctionCategory.Size = new Size(340, 18);
            this.lblFunctionCategory.NonResizableFont = true;

            this.cmboFunctionsCategories.Location = new Point(15, this.lblFunctionCategory.Bottom + 5);
            this.cmboFunctionsCategories.Size = new Size(340, 26);
            this.cmboFunctionsCategories.NonResizableFont = true;
            this.cmboFunctionsCategories.TabIndex = 0;

            this.lstFunctions.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            this.lstFunctions.BorderStyle = BorderStyle.None;
            this.lstFunctions.ItemWidth = 0;
            this.lstFunctions.MultiSelect = false;
            this.lstFunctions.Padding = new Padding(4);
            this.lstFunctions.SelectedIndex = -1;
            this.lstFunctions.SelectedItem = null;
            this.lstFunctions.ShowTick = false;
            this.lstFunctions.ShowVerticalScroll = true;
            this.lstFunctions.Location = new Point(15, this.cmboFunctionsCategories.Bottom + 5);
            this.lstFunctions.Size = new Size(340, 290);
            this.lstFunctions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.lstFunctions.TabIndex = 1;
            this.lstFunctions.TickDisplayMode = TickDisplayMode.SelectedOnly;
            this.lstFunctions.TickImage = null;
            this.lstFunctions.NonResizableFont = true;
            this.lstFunctions.ItemSelected += new CustomListBox.ItemActionEventHandler(this.LstFunctions_ItemSelected);

            this.lblFunctionDescription.SetFont(ObtaRia.Main.CurrentTheme.XSmallFont.NonResizableFont);
            this.lblFunctionDescription.BorderStyle = BorderStyle.FixedSingle;
            this.lblFunctionDescription.TabStop = false;
            // Matching the list's width keeps the description's right edge at 355, which the Ok
            // button's X position depends on.
            this.lblFunctionDescription.Width = this.lstFunctions.Width;
            this.lblFunctionDescription.Height = 100;
            this.lblFunctionDescription.Location = new Point(15, this.lstFunctions.Bottom + 5);

            this.btnOk.Size = new Size(80, 22);
            this.btnOk.Location = new Point(this.lblFunctionDescription.Right - this.btnOk.Width, base.Height - this.btnOk.Height - 10);
            this.btnOk.TabStop = false;
            this.btnOk.NonResizableFont = true;
            this.btnOk.Click += new EventHandler(this.BtnOk_Click);

            base.Controls.Add(this.lblFunctionCategory);
            base.Controls.Add(this.cmboFunctionsCategories);
            base.Controls.Add(this.lstFunctions);
            base.Controls.Add(this.lblFunctionDescription);
            base.Controls.Add(this.btnOk);
            base.ResumeLayout(true);
        }

        private void SetControlsText()
        {
            // Only the title, category label and button text are translated. The two fixed combo
            // entries stay in English, because the category handler matches them by those exact
            // strings.
            base.TitleText = TcTextTranslation.ArabizingFormText("Select a new function", 99);
            this.lblFunctionCategory.Text = TcTextTranslation.ArabizingFormText("Select Function Category -", 53);
            this.btnOk.Text = TcTextTranslation.ArabizingFormText("Ok", 2);
        }

        private void SetControlsProperties()
        {
            // The combo receives "All Functions" and "Custom Functions" first, then the remaining
            // categories in sorted order, with "Custom" left out in any casing because the second
            // entry stands for it. For example, categories Math, custom and Array give: All
            // Functions, Custom Functions, Array, Math.
            String[] categories = this.functionsCollection.GetCategorys();
            Array.Sort(categories);

            // The "Custom Functions" entry is added even when no custom category exists; the
            // handler then falls back to the literal name "Custom".
            this.cmboFunctionsCategories.Items.Add("All Functions");
            this.cmboFunctionsCategories.Items.Add("Custom Functions");

            foreach (String category in categories)
            {
                if (!String.Equals(category, "Custom", StringComparison.OrdinalIgnoreCase))
                {
                    this.cmboFunctionsCategories.Items.Add(category);
                }
            }

            this.cmboFunctionsCategories.SelectedIndex = 0;
        }

        private void UpdateLayout()
        {
            // Non-Arabic layouts keep the positions set in InitDesigner unchanged.
            if (GlobalFlags.IsArabic == false)
            {
                return;
            }

            // The form reads right to left, but the combo, list and description are set back to
            // left to right, presumably because function names and signatures are written in
            // left-to-right script. Only the Ok button is repositioned by mirroring.
            this.RightToLeft = RightToLeft.Yes;

            this.lblFunctionCategory.RightToLeft = RightToLeft.Yes;
            this.cmboFunctionsCategories.RightToLeft = RightToLeft.No;
            this.lblFunctionDescription.RightToLeft = RightToLeft.No;
            this.lstFunctions.RightToLeft = RightToLeft.No;

            Control[] controls = { this.btnOk, };

            ControlMirroringUtils.MirrorControls(controls, false);
        }

        private void LstFunctionsOnItemDoubleClicked(Object sender, CustomListBox.ItemActionEventArgs e)
        {
            // A double-click on an item whose Tag is not a function does nothing.
            if (e.Item.Tag is ZenraNixFunction)
            {
                this.selectedFunction = (ZenraNixFunction)e.Item.Tag;
                base.DialogResult = DialogResult.OK;
            }
        }

        private void BtnOk_Click(Object sender, EventArgs e)
        {
            // Pressing Ok with nothing selected, or with a non-function item, leaves the dialog
            // open and the selection unchanged.
            CustomListBoxItem lbs = this.lstFunctions.SelectedItem;

            if (lbs != null && lbs.Tag is ZenraNixFunction)
            {
                this.selectedFunction = (ZenraNixFunction)lbs.Tag;
                base.DialogResult = DialogResult.OK;
            }
        }

        private void cmboFunctionsCategories_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // The selected entry's text decides the source: "All Functions" takes the whole
            // collection. Any other entry is passed to GetByCategory as a category name.
            if (this.cmboFunctionsCategories.SelectedItem == null)
            {
                return;
            }

            this.lstFunctions.SuspendLayout();
            ZenraNixFunction[] mfs = null;

            if (String.Equals(this.cmboFunctionsCategories.SelectedItem as String, "All Functions", StringComparison.OrdinalIgnoreCase))
            {
                mfs = this.functionsCollection.All;
            }
            else
            {
                // For "Custom Functions" this passes the real "Custom" category name to
                // GetByCategory.
                String category = ConversionUtils.ToString(this.cmboFunctionsCategories.SelectedItem);
                if (String.Equals(category, "Custom Functions", StringComparison.OrdinalIgnoreCase))
                {
                    // Uses the collection's own spelling of the custom category, such as "CUSTOM",
                    // so it can be looked up, defaulting to "Custom".
                    category = this.functionsCollection.GetCategorys().FirstOrDefault(c => String.Equals(c, "Custom", StringComparison.OrdinalIgnoreCase)) ?? "Custom";
                }
                mfs = this.functionsCollection.GetByCategory(category);
            }

            // Custom functions keep the order GetByCategory returned. Other lists are sorted
            // case-insensitively by DisplayName, or by Name when DisplayName is empty, which is
            // the same text the list items show.
            if (!string.Equals(this.cmboFunctionsCategories.SelectedItem as string, "Custom Functions", StringComparison.OrdinalIgnoreCase))
            {
                Array.Sort(mfs, (v1, v2) =>
                {
                    String dnv1 = String.IsNullOrEmpty(v1.DisplayName) ? v1.Name : v1.DisplayName;
                    String dnv2 = String.IsNullOrEmpty(v2.DisplayName) ? v2.Name : v2.DisplayName;

                    return String.Compare(dnv1, dnv2, StringComparison.InvariantCultureIgnoreCase);
                });
            }

            this.lstFunctions.Items.Clear();

            foreach (var mf in mfs)
            {
                String dn = String.IsNullOrEmpty(mf.DisplayName) ? mf.Name : mf.DisplayName;
                var lbl = new CustomListBoxItem(dn);
                // The function is kept in the item's Tag; the selection, double-click and Ok
                // handlers all read it back from there.
                lbl.Tag = mf;

                if (!this.lstFunctions.Items.Contains(lbl))
                {
                    this.lstFunctions.Items.Add(lbl);
                }
            }

            // Selecting the first item should show its description straight away through the
            // item-selected handler.
            this.lstFunctions.SelectedIndex = 0;
            this.lstFunctions.ResumeLayout();
        }

        private void LstFunctions_ItemSelected(Object sender, CustomListBox.ItemActionEventArgs e)
        {
            if ((e.Item.Tag) is ZenraNixFunction)
            {
                ZenraNixFunction block = (ZenraNixFunction)e.Item.Tag;

                // Each parameter type entry is cut at its first ';' and only the leading part is
                // kept, so an entry "A;B" shows as "A".
                String[] paramDts = new String[block.ParamsDataType.Length];

                for (int i = 0; i < paramDts.Length; i++)
                {
                    paramDts[i] = block.ParamsDataType[i].Split(";".ToCharArray())[0];
                }

                // The description text is followed by a signature line. A property shows as
                // "Name::types". Otherwise it shows as "Name(types)", for example "MA(X; Y)" for
                // parameter types X and Y, joined with "; ".
                this.lblFunctionDescription.Text = block.Desctiption + Environment.NewLine +
                    string.Format(block.IsProperty ? "{0}::{1}" : "{0}({1})", block.Name, string.Join("; ", paramDts));
            }
        }

        protected override void Dispose(Boolean disposing)
        {
            // Only the designer container is disposed here. The controls added in InitDesigner
            // belong to the form's Controls collection and are released by the base Dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Generated Code"

        private IContainer components;

        /// <summary>
        /// Sets the 370x555 size that InitDesigner's layout is computed against. The fixed Text is
        /// later replaced in effect by the translated TitleText.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            base.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "Select a function";
            base.Size = new Size(370, 555);
        }

        #endregion

        private ZenraNixFunctionsCollection functionsCollection;
        private CustomLabel lblFunctionCategory;
        private CustomComboBox cmboFunctionsCategories;
        private CustomListBox lstFunctions;
        private CustomLabel lblFunctionDescription;
        private CustomButton btnOk;

        public ZenraNixFunction SelectedFunction
        {
            get { return this.selectedFunction; }
        }

        /// <summary>
        /// Holds the last function confirmed by double-click or Ok; it is never cleared, so it
        /// stays null unless a choice was made.
        /// </summary>
        private ZenraNixFunction selectedFunction = null;
    }
}
