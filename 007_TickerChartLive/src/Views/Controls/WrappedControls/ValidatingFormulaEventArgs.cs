/*
 * Carries the result of validating a formula to event handlers: IsValidFormula plus a
 * ValidatingMessageType naming the case found, such as an unknown string or an empty formula.
 */
using System;

namespace TickerChartLive.Views.Controls.WrappedControls
{
	public class ValidatingFormulaEventArgs : EventArgs
	{
		public enum ValidatingMessageType
		{
			InvalidVariableName,
			UnknwonString,
			InvalidMathLogic,
			CorrectFormula,
			EmptyFormula
		}

		private bool _IsValidFormula;
		public bool IsValidFormula
		{
			get { return _IsValidFormula; }
			set { _IsValidFormula = value; }
		}

		private ValidatingMessageType _Message;
		public ValidatingMessageType Message
		{
			get { return _Message; }
			set { _Message = value; }
		}

		public ValidatingFormulaEventArgs(bool isValidFormula, ValidatingMessageType message)
		{
			IsValidFormula = isValidFormula;
			Message = message;
		}
	}
}
