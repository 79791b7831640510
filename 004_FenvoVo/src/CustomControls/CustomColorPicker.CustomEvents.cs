using System;

namespace FenvoVo.CustomControls
{
	public partial class CustomColorPicker
	{
		#region Event Handlers

		/// <summary>
		/// Backing delegate for ColorChanged. It is null while no handler is attached, so code that
		/// raises it must check first.
		/// </summary>
		private EventHandler m_ColorChangedEvent;

		/// <summary>
		/// This event is fired when the Color changes
		/// </summary>
		public event EventHandler ColorChanged
		{
			add
			{
				this.m_ColorChangedEvent += value;
			}
			remove
			{
				this.m_ColorChangedEvent -= value;
			}
		}

		#endregion
	}
}
