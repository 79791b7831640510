/*
 * Builds a single row of image buttons that each raise one shared event carrying a fixed token
 * string, such as "+", ">=", "(" or "IF", so that a subscriber can act on which operation was
 * clicked. The constructor runs four steps in a fixed order: create and chain-position the label
 * and fifteen buttons, assign themed idle and hover images, then apply right-to-left direction and
 * mirroring when GlobalFlags.IsArabic is set. Every button's position is derived from its left
 * neighbour, so the row is built left to right from the label's right edge. The control keeps no
 * state beyond its child controls and the event's subscriber list.
 */
using System;
using System.Windows.Forms;

using Common;

namespace TickerChartLive.Views.Controls.IndicatorBuilder
{
    public class IndicatorBuilderOperationsControl : UserControl
    {
        #region Event Declaration

        /// <summary>
        /// Subscribers receive only the token string, so a handler cannot tell which button
        /// instance was clicked beyond the text it is given.
        /// </summary>
        public delegate void IndicatorBuilderOperationClickEventHandler(string operationText);

        /// <summary>
        /// Stays null until something subscribes; each click handler checks for null first, so
        /// clicks with no subscriber do nothing.
        /// </summary>
        public event IndicatorBuilderOperationClickEventHandler IndicatorBuilderOperationOnClick;
        #endregion

        /// <summary>
        /// Caption at the left of the row; its Right edge is the anchor from which all button
        /// positions are computed.
        /// </summary>
        private FenvoVo.CustomControls.CustomLabel lblOperations;
        /// <summary>
        /// Each of the fifteen button fields below is created in InitDesigner, given images in
        /// SetControlsProperties and wired to exactly one click handler that sends one token.
        /// </summary>
        private FenvoVo.CustomControls.CustomButton.CustomButton btnAnd;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnOr;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnAddIf;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnPlus;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnMinus;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnMultiply;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnDivide;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnOpenBrace;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnCloseBrace;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnG;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnGE;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnL;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnLE;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnEE;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnNE;
        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose; the child controls are
        /// held in Controls rather than in this container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The order of these calls matters: the fields are only assigned in InitDesigner, so any
        /// step that touches a button before it would hit null references.
        /// </summary>
        public IndicatorBuilderOperationsControl()
        {
            // Sets the control's own size, back colour and the components container before any
            // children exist.
            InitializeComponent();

            InitDesigner();
            // Images are assigned after creation so that the theme values land on already
            // constructed buttons.
            SetControlsProperties();
            // Direction is set before mirroring, so UpdateLayout works on a control that already
            // has RightToLeft applied when the flag is on.
            SetControlsDirection();
            // Must come after InitDesigner, since mirroring moves controls from the Locations
            // computed there.
            UpdateLayout();
        }

        /// <summary>
        /// Creates every child, sets its size and position relative to the previous control, hooks
        /// its Click handler and adds it to Controls, all inside one SuspendLayout and ResumeLayout
        /// pair.
        /// </summary>
        private void InitDesigner()
        {
            this.lblOperations = new FenvoVo.CustomControls.CustomLabel();
            this.btnAnd = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnOr = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnAddIf = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnPlus = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnMinus = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnMultiply = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnDivide = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnOpenBrace = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnCloseBrace = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnG = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnGE = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnL = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnLE = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnEE = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnNE = new FenvoVo.CustomControls.CustomButton.CustomButton();
            // Paired with ResumeLayout(false) at the end, so adding sixteen children does not
            // trigger a layout pass per addition.
            this.SuspendLayout();

            // 
            // panelTitle
            // 
            this.lblOperations.AutoSize = true;
            this.lblOperations.BackColor = System.Drawing.Color.Transparent;
            // The row's vertical reference: buttons are placed 5 pixels above the label's Top, so
            // with Top 5 they sit at y 0.
            this.lblOperations.Location = new System.Drawing.Point(0, 5);
            this.lblOperations.Name = "panelTitle";
            this.lblOperations.Size = new System.Drawing.Size(70, 12);
            this.lblOperations.TabStop = false;
            // The caption text comes from the translation service with the key and number passed
            // unchanged.
            this.lblOperations.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("OPERATIONS", 4);
            this.lblOperations.NonResizableFont = true;

            //
            // btnAnd
            //
            this.btnAnd.Text = "";
            // First button x is the label's Right plus 28; if the label keeps its 70 pixel width,
            // Right is 70 and btnAnd lands at (98, 0).
            this.btnAnd.Location = new System.Drawing.Point(this.lblOperations.Right + 28, this.lblOperations.Top - 5);
            this.btnAnd.Name = "btnAnd";
            this.btnAnd.Size = new System.Drawing.Size(22, 22);
            this.btnAnd.TabStop = false;
            this.btnAnd.NonResizableFont = true;
            // Each button subscribes its own handler, which sends a single fixed token.
            this.btnAnd.Click += new EventHandler(this.BtnAnd_Click);

            //
            // btnOr
            //
            this.btnOr.Text = "";
            // Every later button sits 6 pixels after its left neighbour's Right, so with 22 pixel
            // buttons the step is 28: btnOr at 126 when btnAnd is at 98.
            this.btnOr.Location = new System.Drawing.Point(this.btnAnd.Right + 6, this.btnAnd.Top);
            this.btnOr.Name = "btnOr";
            this.btnOr.Size = new System.Drawing.Size(22, 22);
            this.btnOr.TabStop = false;
            this.btnOr.NonResizableFont = true;
            this.btnOr.Click += new EventHandler(this.BtnOr_Click);

            //
            // btnAddIf
            //
            this.btnAddIf.Text = "";
            // All buttons reuse btnAnd.Top, so the whole row shares one y even if a neighbour were
            // moved vertically.
            this.btnAddIf.Location = new System.Drawing.Point(this.btnOr.Right + 6, this.btnAnd.Top);
            this.btnAddIf.Name = "btnAddIf";
            this.btnAddIf.Size = new System.Drawing.Size(22, 22);
            this.btnAddIf.TabStop = false;
            this.btnAddIf.NonResizableFont = true;
            this.btnAddIf.Click += new EventHandler(this.BtnAddIf_Click);

            //
            // btnPlus
            //
            this.btnPlus.Text = "";
            // Continuing the 28 pixel step from 98, btnAddIf sits at 154 and btnPlus at 182.
            this.btnPlus.Location = new System.Drawing.Point(this.btnAddIf.Right + 6, this.btnAnd.Top);
            this.btnPlus.Name = "btnPlus";
            this.btnPlus.Size = new System.Drawing.Size(22, 22);
            this.btnPlus.TabStop = false;
            this.btnPlus.NonResizableFont = true;
            this.btnPlus.Click += new EventHandler(this.BtnPlus_Click);

            //
            // btnMinus
            //
            this.btnMinus.Text = "";
            this.btnMinus.Location = new System.Drawing.Point(this.btnPlus.Right + 6, this.btnAnd.Top);
            this.btnMinus.Name = "btnMinus";
            this.btnMinus.Size = new System.Drawing.Size(22, 22);
            this.btnMinus.TabStop = false;
            this.btnMinus.NonResizableFont = true;
            this.btnMinus.Click += new EventHandler(this.BtnMinus_Click);

            //
            // btnMultiply
            //
            this.btnMultiply.Text = "";
            this.btnMultiply.Location = new System.Drawing.Point(this.btnMinus.Right + 6, this.btnAnd.Top);
            this.btnMultiply.Name = "btnMultiply";
            this.btnMultiply.Size = new System.Drawing.Size(22, 22);
            this.btnMultiply.TabStop = false;
            this.btnMultiply.NonResizableFont = true;
            this.btnMultiply.Click += new EventHandler(this.BtnMultiply_Click);

            //
            // btnDivide
            //
            this.btnDivide.Text = "";
            // Inserting or removing a button in this chain means updating the next button's
            // Location to point at the new neighbour, or two buttons will overlap.
            this.btnDivide.Location = new System.Drawing.Point(this.btnMultiply.Right + 6, this.btnAnd.Top);
            this.btnDivide.Name = "btnDivide";
            this.btnDivide.Size = new System.Drawing.Size(22, 22);
            this.btnDivide.TabStop = false;
            this.btnDivide.NonResizableFont = true;
            this.btnDivide.Click += new EventHandler(this.BtnDivide_Click);
            
            //
            // btnOpenBrace
            //
            this.btnOpenBrace.Text = "";
            // The brace buttons continue the same chain after the four arithmetic buttons.
            this.btnOpenBrace.Location = new System.Drawing.Point(this.btnDivide.Right + 6, this.btnAnd.Top);
            this.btnOpenBrace.Name = "btnOpenBrace";
            this.btnOpenBrace.Size = new System.Drawing.Size(22, 22);
            this.btnOpenBrace.TabStop = false;
            this.btnOpenBrace.NonResizableFont = true;
            this.btnOpenBrace.Click += new EventHandler(this.BtnOpenBrace_Click);

            //
            // btnCloseBrace
            //
            this.btnCloseBrace.Text = "";
            this.btnCloseBrace.Location = new System.Drawing.Point(this.btnOpenBrace.Right + 6, this.btnAnd.Top);
            this.btnCloseBrace.Name = "btnCloseBrace";
            this.btnCloseBrace.Size = new System.Drawing.Size(22, 22);
            this.btnCloseBrace.TabStop = false;
            this.btnCloseBrace.NonResizableFont = true;
            this.btnCloseBrace.Click += new EventHandler(this.BtnCloseBrace_Click);

            //
            // btnG
            //
            this.btnG.Text = "";
            // The comparison buttons follow the braces, still measured from the previous button's
            // Right.
            this.btnG.Location = new System.Drawing.Point(this.btnCloseBrace.Right + 6, this.btnAnd.Top);
            this.btnG.Name = "btnG";
            this.btnG.Size = new System.Drawing.Size(22, 22);
            this.btnG.TabStop = false;
            this.btnG.NonResizableFont = true;
            this.btnG.Click += new EventHandler(this.BtnG_Click);

            //
            // btnGE
            //
            this.btnGE.Text = "";
            this.btnGE.Location = new System.Drawing.Point(this.btnG.Right + 6, this.btnAnd.Top);
            this.btnGE.Name = "btnGE";
            this.btnGE.Size = new System.Drawing.Size(22, 22);
            this.btnGE.TabStop = false;
            this.btnGE.NonResizableFont = true;
            this.btnGE.Click += new EventHandler(this.BtnGE_Click);

            //
            // btnL
            //
            this.btnL.Text = "";
            this.btnL.Location = new System.Drawing.Point(this.btnGE.Right + 6, this.btnAnd.Top);
            this.btnL.Name = "btnL";
            this.btnL.Size = new System.Drawing.Size(22, 22);
            this.btnL.TabStop = false;
            this.btnL.NonResizableFont = true;
            this.btnL.Click += new EventHandler(this.BtnL_Click);

            //
            // btnLE
            //
            this.btnLE.Text = "";
            this.btnLE.Location = new System.Drawing.Point(this.btnL.Right + 6, this.btnAnd.Top);
            this.btnLE.Name = "btnLE";
            this.btnLE.Size = new System.Drawing.Size(22, 22);
            this.btnLE.TabStop = false;
            this.btnLE.NonResizableFont = true;
            this.btnLE.Click += new EventHandler(this.BtnLE_Click);

            //
            // btnEE
            //
            this.btnEE.Text = "";
            this.btnEE.Location = new System.Drawing.Point(this.btnLE.Right + 6, this.btnAnd.Top);
            this.btnEE.Name = "btnEE";
            this.btnEE.Size = new System.Drawing.Size(22, 22);
            this.btnEE.TabStop = false;
            this.btnEE.NonResizableFont = true;
            this.btnEE.Click += new EventHandler(this.BtnEE_Click);

            //
            // btnNE
            //
            this.btnNE.Text = "";
            // Last in the chain; it is the fourteenth step after btnAnd, so with btnAnd at 98 its
            // x is 98 + 14 × 28 = 490.
            this.btnNE.Location = new System.Drawing.Point(this.btnEE.Right + 6, this.btnAnd.Top);
            this.btnNE.Name = "btnNE";
            this.btnNE.Size = new System.Drawing.Size(22, 22);
            this.btnNE.TabStop = false;
            this.btnNE.NonResizableFont = true;
            this.btnNE.Click += new EventHandler(this.BtnNE_Click);

            // Add controls to the form
            this.Controls.Add(this.lblOperations);
            this.Controls.Add(this.btnPlus);
            this.Controls.Add(this.btnMinus);
            this.Controls.Add(this.btnMultiply);
            this.Controls.Add(this.btnDivide);
            this.Controls.Add(this.btnOpenBrace);
            this.Controls.Add(this.btnCloseBrace);
            this.Controls.Add(this.btnG);
            this.Controls.Add(this.btnGE);
            this.Controls.Add(this.btnL);
            this.Controls.Add(this.btnLE);
            this.Controls.Add(this.btnEE);
            this.Controls.Add(this.btnNE);

            // The AND, OR and IF buttons are added after the others even though they sit leftmost
            // in the row.
            this.Controls.Add(this.btnAnd);
            this.Controls.Add(this.btnOr);
            this.Controls.Add(this.btnAddIf);
            // Passing false resumes layout without forcing an immediate layout pass; the explicit
            // Locations set above are what place the children.
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only changes anything when GlobalFlags.IsArabic is true; otherwise the control keeps its
        /// default direction.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;
            // RightToLeft is an ambient property in Windows Forms, so children that do not set it
            // themselves take it from this control.
            RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Reads the idle and hover images from ObtaRia.Main.CurrentTheme once during construction;
        /// the buttons keep whatever images were assigned here.
        /// </summary>
        private void SetControlsProperties()
        {
            this.btnPlus.Text = "";
            this.btnPlus.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_Addition;
            this.btnPlus.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_Addition_Hover;

            // Only the AND and OR buttons vary with the language flag; each branch picks a
            // different pair of theme images, while the token sent on click stays "ANDTC" or
            // "ORTC" either way.
            if (GlobalFlags.IsArabic)
            {
                this.btnAnd.Text = "";
                this.btnAnd.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_AND;
                this.btnAnd.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_AND_Hover;
                this.btnOr.Text = "";
                this.btnOr.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_OR;
                this.btnOr.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_OR_Hover;

            }
            else
            {
                // The non-Arabic branch uses the theme entries carrying the English suffix for
                // both idle and hover states.
                this.btnAnd.Text = "";
                this.btnAnd.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_AND_English;
                this.btnAnd.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_AND_English_Hover;
                this.btnOr.Text = "";
                this.btnOr.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_OR_English;
                this.btnOr.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_OR_English_Hover;

            }

            // The remaining buttons get the same images regardless of language.
            this.btnMinus.Text = "";
            this.btnMinus.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_Subtraction;
            this.btnMinus.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_Subtraction_Hover;

            this.btnMultiply.Text = "";
            this.btnMultiply.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_Multiplication;
            this.btnMultiply.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_Multiplication_Hover;
                
            this.btnDivide.Text = "";
            this.btnDivide.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_Division;
            this.btnDivide.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_Division_Hover;
            
            // The open and close brace buttons use the theme's OpenBrace and EndBrace entries.
            this.btnOpenBrace.Text = "";
            this.btnOpenBrace.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_OpenBrace;
            this.btnOpenBrace.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_OpenBrace_Hover;
            
            this.btnCloseBrace.Text = "";
            this.btnCloseBrace.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_EndBrace;
            this.btnCloseBrace.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_EndBrace_Hover;
            
            // The comparison buttons take the G, GE, L, LE, E and NE theme entries, matching the
            // tokens their handlers send.
            this.btnG.Text = "";
            this.btnG.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_G;
            this.btnG.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_G_Hover;
                
            this.btnGE.Text = "";
            this.btnGE.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_GE;
            this.btnGE.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_GE_Hover;
                
            this.btnL.Text = "";
            this.btnL.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_L;
            this.btnL.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_L_Hover;
                
            this.btnLE.Text = "";
            this.btnLE.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_LE;
            this.btnLE.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_LE_Hover;
                
            this.btnEE.Text = "";
            this.btnEE.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_E;
            this.btnEE.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_E_Hover;
                
            this.btnNE.Text = "";
            this.btnNE.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_NE;
            this.btnNE.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_NE_Hover;
            
            // The IF button's images come last but it is placed third in the row.
            this.btnAddIf.Text = "";
            this.btnAddIf.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_IF;
            this.btnAddIf.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_IF_Hover;
            
        }
        
        /// <summary>
        /// Leaves the left-to-right layout untouched unless GlobalFlags.IsArabic is set.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            // The array includes the label and all fifteen buttons, so every child is mirrored
            // together and keeps its spacing relative to the others; the two flags are passed to
            // ControlMirroringUtils unchanged.
            ControlMirroringUtils.MirrorControls(new Control[] { this.lblOperations, this.btnAddIf, this.btnAnd, this.btnOr, this.btnPlus, this.btnMinus, this.btnMultiply, this.btnDivide, 
                this.btnOpenBrace, this.btnCloseBrace, this.btnG, this.btnGE, this.btnL, this.btnLE, this.btnEE, this.btnNE }, true, false);
        }

        /// <summary>
        /// Every handler below follows the same pattern: check that the event has a subscriber,
        /// then raise it with one fixed token; this one sends "+".
        /// </summary>
        private void BtnPlus_Click(object sender, EventArgs e)
        {
            if (IndicatorBuilderOperationOnClick != null)
                IndicatorBuilderOperationOnClick("+");
        }

        /// <summary>
        /// Sends the literal token "ANDTC", not the text "AND"; the subscriber has to interpret
        /// this token.
        /// </summary>
        private void BtnAnd_Click(object sender, EventArgs e)
        {
            if (IndicatorBuilderOperationOnClick != null)
                IndicatorBuilderOperationOnClick("ANDTC");
        }

        /// <summary>
        /// Sends the literal token "ORTC" on the same terms as the AND button.
        /// </summary>
        private void BtnOr_Click(object sender, EventArgs e)
        {
            if (IndicatorBuilderOperationOnClick != null)
                IndicatorBuilderOperationOnClick("ORTC");
        }

        private void BtnMinus_Click(object sender, EventArgs e)
        {
            if (IndicatorBuilderOperationOnClick != null)
                IndicatorBuilderOperationOnClick("-");
        }

        /// <summary>
        /// Sends "*" for the multiplication button.
        /// </summary>
        private void BtnMultiply_Click(object sender, EventArgs e)
        {
            if (IndicatorBuilderOperationOnClick != null)
                IndicatorBuilderOperationOnClick("*");
        }

        private void BtnDivide_Click(object sender, EventArgs e)
        {
            if (IndicatorBuilderOperationOnClick != null)
                IndicatorBuilderOperationOnClick("/");
        }

        /// <summary>
        /// The brace buttons send single parenthesis characters; nothing here checks that opening
        /// and closing braces are balanced.
        /// </summary>
        private void BtnOpenBrace_Click(object sender, EventArgs e)
        {
            if (IndicatorBuilderOperationOnClick != null)
                IndicatorBuilderOperationOnClick("(");
        }

        private void BtnCloseBrace_Click(object sender, EventArgs e)
        {
            if (IndicatorBuilderOperationOnClick != null)
                IndicatorBuilderOperationOnClick(")");
        }

        /// <summary>
        /// Sends "&gt;" for the greater-than button.
        /// </summary>
        private void BtnG_Click(object sender, EventArgs e)
        {
            if (IndicatorBuilderOperationOnClick != null)
                IndicatorBuilderOperationOnClick(">");
        }

        /// <summary>
        /// Two-character comparison tokens are sent as one string, so a subscriber receives "&gt;="
        /// in a single call rather than two.
        /// </summary>
        private void BtnGE_Click(object sender, EventArgs e)
        {
            if (IndicatorBuilderOperationOnClick != null)
                IndicatorBuilderOperationOnClick(">=");
        }

        private void BtnL_Click(object sender, EventArgs e)
        {
            if (IndicatorBuilderOperationOnClick != null)
                IndicatorBuilderOperationOnClick("<");
        }

        /// <summary>
        /// Sends "&lt;=" as a single string.
        /// </summary>
        private void BtnLE_Click(object sender, EventArgs e)
        {
            if (IndicatorBuilderOperationOnClick != null)
                IndicatorBuilderOperationOnClick("<=");
        }

        /// <summary>
        /// Equality is sent as the two-character "==", not a single "=".
        /// </summary>
        private void BtnEE_Click(object sender, EventArgs e)
        {
            if (IndicatorBuilderOperationOnClick != null)
                IndicatorBuilderOperationOnClick("==");
        }

        /// <summary>
        /// Sends "!=" for the not-equal button.
        /// </summary>
        private void BtnNE_Click(object sender, EventArgs e)
        {
            if (IndicatorBuilderOperationOnClick != null)
                IndicatorBuilderOperationOnClick("!=");
        }

        /// <summary>
        /// Sends the keyword "IF" as one token; as with the other buttons, no argument or bracket
        /// is added here.
        /// </summary>
        private void BtnAddIf_Click(object sender, EventArgs e)
        {
            if (IndicatorBuilderOperationOnClick != null)
                IndicatorBuilderOperationOnClick("IF");
        }

        /// <summary>
        /// Disposes the components container when called from Dispose(); the base class then
        /// disposes the child controls held in Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs first from the constructor, giving the control a transparent background, font-based
        /// auto scaling and a 500 by 500 starting size before any child is created.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(500, 500);
            this.BackColor = System.Drawing.Color.Transparent;
        }
    }
}
