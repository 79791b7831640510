using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.TreeView;
using FenvoVo.CustomControls.TreeView.Renderers;
using TickerChartLive;
using TickerChartLive.Loaders;
using TickerChartLive.Services.NameValidator;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TechnicalStrategyTemplate;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.TechnicalStrategy;
using TickerChartLive.Views.Dialogs.ImageDetails;
using TickerChartLive.Views.Screens;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.TechnicalStrategy
{
    [DesignerGenerated()]
    public class ReadyTechnicalStrategyTemplatesDialog : CustomDialogBox
    {
        private string modifiedEquation;
        private string newStrategyName;
        private string templateDescription;
        private bool isTemplateSelected;
        private cls_TechnicalStrategyTemplateInfo selectedTemplate;
        private Regex templateNameRegex;
        private int nextVariableTop;
        private bool isVerticalScrollVisible;
        internal CustomLabel lblNoDataFound;
        internal CustomButton btn_OK;
        internal CustomGroupBox gb_RightPanel;
        internal CustomLabel lbl_TemplateName;
        internal CustomTextBox txt_TemplateName;
        internal CustomLabel lbl_TemplateNameLabel;
        internal CustomPanel pnl_ReadyTemplate;
        internal CustomTreeView ctvReadyTemplates;
        internal CustomPanel pnl_ReadyTemplateSelect;
        internal CustomGroupBox gb_ReadayTemplate;
        internal CustomLabel lblReadyTemplateDescription;
        internal CustomLabel lblReadyTemlateVariables;
        internal PictureBox picTemplateImage;
        internal CustomLinkLabel lblZoomImage;
        internal CustomLoadingPanel lblImageLoadingIndicator;
        private CustomTreeNode expandedCategoryNode;
        private System.ComponentModel.Container components;

        public string ModifiedEquation
        {
            get
            {
                return this.modifiedEquation;
            }
            set
            {
                this.modifiedEquation = value;
            }
        }

        public string NewStrategyName
        {
            get
            {
                return this.newStrategyName;
            }
            set
            {
                this.newStrategyName = value;
            }
        }

        public string TemplateDescription
        {
            get
            {
                return this.templateDescription;
            }
            set
            {
                this.templateDescription = value;
            }
        }

        public ReadyTechnicalStrategyTemplatesDialog()
        {
            ModuleInitializer.Run();
            this.templateNameRegex = new Regex(ProtectedStrings.Get(102178807 ^ 102115255));
            this.nextVariableTop = 5;
            try
            {
                this.AutoScaleMode = AutoScaleMode.None;
                this.InitializeComponent();
                this.InitDesigner();
                this.IsResizable = false;
                this.ShowMaxButton = false;
                this.ShowMinButton = false;
                this.SetControlsDirection();
                this.SetControlsText();
                this.UpdateLayout();
                this.pnl_ReadyTemplate.BackColor = ObtaRia.Main.CurrentTheme.CustomDialogBox_BodyBackColor;
                this.lblReadyTemlateVariables.BackColor = ObtaRia.Main.CurrentTheme.CustomDialogBox_BodyBackColor;
                this.gb_RightPanel.Enabled = this.isTemplateSelected;
                this.btn_OK.Enabled = this.isTemplateSelected;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        private void InitDesigner()
        {
            try
            {
                this.lblNoDataFound = new CustomLabel();
                this.ctvReadyTemplates = new CustomTreeView();
                this.pnl_ReadyTemplateSelect = new CustomPanel();
                this.gb_RightPanel = new CustomGroupBox();
                this.btn_OK = new CustomButton();
                this.lbl_TemplateName = new CustomLabel();
                this.txt_TemplateName = new CustomTextBox();
                this.lbl_TemplateNameLabel = new CustomLabel();
                this.pnl_ReadyTemplate = new CustomPanel();
                this.gb_ReadayTemplate = new CustomGroupBox();
                this.lblReadyTemplateDescription = new CustomLabel();
                this.lblZoomImage = new CustomLinkLabel();
                this.lblZoomImage.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblZoomImage_LinkClicked);
                this.picTemplateImage = new PictureBox();
                this.picTemplateImage.Click += new EventHandler(this.picTemplateImage_Click);
                this.picTemplateImage.MouseHover += new EventHandler(this.picTemplateImage_MouseHover);
                this.picTemplateImage.MouseLeave += new EventHandler(this.picTemplateImage_MouseLeave);
                this.lblImageLoadingIndicator = new CustomLoadingPanel();
                this.lblReadyTemlateVariables = new CustomLabel();
                this.btn_OK.Click += new EventHandler(this.btnClose_Click);
                this.gb_RightPanel.SuspendLayout();
                this.gb_ReadayTemplate.SuspendLayout();
                base.SuspendLayout();
                this.picTemplateImage.BackColor = Color.Transparent;
                this.picTemplateImage.CausesValidation = false;
                this.picTemplateImage.SizeMode = PictureBoxSizeMode.AutoSize;
                this.picTemplateImage.AutoSize = true;
                this.picTemplateImage.MaximumSize = new Size(152, 152);
                this.picTemplateImage.ForeColor = SystemColors.ActiveCaptionText;
                this.picTemplateImage.Location = new Point(497, 5);
                this.picTemplateImage.Name = ProtectedStrings.Get(-553394129 ^ -553400687);
                this.picTemplateImage.Size = new Size(152, 152);
                this.picTemplateImage.Image = null;
                this.picTemplateImage.TabIndex = 0;
                this.picTemplateImage.BorderStyle = BorderStyle.FixedSingle;
                this.picTemplateImage.Image = null;
                this.lblImageLoadingIndicator.Location = new Point(497, 5);
                this.lblImageLoadingIndicator.Size = new Size(152, 152);
                this.lblZoomImage.BackColor = Color.Transparent;
                this.lblZoomImage.Location = new Point(533, 160);
                this.lblZoomImage.Name = ProtectedStrings.Get(unchecked(-301293704 + -381425173) ^ -682734299);
                this.lblZoomImage.Size = new Size(150, 18);
                this.lblZoomImage.AutoSize = false;
                this.lblZoomImage.BorderStyle = BorderStyle.None;
                this.lblZoomImage.NonResizableFont = true;
                this.lblZoomImage.TabIndex = 0;
                this.lblZoomImage.Visible = false;
                this.lblReadyTemplateDescription.BackColor = Color.Transparent;
                this.lblReadyTemplateDescription.Location = new Point(13, 5);
                this.lblReadyTemplateDescription.Name = ProtectedStrings.Get(1970562279 ^ 1970577569);
                this.lblReadyTemplateDescription.Size = new Size(472, 54);
                this.lblReadyTemplateDescription.AutoSize = false;
                this.lblReadyTemplateDescription.BorderStyle = BorderStyle.None;
                this.lblReadyTemplateDescription.NonResizableFont = true;
                this.lblReadyTemplateDescription.TabIndex = 0;
                this.lblReadyTemlateVariables.BackColor = Color.Transparent;
                this.lblReadyTemlateVariables.Padding = new Padding(5);
                this.lblReadyTemlateVariables.Location = new Point(13, 72);
                this.lblReadyTemlateVariables.Name = ProtectedStrings.Get(-542864607 >> 3 ^ -67873502);
                this.lblReadyTemlateVariables.Size = new Size(472, 106);
                this.lblReadyTemlateVariables.AutoSize = false;
                this.lblReadyTemlateVariables.BorderStyle = BorderStyle.None;
                this.lblReadyTemlateVariables.NonResizableFont = true;
                this.lblReadyTemlateVariables.TabIndex = 0;
                this.lblReadyTemlateVariables.BorderStyle = BorderStyle.FixedSingle;
                this.gb_ReadayTemplate.FlatStyle = FlatStyle.Flat;
                this.gb_ReadayTemplate.BackColor = ObtaRia.Main.CurrentTheme.GroupBox_CustomBackColor;
                this.gb_ReadayTemplate.Location = new Point(5, 228);
                this.gb_ReadayTemplate.Name = ProtectedStrings.Get(20027011 ^ -45226763 ^ -58897888);
                this.gb_ReadayTemplate.Size = new Size(663, 184);
                this.gb_ReadayTemplate.TabIndex = 10;
                this.gb_ReadayTemplate.TabStop = false;
                this.gb_ReadayTemplate.Controls.Add(this.lblReadyTemplateDescription);
                this.gb_ReadayTemplate.Controls.Add(this.picTemplateImage);
                this.gb_ReadayTemplate.Controls.Add(this.lblImageLoadingIndicator);
                this.gb_ReadayTemplate.Controls.Add(this.lblZoomImage);
                this.gb_ReadayTemplate.Controls.Add(this.lblReadyTemlateVariables);
                this.pnl_ReadyTemplate.Location = new Point(7, 94);
                this.pnl_ReadyTemplate.BackColor = Color.Transparent;
                this.pnl_ReadyTemplate.Name = ProtectedStrings.Get(unchecked(-(525581976)) ^ -525515434);
                this.pnl_ReadyTemplate.Size = new Size(660, 127);
                this.pnl_ReadyTemplate.TabIndex = 0;
                this.pnl_ReadyTemplate.BorderStyle = BorderStyle.FixedSingle;
                this.lbl_TemplateNameLabel.BackColor = Color.Transparent;
                this.lbl_TemplateNameLabel.Location = new Point(7, 71);
                this.lbl_TemplateNameLabel.Name = ProtectedStrings.Get(-480494090 ^ -480443004);
                this.lbl_TemplateNameLabel.Size = new Size(200, 18);
                this.lbl_TemplateNameLabel.TabStop = false;
                this.lbl_TemplateNameLabel.NonResizableFont = true;
                this.txt_TemplateName.HideSelection = true;
                this.txt_TemplateName.Location = new Point(115, 10);
                this.txt_TemplateName.Name = ProtectedStrings.Get(-92476199 ^ -92521317);
                this.txt_TemplateName.SelectedText = "";
                this.txt_TemplateName.SelectionLength = 0;
                this.txt_TemplateName.SelectionStart = 0;
                this.txt_TemplateName.Size = new Size(332, 24);
                this.txt_TemplateName.TabIndex = 0;
                this.txt_TemplateName.NonResizableFont = true;
                this.lbl_TemplateName.AutoSize = true;
                this.lbl_TemplateName.BackColor = Color.Transparent;
                this.lbl_TemplateName.Location = new Point(7, 14);
                this.lbl_TemplateName.Name = ProtectedStrings.Get(-1755728575 ^ -1755748711);
                this.lbl_TemplateName.Size = new Size(100, 18);
                this.lbl_TemplateName.TabStop = false;
                this.lbl_TemplateName.NonResizableFont = true;
                this.lblNoDataFound.AutoSize = true;
                this.lblNoDataFound.BackColor = Color.Transparent;
                this.lblNoDataFound.Location = new Point(18, 36);
                this.lblNoDataFound.Name = ProtectedStrings.Get(766298353 ^ 766253865);
                this.lblNoDataFound.Size = new Size(200, 18);
                this.lblNoDataFound.TabStop = false;
                this.lblNoDataFound.NonResizableFont = true;
                this.pnl_ReadyTemplateSelect.Location = new Point(18, 62);
                this.pnl_ReadyTemplateSelect.BackColor = Color.Transparent;
                this.pnl_ReadyTemplateSelect.Name = ProtectedStrings.Get(-618471139 ^ -618404573);
                this.pnl_ReadyTemplateSelect.Size = new Size(308, 395);
                this.pnl_ReadyTemplateSelect.TabIndex = 0;
                this.pnl_ReadyTemplateSelect.BorderStyle = BorderStyle.FixedSingle;
                this.pnl_ReadyTemplateSelect.Controls.Add(this.ctvReadyTemplates);
                this.ctvReadyTemplates.ExpandHandleWidth = 10;
                this.ctvReadyTemplates.Location = new Point(0, 0);
                this.ctvReadyTemplates.ImageTextSpacing = 3;
                this.ctvReadyTemplates.ItemPadding = 2;
                this.ctvReadyTemplates.ChildSpacing = 5;
                this.ctvReadyTemplates.FirstChildTopPadding = 5;
                this.ctvReadyTemplates.ChildItemXShift = 5;
                this.ctvReadyTemplates.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
                this.ctvReadyTemplates.Size = new Size(this.pnl_ReadyTemplateSelect.Width, this.pnl_ReadyTemplateSelect.Height);
                this.ctvReadyTemplates.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                this.ctvReadyTemplates.Paint += new PaintEventHandler(this.ctvReadyTemplates_Paint);
                NormalTreeRenderer normalTreeRenderer = (NormalTreeRenderer)this.ctvReadyTemplates.TreeRenderer;
                normalTreeRenderer.CollapsedForeColor = normalTreeRenderer.ForeColor;
                normalTreeRenderer.ExpandedBackColor = ObtaRia.Main.CurrentTheme.WinExp_ExpandedBackColor;
                normalTreeRenderer.CollapsedBackColor = normalTreeRenderer.BackColor;
                normalTreeRenderer.ColorTextFromParent = true;
                this.gb_RightPanel.FlatStyle = FlatStyle.Flat;
                this.gb_RightPanel.BackColor = Color.Transparent;
                this.gb_RightPanel.Location = new Point(332, 40);
                this.gb_RightPanel.Name = ProtectedStrings.Get(-1982731255 ^ -1982728421);
                this.gb_RightPanel.Size = new Size(673, 417);
                this.gb_RightPanel.TabIndex = 10;
                this.gb_RightPanel.TabStop = false;
                this.gb_RightPanel.Text = ProtectedStrings.Get(1515596595 ^ 129796115 ^ 1575642902);
                this.gb_RightPanel.Controls.Add(this.lbl_TemplateName);
                this.gb_RightPanel.Controls.Add(this.txt_TemplateName);
                this.gb_RightPanel.Controls.Add(this.lbl_TemplateNameLabel);
                this.gb_RightPanel.Controls.Add(this.pnl_ReadyTemplate);
                this.gb_RightPanel.Controls.Add(this.gb_ReadayTemplate);
                this.btn_OK.Location = new Point(928, 480);
                this.btn_OK.Name = ProtectedStrings.Get(368756450 >> 3 ^ 46111938);
                this.btn_OK.Size = new Size(75, 22);
                this.btn_OK.TabIndex = 4;
                this.btn_OK.NonResizableFont = true;
                base.Controls.Add(this.lblNoDataFound);
                base.Controls.Add(this.pnl_ReadyTemplateSelect);
                base.Controls.Add(this.btn_OK);
                base.Controls.Add(this.gb_RightPanel);
                this.gb_RightPanel.ResumeLayout(false);
                this.gb_ReadayTemplate.ResumeLayout(false);
                base.ResumeLayout(false);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        private void ctvReadyTemplates_Paint(object sender, PaintEventArgs e)
        {
            SolidBrush solidBrush = new SolidBrush(ObtaRia.Main.CurrentTheme.WinExp_BackColor);
            try
            {
                e.Graphics.FillRectangle(solidBrush, this.ctvReadyTemplates.ClientRectangle);
            }
            finally
            {
                if (solidBrush != null)
                {
                    ((IDisposable)solidBrush).Dispose();
                }
            }
        }

        private void SetControlsDirection()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    base.RightToLeft = RightToLeft.Yes;
                    this.lblReadyTemlateVariables.RightToLeft = RightToLeft.No;
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        private void SetControlsText()
        {
            try
            {
                base.TitleText = TcTextTranslation.ArabizingFormText(ProtectedStrings.Get(unchecked(761553650 - 2051195075) ^ -1289656753), 0);
                this.lblNoDataFound.Text = TcTextTranslation.ArabizingFormText(ProtectedStrings.Get(unchecked(-555537758 - -344161635) ^ -211391387), 1);
                this.lbl_TemplateName.Text = TcTextTranslation.ArabizingFormText(ProtectedStrings.Get(-1547446362 ^ -1547496506), 2);
                this.lbl_TemplateNameLabel.Text = TcTextTranslation.ArabizingFormText(ProtectedStrings.Get(1415024523 ^ 1415007211), 3);
                this.btn_OK.Text = TcTextTranslation.ArabizingFormText(ProtectedStrings.Get(unchecked(-(1536875249)) ^ -1536827025), 4);
                this.lblZoomImage.Text = TcTextTranslation.ArabizingFormText(ProtectedStrings.Get(unchecked(-(-326180897)) ^ 326231105), 8);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        private void UpdateLayout()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    this.pnl_ReadyTemplateSelect.Location = new Point(base.Width - this.pnl_ReadyTemplateSelect.Size.Width - this.pnl_ReadyTemplateSelect.Location.X, this.pnl_ReadyTemplateSelect.Location.Y);
                    this.ctvReadyTemplates.Location = new Point(this.pnl_ReadyTemplateSelect.Width - this.ctvReadyTemplates.Size.Width - this.ctvReadyTemplates.Location.X, this.ctvReadyTemplates.Location.Y);
                    this.lblNoDataFound.Location = new Point(base.Width - this.lblNoDataFound.Size.Width - this.lblNoDataFound.Location.X, this.lblNoDataFound.Location.Y);
                    this.gb_RightPanel.Location = new Point(base.Width - this.gb_RightPanel.Size.Width - this.gb_RightPanel.Location.X, this.gb_RightPanel.Location.Y);
                    this.btn_OK.Location = new Point(base.Width - this.btn_OK.Size.Width - this.btn_OK.Location.X, this.btn_OK.Location.Y);
                    this.lbl_TemplateName.Location = new Point(this.gb_RightPanel.Width - this.lbl_TemplateName.Size.Width - this.lbl_TemplateName.Location.X, this.lbl_TemplateName.Location.Y);
                    this.txt_TemplateName.Location = new Point(this.gb_RightPanel.Width - this.txt_TemplateName.Size.Width - this.txt_TemplateName.Location.X, this.txt_TemplateName.Location.Y);
                    this.lbl_TemplateNameLabel.Location = new Point(this.gb_RightPanel.Width - this.lbl_TemplateNameLabel.Size.Width - this.lbl_TemplateNameLabel.Location.X, this.lbl_TemplateNameLabel.Location.Y);
                    this.pnl_ReadyTemplate.Location = new Point(this.gb_RightPanel.Width - this.pnl_ReadyTemplate.Size.Width - this.pnl_ReadyTemplate.Location.X, this.pnl_ReadyTemplate.Location.Y);
                    this.gb_ReadayTemplate.Location = new Point(this.gb_RightPanel.Width - this.gb_ReadayTemplate.Size.Width - this.gb_ReadayTemplate.Location.X, this.gb_ReadayTemplate.Location.Y);
                    this.lblReadyTemplateDescription.Location = new Point(this.gb_ReadayTemplate.Width - this.lblReadyTemplateDescription.Size.Width - this.lblReadyTemplateDescription.Location.X, this.lblReadyTemplateDescription.Location.Y);
                    this.picTemplateImage.Location = new Point(this.gb_ReadayTemplate.Width - this.picTemplateImage.Size.Width - this.picTemplateImage.Location.X, this.picTemplateImage.Location.Y);
                    this.lblImageLoadingIndicator.Location = new Point(this.gb_ReadayTemplate.Width - this.lblImageLoadingIndicator.Size.Width - this.lblImageLoadingIndicator.Location.X, this.lblImageLoadingIndicator.Location.Y);
                    this.lblZoomImage.Location = new Point(this.gb_ReadayTemplate.Width - this.lblZoomImage.Size.Width - this.lblZoomImage.Location.X, this.lblZoomImage.Location.Y);
                    this.lblReadyTemlateVariables.Location = new Point(this.gb_ReadayTemplate.Width - this.lblReadyTemlateVariables.Size.Width - this.lblReadyTemlateVariables.Location.X, this.lblReadyTemlateVariables.Location.Y);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.ctvReadyTemplates.TreeView.Focus();
        }

        private void InitComboCategories()
        {
            try
            {
                List<string> allCategories = TechnicalStrategyTemplateService.Manager.GetAllCategories();
                this.ctvReadyTemplates.ShowLoading();
                this.ctvReadyTemplates.Nodes.Clear();
                using (List<string>.Enumerator enumerator = allCategories.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        string key = enumerator.Current;
                        CustomTreeNode customTreeNode = new CustomTreeNode();
                        customTreeNode.isCompact = true;
                        customTreeNode.Text = key;
                        customTreeNode.Hoverable = true;
                        customTreeNode.CanUserCollaps = false;
                        customTreeNode.Click += new MouseEventHandler(this.CategoryClicked);
                        customTreeNode.Tag = key;
                        using (List<string>.Enumerator enumerator2 = TechnicalStrategyTemplateService.Manager.GetTemplatesByCategory(key).GetEnumerator())
                        {
                            while (enumerator2.MoveNext())
                            {
                                string name = enumerator2.Current;
                                cls_TechnicalStrategyTemplateInfo technicalStrategyTemplate = TechnicalStrategyTemplateService.Manager.GetTechnicalStrategyTemplate(name);
                                if (technicalStrategyTemplate != null)
                                {
                                    CustomTreeNode customTreeNode2 = new CustomTreeNode();
                                    customTreeNode2.Tag = technicalStrategyTemplate;
                                    customTreeNode2.isCompact = true;
                                    customTreeNode2.Text = this.templateNameRegex.Replace(technicalStrategyTemplate.Name, TcTextTranslation.ArabizingFormText(ProtectedStrings.Get(-1603629743 >> 3 ^ -200436278), 12));
                                    customTreeNode2.isCompact = true;
                                    customTreeNode.ChildNodes.Add(customTreeNode2);
                                    customTreeNode2.Click += new MouseEventHandler(this.TemplateNode_Click);
                                }
                            }
                        }
                        if (customTreeNode.ChildNodes.Count > 0)
                        {
                            this.ctvReadyTemplates.Nodes.Add(customTreeNode);
                        }
                    }
                }
                if (this.ctvReadyTemplates.Nodes.Count == 0)
                {
                    CustomTreeNode customTreeNode3 = new CustomTreeNode();
                    customTreeNode3.Text = TcTextTranslation.ArabizingFormText(ProtectedStrings.Get(-618471139 ^ -618464475), 2);
                    customTreeNode3.Hoverable = false;
                    this.ctvReadyTemplates.Nodes.Add(customTreeNode3);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
            finally
            {
                this.ctvReadyTemplates.HideLoading();
                this.ctvReadyTemplates.Refresh();
            }
        }

        private string EquationForView(cls_TechnicalStrategyTemplateInfo templateInfo)
        {
            try
            {
                string input = templateInfo.Equation;
                using (List<cls_TechnicalStrategyTemplatesVariablesInfo>.Enumerator enumerator = templateInfo.Parameters.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        cls_TechnicalStrategyTemplatesVariablesInfo cls_TechnicalStrategyTemplatesVariablesInfo = enumerator.Current;
                        string pattern = ProtectedStrings.Get(unchecked(-(-169260964)) ^ 169316154) + cls_TechnicalStrategyTemplatesVariablesInfo.Name + ProtectedStrings.Get(757968624 ^ 757896790);
                        input = Regex.Replace(input, pattern, cls_TechnicalStrategyTemplatesVariablesInfo.DefaultValue);
                    }
                }
                return input;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
            return string.Empty;
        }

        private void ClearPnlVariables()
        {
            try
            {
                List<Control> list = new List<Control>();
                foreach (Control item in this.pnl_ReadyTemplate.Controls)
                {
                    list.Add(item);
                }
                this.pnl_ReadyTemplate.Controls.Clear();
                using (List<Control>.Enumerator enumerator2 = list.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        enumerator2.Current.Dispose();
                    }
                }
                this.nextVariableTop = 5;
                this.isVerticalScrollVisible = false;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        private void AddVariableControlToPnlVariables(cls_TechnicalStrategyTemplatesVariablesInfo variablesInfo)
        {
            try
            {
                Common.DrawingUtils.beginUpdate(this.gb_RightPanel);
                ReadyTechnicalStrategyTemplateVariableControl readyTechnicalStrategyTemplateVariableControl = new ReadyTechnicalStrategyTemplateVariableControl();
                readyTechnicalStrategyTemplateVariableControl.VariableValueChanged += new ReadyTechnicalStrategyTemplateVariableControl.VariableValueChangedEventHandler(this.VariableValueChanged);
                readyTechnicalStrategyTemplateVariableControl.Location = new Point(5, this.nextVariableTop);
                readyTechnicalStrategyTemplateVariableControl.BackColor = Color.Transparent;
                this.pnl_ReadyTemplate.Controls.Add(readyTechnicalStrategyTemplateVariableControl);
                readyTechnicalStrategyTemplateVariableControl.ApplyDataToControls(variablesInfo);
                this.nextVariableTop += 29;
                if (Common.GlobalFlags.IsArabic)
                {
                    int width = this.pnl_ReadyTemplate.Width;
                    int scrollBarWidth;
                    if (this.pnl_ReadyTemplate.VerticalScroll.Visible)
                    {
                        scrollBarWidth = this.pnl_ReadyTemplate.VerticalScroll.Width;
                    }
                    else
                    {
                        scrollBarWidth = 0;
                    }
                    int clientWidth = width - scrollBarWidth;
                    Size size = readyTechnicalStrategyTemplateVariableControl.Size;
                    int freeWidth = clientWidth - size.Width;
                    Point location = readyTechnicalStrategyTemplateVariableControl.Location;
                    int rightAlignedX = freeWidth - location.X;
                    location = readyTechnicalStrategyTemplateVariableControl.Location;
                    readyTechnicalStrategyTemplateVariableControl.Location = new Point(rightAlignedX, location.Y);
                    int controlIndex = 0;
                    if (this.isVerticalScrollVisible != this.pnl_ReadyTemplate.VerticalScroll.Visible)
                    {
                        this.isVerticalScrollVisible = this.pnl_ReadyTemplate.VerticalScroll.Visible;
                        IEnumerator enumerator = this.pnl_ReadyTemplate.Controls.GetEnumerator();
                        try
                        {
                            while (enumerator.MoveNext())
                            {
                                Control control = (Control)enumerator.Current;
                                if (controlIndex == this.pnl_ReadyTemplate.Controls.Count - 1)
                                {
                                    break;
                                }
                                location = control.Location;
                                int shiftedX = location.X - this.pnl_ReadyTemplate.VerticalScroll.Width;
                                location = control.Location;
                                control.Location = new Point(shiftedX, location.Y);
                                controlIndex++;
                            }
                        }
                        finally
                        {
                            IDisposable disposable = enumerator as IDisposable;
                            if (disposable != null)
                            {
                                disposable.Dispose();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
            finally
            {
                Common.DrawingUtils.endUpdate(this.gb_RightPanel);
            }
        }

        private void ShowImageDetails()
        {
            try
            {
                if (this.selectedTemplate != null && this.selectedTemplate.ID != null)
                {
                    ImageDetailsDialog imageDetailsDialog = new ImageDetailsDialog();
                    imageDetailsDialog.URL = Common.AppConfiguration.GetInstance.Links.ImgTechnicalStrategiesURL + this.selectedTemplate.ID + ProtectedStrings.Get(107471329 ^ 2002015426 ^ 1899138447);
                    imageDetailsDialog.Description = this.lblReadyTemplateDescription.Text;
                    imageDetailsDialog.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        public void frm_ReadyTechnicalStrategyTemplates_Load(object sender, EventArgs e)
        {
            try
            {
                this.InitComboCategories();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        private void CategoryClicked(object sender, MouseEventArgs e)
        {
            try
            {
                CustomTreeNode customTreeNode = (CustomTreeNode)sender;
                if (object.Equals(this.expandedCategoryNode, sender))
                {
                    this.expandedCategoryNode.IsExpanded = false;
                    this.expandedCategoryNode = null;
                }
                else
                {
                    this.ctvReadyTemplates.ExpandNode(customTreeNode, this.expandedCategoryNode);
                    this.expandedCategoryNode = customTreeNode;
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
            finally
            {
                Common.DrawingUtils.endUpdate(this.ctvReadyTemplates);
            }
        }

        private void TemplateNode_Click(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button != MouseButtons.Right)
                {
                    Common.DrawingUtils.beginUpdate(this);
                    this.nextVariableTop = 5;
                    this.isVerticalScrollVisible = false;
                    this.ClearPnlVariables();
                    if (!this.isTemplateSelected)
                    {
                        this.isTemplateSelected = true;
                        this.gb_RightPanel.Enabled = this.isTemplateSelected;
                        this.btn_OK.Enabled = this.isTemplateSelected;
                    }
                    CustomTreeNode customTreeNode = (CustomTreeNode)sender;
                    using (List<CustomTreeNode>.Enumerator enumerator = this.ctvReadyTemplates.Nodes.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            using (List<CustomTreeNode>.Enumerator enumerator2 = enumerator.Current.ChildNodes.GetEnumerator())
                            {
                                while (enumerator2.MoveNext())
                                {
                                    enumerator2.Current.Selected = false;
                                }
                            }
                        }
                    }
                    customTreeNode.Selected = true;
                    this.selectedTemplate = ((cls_TechnicalStrategyTemplateInfo)customTreeNode.Tag).Clone();
                    this.lblReadyTemplateDescription.Text = this.selectedTemplate.Description;
                    this.lblReadyTemlateVariables.Text = this.EquationForView(this.selectedTemplate);
                    this.picTemplateImage.Image = null;
                    this.lblZoomImage.Visible = false;
                    this.lblImageLoadingIndicator.ShowLoadingImage();
                    new TcDataLoader.DelegateDownloadImage(this.DownloadImage).BeginInvoke(this.selectedTemplate.ID, null, null);
                    this.txt_TemplateName.Text = this.selectedTemplate.Name;
                    using (List<cls_TechnicalStrategyTemplatesVariablesInfo>.Enumerator enumerator3 = this.selectedTemplate.Parameters.GetEnumerator())
                    {
                        while (enumerator3.MoveNext())
                        {
                            cls_TechnicalStrategyTemplatesVariablesInfo variablesInfo = enumerator3.Current;
                            this.AddVariableControlToPnlVariables(variablesInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
            finally
            {
                Common.DrawingUtils.endUpdate(this);
            }
        }

        private void lblZoomImage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ShowImageDetails();
        }

        private void picTemplateImage_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.lblZoomImage.Visible)
                {
                    this.ShowImageDetails();
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        private void DownloadImage(string id)
        {
            Image image = null;
            image = TcDataLoader.GetReadyTemplateSmallImage(id);
            TcDataLoader.DelegateDownloadImageCompleted method = new TcDataLoader.DelegateDownloadImageCompleted(CallBackMethod);
            TickerChartLive.Views.Screens.TickerChartMDI.MDI.Instance.BeginInvoke(method, new object[]
            {
                image
            });
        }

        private void CallBackMethod(Image image)
        {
            try
            {
                this.lblImageLoadingIndicator.HideLoadingImage();
                if (image == null)
                {
                    this.picTemplateImage.Image = ObtaRia.Main.CurrentTheme.DefaultEmptyImage;
                }
                else
                {
                    this.picTemplateImage.Image = image;
                    this.lblZoomImage.Visible = true;
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        private void VariableValueChanged(string variableName, string value)
        {
            try
            {
                this.txt_TemplateName.Text = this.selectedTemplate.Name;
                foreach (Control control in this.pnl_ReadyTemplate.Controls)
                {
                    if (!(control.GetType() != typeof(ReadyTechnicalStrategyTemplateVariableControl)))
                    {
                        ReadyTechnicalStrategyTemplateVariableControl readyTechnicalStrategyTemplateVariableControl = (ReadyTechnicalStrategyTemplateVariableControl)control;
                        int variableIndexByName = TechnicalStrategyTemplateService.Manager.GetVariableIndexByName(readyTechnicalStrategyTemplateVariableControl.VariableInfo.Name, this.selectedTemplate.Parameters);
                        this.selectedTemplate.Parameters[variableIndexByName].DefaultValue = readyTechnicalStrategyTemplateVariableControl.VariableInfo.DefaultValue;
                        if (Regex.IsMatch(this.selectedTemplate.Name, ProtectedStrings.Get(546448557 + -294591704 ^ 251805547) + readyTechnicalStrategyTemplateVariableControl.VariableInfo.Name + ProtectedStrings.Get(unchecked(-1179424211 + -1439942225) ^ 1675533076)))
                        {
                            this.txt_TemplateName.Text = this.txt_TemplateName.Text.Replace(ProtectedStrings.Get(1138168209 >> 6 ^ 17717970) + readyTechnicalStrategyTemplateVariableControl.VariableInfo.Name + ProtectedStrings.Get(-1391946383 ^ -1391874601), readyTechnicalStrategyTemplateVariableControl.VariableInfo.DefaultValue);
                        }
                    }
                }
                this.lblReadyTemlateVariables.Text = this.EquationForView(this.selectedTemplate);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        private void picTemplateImage_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void picTemplateImage_MouseHover(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                string templateName = this.txt_TemplateName.Text.Trim();
                if (string.IsNullOrEmpty(templateName))
                {
                    FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(ProtectedStrings.Get(-2119370360 ^ -2119375172), 0), "", TcTextTranslation.ArabizingFormText(ProtectedStrings.Get(1826026672 ^ 1825976528), 5)), this, false);
                }
                else
                {
                    string message;
                    if (!NameValidatorService.Instance.IsValidName(templateName, out message))
                    {
                        FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(ProtectedStrings.Get(unchecked(-811404927 - -1184974598) ^ 373565363), 0), "", message), this, false);
                    }
                    else
                    {
                        string nameUsedMessage;
                        if (NameValidatorService.Instance.IsNameUsed(TechnicalStrategyService.Instance, ProtectedStrings.Get(1017330724 ^ 1017321440), templateName, out nameUsedMessage))
                        {
                            FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(ProtectedStrings.Get(1390301532 ^ 1390300776), 0), "", nameUsedMessage), this, false);
                        }
                        else
                        {
                            IEnumerator enumerator = this.pnl_ReadyTemplate.Controls.GetEnumerator();
                            try
                            {
                                while (enumerator.MoveNext())
                                {
                                    Control control = (Control)enumerator.Current;
                                    if (!(control.GetType() != typeof(ReadyTechnicalStrategyTemplateVariableControl)))
                                    {
                                        ReadyTechnicalStrategyTemplateVariableControl readyTechnicalStrategyTemplateVariableControl = (ReadyTechnicalStrategyTemplateVariableControl)control;
                                        string defaultValue = readyTechnicalStrategyTemplateVariableControl.VariableInfo.DefaultValue;
                                        if (!readyTechnicalStrategyTemplateVariableControl.VariableInfo.IsBoundedToIndicatorValidValues && (string.IsNullOrEmpty(defaultValue) || !Common.ConversionUtils.IsNumeric(defaultValue)))
                                        {
                                            FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(ProtectedStrings.Get(unchecked(-(525581976)) ^ -525574564), 0), "", TcTextTranslation.ArabizingFormText(ProtectedStrings.Get(-384280483 ^ -384263107), 7)), this, false);
                                            return;
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                IDisposable disposable;
                                if ((disposable = (enumerator as IDisposable)) != null)
                                {
                                    disposable.Dispose();
                                }
                            }
                            this.ModifiedEquation = this.lblReadyTemlateVariables.Text.Trim();
                            this.NewStrategyName = templateName;
                            this.TemplateDescription = this.lblReadyTemplateDescription.Text;
                            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.ReadyTechnicalStrategyTemplateUsed, this.selectedTemplate.ID, "");
                            base.DialogResult = DialogResult.Yes;
                            base.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            this.Load += new EventHandler(this.frm_ReadyTechnicalStrategyTemplates_Load);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(1018, 515);
            base.MaximizeBox = false;
            this.MaximumSize = new Size(1920, 1040);
            base.MinimizeBox = false;
            base.Name = ProtectedStrings.Get(unchecked(-137019360 + -1898327523) ^ -2035406097);
            base.ShowIcon = false;
            base.ResumeLayout(false);
        }
    }
}
