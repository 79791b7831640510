/*
 * Numeric up-down control carrying two decimal factors, GetFactor and SetFactor, both starting at
 * one; this class never applies them.
 */
using System;
using System.Windows.Forms;
using FenvoVo.CustomControls;

namespace ChartControl4.Views.Dialogs.TechnicalDrawings
{
	public class TechnicalDrawingNumericEditor : CustomNumericUpDown
	{
		public decimal GetFactor { get; set; }
		public decimal SetFactor { get; set; }

		public TechnicalDrawingNumericEditor()
		{
			GetFactor = Decimal.One;
			SetFactor = Decimal.One;
		}
	}
}
