/*
 * A fixed-size dialog for creating, editing, deleting and listing technical strategy templates,
 * each with a name, category, equation, description, sample image and per-variable defaults. The
 * list on the left holds one item per template, with the template ID in its Tag. Selecting an item
 * saves the previous one through SaveTemplate and loads the new one. When the name or equation
 * loses focus, the equation is re-parsed and the variable controls are rebuilt, keeping any
 * earlier variable objects that still match. _selectedID, _selectedIndex, _strategyTemplateInfo
 * and the _old* fields carry the edit state between these handlers, so they must be updated in the
 * order shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Common;
using Microsoft.VisualBasic.CompilerServices;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TechnicalStrategyTemplate;
using TickerChartLive.Services.TextTranslation;
using static ObtaRia.Main;
using TickerChartLive.Views.Controls.TechnicalStrategy;
using TickerChartLive.Views.Dailogs.NameValidator;
using TickerChartLive.Services.NameValidator;
using ServerLogger = Common.ServerLogger.ServerLogger;

namespace TickerChartLive.Views.Dialogs.TechnicalStrategy
{
    [DesignerGenerated]
    public class TechnicalStrategyTemplatesDialog : CustomDialogBox
    {
        #region Private Fileds

        /// <summary>
        /// Largest side, in pixels, of a chosen sample image. It matches the 180x180 picture box,
        /// so anything larger is scaled down to fit.
        /// </summary>
        private const float CHANGE_IMAGE_DIM_THRESHOLD = 180f;

        /// <summary>
        /// Tag (template ID) of the template being edited. SaveTemplate writes it into the saved
        /// info, and the delete handler removes the stored template by it.
        /// </summary>
        private String _selectedID;
        /// <summary>
        /// List index of the template being edited, or -1 when there is no earlier selection to
        /// save. Callers set it to -1 just before changing the selection programmatically so the
        /// outgoing item is not saved again.
        /// </summary>
        private int _selectedIndex = -1;
        /// <summary>
        /// Result of the last parse in TextBox_TextLeave. While it is false, SaveTemplate refuses
        /// to save, which also blocks switching templates, adding and closing with OK.
        /// </summary>
        private bool _isValidEquation = true;
        /// <summary>
        /// True while lstTemplates_ItemSelected fills the fields. It makes TextBox_TextLeave skip
        /// normalising and re-parsing, and only rebuild the variable controls from the parameters
        /// already loaded.
        /// </summary>
        private bool _ignoreEvents = false;
        /// <summary>
        /// Trimmed equation and name as of the last rebuild. TextBox_TextLeave compares the current
        /// text against them and does nothing when both are unchanged.
        /// </summary>
        private String _oldEquation = "";
        private String _oldName = "";
        /// <summary>
        /// Working copy of the template under edit. TextBox_TextLeave writes the name and equation
        /// into it and reads its Parameters to build the variable rows.
        /// </summary>
        private cls_TechnicalStrategyTemplateInfo _strategyTemplateInfo;
        /// <summary>
        /// Variable objects from the previous rebuild. They are reused for parameters with the same
        /// identity so that values entered in the variable controls survive an edit of the
        /// equation.
        /// </summary>
        private List<cls_TechnicalStrategyTemplatesVariablesInfo> _oldVariables = new List<cls_TechnicalStrategyTemplatesVariablesInfo>();
        /// <summary>
        /// Y position for the next variable row in pnlTemplateVariable. It starts at 5, grows by 30
        /// per row, and ClearPnlTemplates resets it.
        /// </summary>
        private int _yTemplateVariableControl = 5;
        /// <summary>
        /// Last seen visibility of the panel's vertical scrollbar. In right-to-left mode it is used
        /// to shift the existing rows once each time the visibility flips.
        /// </summary>
        private Boolean _scrollToEnd = false;
        /// <summary>
        /// True while a sample image chosen in this dialog is shown. It makes the image button act
        /// as a delete button on the next click.
        /// </summary>
        private Boolean _imageChanged = false;
        private System.ComponentModel.Container components;

        #endregion

        #region Controls

        internal CustomTextButton btnDeleteStrategy;
        internal CustomTextButton btnAddStrategy;
        internal CustomListBox lstTemplates;
        internal CustomGroupBox grpSingleTemplate;
        internal CustomTextBox txtExpression;
        internal CustomLabel lblName;
        internal CustomTextBox txtName;
        internal CustomLabel lblCategory;
        internal CustomComboBox cmboTemplateCategory;
        internal CustomLabel lblDescription;
        internal CustomTextBox txtDescription;
        internal CustomGroupBox grpTemplateVariables;
        internal CustomPanel pnlTemplateVariable;
        internal CustomLabel lbNorConditions;
        internal CustomGroupBox grpTemplateImage;
        internal PictureBox pctSampleImage;
        internal CustomButton btnChooseImage;
        internal CustomButton btnOk;

        #endregion

        /// <summary>
        /// The designer setup must run before the direction, text, property and layout steps,
        /// because those steps use the controls that InitDesigner creates. Any failure is logged
        /// and the dialog is left partly set up instead of throwing.
        /// </summary>
        public TechnicalStrategyTemplatesDialog()
        {
            try
            {
                // InitializeComponent below sets AutoScaleMode back to Font. This value therefore
                // only applies while that call runs.
                AutoScaleMode = AutoScaleMode.None;

                InitializeComponent();
                InitDesigner();

                IsResizable = false;
                ShowMaxButton = false;
                ShowMinButton = false;
                SetControlsDirection();
                SetControlsText();
                SetControlsProperties();
                UpdateLayout();
                InitComboCategories();
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Builds every child control by hand with left-to-right coordinates and wires the event
        /// handlers. Mirroring for Arabic is done afterwards by UpdateLayout, which reads the
        /// positions set here.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                #region Component Designer generated code

                btnDeleteStrategy = new CustomTextButton();
                // The Add and Delete buttons, list selection, image button and OK button are all
                // wired here. The text boxes and the category combo are wired further down, next
                // to their own properties.
                btnDeleteStrategy.Click += BtnDeleteTemplateClick;
                btnAddStrategy = new CustomTextButton();
                btnAddStrategy.Click += BtnAddTemplateClick;
                lstTemplates = new CustomListBox();
                lstTemplates.ItemSelected += new CustomListBox.ItemActionEventHandler(lstTemplates_ItemSelected);
                grpSingleTemplate = new CustomGroupBox();
                txtExpression = new CustomTextBox();
                txtName = new CustomTextBox();
                // The combo is constructed with a null argument. Its items are filled later by
                // InitComboCategories.
                cmboTemplateCategory = new CustomComboBox(null);
                lblName = new CustomLabel();
                lblCategory = new CustomLabel();
                lblDescription = new CustomLabel();
                txtDescription = new CustomTextBox();
                grpTemplateVariables = new CustomGroupBox();
                pnlTemplateVariable = new CustomPanel();
                lbNorConditions = new CustomLabel();
                grpTemplateImage = new CustomGroupBox();
                pctSampleImage = new PictureBox();
                btnChooseImage = new CustomButton();
                btnChooseImage.Click += BtnChooseImage_OnClick;
                grpSingleTemplate.SuspendLayout();
                btnOk = new CustomButton();
                btnOk.Click += BtnOk_OnClick;
                SuspendLayout();
                // 
                // btnDeleteStrategy
                // 
                btnDeleteStrategy.BackColor = Color.Transparent;
                btnDeleteStrategy.ButtonImage = null;
                btnDeleteStrategy.ButtonImageHover = null;
                btnDeleteStrategy.ButtonText = "";
                btnDeleteStrategy.Location = new Point(93, 36);
                btnDeleteStrategy.Name = "btnDeleteStrategy";
                btnDeleteStrategy.Size = new Size(78, 21);
                btnDeleteStrategy.TabIndex = 1;
                btnDeleteStrategy.NonResizableFont = true;
                // 
                // btnAddStrategy
                // 
                btnAddStrategy.BackColor = Color.Transparent;
                btnAddStrategy.ButtonImage = null;
                btnAddStrategy.ButtonImageHover = null;
                btnAddStrategy.ButtonText = "";
                btnAddStrategy.Location = new Point(18, 36);
                btnAddStrategy.Name = "btnAddStrategy";
                btnAddStrategy.Size = new Size(70, 21);
                btnAddStrategy.TabIndex = 0;
                btnAddStrategy.NonResizableFont = true;
                // 
                // lstTemplates
                // 
                lstTemplates.BackColor = CurrentTheme.ListBox_BackColor;
                lstTemplates.BorderStyle = BorderStyle.None;
                lstTemplates.ItemWidth = 0;
                lstTemplates.Location = new Point(18, 62);
                lstTemplates.MultiSelect = false;
                lstTemplates.Name = "lstTemplates";
                lstTemplates.Padding = new Padding(4);
                // The list starts with nothing selected. The Load handler selects index 0 after
                // filling it.
                lstTemplates.SelectedIndex = -1;
                lstTemplates.SelectedItem = null;
                lstTemplates.ShowTick = false;
                lstTemplates.ShowVerticalScroll = true;
                lstTemplates.Size = new Size(200, 450);
                lstTemplates.TabIndex = 2;
                lstTemplates.TickDisplayMode = TickDisplayMode.SelectedOnly;
                lstTemplates.TickImage = null;
                lstTemplates.NonResizableFont = true;
                // 
                // grpSingleTemplate
                // 
                grpSingleTemplate.FlatStyle = FlatStyle.Flat;
                grpSingleTemplate.BackColor = Color.Transparent;
                grpSingleTemplate.Location = new Point(224, 40);
                grpSingleTemplate.Name = "grpSingleTemplate";
                grpSingleTemplate.Size = new Size(564, 472);
                grpSingleTemplate.TabIndex = 3;
                grpSingleTemplate.TabStop = false;
                grpSingleTemplate.Text = "";
                // The single-template group holds all the editing controls. OnPaint disables the
                // whole group when the list is empty.
                grpSingleTemplate.Controls.Add(txtExpression);
                grpSingleTemplate.Controls.Add(txtName);
                grpSingleTemplate.Controls.Add(cmboTemplateCategory);
                grpSingleTemplate.Controls.Add(lblName);
                grpSingleTemplate.Controls.Add(lblCategory);
                grpSingleTemplate.Controls.Add(lbNorConditions);
                grpSingleTemplate.Controls.Add(lblDescription);
                grpSingleTemplate.Controls.Add(txtDescription);
                grpSingleTemplate.Controls.Add(grpTemplateVariables);
                grpSingleTemplate.Controls.Add(grpTemplateImage);
                // 
                // txtExpression
                // 
                txtExpression.BackColor = Color.Transparent;
                txtExpression.Location = new Point(7, 10);
                txtExpression.Name = "txtExpression";
                txtExpression.Size = new Size(550, 100);
                // The expression box is multiline and uses the theme's non-resizable normal font,
                // matching the description box.
                txtExpression.InnerTextBox.Multiline = true;
                txtExpression.AutoSize = false;
                txtExpression.BorderStyle = BorderStyle.None;
                txtExpression.Font = CurrentTheme.NormalFont.NonResizableFont;
                txtExpression.TabIndex = 0;
                // Leaving the expression box triggers re-parsing of the equation and a rebuild of
                // the variable rows.
                txtExpression.TextBox_TextLostFocus += new EventHandler(TextBox_TextLeave);
                txtExpression.NonResizableFont = true;
                // 
                // txtName
                // 
                txtName.HideSelection = true;

                txtName.Location = new Point(112, 119);
                txtName.Name = "txtName";
                txtName.SelectedText = "";
                txtName.SelectionLength = 0;
                txtName.SelectionStart = 0;
                txtName.Size = new Size(445, 24);
                txtName.TabIndex = 2;
                txtName.NonResizableFont = true;
                // Leaving the name box runs the same handler, because the rebuild also depends on
                // the name.
                txtName.TextBox_TextLostFocus += new EventHandler(TextBox_TextLeave);
                // 
                // cmboTemplateCategory
                // 
                cmboTemplateCategory.BackColor = Color.Transparent;
                cmboTemplateCategory.SelectedItem = null;
                cmboTemplateCategory.Location = new Point(111, 149);
                cmboTemplateCategory.Name = "cmboTemplateCategory";
                cmboTemplateCategory.Size = new Size(447, 24);
                cmboTemplateCategory.TabIndex = 4;
                cmboTemplateCategory.NonResizableFont = true;
                // Selecting an item in this combo may open the new-category dialog when the last
                // entry is picked.
                cmboTemplateCategory.ComboBox_SelectedIndexChanged +=
                    new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(cmboTemplateCategory_ComboBox_SelectedIndexChanged);
                // 
                // lblName
                // 
                lblName.AutoSize = true;
                lblName.BackColor = Color.Transparent;
                lblName.Location = new Point(7, 122);
                lblName.Name = "lblName";
                lblName.Size = new Size(100, 18);
                lblName.NonResizableFont = true;
                lblName.TabIndex = 1;

                // 
                // lblCategory
                // 
                lblCategory.AutoSize = true;
                lblCategory.BackColor = Color.Transparent;
                lblCategory.Location = new Point(7, 152);
                lblCategory.Name = "lblCategory";
                lblCategory.Size = new Size(100, 18);
                lblCategory.NonResizableFont = true;
                lblCategory.TabIndex = 3;
                // 
                // lblDescription
                // 
                lblDescription.AutoSize = true;
                lblDescription.BackColor = Color.Transparent;
                lblDescription.Location = new Point(7, 182);
                lblDescription.Name = "lblDescription";
                lblDescription.Size = new Size(100, 18);
                lblDescription.NonResizableFont = true;
                lblDescription.TabIndex = 5;
                // 
                // txtDescription
                // 
                txtDescription.BackColor = Color.Transparent;
                txtDescription.Location = new Point(112, 180);
                txtDescription.Name = "txtDescription";
                txtDescription.Size = new Size(445, 60);
                txtDescription.InnerTextBox.Multiline = true;
                txtDescription.AutoSize = false;
                txtDescription.BorderStyle = BorderStyle.None;
                txtDescription.Font = CurrentTheme.NormalFont.NonResizableFont;

                txtDescription.TabIndex = 6;
                txtDescription.NonResizableFont = true;
                // 
                // grpTemplateVariables
                // 
                grpTemplateVariables.Location = new Point(7, 249);
                grpTemplateVariables.BackColor = Color.Transparent;
                grpTemplateVariables.Margin = new Padding(4, 5, 4, 5);
                grpTemplateVariables.Name = "grpTemplateVariables";
                grpTemplateVariables.Size = new Size(357, 220);
                grpTemplateVariables.TabIndex = 8;
                // Variable rows are added to this inner panel, not to the group box.
                // ClearPnlTemplates and SaveTemplate both walk this panel's Controls.
                grpTemplateVariables.Controls.Add(pnlTemplateVariable);
                // 
                // pnlTemplateVariable
                // 
                pnlTemplateVariable.Location = new Point(2, 25);
                pnlTemplateVariable.Name = "pnlTemplateVariable";
                pnlTemplateVariable.Size = new Size(353, 193);
                pnlTemplateVariable.TabIndex = 0;
                pnlTemplateVariable.BorderStyle = BorderStyle.FixedSingle;
                pnlTemplateVariable.BackColor = Color.Transparent;
                // 
                // lbNorConditions
                // 
                lbNorConditions.AutoSize = false;
                lbNorConditions.BackColor = Color.Transparent;
                // This label sits at y 254, inside the area of grpTemplateVariables, which starts
                // at y 249, and acts as that group's caption.
                lbNorConditions.Location = new Point(12, 254);
                lbNorConditions.Name = "lbNorConditions";
                lbNorConditions.Size = new Size(340, 16);
                lbNorConditions.NonResizableFont = true;
                lbNorConditions.TabIndex = 7;
                // 
                // grpTemplateImage
                // 
                grpTemplateImage.BackColor = Color.Transparent;
                grpTemplateImage.FlatStyle = FlatStyle.Flat;
                grpTemplateImage.Location = new Point(369, 249);
                grpTemplateImage.Name = "grpTemplateImage";
                grpTemplateImage.Size = new Size(188, 220);
                grpTemplateImage.BackColor = CurrentTheme.GroupBox_CustomBackColor;
                grpTemplateImage.TabIndex = 9;
                grpTemplateImage.TabStop = false;
                grpTemplateImage.Text = "";
                grpTemplateImage.Controls.Add(pctSampleImage);
                grpTemplateImage.Controls.Add(btnChooseImage);
                // 
                // pctSampleImage
                // 
                pctSampleImage.BackColor = CurrentTheme.GroupBox_CustomBackColor;
                pctSampleImage.CausesValidation = false;
                // CenterImage does not scale. BtnChooseImage_OnClick therefore resizes large files
                // itself before showing them.
                pctSampleImage.SizeMode = PictureBoxSizeMode.CenterImage;

                pctSampleImage.ForeColor = SystemColors.ActiveCaptionText;
                pctSampleImage.Location = new Point(4, 5);
                pctSampleImage.Name = "pctSampleImage";
                pctSampleImage.Size = new Size(180, 180);
                pctSampleImage.Image = null;
                pctSampleImage.TabIndex = 0;
                // 
                // btnChooseImage
                // 
                btnChooseImage.Location = new Point(29, 188);
                btnChooseImage.Name = "btnChooseImage";
                btnChooseImage.Size = new Size(130, 22);
                btnChooseImage.TabIndex = 1;
                btnChooseImage.NonResizableFont = true;
                // 
                // btnOk
                // 
                btnOk.Location = new Point(713, 530);
                btnOk.Name = "btnOk";
                btnOk.Size = new Size(75, 22);
                btnOk.TabIndex = 10;
                btnOk.NonResizableFont = true;
                // 
                // TechnicalStrategyTemplatesDialog
                // 
                ((Control)this).Controls.Add((Control)(object)this.grpSingleTemplate);
                ((Control)this).Controls.Add((Control)(object)this.lstTemplates);
                ((Control)this).Controls.Add((Control)(object)this.btnDeleteStrategy);
                ((Control)this).Controls.Add((Control)(object)this.btnAddStrategy);
                ((Control)this).Controls.Add((Control)(object)this.btnOk);
                base.ResumeLayout(false);
                #endregion
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Saves the current template first; if that is rejected, no new template is started.
        /// Otherwise it asks for a name through CreateNewNameDialog, which is given the template
        /// manager. The item is added with a fresh ID from the manager and selected.
        /// </summary>
        private void BtnAddTemplateClick(object sender, EventArgs e)
        {
            try
            {
                // With an empty list, SaveTemplate returns true, so this also lets the Shown
                // handler create the first template.
                if (!SaveTemplate())
                    return;

                CreateNewNameDialog createNewName = new CreateNewNameDialog(TechnicalStrategyTemplateService.Manager);

                if (createNewName.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The new item has only a name and an ID. Nothing reaches the manager until
                // SaveTemplate runs for it later.
                CustomListBoxItem item = new CustomListBoxItem(createNewName.NewName, TechnicalStrategyTemplateService.Manager.GetNewID());
                lstTemplates.Items.Add(item);
                _selectedID = ConversionUtils.ToString(item.Tag);
                // The reset stops lstTemplates_ItemSelected, if this assignment raises it, from
                // saving the item that was just saved.
                this._selectedIndex = -1;
                this.lstTemplates.SelectedIndex = this.lstTemplates.Items.IndexOf(item);
                // Forces a rebuild of the variable panel for the new selection. The call does
                // nothing if the trimmed equation and name match the last rebuild.
                this.TextBox_TextLeave(null, null);
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Asks for confirmation, removes the stored template by _selectedID and its list row by
        /// _selectedIndex, then moves the selection to the first remaining item or clears it.
        /// </summary>
        private void BtnDeleteTemplateClick(object sender, EventArgs e)
        {
            try
            {
                if (MessageBoxService.ShowMessageBox(
                        new YesNoQuestionMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("Templates", 0),
                            "",
                            TcTextTranslation.ArabizingFormText(
                                "OperationConfirmeText", 28)), this, false) != DialogResult.Yes)
                {
                    return;
                }
                // The manager deletes by ID while the list removes by index. Both come from the
                // last selection handled by lstTemplates_ItemSelected.
                TechnicalStrategyTemplateService.Manager.DeleteStrategyTemplate(_selectedID);

                lstTemplates.Items.RemoveAt(this._selectedIndex);

                // The categories are rebuilt from the manager because the deleted template may
                // have been the last one using a category.
                InitComboCategories();

                if (lstTemplates.Items.Count > 0)
                {
                    _selectedID = ConversionUtils.ToString(lstTemplates.Items[0].Tag);
                    // Resetting to -1 keeps the selection change from trying to save the row that
                    // was just removed.
                    this._selectedIndex = -1;
                    this.lstTemplates.SelectedIndex = 0;
                }
                else
                {
                    // With no templates left, the edit state is cleared. The Invalidate below lets
                    // OnPaint disable the editing controls.
                    _selectedID = "";
                    this._selectedIndex = -1;
                }

                Invalidate();
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    this.RightToLeft = RightToLeft.Yes;
                    // The whole form switches to right-to-left for Arabic, but the expression box
                    // stays left-to-right, since the equation text is written left to right.
                    txtExpression.RightToLeft = RightToLeft.No;
                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        private void SetControlsText()
        {
            try
            {
                // Each label comes from TcTextTranslation by key and a number, so the displayed
                // text depends on the current language.
                base.TitleText = TcTextTranslation.ArabizingFormText("Templates", 0);
                lblName.Text = TcTextTranslation.ArabizingFormText("WatchlistNameTitle", 1);
                lblCategory.Text = TcTextTranslation.ArabizingFormText("CategoryName", 13);
                lblDescription.Text = TcTextTranslation.ArabizingFormText("Description", 2);
                btnChooseImage.Text = TcTextTranslation.ArabizingFormText("SampleImage", 5);
                btnOk.Text = TcTextTranslation.ArabizingFormText("Send_BtnOk", 6);
                lbNorConditions.Text = TcTextTranslation.ArabizingFormText("VariableInformation", 3);
                btnAddStrategy.ButtonText = TcTextTranslation.ArabizingFormText("NBtnNew", 21);
                btnDeleteStrategy.ButtonText = TcTextTranslation.ArabizingFormText("NBtnDelete", 22);
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// For Arabic only, mirrors each control horizontally inside its parent with x' =
        /// parentWidth - width - x. For example, txtName at x 112 with width 445 in the 564-wide
        /// group moves to 564 - 445 - 112 = 7. The form-level controls use the form's Width
        /// instead.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    // The form-level controls are mirrored against base.Width, and the group's
                    // children against grpSingleTemplate.Width. Nested controls use their own
                    // group, so the order of these lines does not matter.
                    grpSingleTemplate.Location = new Point(base.Width - grpSingleTemplate.Size.Width - grpSingleTemplate.Location.X, grpSingleTemplate.Location.Y);
                    lstTemplates.Location = new Point(base.Width - lstTemplates.Size.Width - lstTemplates.Location.X,
                                                lstTemplates.Location.Y);
                    txtExpression.Location = new Point(grpSingleTemplate.Width - txtExpression.Size.Width - txtExpression.Location.X,
                                                      txtExpression.Location.Y);
                    lblName.Location = new Point(grpSingleTemplate.Width - lblName.Size.Width - lblName.Location.X,
                                                      lblName.Location.Y);
                    lblCategory.Location = new Point(grpSingleTemplate.Width - lblCategory.Size.Width - lblCategory.Location.X,
                                                          lblCategory.Location.Y);
                    lbNorConditions.Location = new Point(grpSingleTemplate.Width - lbNorConditions.Size.Width - lbNorConditions.Location.X,
                                                          lbNorConditions.Location.Y);
                    txtName.Location = new Point(grpSingleTemplate.Width - txtName.Size.Width - txtName.Location.X, txtName.Location.Y);
                    cmboTemplateCategory.Location = new Point(grpSingleTemplate.Width - cmboTemplateCategory.Size.Width - cmboTemplateCategory.Location.X, cmboTemplateCategory.Location.Y);
                    lblDescription.Location = new Point(grpSingleTemplate.Width - lblDescription.Size.Width - lblDescription.Location.X, lblDescription.Location.Y);
                    txtDescription.Location = new Point(grpSingleTemplate.Width - txtDescription.Size.Width - txtDescription.Location.X, txtDescription.Location.Y);
                    grpTemplateVariables.Location = new Point(grpSingleTemplate.Width - grpTemplateVariables.Size.Width - grpTemplateVariables.Location.X, grpTemplateVariables.Location.Y);
                    // The panel and the image controls are mirrored inside their inner groups, not
                    // inside grpSingleTemplate.
                    pnlTemplateVariable.Location = new Point(grpTemplateVariables.Width - pnlTemplateVariable.Size.Width - pnlTemplateVariable.Location.X, pnlTemplateVariable.Location.Y);
                    grpTemplateImage.Location = new Point(grpSingleTemplate.Width - grpTemplateImage.Size.Width - grpTemplateImage.Location.X, grpTemplateImage.Location.Y);
                    pctSampleImage.Location = new Point(grpTemplateImage.Width - pctSampleImage.Size.Width - pctSampleImage.Location.X, pctSampleImage.Location.Y);
                    btnChooseImage.Location = new Point(grpTemplateImage.Width - btnChooseImage.Size.Width - btnChooseImage.Location.X, btnChooseImage.Location.Y);
                    btnOk.Location = new Point(base.Width - btnOk.Size.Width - btnOk.Location.X, btnOk.Location.Y);
                    btnAddStrategy.Location = new Point(base.Width - btnAddStrategy.Size.Width - btnAddStrategy.Location.X, btnAddStrategy.Location.Y);
                    btnDeleteStrategy.Location = new Point(base.Width - btnDeleteStrategy.Size.Width - btnDeleteStrategy.Location.X, btnDeleteStrategy.Location.Y);
                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        private void SetControlsProperties()
        {
            try
            {
                // The Add and Delete buttons get their normal and hover images from the current
                // theme.
                this.btnAddStrategy.ButtonImage = CurrentTheme.Watchlist_Image_Add;
                this.btnAddStrategy.ButtonImageHover = CurrentTheme.Watchlist_Image_AddHighlighted;
                this.btnDeleteStrategy.ButtonImage = CurrentTheme.Watchlist_Image_Delete;
                this.btnDeleteStrategy.ButtonImageHover = CurrentTheme.Watchlist_Image_DeleteHighlighted;
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Load handler: fills the list from the manager, rebuilds the categories and selects the
        /// first template. Selecting it is what loads its fields into the editor.
        /// </summary>
        public void frm_TechnicalStrategy_Load(object sender, EventArgs e)
        {
            try
            {
                lstTemplates.Items.Clear();
                lstTemplates.SuspendLayout();

                LoadListTemplates();

                InitComboCategories();

                // An empty list is left without a selection. The Shown handler then starts the add
                // flow.
                if (lstTemplates.Items.Count > 0)
                    this.lstTemplates.SelectedIndex = 0;
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Runs after the form is visible, so the new-name dialog can open over it when there are
        /// no templates yet.
        /// </summary>
        public void frm_TechnicalStrategy_Shown(object sender, EventArgs e)
        {
            try
            {
                if (lstTemplates.Items.Count < 1)
                {
                    this.BtnAddTemplateClick(null, null);
                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Saves the outgoing template, then loads the selected one into the fields through a copy.
        /// If the save is rejected, the list is put back to the old index without raising events
        /// and the edits stay on screen.
        /// </summary>
        private void lstTemplates_ItemSelected(object sender, CustomListBox.ItemActionEventArgs e)
        {
            try
            {
                if (_selectedIndex != -1)
                {
                    if (!SaveTemplate())
                    {
                        this.lstTemplates.SelectedIndexWithoutEvetns = _selectedIndex;
                        return;
                    }
                }
                // While this flag is set, the TextBox_TextLeave call in finally only rebuilds the
                // rows from the loaded Parameters; it does not re-parse them.
                _ignoreEvents = true;
                // A fresh list means variables from the previous template are never matched and
                // reused for this one.
                _oldVariables = new List<cls_TechnicalStrategyTemplatesVariablesInfo>();
                Common.DrawingUtils.beginUpdate(this);
                // The manager is queried by the Tag of the selected item. A new, unsaved item has
                // no stored template yet and gives null here.
                cls_TechnicalStrategyTemplateInfo info = TechnicalStrategyTemplateService.Manager.GetTechnicalStrategyTemplate(ConversionUtils.ToString(this.lstTemplates.SelectedItem.Tag));
                txtName.Text = this.lstTemplates.SelectedItem.Text;
                _selectedID = ConversionUtils.ToString(this.lstTemplates.SelectedItem.Tag);
                _selectedIndex = this.lstTemplates.SelectedIndex;

                // New, unsaved template: the fields are blanked and a default info object is used.
                // _ignoreEvents is cleared before the return, so the TextBox_TextLeave call in
                // finally parses the name and empty equation and sets _isValidEquation from the
                // result.
                if (info == null)
                {
                    _strategyTemplateInfo = new cls_TechnicalStrategyTemplateInfo();
                    this.txtExpression.Text = "";
                    this.txtDescription.Text = "";

                    this.pctSampleImage.Image = null;
                    this._ignoreEvents = false;
                    return;
                }

                // Later edits go to the object returned by Clone, not to the one returned by the
                // manager.
                _strategyTemplateInfo = info.Clone();
                txtName.Text = _strategyTemplateInfo.Name;
                txtExpression.Text = _strategyTemplateInfo.Equation;
                SetComboCategorySelectedItem(_strategyTemplateInfo.Category);
                this.txtDescription.Text = _strategyTemplateInfo.Description;
                this.pctSampleImage.Image = _strategyTemplateInfo.SampleImage;
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
            finally
            {
                // Runs on every path, including early returns and exceptions, so the variable
                // panel always follows the selection and drawing updates are always resumed.
                this.TextBox_TextLeave(null, null);
                _ignoreEvents = false;
                Common.DrawingUtils.endUpdate(this);
            }
        }

        /// <summary>
        /// The last combo entry is a "new" entry and not a real category. Picking it asks for a
        /// name, inserts that name just before the "new" entry and selects it.
        /// </summary>
        private void cmboTemplateCategory_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmboTemplateCategory.SelectedIndex == cmboTemplateCategory.Items.Count - 1)
                {
                    NewCategoryNameDialog newDialog = new NewCategoryNameDialog();

                    // On cancel, the "new" entry stays selected. SaveTemplate rejects that
                    // selection as an invalid category.
                    if (newDialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    // The value and text of the "new" entry are kept so it can be added back as
                    // the last item after the new category is inserted.
                    String lastItemValue = ((ExtendedComboBoxItem)cmboTemplateCategory.Items[cmboTemplateCategory.Items.Count - 1]).ItemValue;
                    String lastItemText = ((ExtendedComboBoxItem)cmboTemplateCategory.Items[cmboTemplateCategory.Items.Count - 1]).ItemText;

                    cmboTemplateCategory.Items.RemoveAt(cmboTemplateCategory.Items.Count - 1);

                    ExtendedComboBoxItem newItem = new ExtendedComboBoxItem(newDialog.NewCategoryName, newDialog.NewCategoryName);
                    cmboTemplateCategory.Items.Add(newItem);
                    cmboTemplateCategory.Items.Add(new ExtendedComboBoxItem(lastItemValue, lastItemText));
                    // Selecting the new item raises this handler again, but the new item is not
                    // the last index, so nothing else happens.
                    cmboTemplateCategory.SelectedItem = newItem;
                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// The dialog closes with OK only when SaveTemplate accepts the current template. Otherwise
        /// the error already shown leaves the form open.
        /// </summary>
        private void BtnOk_OnClick(object sender, EventArgs eventArgs)
        {
            try
            {
                if (SaveTemplate())
                {
                    base.DialogResult = DialogResult.OK;
                    base.Close();
                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Re-parses the template whenever the name or equation text changes. It rebuilds the
        /// variable rows, reusing earlier variable objects that still match. It is called on focus
        /// loss and directly after selection or add.
        /// </summary>
        private void TextBox_TextLeave(object sender, EventArgs e)
        {
            try
            {
                // Guard against repeated rebuilds. Both texts are compared trimmed, the same way
                // they are stored below.
                if (_oldEquation == this.txtExpression.Text.Trim() && _oldName == this.txtName.Text.Trim())
                    return;
                Common.DrawingUtils.beginUpdate(this.grpTemplateVariables);
                // The panel is cleared before the _ignoreEvents check, so both the editing path
                // and the loading path rebuild from scratch.
                this.ClearPnlTemplates();
                if (!_ignoreEvents)
                {
                    // Every ASCII letter in the equation is upper-cased, for example "rsi(14) >
                    // 70" becomes "RSI(14) > 70". The box is updated so the user sees the
                    // normalised form.
                    this.txtExpression.Text = Regex.Replace(this.txtExpression.Text, "[a-zA-Z]", delegate(Match m)
                    {
                        return ConversionUtils.ToString(m).ToUpper();
                    });
                    String equation = this.txtExpression.Text.Trim();
                    this.txtName.Text = Regex.Replace(this.txtName.Text, ",", delegate(Match m)
                    {
                        return ConversionUtils.ToString(m).ToUpper();
                    });

                    String text = this.txtName.Text.Trim();
                    // In the name, ">" and "<" become " gt " and " lt " before it is assigned to
                    // the working info. The name box itself keeps the original characters.
                    text = Regex.Replace(text, ">", " gt ");
                    text = Regex.Replace(text, "<", " lt ");

                    _strategyTemplateInfo.Name = text;
                    _strategyTemplateInfo.Equation = equation;
                    // The code treats null Parameters after assigning the name and equation as an
                    // unparseable expression. It records the texts so the same input does not
                    // trigger the message again, and it leaves the panel empty.
                    if (_strategyTemplateInfo.Parameters == null)
                    {
                        this._isValidEquation = false;
                        _oldEquation = _strategyTemplateInfo.Equation;
                        _oldName = _strategyTemplateInfo.Name;
                        MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("GenNConditionLbl", 0), "", TcTextTranslation.ArabizingFormText("InvalidExpress", 12)), this, false);
                        return;
                    }
                    this._isValidEquation = true;
                }
                // For each parsed parameter, an earlier variable with the same Name,
                // IsBoundedToIndicatorValidValues and SourceIndicator_ParameterName replaces it in
                // the live list. Enumerating a copy lets the loop assign into the list while
                // iterating.
                foreach (cls_TechnicalStrategyTemplatesVariablesInfo info in new List<cls_TechnicalStrategyTemplatesVariablesInfo>(_strategyTemplateInfo.Parameters))
                {
                    foreach (cls_TechnicalStrategyTemplatesVariablesInfo old in _oldVariables)
                    {
                        if (old.Name == info.Name &&
                            old.IsBoundedToIndicatorValidValues == info.IsBoundedToIndicatorValidValues &&
                            old.SourceIndicator_ParameterName == info.SourceIndicator_ParameterName)
                            _strategyTemplateInfo.Parameters[_strategyTemplateInfo.Parameters.IndexOf(info)] = old;
                    }
                }

                foreach (cls_TechnicalStrategyTemplatesVariablesInfo infoTmp in new List<cls_TechnicalStrategyTemplatesVariablesInfo>(_strategyTemplateInfo.Parameters))
                {
                    // Rows are laid out in parameter order, each 30 pixels below the previous one,
                    // starting from the y reset by ClearPnlTemplates.
                    AddControlToPnlTemplateInputs(infoTmp);
                }
                // This stores the list itself, so the next rebuild matches against the objects now
                // bound to the controls.
                _oldVariables = _strategyTemplateInfo.Parameters;
                _oldEquation = this.txtExpression.Text.Trim();
                _oldName = this.txtName.Text.Trim();
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
            finally
            {
                Common.DrawingUtils.endUpdate(this.grpTemplateVariables);
            }
        }

        /// <summary>
        /// Enablement is recalculated on each paint. The editing group, the Delete button and OK
        /// are usable only when at least one template exists, and the delete handler calls
        /// Invalidate to refresh this.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            bool enabled = lstTemplates.Items.Count > 0;

            grpSingleTemplate.Enabled = enabled;
            btnDeleteStrategy.Enabled = enabled;
            btnOk.Enabled = enabled;
        }

        /// <summary>
        /// Selects the combo entry for a stored category. A temporary item is built for the lookup,
        /// so the match depends on how ExtendedComboBoxItem compares. Without a match, the current
        /// selection is left unchanged.
        /// </summary>
        private void SetComboCategorySelectedItem(string category)
        {
            try
            {
                ExtendedComboBoxItem item = new ExtendedComboBoxItem(category, category);
                if (this.cmboTemplateCategory.Items.Contains(item))
                    cmboTemplateCategory.SelectedIndex = this.cmboTemplateCategory.Items.IndexOf(item);
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Validates the on-screen template and stores it through the manager. It returns false
        /// after showing a message at the first failing check, and returns true with nothing to
        /// save when the list is empty. Add, OK and selection changes all call it first.
        /// </summary>
        private Boolean SaveTemplate()
        {
            try
            {
                if (lstTemplates.Items.Count == 0)
                    return true;

                // A fresh info object is built from the controls rather than from
                // _strategyTemplateInfo. The ID comes from the current selection.
                cls_TechnicalStrategyTemplateInfo info = new cls_TechnicalStrategyTemplateInfo();
                String equation = txtExpression.Text.Trim();
                // The stored equation has ">" and "<" spelled as gt and lt, for example "RSI(14) >
                // 70" is stored as "RSI(14)  gt  70", with the spaces doubled.
                equation = Regex.Replace(equation, ">", " gt ");
                equation = Regex.Replace(equation, "<", " lt ");
                info.Name = txtName.Text.Trim();
                info.Equation = equation;
                // A null SelectedItem makes this cast throw. The catch below then logs the
                // exception and the save returns false.
                info.Category = (((ExtendedComboBoxItem)this.cmboTemplateCategory.SelectedItem).ItemValue);

                info.ID = _selectedID;

                // The checks run in a fixed order: parse result, empty name, name rules, name
                // already used by another ID, then category. The first one that fails decides the
                // message shown.
                if (!_isValidEquation)
                {
                    MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("GenNTemplateLbl", 0),
                            "",
                            TcTextTranslation.ArabizingFormText("InvalidExpress", 12)),
                        this,
                        false);
                    return false;
                }

                if (string.IsNullOrEmpty(info.Name))
                {
                    MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("GenNTemplateLbl", 0),
                            "",
                            TcTextTranslation.ArabizingFormText("InvalidNameOfWatchlist", 8)),
                        this,
                        false);
                    return false;
                }

                string error;
                if (!NameValidatorService.Instance.IsValidName(info.Name, out error))
                {
                    MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("GenNTemplateLbl", 0),
                            "",
                            error),
                        this,
                        false);
                    return false;
                }
                // The current ID is passed so the template's own stored name is not reported as a
                // duplicate.
                if (NameValidatorService.Instance.IsNameUsed(TechnicalStrategyTemplateService.Manager, info.ID, info.Name, out error))
                {
                    MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("NamingOfTempalteErrMsg", 0),
                            "",
                            error),
                        this, false);
                    return false;
                }
                // An empty category and the trailing "new" entry both count as no category.
                if (string.IsNullOrEmpty(info.Category) || cmboTemplateCategory.SelectedIndex == cmboTemplateCategory.Items.Count - 1)
                {
                    MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("GenNTemplateLbl", 0),
                            "",
                            TcTextTranslation.ArabizingFormText("InvalidNameOfCategory", 14)),
                        this,
                        false);
                    return false;
                }

                info.Description = txtDescription.Text.Trim();
                // Only controls of exactly TechnicalStrategyTemplateVariableControl type are read.
                // One control failing to return its values aborts the whole save.
                foreach (Control control in pnlTemplateVariable.Controls)
                {
                    if (control.GetType() == typeof(TechnicalStrategyTemplateVariableControl))
                    {
                        string name;
                        string value;
                        string description;
                        if (!((TechnicalStrategyTemplateVariableControl)control).GetVariableInfo(out description, out value, out name))
                        {
                            MessageBoxService.ShowMessageBox(
                                new ErrorMessageBoxParams(
                                    TcTextTranslation.ArabizingFormText("GenNTemplateLbl", 0),
                                    "",
                                    TcTextTranslation.ArabizingFormText("OperationFailed", 10)),
                                this,
                                false);
                            return false;
                        }
                        // A name with no matching parameter gives -1 and is skipped. Otherwise
                        // that parameter's default value and description are overwritten from the
                        // control.
                        var variable = TechnicalStrategyTemplateService.Manager.GetVariableIndexByName(name, info.Parameters);
                        if (variable != -1)
                        {
                            info.Parameters[variable].DefaultValue = value;
                            info.Parameters[variable].Description = description;
                        }
                    }
                }

                // The picture box image, possibly null after the image was removed, is stored as
                // the template's sample image.
                info.SampleImage = (Bitmap)this.pctSampleImage.Image;
                bool isExisting = false;

                TechnicalStrategyTemplateService.Manager.AddNewTechnicalStrategyTemplate(info, out isExisting);

                // The success message is shown only when the manager reports, through isExisting,
                // that it already had this template. A first save of a new template shows nothing.
                if (isExisting)
                {
                    MessageBoxService.ShowMessageBox(
                        new SuccessMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("GenNTemplateLbl", 0),
                            "",
                            TcTextTranslation.ArabizingFormText("DoneSuccessfully", 11)),
                        this,
                        false);
                }
                // Updates the list text of the row whose Tag matches the saved ID, so a renamed
                // template shows its new name. The cast requires Items to be a List of
                // CustomListBoxItem at run time.
                foreach (CustomListBoxItem item in (List<CustomListBoxItem>)lstTemplates.Items)
                {
                    if (ConversionUtils.ToString(item.Tag) == info.ID)
                    {
                        item.Text = info.Name;
                        break;
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the category combo from the manager and appends the translated "new" entry
        /// last. The selection-changed handler and SaveTemplate both rely on that entry being last.
        /// </summary>
        private void InitComboCategories()
        {
            try
            {
                this.cmboTemplateCategory.Items.Clear();
                this.cmboTemplateCategory.SuspendLayout();
                foreach (string category in TechnicalStrategyTemplateService.Manager.GetAllCategories())
                {
                    this.cmboTemplateCategory.Items.Add(new ExtendedComboBoxItem(category, category));
                }
                string categoryText = TcTextTranslation.ArabizingFormText("GeneralNewlabel", 15);
                this.cmboTemplateCategory.Items.Add(new ExtendedComboBoxItem(categoryText, categoryText));

                // The count is at least one because of the appended entry. With no stored
                // categories, index 0 is the "new" entry itself, which SaveTemplate rejects until
                // a category is created.
                if (this.cmboTemplateCategory.Items.Count > 0)
                {
                    // Selecting without events keeps the new-category dialog from opening during
                    // the rebuild.
                    this.cmboTemplateCategory.SelectedIndexWithoutEvetns = 0;
                }

                this.cmboTemplateCategory.ResumeLayout();
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Adds one list row per stored template, with the name as text and the ID as Tag. A null
        /// result from the manager leaves the list empty.
        /// </summary>
        private void LoadListTemplates()
        {
            try
            {
                lstTemplates.SuspendLayout();
                this.lstTemplates.Items.Clear();
                List<cls_TechnicalStrategyTemplateInfo> templates =
                    TechnicalStrategyTemplateService.Manager.GetAllTechnicalStrategyTemplate();
                if (templates == null)
                    return;
                foreach (cls_TechnicalStrategyTemplateInfo info in templates)
                {
                    CustomListBoxItem item = new CustomListBoxItem(info.Name, info.ID);
                    lstTemplates.Items.Add(item);
                }

                lstTemplates.ResumeLayout();
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Adds one variable row at the current y offset and advances the offset by 30, so rows
        /// land at 5, 35, 65 and so on. In right-to-left mode, it also mirrors the row against the
        /// panel width left over beside the scrollbar.
        /// </summary>
        private void AddControlToPnlTemplateInputs(cls_TechnicalStrategyTemplatesVariablesInfo variablesInfo)
        {
            try
            {
                var control = new TechnicalStrategyTemplateVariableControl(variablesInfo)
                {
                    Location = new Point(5, this._yTemplateVariableControl),
                    BackColor = Color.Transparent
                };

                pnlTemplateVariable.Controls.Add(control);
                this._yTemplateVariableControl += 30;

                if (GlobalFlags.IsArabic)
                {
                    var width = pnlTemplateVariable.Width - (pnlTemplateVariable.VerticalScroll.Visible ? pnlTemplateVariable.VerticalScroll.Width : 0);
                    // Mirrored x equals the usable width minus the control width minus 5, so the
                    // row keeps a 5-pixel gap from the right edge.
                    var xCor = width - control.Size.Width - control.Location.X;
                    control.Location = new Point(xCor, control.Location.Y);

                    int item = 0;
                    // When the scrollbar has just appeared or disappeared, every row except the
                    // last one added is shifted left by the scrollbar width. The last row was
                    // already placed against the new width.
                    if (this._scrollToEnd != pnlTemplateVariable.VerticalScroll.Visible)
                    {
                        this._scrollToEnd = pnlTemplateVariable.VerticalScroll.Visible;

                        foreach (Control ctrlTmp in pnlTemplateVariable.Controls)
                        {
                            if (item != pnlTemplateVariable.Controls.Count - 1)
                            {
                                ctrlTmp.Location = new Point(ctrlTmp.Location.X - pnlTemplateVariable.VerticalScroll.Width, ctrlTmp.Location.Y);
                                item++;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Removes all variable rows and disposes them after taking them out of the panel. It then
        /// resets the row offset and the scrollbar state, so the next rebuild starts at y 5.
        /// </summary>
        private void ClearPnlTemplates()
        {
            try
            {
                List<Control> _deletedControls = new List<Control>();
                // The controls are copied first so the panel's collection is not changed while it
                // is being enumerated.
                foreach (Control control in pnlTemplateVariable.Controls)
                {
                    _deletedControls.Add(control);
                }

                pnlTemplateVariable.Controls.Clear();

                foreach (Control control in _deletedControls)
                {
                    control.Dispose();
                }

                this._yTemplateVariableControl = 5;
                this._scrollToEnd = false;
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Toggles between choosing and removing the sample image, based on _imageChanged. Removing
        /// clears the picture and restores the button caption. Choosing loads a jpg, png or bmp
        /// file and scales it to fit the picture box.
        /// </summary>
        private void BtnChooseImage_OnClick(object sender, EventArgs e)
        {
            string imageFileInfo = null;
            try
            {
                if (_imageChanged)
                {
                    _imageChanged = false;
                    pctSampleImage.Image = null;
                    btnChooseImage.Text = TcTextTranslation.ArabizingFormText("SampleImage", 5);
                }
                else
                {
                    if (FileUtils.TryOpenFileUsingOpenFileDialog(this, "(*.jpg,.png,.bmp)|*.jpg;*.png;*.bmp", out imageFileInfo))
                    {
                        var img = Image.FromFile(imageFileInfo);
                        // Only files larger than 180 pixels on their longest side are scaled,
                        // keeping the aspect ratio. For example, 360x240 gives a factor of 0.5 and
                        // a 180x120 bitmap, while 120x90 stays as it is.
                        float maxDim = Math.Max(img.Width, img.Height);
                        var changeDimFactor = 1f;
                        if (maxDim > CHANGE_IMAGE_DIM_THRESHOLD)
                        {
                            changeDimFactor = CHANGE_IMAGE_DIM_THRESHOLD / maxDim;
                        }

                        // The picture box gets a new Bitmap at the scaled size, not the loaded
                        // image, so the stored sample image has these dimensions.
                        pctSampleImage.Image = new Bitmap(img, (int) (changeDimFactor * img.Width), (int) (changeDimFactor * img.Height));
                        btnChooseImage.Text = TcTextTranslation.ArabizingFormText("DeleteImage", 7);
                        _imageChanged = true;
                        pctSampleImage.Refresh();
                    }
                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Disposes the designer container when there is one, then lets the base dialog dispose its
        /// controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the fixed 801x565 client size through equal minimum and maximum sizes, and hooks
        /// the Load and Shown handlers that fill the list and start the add flow on an empty list.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            base.SuspendLayout();
            // 
            // TechnicalStrategyTemplatesDialog
            // 
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.MaximizeBox = false;
            this.Load += new System.EventHandler(this.frm_TechnicalStrategy_Load);
            this.Shown += new System.EventHandler(this.frm_TechnicalStrategy_Shown);
            base.ClientSize = new System.Drawing.Size(801, 565);
            this.MaximumSize = new System.Drawing.Size(801, 565);
            this.MinimumSize = new System.Drawing.Size(801, 565);
            base.MinimizeBox = false;
            base.Name = "TechnicalStrategyTemplatesDialog";
            base.ShowIcon = false;
            this.Text = "";
            base.ResumeLayout(false);
        }
    }
}
