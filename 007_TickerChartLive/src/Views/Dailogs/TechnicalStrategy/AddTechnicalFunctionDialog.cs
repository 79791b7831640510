/*
 * A modal dialog that lets the user pick a technical function from the supplied categories, fill
 * in its parameters and read back a call text such as "NAME(a,b)" through SelectedFunction. It
 * runs in one of two modes, chosen from the English name of the first category: in "Math" mode no
 * parameter rows are built and default field names are used as arguments, while in the other mode
 * one row of label, text box and edit button is built per parameter. The constructor builds and
 * localizes the fixed controls; the Load event then fills the combo box and builds the rows for
 * the selected function. Later choices in the combo box rebuild the rows, and text and size
 * changes on the description label resize the result panel and the whole form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using Common;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.ImageDetails;
using FunctionCategory = TickerChartLive.Services.TechnicalStrategy_CustomColumn.FunctionCategory;
using FenvoVo.Forms.MessageBox.Service;
using static FenvoVo.ComboDropDown;

namespace TickerChartLive.Views.Dailogs.TechnicalStrategy
{
    public class AddTechnicalFunctionDialog : CustomDialogBox
    {
        /// <summary>
        /// Categories whose functions are flattened into the combo box; the first entry also
        /// decides the math mode in IsMathFunctions.
        /// </summary>
        private TickerChartLive.Services.TechnicalStrategy_CustomColumn.FunctionCategory[] _functionalCategories;
        /// <summary>
        /// Editor service that supplies default math fields, checks field text and opens the field
        /// editor behind each parameter's edit button.
        /// </summary>
        private IEditorOperations _technicalStrategyEditor;
        /// <summary>
        /// The function currently shown; it may be null until LoadFunctionsList runs, and it is
        /// replaced on every combo box selection.
        /// </summary>
        private TickerChartLive.Services.TechnicalStrategy_CustomColumn.FunctionInfo _selectedFunctionInfo;

        /// <summary>
        /// Fixed controls placed by InitDesigner; the parameter rows inside pnlParameters are
        /// created at run time by UpdateParamters.
        /// </summary>
        internal FenvoVo.CustomControls.CustomLabel lblFunction;
        internal FenvoVo.CustomControls.ComboBox.CustomComboBox cmboFunctions;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnFunctionEquation;
        internal FenvoVo.CustomControls.CustomLabel lblParameters;
        internal FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel pnlParameters;
        internal FenvoVo.CustomControls.CustomLabel lblResult;
        internal FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel pnlResult;
        internal CustomLabel lblFunctionDescription;
        internal CustomLinkLabel lnkFunctionDescriptionImage;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnOK;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnCancel;

        /// <summary>
        /// The chosen function as call text, built when it is read.
        /// </summary>
        public string SelectedFunction
        {
            get
            {
                // Prefers the localized code name and falls back to Name when that is empty. For
                // example, Name "F" with parameter texts "x" and "5" gives "F(x,5)".
                string strFunction = _selectedFunctionInfo.CodeName(GlobalFlags.IsArabic);
                if (string.IsNullOrEmpty(strFunction))
                {
                    strFunction = _selectedFunctionInfo.Name;
                }

                System.Text.StringBuilder sb = new System.Text.StringBuilder(strFunction);
                sb.Append('(');
                List<string> parsms = GetCurrentParams();
                sb.Append(string.Join(",", parsms.ToArray()));
                sb.Append(')');

                return sb.ToString();
            }
        }

        /// <summary>
        /// Returns one argument string per parameter of the selected function. It returns an empty
        /// list when no function is selected.
        /// </summary>
        private List<string> GetCurrentParams()
        {
            List<string> paramsList = new List<string>();

            if (_selectedFunctionInfo != null)
            {
                // In math mode there are no text boxes, so each argument comes from the editor
                // defaults instead of from user input.
                if (IsMathFunctions())
                {
                    for (int i = 0; i < _selectedFunctionInfo.Parameters.Count; i++)
                    {
                        TickerChartLive.Services.TechnicalStrategy_CustomColumn.FunctionParameter par = _selectedFunctionInfo.Parameters[i];
                        string param = "";
                        if (par.DataType == TickerChartLive.Services.TechnicalStrategy_CustomColumn.FunctionParameter.ParameterType.DataArray ||
                            par.DataType == TickerChartLive.Services.TechnicalStrategy_CustomColumn.FunctionParameter.ParameterType.NumberOrDataArray)
                        {
                            // Array parameters alternate between two default fields by position:
                            // with three such parameters the result is field 1, field 2, field 1.
                            // Any other parameter type gets "1".
                            param = i % 2 != 0 ? _technicalStrategyEditor.DefaultSelectedMathField2() : _technicalStrategyEditor.DefaultSelectedMathField1();
                        }
                        else
                        {
                            param = "1";
                        }

                        paramsList.Add(param);
                    }
                }
                else
                {
                    for (int i = 0; i < _selectedFunctionInfo.Parameters.Count; i++)
                    {
                        // Reads the text box named "txt" plus the parameter index, which
                        // UpdateParamters creates for each parameter in the same order.
                        paramsList.Add((pnlParameters.Controls["txt" + i] as CustomTextBox).Text);
                    }
                }
            }

            return paramsList;
        }

        /// <summary>
        /// The fields are stored first because InitDesigner and the handlers read them.
        /// SetControlsText runs after InitDesigner so it overwrites the English defaults, and
        /// UpdateLayout mirrors the controls only after their positions and texts are set. The
        /// combo box is filled later, in the Load handler.
        /// </summary>
        public AddTechnicalFunctionDialog(IEditorOperations compilar,
            TickerChartLive.Services.TechnicalStrategy_CustomColumn.FunctionCategory[] availableFunctions,
            TickerChartLive.Services.TechnicalStrategy_CustomColumn.FunctionInfo selectedFunction)
        {
            _technicalStrategyEditor = compilar;
            _selectedFunctionInfo = selectedFunction;
            _functionalCategories = availableFunctions;
            InitForm();
            InitDesigner();
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            SetControlsDirection();
            SetControlsText();
            UpdateLayout();
            base.Load += new System.EventHandler(Frm_AddTechnicalFunction_Load);
            base.Paint += Frm_AddTechnicalFunction_Paint;

        }

        /// <summary>
        /// Creates and places the fixed controls and hooks their events; the positions are for
        /// left-to-right layout, and UpdateLayout mirrors them afterwards for Arabic.
        /// </summary>
        private void InitDesigner()
        {
            this.lblFunction = new FenvoVo.CustomControls.CustomLabel();
            this.cmboFunctions = new FenvoVo.CustomControls.ComboBox.CustomComboBox(null);
            this.btnFunctionEquation = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.lblParameters = new FenvoVo.CustomControls.CustomLabel();
            this.pnlParameters = new FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel();
            this.lblResult = new FenvoVo.CustomControls.CustomLabel();
            this.pnlResult = new FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel();
            this.lblFunctionDescription = new CustomLabel();
            // Each description change resizes the result panel, through
            // LblFunctionDescriptionText_TextChanged.
            this.lblFunctionDescription.TextChanged += LblFunctionDescriptionText_TextChanged;
            this.lnkFunctionDescriptionImage = new FenvoVo.CustomControls.CustomLinkLabel();
            this.lnkFunctionDescriptionImage.LinkClicked += LnkFunctionDescriptionImage_LinkClicked;
            this.btnOK = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();

            //
            // lblFunction
            //
            this.lblFunction.BackColor = System.Drawing.Color.Transparent;
            this.lblFunction.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblFunction.Location = new System.Drawing.Point(10, 40);
            this.lblFunction.Name = "lblFunction";
            this.lblFunction.Size = new System.Drawing.Size(120, 24);
            this.lblFunction.TabStop = false;
            this.lblFunction.Text = "Function";
            this.lblFunction.NonResizableFont = true;
            this.lblFunction.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            //
            // cmboFunctions
            //
            this.cmboFunctions.BackColor = System.Drawing.Color.Transparent;
            this.cmboFunctions.Location = new System.Drawing.Point(140, 40);
            this.cmboFunctions.Size = new System.Drawing.Size(270, 30);
            this.cmboFunctions.ComboBox_SelectedIndexChanged += CmboFunctions_ComboBox_SelectedIndexChanged;

            //
            // btnFunctionEquation
            //
            this.btnFunctionEquation.Text = "Write Equation";
            this.btnFunctionEquation.Name = "btnFunctionEquation";
            this.btnFunctionEquation.Size = new System.Drawing.Size(180, 22);
            // This position is only a starting point; UpdateFormLayout later moves the button
            // below the result panel.
            this.btnFunctionEquation.Location = new System.Drawing.Point(140, 45);
            this.btnFunctionEquation.TabIndex = 3;
            this.btnFunctionEquation.NonResizableFont = true;
            this.btnFunctionEquation.Click += BtnFunctionEquation_Click;

            //
            // lblParameters
            //
            this.lblParameters.BackColor = System.Drawing.Color.Transparent;
            this.lblParameters.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblParameters.Location = new System.Drawing.Point(10, 85);
            this.lblParameters.Name = "lblParameters";
            this.lblParameters.Size = new System.Drawing.Size(120, 24);
            this.lblParameters.TabStop = false;
            this.lblParameters.Text = "Parameters";
            this.lblParameters.NonResizableFont = true;
            this.lblParameters.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

            //
            // pnlParameters
            //
            this.pnlParameters.Location = new System.Drawing.Point(140, 85);
            this.pnlParameters.Size = new System.Drawing.Size(400, 150);
            this.pnlParameters.BorderStyle = BorderStyle.FixedSingle;
            this.pnlParameters.BackColor = Color.Transparent;

            //
            // lblResult
            //
            this.lblResult.BackColor = System.Drawing.Color.Transparent;
            this.lblResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblResult.Location = new System.Drawing.Point(10, 245);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(120, 24);
            this.lblResult.TabStop = false;
            this.lblResult.Text = "Result";
            this.lblResult.NonResizableFont = true;
            this.lblResult.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

            //
            // pnlResult
            //
            this.pnlResult.Controls.Add(this.lblFunctionDescription);
            this.pnlResult.Controls.Add(this.lnkFunctionDescriptionImage);
            this.pnlResult.BackColor = Color.Transparent;
            this.pnlResult.BorderStyle = BorderStyle.FixedSingle;
            this.pnlResult.Location = new System.Drawing.Point(140, 245);
            this.pnlResult.Size = new System.Drawing.Size(400, 78);
            //
            // lblFunctionDescription
            //
            this.lblFunctionDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblFunctionDescription.Location = new System.Drawing.Point(10, 5);
            this.lblFunctionDescription.AutoSize = true;
            // Equal minimum and maximum widths of 378 with a height of 0 keep the auto-sized label
            // at a fixed width, so long descriptions grow it downward only.
            lblFunctionDescription.MaximumSize = new Size(378, 0);
            lblFunctionDescription.MinimumSize = new Size(378, 0);
            this.lblFunctionDescription.TabStop = false;
            this.lblFunctionDescription.NonResizableFont = true;
            this.lblFunctionDescription.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // Moves the link below the label and refits the panel and the form whenever the
            // label's height changes.
            this.lblFunctionDescription.SizeChanged += LblFunctionDescription_SizeChanged;
            //
            // lnkFunctionDescriptionImage
            //
            
            this.lnkFunctionDescriptionImage.Location = new System.Drawing.Point(10, 51);
            this.lnkFunctionDescriptionImage.Size = new System.Drawing.Size(378, 21);
            this.lnkFunctionDescriptionImage.ForeColor = this.ForeColor;
            this.lnkFunctionDescriptionImage.BackColor = System.Drawing.Color.Transparent;
            this.lnkFunctionDescriptionImage.RightToLeft = GlobalFlags.IsArabic ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No;
            this.lnkFunctionDescriptionImage.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lnkFunctionDescriptionImage.NonResizableFont = true;
            this.lnkFunctionDescriptionImage.TabStop = false;
            //
            // btnCancel
            //
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 22);
            // Relies on InitForm having already set the client size, so Width here is the final
            // form width; Cancel sits 10 px from the right edge.
            this.btnCancel.Location = new System.Drawing.Point(this.Width - 10 - this.btnCancel.Width, 373);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.NonResizableFont = true;
            this.btnCancel.Click += BtnCancel_Click;
            //
            // btnOK
            //
            this.btnOK.Text = "OK";
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 22);
            // OK is placed 10 px to the left of Cancel, so Cancel must be positioned first.
            this.btnOK.Location = new System.Drawing.Point(this.btnCancel.Left - 10 - this.btnOK.Width, 373);
            this.btnOK.TabIndex = 3;
            this.btnOK.NonResizableFont = true;
            this.btnOK.Click += BtnOK_Click;
            // 
            // Add
            // 
            this.Controls.Add(this.lblFunction);
            this.Controls.Add(this.cmboFunctions);
            this.Controls.Add(this.btnFunctionEquation);
            this.Controls.Add(this.lblParameters);
            this.Controls.Add(this.pnlParameters);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.pnlResult);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Switches the whole form to right-to-left only when the Arabic flag is set;
        /// LoadFunctionsList later reads this RightToLeft value to pick the function names.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        }

        /// <summary>
        /// Replaces each English default with the text from the translation service; each call
        /// passes the English text and a number as given.
        /// </summary>
        private void SetControlsText()
        {
            this.lblFunction.Text = TcTextTranslation.ArabizingFormText("Function", 11);
            this.btnFunctionEquation.Text = TcTextTranslation.ArabizingFormText("Write Equation", 13);
            this.lnkFunctionDescriptionImage.Text =
                TcTextTranslation.ArabizingFormText("Click To See Chart Description", 19);
            this.lblParameters.Text = TcTextTranslation.ArabizingFormText("Parameters", 12);
            this.lblResult.Text = TcTextTranslation.ArabizingFormText("Result", 16);
            this.btnOK.Text = TcTextTranslation.ArabizingFormText("Ok", 4);
            this.btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 5);
        }

        /// <summary>
        /// Mirrors the fixed controls horizontally for Arabic. The parameter rows are mirrored
        /// separately when UpdateParamters creates them.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            ControlMirroringUtils.MirrorControls(new System.Windows.Forms.Control[]
            {
                lblFunction, cmboFunctions, btnFunctionEquation, pnlResult, lblParameters, pnlParameters,
                lblResult, lnkFunctionDescriptionImage, lblFunctionDescription, btnCancel, btnOK
            }, false, false);
        }

        /// <summary>
        /// Sets the form's base size and chrome. It must run before InitDesigner, because the OK
        /// and Cancel positions there are computed from the form width.
        /// </summary>
        private void InitForm()
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Add Function";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(550, 408);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddTechnicalFunctionDialog";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Adds the functions of all categories to one flat list, so controlIndex counts across
        /// category boundaries. For example, with two categories of 3 and 4 functions, the second
        /// function of the second category has index 4.
        /// </summary>
        private void LoadFunctionsList()
        {
            int selectedFunctionIndex = 0;
            int controlIndex = 0;
            foreach (FunctionCategory category in _functionalCategories)
            {
                foreach (var function in category.Functions)
                {
                    // Uses the English or Arabic name by the form direction, falling back to the
                    // internal Name when the localized one is empty.
                    string strFunction = ((RightToLeft != System.Windows.Forms.RightToLeft.Yes) ? function.EnName : function.ArName);
                    if (string.IsNullOrEmpty(strFunction))
                    {
                        strFunction = function.Name;
                    }
                    CustomComboBoxItem pComboItem = new CustomComboBoxItem(strFunction, function);
                    if (RightToLeft != System.Windows.Forms.RightToLeft.Yes)
                    {
                        pComboItem.Font = new System.Drawing.Font("Arial", 12,
                            System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                    }

                    // If no listed function equals the preselected one, selectedFunctionIndex
                    // stays 0 and the first item is shown.
                    if (function.Equals(_selectedFunctionInfo))
                    {
                        selectedFunctionIndex = controlIndex;
                    }
                    cmboFunctions.Items.Add(pComboItem);
                    controlIndex++;
                }
            }

            // UpdateFunctionSettings is called explicitly below, so the combo box's change handler
            // is not relied on for the first selection.
            cmboFunctions.SelectedIndexWithoutEvetns = selectedFunctionIndex;
            // With no preselected function the index is already 0, so the first item's tag becomes
            // the selection and matches what is shown.
            if (_selectedFunctionInfo == null)
            {
                _selectedFunctionInfo =
                    ((cmboFunctions.Items as System.Collections.ArrayList)[0] as CustomListBoxItem).Tag
                    as TickerChartLive.Services.TechnicalStrategy_CustomColumn.FunctionInfo;
            }

            UpdateFunctionSettings();
        }

        /// <summary>
        /// Refreshes everything that depends on the selected function: the parameter rows (outside
        /// math mode), the description text and the tag of the description link.
        /// </summary>
        private void UpdateFunctionSettings()
        {
            if (_selectedFunctionInfo == null)
            {
                return;
            }

            if (!IsMathFunctions())
            {
                UpdateParamters();
            }

            // Setting this text fires LblFunctionDescriptionText_TextChanged, which resizes the
            // result panel.
            lblFunctionDescription.Text = ((GlobalFlags.IsArabic) ? _selectedFunctionInfo.ArDescription : _selectedFunctionInfo.EnDescription);
            // LnkFunctionDescriptionImage_LinkClicked reads the selection directly; this tag
            // records the same function name.
            lnkFunctionDescriptionImage.Tag = _selectedFunctionInfo.Name;
        }

        /// <summary>
        /// Rebuilds one row per parameter in pnlParameters, 40 px apart and starting at y 15, and
        /// then resizes the panel, moves the result panel and refits the form.
        /// </summary>
        private void UpdateParamters()
        {
            int actualyHeight = 15;
            int tabIndex = 0;

            pnlParameters.Controls.Clear();
            int nMaxParamNameWidth = GetMaxParamNameWidth();

            for (int i = 0; i < _selectedFunctionInfo.Parameters.Count; i++)
            {
                TickerChartLive.Services.TechnicalStrategy_CustomColumn.FunctionParameter cFunctionParameter = _selectedFunctionInfo.Parameters[i];
                FenvoVo.CustomControls.CustomLabel lblParameter = new FenvoVo.CustomControls.CustomLabel();
                lblParameter.Text = ((GlobalFlags.IsArabic) ? cFunctionParameter.ArName : cFunctionParameter.EnName);
                lblParameter.Location = new System.Drawing.Point(10, actualyHeight + 4);
                lblParameter.AutoSize = false;
                // All labels share the widest name's width, so the text boxes line up in one
                // column.
                lblParameter.Size = new System.Drawing.Size(nMaxParamNameWidth, 23);

                CustomTextBox txtParameter = new CustomTextBox();
                txtParameter.Name = "txt" + i.ToString();
                // Keeps label plus text box at a fixed combined width. For example, a label width
                // of 80 gives a 160 px text box starting at x 110 (10 + 80 + 20), and the edit
                // button at about x 280.
                txtParameter.Width = 240 - nMaxParamNameWidth;
                txtParameter.Location = new System.Drawing.Point(lblParameter.Right + 20, actualyHeight);
                // Data array parameters can only be set through the edit button; values that may
                // be a number or an array stay typeable.
                txtParameter.Readonly = cFunctionParameter.DataType == TickerChartLive.Services.TechnicalStrategy_CustomColumn.FunctionParameter.ParameterType.DataArray;
                txtParameter.RightToLeft = System.Windows.Forms.RightToLeft.No;
                // The label text in the tag is shown by BtnOK_Click's error message and passed to
                // NeedToIgnoreSourceFromIndicator by BtnEdit_Click.
                txtParameter.Tag = lblParameter.Text;
                txtParameter.Text = "1";
                // The handler is attached after the "1" is set, so that assignment does not fire
                // it.
                txtParameter.TextBox_TextChanged += TextBox_TextChanged;

                CustomButton btnEditParameter = new CustomButton();
                // The name "btnEdit" plus the index lets TextBox_TextChanged find this button from
                // the text box name.
                btnEditParameter.Name = "btnEdit" + i.ToString();
                btnEditParameter.Size = new System.Drawing.Size(60, 21);
                btnEditParameter.Location = new System.Drawing.Point(txtParameter.Right + 10, actualyHeight + 2);
                btnEditParameter.NonResizableFont = true;
                btnEditParameter.Click += BtnEdit_Click;
                btnEditParameter.Visible = (cFunctionParameter.DataType ==
                                            TickerChartLive.Services.TechnicalStrategy_CustomColumn.FunctionParameter
                                                .ParameterType.DataArray ||
                                            cFunctionParameter.DataType ==
                                            TickerChartLive.Services.TechnicalStrategy_CustomColumn.FunctionParameter
                                                .ParameterType.NumberOrDataArray);
                btnEditParameter.TabIndex = tabIndex;
                // The button keeps its text box in its tag, so BtnEdit_Click can read and write
                // the value without searching the panel.
                btnEditParameter.Tag = txtParameter;

                pnlParameters.Controls.AddRange(new System.Windows.Forms.Control[]
                {
                    lblParameter, txtParameter, btnEditParameter
                });


                // This assignment comes after the row is added to the panel, so the TextChanged
                // handler can now find the edit button and set its caption to "Edit" or "New
                // Query".
                txtParameter.Text = TickerChartLive.Services.TechnicalStrategy_CustomColumn.AvailableTechnicalIndicators.Instance.ConvertServerToClientFormat(cFunctionParameter.Value);
                if (GlobalFlags.IsArabic)
                {
                    ControlMirroringUtils.MirrorControls(new System.Windows.Forms.Control[]{lblParameter, txtParameter, btnEditParameter}, false, false); 
                }

                actualyHeight = actualyHeight + 40;
                tabIndex++;
            }

            // Hides the panel and its caption when the function has no parameters.
            pnlParameters.Visible = pnlParameters.Controls.Count != 0;
            lblParameters.Visible = pnlParameters.Visible;
            // The height is 15 plus 40 per row; for example, 2 parameters give 95.
            pnlParameters.Height = actualyHeight;

            actualyHeight = pnlParameters.Bottom + 10;
            if (!pnlParameters.Visible)
            {
                // With no parameters the result panel moves up into the hidden panel's place. At a
                // panel top of 85 with height 15, the bottom is 100, and 100 + 10 - 30 + 5 puts
                // the result panel at 85.
                actualyHeight = actualyHeight - 30;
            }
            pnlResult.Top = actualyHeight + 5;
            actualyHeight = pnlResult.Bottom + 10;
            UpdateFormLayout();
        }

        /// <summary>
        /// Measures each parameter's localized name in a temporary label's default font and returns
        /// the widest plus 10 px padding. A function with no parameters gives -1 + 10 = 9.
        /// </summary>
        private int GetMaxParamNameWidth()
        {
            int width = -1;
            CustomLabel lblTemp = new CustomLabel();
            for (int i = 0; i < _selectedFunctionInfo.Parameters.Count; i++)
            {
                TickerChartLive.Services.TechnicalStrategy_CustomColumn.FunctionParameter cFunctionParameter = _selectedFunctionInfo.Parameters[i];
                width = Math.Max(width,
                    (System.Windows.Forms.TextRenderer.MeasureText(
                        ((GlobalFlags.IsArabic) ? cFunctionParameter.ArName : cFunctionParameter.EnName),
                        lblTemp.Font)).Width);
            }
            return (width + 10);
        }

        /// <summary>
        /// Math mode depends only on the first category's English name being exactly "Math"; an
        /// empty category array means non-math mode.
        /// </summary>
        private bool IsMathFunctions()
        {
            if (_functionalCategories.Length == 0)
            {
                return false;
            }
            else
            {
                return _functionalCategories[0].EnName == "Math";
            }
        }

        /// <summary>
        /// Copies the values typed for the previous function into the new function's text boxes,
        /// but only when both functions have the same parameter types in the same order.
        /// </summary>
        private void FillPreviousParametersValues(TickerChartLive.Services.TechnicalStrategy_CustomColumn.FunctionInfo previousSelectedFunctionInfo)
        {
            if (DidFuctionParamsChanged(previousSelectedFunctionInfo))
            {
                return;
            }

            for (int i = 0; i < previousSelectedFunctionInfo.Parameters.Count; i++)
            {
                CustomTextBox pTxtBox = (pnlParameters.Controls["txt" + i.ToString()] as CustomTextBox);
                if (pTxtBox != null)
                {
                    // The previous value is copied as raw text from the snapshot, not passed
                    // through ConvertServerToClientFormat.
                    pTxtBox.Text = previousSelectedFunctionInfo.Parameters[i].Value;
                }
            }
        }

        /// <summary>
        /// Snapshots the current function with its parameter values replaced by the texts in the
        /// boxes. In math mode the panel has no boxes, so the cloned values stay as they are.
        /// </summary>
        private TickerChartLive.Services.TechnicalStrategy_CustomColumn.FunctionInfo GetPreviousSelectionFunctionInfo()
        {
            TickerChartLive.Services.TechnicalStrategy_CustomColumn.FunctionInfo previousSelectedFunction = _selectedFunctionInfo.Clone();
            for (int i = 0; i < _selectedFunctionInfo.Parameters.Count; i++)
            {
                CustomTextBox pTxtBox = (pnlParameters.Controls["txt" + i.ToString()] as CustomTextBox);
                if (pTxtBox != null)
                {
                    previousSelectedFunction.Parameters[i].Value = pTxtBox.Text;
                }
            }

            return previousSelectedFunction;
        }

        /// <summary>
        /// Reports a change when the parameter counts differ or any position has a different data
        /// type; names and values are not compared.
        /// </summary>
        private bool DidFuctionParamsChanged(TickerChartLive.Services.TechnicalStrategy_CustomColumn.FunctionInfo previousSelectedFunctionInfo)
        {
            if (previousSelectedFunctionInfo.Parameters.Count != _selectedFunctionInfo.Parameters.Count)
            {
                return true;
            }

            for (int i = 0; i < _selectedFunctionInfo.Parameters.Count; i++)
            {
                if (_selectedFunctionInfo.Parameters[i].DataType != previousSelectedFunctionInfo.Parameters[i].DataType)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Puts the equation button 20 px below the result panel and sizes the form 60 px past it,
        /// then aligns OK and Cancel 13 px above the form's bottom edge.
        /// </summary>
        private void UpdateFormLayout()
        {
            btnFunctionEquation.Top = pnlResult.Bottom + 20;
            this.Height = btnFunctionEquation.Bottom + 60;
            int btnTop = this.Height - btnCancel.Height - 13;
            btnOK.Top = btnCancel.Top = btnTop;
        }

        /// <summary>
        /// Runs once when the form loads. The math-mode layout is applied before the list is
        /// filled, because the description set during LoadFunctionsList triggers further resizing.
        /// </summary>
        private void Frm_AddTechnicalFunction_Load(object sender, EventArgs e)
        {
            if (IsMathFunctions())
            {
                btnFunctionEquation.Visible = false;
                lblParameters.Visible = false;
                pnlParameters.Visible = false;
                lnkFunctionDescriptionImage.Visible = false;
                // At load time pnlParameters still has its designer height of 150, so both panels
                // move up by 150: the result panel goes from y 245 to 95.
                pnlParameters.Top -= pnlParameters.Height;
                pnlResult.Top -= pnlParameters.Height;

                btnCancel.Top = pnlResult.Bottom + 15;
                btnOK.Top = pnlResult.Bottom + 15;
                lblResult.Top = pnlResult.Top + 10;
                Height = btnOK.Location.Y + btnOK.Height + 10;
            }

            LoadFunctionsList();
        }

        /// <summary>
        /// Recomputes the arguments on every paint. The equation button is enabled only when no
        /// argument is empty, and a function with no parameters leaves it enabled.
        /// </summary>
        private void Frm_AddTechnicalFunction_Paint(object sender, PaintEventArgs e)
        {
            List<string> parsms = GetCurrentParams();
            bool hasMissedParams = true;
            foreach (string pVal in parsms)
            {
                if (string.IsNullOrEmpty(pVal))
                {
                    hasMissedParams = false;
                    break;
                }
            }

            btnFunctionEquation.Enabled = hasMissedParams;
        }

        /// <summary>
        /// Keeps the matching edit button's caption in step with its text box: "Edit" when there is
        /// text and "New Query" when it is blank or only spaces.
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs eventArgs)
        {
            CustomTextBox txtParameter = (CustomTextBox)sender;

            // Maps "txtN" to "btnEditN", following the names given in UpdateParamters.
            string btnEditParameter = txtParameter.Name.Replace("txt", "btnEdit");
            CustomButton pBtn = pnlParameters.Controls[btnEditParameter] as CustomButton;

            if (pBtn == null)
            {
                return;
            }

            pBtn.Text = (txtParameter.Text.Trim().Length != 0)
                ? TcTextTranslation.ArabizingFormText("Edit", 9)
                : TcTextTranslation.ArabizingFormText("New Query", 14);
        }

        /// <summary>
        /// Takes the snapshot before changing the selection, because
        /// GetPreviousSelectionFunctionInfo reads the text boxes that UpdateFunctionSettings is
        /// about to rebuild.
        /// </summary>
        private void CmboFunctions_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            TickerChartLive.Services.TechnicalStrategy_CustomColumn.FunctionInfo previousSelectedFunctionInfo = GetPreviousSelectionFunctionInfo();
            _selectedFunctionInfo =
                ((sender as CustomComboBox).SelectedItem as CustomListBoxItem).Tag as
                    TickerChartLive.Services.TechnicalStrategy_CustomColumn.FunctionInfo;
            UpdateFunctionSettings();
            FillPreviousParametersValues(previousSelectedFunctionInfo);
        }

        /// <summary>
        /// Opens the field editor for one parameter, starting from the current text only when the
        /// editor accepts it as a valid field.
        /// </summary>
        private void BtnEdit_Click(object sender, EventArgs e)
        {
            string text = (sender as CustomButton).Tag as CustomTextBox == null
                ? null
                : ((sender as CustomButton).Tag as CustomTextBox).Text;
            if (!_technicalStrategyEditor.IsValidField(text))
            {
                text = null;
            }
            // The parameter's label text, stored in the text box tag, tells
            // NeedToIgnoreSourceFromIndicator which parameter is being edited.
            string param = ((sender as CustomButton).Tag as CustomTextBox).Tag as string;

            // The callback writes the chosen field back into the text box, which also fires
            // TextBox_TextChanged for that row.
            _technicalStrategyEditor.OpenFormAddField(text, txt =>
            { ((sender as CustomButton).Tag as CustomTextBox).Text = txt; },
         _selectedFunctionInfo.NeedToIgnoreSourceFromIndicator(param));

            (sender as CustomButton).Text = (((sender as CustomButton).Tag as CustomTextBox).Text
                .Trim().Length != 0)
                ? TcTextTranslation.ArabizingFormText("Edit", 9)
                : TcTextTranslation.ArabizingFormText("New Query", 14);
            
        }

        /// <summary>
        /// Shows the equation dialog modally for the selected function and its current arguments.
        /// </summary>
        private void BtnFunctionEquation_Click(object sender, EventArgs e)
        {
            new AddTechnicalFunctionEquationDialog(_selectedFunctionInfo, GetCurrentParams()).ShowDialog(this);
        }

        /// <summary>
        /// Measures the description within the label width and a 38 px height; a measured height
        /// over 25 is treated as two lines. The result panel gets 53 or 35 px in math mode, and 78
        /// or 60 px otherwise to leave room for the link.
        /// </summary>
        private void LblFunctionDescriptionText_TextChanged(object sender, EventArgs e)
        {
            using (System.Drawing.Graphics graphics = CreateGraphics())
            {
                System.Drawing.SizeF size =
                    TextUtils.MeasureString(graphics, lblFunctionDescription.Text, lblFunctionDescription.Font,
                        new System.Drawing.Size(lblFunctionDescription.Width, 38));
                if (IsMathFunctions())
                {
                    if (size.Height > 25)
                    {
                        pnlResult.Size = new System.Drawing.Size(pnlResult.Width, 53); 
                        lblFunctionDescription.Size = new System.Drawing.Size(lblFunctionDescription.Width, 38);
                    }
                    else
                    {
                        pnlResult.Size = new System.Drawing.Size(pnlResult.Width, 35);
                        lblFunctionDescription.Size = new System.Drawing.Size(lblFunctionDescription.Width, 22);
                    }
                }
                else
                {
                    if (size.Height > 25)
                    {
                        pnlResult.Size = new System.Drawing.Size(pnlResult.Width, 78);
                        lblFunctionDescription.Size = new System.Drawing.Size(lblFunctionDescription.Width, 38);
                    }
                    else
                    {
                        pnlResult.Size = new System.Drawing.Size(pnlResult.Width, 60);
                        lblFunctionDescription.Size = new System.Drawing.Size(lblFunctionDescription.Width, 22);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the image link from the configured format and the function's internal name, and
        /// shows it with a localized title and description in a dialog that is disposed on close.
        /// </summary>
        private void LnkFunctionDescriptionImage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_selectedFunctionInfo == null) return;
            string url = string.Format(AppConfiguration.GetInstance.Links.Link_TechnicalFunction_ChartDescriptionImage,
                _selectedFunctionInfo.Name);
            string title =
                string.Format(
                    TcTextTranslation.ArabizingFormText("Chart Description Image For The Technical Function «{0}»",
                        20), ((GlobalFlags.IsArabic) ? _selectedFunctionInfo.ArName : _selectedFunctionInfo.EnName));
            string description = ((GlobalFlags.IsArabic)
                ? _selectedFunctionInfo.ArDescription
                : _selectedFunctionInfo.EnDescription);

            using (ImageDetailsDialog dlg = new ImageDetailsDialog())
            {
                dlg.URL = url;
                dlg.Description = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, description);
                dlg.TitleText = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, title);

                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// Checks the text boxes in panel order, which is parameter order, and stops at the first
        /// blank one, naming it by its label text and focusing it. In math mode the panel is empty,
        /// so OK always closes the dialog.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            foreach (Control pControl in pnlParameters.Controls)
            {
                if (!(pControl is CustomTextBox)) continue;
                if ((pControl as CustomTextBox).Text.Trim().Length != 0) continue;

                MessageBoxService.ShowMessageBox(
                  new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("MSG", 0), "",
                      string.Format(
                          TcTextTranslation.ArabizingFormText("Please write the {0} parameter", 15),
                          pControl.Tag)), this, false);
                pControl.Focus();
                return;
            }

            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closes with Cancel; callers read SelectedFunction only after OK.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Puts the link 10 px below the label and ends the panel at the link's bottom. For
        /// example, a label at y 5 with height 38 puts the link at 53 and makes the panel 74 px
        /// high; the form is then refitted.
        /// </summary>
        private void LblFunctionDescription_SizeChanged(object sender, EventArgs e)
        {
            lnkFunctionDescriptionImage.Top = lblFunctionDescription.Bottom + 10;
            pnlResult.Height = lnkFunctionDescriptionImage.Bottom;
            UpdateFormLayout();
        }
    }
}
