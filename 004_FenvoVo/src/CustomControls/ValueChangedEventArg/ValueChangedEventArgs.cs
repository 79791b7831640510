/*
 * Event data holding a decimal value and an OnTextChange flag, both set through the constructor
 * and still writable afterwards.
 */
namespace FenvoVo.CustomControls.ValueChangedEventArg
{
		#region NameSpace Used

	using System;

		#endregion

	public class ValueChangedEventArgs:EventArgs
	{
		#region Private Properties

		private decimal value;
		private bool onTextChange;

		#endregion	//Private Properties

		#region Constructor

		public ValueChangedEventArgs(decimal value, bool onTextChange)
		{
			this.Value = value;
			this.OnTextChange = onTextChange;
		}
		#endregion //Constructor

		#region Properties

		public decimal Value
		{
			get
			{
				return this.value;
			}

			set
			{
				this.value = value;
			}
		}

		public bool OnTextChange
		{
			get{return this.onTextChange;}

			set{this.onTextChange = value;}
		}

		#endregion //Properties
	}
}
