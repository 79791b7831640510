using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ConvUtils;
using Common.ServerLogger;
using r = ConvUtils.SpiderMonkey;
using ChartControl4.Indicators;

namespace ChartControl4.GaldaTix.CustomControls.DesignerBasedControls.HLineIndicators
{
    using q = ConvUtils.EJohnR0d3;
    using Indicators = ChartControl4.Indicators;
    public class HLineIndicatorsEditor : UserControl
	{
        /// <summary> 
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.Container components;
        internal cntrl_PanleEx pnlSettings;

		[System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			pnlSettings = new cntrl_PanleEx();
			pnlSettings.Paint += new PaintEventHandler(pnlContainerPanel_Paint);
			this.SuspendLayout();
			//
			//pnlSettings
			//
			pnlSettings.AutoScroll = true;
			pnlSettings.Location = new Point(0, 0);
			pnlSettings.Mirrored = false;
			pnlSettings.Name = q.ay.tE1kD1vbB(-390272926 ^ -390247602);
			pnlSettings.Size = new Size(310, 262);
			pnlSettings.TabIndex = 0;
			//
			//ucHorzLinesSettings
			//
			AutoScaleDimensions = new SizeF(6.0F, 13.0F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(pnlSettings);
			Name = q.ay.tE1kD1vbB(1334791235 ^ 1334767377);
			Size = new Size(310, 262);
			this.ResumeLayout(false);

		}
        #endregion Component Designer generated code


        #region props
        public ChartControl4.Indicators.cls_IndicatorsHorizantelLines[] Lines
        {
            get
            {
                List<Indicators.cls_IndicatorsHorizantelLines> lines = new List<Indicators.cls_IndicatorsHorizantelLines>();
                for (int i = 0; i <= pnlSettings.Controls.Count - 2; i++)
                {
                    if (pnlSettings.Controls[i] is FormulaHLineEditControl)
                        lines.Add(((FormulaHLineEditControl)pnlSettings.Controls[i]).Line);
                }
                return lines.ToArray();
            }
        }
        #endregion

        #region ctor
        public HLineIndicatorsEditor()
		{
            r.bp.bca();
			InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
		}


        //ctor
        /// <param name="indicatorName">Name of the indicator you want to edit its horizonltal lines</param>
        public HLineIndicatorsEditor(string indicatorName)
        {
            r.bp.bca();
            InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            FillLines(indicatorName);
        }


        //ctor
        public HLineIndicatorsEditor(TickerChartLib.FormulaPackage hlines)
        {
            r.bp.bca();
            InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            FillLines(hlines);
        }
        #endregion

        public void FillLines(string indicatorName)
        {
            FillLines(cls_IndicatorsHorizantelLines.GethLines(indicatorName) ?? new List<cls_IndicatorsHorizantelLines>());
        }

        public void FillLines(TickerChartLib.FormulaPackage hlines)
        {

        }

        public void FillLines(List<cls_IndicatorsHorizantelLines> lines)
        {
            pnlSettings.Controls.Clear();
            int y = 10;
            foreach (cls_IndicatorsHorizantelLines line in lines)
            {
                FormulaHLineEditControl c = new FormulaHLineEditControl(line, (Font)null);
                c.AddLineRequisted += AddLineRequisted;
                c.RemoveLineRequisted += RemoveLineRequisted;
                c.ValueChanged += LineValueChanged;
                c.Location = new Point(5, y);
                y += 5 + c.Height;
                pnlSettings.Controls.Add(c);
            }

            Button btn = new Button();
            btn.Location = new Point(5, y + 5);
            btn.Size = new Size(296, btn.Size.Height);
            btn.Text = q.ay.tE1kD1vbB(592191197 ^ 592297309);
            btn.Click += AddLineRequisted;
            pnlSettings.Controls.Add(btn);
            pnlSettings.Height = y + btn.Height + 10;
        }

        public void SortControls()
        {
            try
            {
                List<Indicators.cls_IndicatorsHorizantelLines> lines = new List<Indicators.cls_IndicatorsHorizantelLines>();
                for (int i = 0; i <= pnlSettings.Controls.Count - 2; i++)
                {
                    FormulaHLineEditControl c = (FormulaHLineEditControl)pnlSettings.Controls[i];
                    lines.Add(c.Line);
                }

                lines.Sort();
                lines.Reverse();
                for (int i = 0; i <= pnlSettings.Controls.Count - 2; i++)
                {
                    FormulaHLineEditControl c = (FormulaHLineEditControl)pnlSettings.Controls[i];
                    c.Line = lines[i];
                    c.Invalidate();
                }
                pnlSettings.Invalidate();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void UpdateControlsLocations()
        {
            try
            {
                if (pnlSettings.Controls.Count == 0)
                    return;
                int y = 10;
                for (int i = 0; i <= pnlSettings.Controls.Count - 2; i++)
                {
                    FormulaHLineEditControl c = (FormulaHLineEditControl)pnlSettings.Controls[i];
                    c.Location = new Point(5, y);
                    y += 5 + c.Height;
                }
                Button btnAdd = (Button)pnlSettings.Controls[pnlSettings.Controls.Count - 1];
                btnAdd.Location = new Point(5, y + 10);
                y += 5 + btnAdd.Height;

                pnlSettings.Height = y + btnAdd.Height + 10;
                pnlSettings.Invalidate();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }


		private void AddLineRequisted(object sender, EventArgs e)
		{
            try
            {
                FormulaHLineEditControl newCntrl = new FormulaHLineEditControl((Font)null);
                newCntrl.RemoveLineRequisted += RemoveLineRequisted;
                newCntrl.ValueChanged += LineValueChanged;

                Control[] cntrls = new Control[pnlSettings.Controls.Count];
                pnlSettings.Controls.CopyTo(cntrls, 0);
                List<Control> lstContrls = new List<Control>();
                lstContrls.AddRange(cntrls);
                lstContrls.Insert(pnlSettings.Controls.Count - 1, newCntrl);
                pnlSettings.Controls.Clear();
                pnlSettings.Controls.AddRange(lstContrls.ToArray());
                newCntrl.txtLineValue.Focus();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            UpdateControlsLocations();
		}


		private void RemoveLineRequisted(object sender, EventArgs e)
		{
            pnlSettings.Controls.Remove((Control)sender);
            UpdateControlsLocations();
		}


		private int util_ArraySortComparer(cls_IndicatorsHorizantelLines value1, cls_IndicatorsHorizantelLines value2)
		{
			return value1.Value.CompareTo(value2.Value);
		}

		private void LineValueChanged(object sender, double oldvalue, double newvalue)
		{
            for (int i = 0; i <= pnlSettings.Controls.Count - 2; i++)
            {
                FormulaHLineEditControl c = (FormulaHLineEditControl)pnlSettings.Controls[i];
                if ((c.LineValue == newvalue) & !(sender == c))
                {
                    ((FormulaHLineEditControl)sender).LineValue = oldvalue;
                    ((FormulaHLineEditControl)sender).Invalidate();
                    return;
                }
            }
            SortControls();
		}

        public void pnlContainerPanel_Paint(object sender, PaintEventArgs e)
        {
            if (pnlSettings.Controls.Count == 0)
                return;
            Point p = pnlSettings.Controls[pnlSettings.Controls.Count - 1].Location;
            e.Graphics.DrawLine(Pens.Gray, new PointF(0, p.Y - 8), new PointF(pnlSettings.Width, p.Y - 8));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}
