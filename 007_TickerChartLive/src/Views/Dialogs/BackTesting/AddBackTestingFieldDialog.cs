/*
 * Lets the user pick one back-testing field from the catalogue in AvailableBackTestingFields, with
 * the field passed to the constructor preselected when it is found. The constructor builds the
 * controls in code, then applies right-to-left direction, translated captions and mirrored
 * positions, in that order. The combo box is filled only when the Load event fires, so the list is
 * empty until the dialog is shown. OK and Cancel only set DialogResult and close. The caller then
 * reads SelectedField, which looks the chosen name up in the catalogue again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using Microsoft.VisualBasic.CompilerServices;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.BackTesting
{
    public class AddBackTestingFieldDialog : CustomDialogBox
    {
        #region Fields

        /// <summary>
        /// Field the caller wants to edit, or null when adding. It is read only by LoadFields,
        /// which compares its Name case-insensitively to choose the starting item.
        /// </summary>
        private cls_BackTestingFieldInfo _fieldToEdit;

        #endregion

        #region Properties

        /// <summary>
        /// Reads the selected item's ItemValue, which LoadFields fills with the field's Name, and
        /// returns a Clone of the catalogue entry with that name. There is no try/catch here, so
        /// with no selected item the cast yields null and the ItemValue access throws; read it only
        /// after the dialog has loaded and an item is selected.
        /// </summary>
        public cls_BackTestingFieldInfo SelectedField
        {
            get
            {                
                string fieldName = ((ExtendedComboBoxItem) cb_fields.SelectedItem).ItemValue;
                return AvailableBackTestingFields.Instance.GetFieldInfo(fieldName).Clone();
            }
        }
        #endregion

        #region Ctors

        /// <summary>
        /// The order matters. InitializeComponent sets the client size first because InitDesigner
        /// positions the buttons from this.Width. The text and mirroring steps then need the
        /// controls that InitDesigner created.
        /// </summary>
        public AddBackTestingFieldDialog(cls_BackTestingFieldInfo selectedField)
        {
            _fieldToEdit = selectedField;

            InitializeComponent();
            InitDesigner();

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            SetControlsDirection();
            SetControlsText();
            UpdateLayout();
        }


        #endregion

        #region UI Controls

        #region InitDesigner

        /// <summary>
        /// Creates and positions the four controls. Any exception is logged, and the dialog still
        /// opens with whatever controls were created before the failure.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                label_fields = new CustomLabel();
                cb_fields = new CustomComboBox();
                cancel_button = new CustomButton();
                ok_button = new CustomButton();

                SuspendLayout();
                // 
                // label_fields
                // 
                label_fields.AutoSize = false;
                label_fields.BackColor = System.Drawing.Color.Transparent;
                label_fields.Location = new System.Drawing.Point(15, 50);
                label_fields.Name = "label_fields";
                label_fields.Size = new System.Drawing.Size(100, 18);
                label_fields.Text = "Select Technical Values";
                label_fields.NonResizableFont = true;

                label_fields.TabStop = false;
                // 
                // cb_fields
                // 
                cb_fields.BackColor = System.Drawing.Color.Transparent;
                cb_fields.Location = new System.Drawing.Point(125, 45);
                cb_fields.Name = "cb_fields";
                // Starts with no selection; LoadFields sets the real index when the form loads.
                cb_fields.SelectedIndex = -1;
                cb_fields.SelectedItem = null;
                cb_fields.Size = new System.Drawing.Size(304, 26);
                cb_fields.TabIndex = 0;
                cb_fields.NonResizableFont = true;

                // 
                // cancel_button
                // 
                cancel_button.Text = "Cancel";
                cancel_button.Name = "cancel_button";
                cancel_button.Size = new System.Drawing.Size(75, 22);
                // Right-aligns Cancel 15 px from the dialog edge, which needs its Size set just
                // above. For a width of 445, X = 445 - 15 - 75 = 355.
                cancel_button.Location = new System.Drawing.Point(
                        this.Width - 15 - cancel_button.Width,
                        335);
                cancel_button.TabIndex = 4;
                cancel_button.NonResizableFont = true;
                cancel_button.Click += btnCancel_Click;
                // 
                // ok_button
                // 
                ok_button.Text = "OK";
                ok_button.Name = "ok_button";
                ok_button.Size = new System.Drawing.Size(75, 22);
                // Places OK 10 px left of Cancel, so Cancel must be positioned first. With Cancel
                // at 355, X = 355 - 10 - 75 = 270.
                ok_button.Location = new System.Drawing.Point(
                    cancel_button.Left - 10 - ok_button.Width, 335);
                ok_button.TabIndex = 3;
                ok_button.NonResizableFont = true;
                ok_button.Click += btnOK_Click;
                // 
                // AddIndicatorDialog
                // 
                this.Controls.Add(label_fields);
                this.Controls.Add(cb_fields);
                this.Controls.Add(cancel_button);
                this.Controls.Add(ok_button);
                // Filling the list is deferred to Load through this handler rather than done in
                // the constructor.
                this.Load += frm_AddTechnicalIndicator_Load;
                ResumeLayout(false);
                PerformLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void frm_AddTechnicalIndicator_Load
            (object sender, EventArgs e)
        {
            try
            {
                LoadFields();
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
                    this.RightToLeft = RightToLeft.Yes;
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
                TitleText = TcTextTranslation.ArabizingFormText("Add fields", 23);
                label_fields.Text = TcTextTranslation.ArabizingFormText("Technical Values", 24);
                ok_button.Text = TcTextTranslation.ArabizingFormText("OK", 4);
                cancel_button.Text = TcTextTranslation.ArabizingFormText("Cancel", 5);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);

            }
        }



        /// <summary>
        /// Only for Arabic: hands all four controls to ControlMirroringUtils to flip their
        /// horizontal placement.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    ControlMirroringUtils.MirrorControls(new Control[]
                        {
                            label_fields,
                            cb_fields,
                            cancel_button,
                            ok_button
                        }
                        ,false,false);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);

            }
        }



        #endregion
        #endregion
        #region Fields_LoadData

        /// <summary>
        /// Rebuilds the combo list from the catalogue. Clearing first keeps a repeated Load from
        /// duplicating items. Each item carries the field's Name as its value and the Arabic or
        /// English full name as its display text.
        /// </summary>
        private void LoadFields()
        {
            try
            {
                cb_fields.Items.Clear();

                int index = 0;
                // Defaults to 0, so the first field is selected when there is nothing to edit or
                // no name matches.
                int selectedIndex = 0;
                foreach (cls_BackTestingFieldInfo fieldInfo in AvailableBackTestingFields.Instance.GetAllFields())
                {
                    cb_fields.Items.Add(new ExtendedComboBoxItem(
                                            fieldInfo.Name,

                                            GlobalFlags.IsArabic? fieldInfo.ArabicFullName 
                                            : fieldInfo.FullName));

                    // Case-insensitive match on Name; if several entries match, the last one wins.
                    // Example: fields "MA", "RSI", "MACD" and editing "rsi" gives selectedIndex 1.
                    if (_fieldToEdit != null && string.Equals(fieldInfo.Name, _fieldToEdit.Name,
                              StringComparison.InvariantCultureIgnoreCase))
                    {
                        selectedIndex = index;
                    }

                    index++;
                }

                cb_fields.SelectedIndex = selectedIndex;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);

            }
        }


        #endregion
        #region buttons Methods

        /// <summary>
        /// No validation happens here; the caller obtains the choice through SelectedField after
        /// the dialog returns OK.
        /// </summary>
        private void btnOK_Click(
        object sender, EventArgs e)
        {
            try
            {

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);

            }
        }

        private void btnCancel_Click(
        object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        

        #endregion


        #region Dispose

        /// <summary>
        /// Disposes the designer components container only when it exists, then lets the base class
        /// finish disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && !ReferenceEquals(components, null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region form designer generated code


        private IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        internal CustomLabel label_fields;
        internal CustomComboBox cb_fields;
        internal CustomButton cancel_button;
        internal CustomButton ok_button;
        /// <summary>
        /// Sets the 445 x 370 client size that InitDesigner's button placement depends on.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            this.Text = "AddIndicatorDialog";
            this.ClientSize = new System.Drawing.Size(445, 370);
        }
        #endregion
    }
}
