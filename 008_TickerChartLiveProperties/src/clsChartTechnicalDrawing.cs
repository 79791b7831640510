/*
 * Stores one named group of chart drawings tied to a symbol, with two flags, EyeChecked and
 * LockChecked, and the drawings themselves kept as a single string. No constructor sets defaults,
 * so the strings start as null and the flags as false.
 */
using System;
using System.Drawing.Drawing2D;
using Common;

namespace TickerChartLive_Properties
{
	#region Public Class ChartDrawingportfolio

	[Serializable]
	public class clsChartTechnicalDrawing
	{
		#region Variables

		private string _Symbol;
		private string _Name;
		private bool _EyeChecked;
		private bool _LockChecked;
		private string _Drawings;

		#endregion

		#region Public Properties

		public string Symbol
		{
			get { return _Symbol; }
			set { _Symbol = value; }
		}

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public bool EyeChecked
		{
			get { return _EyeChecked; }
			set { _EyeChecked = value; }
		}

		public bool LockChecked
		{
			get { return _LockChecked; }
			set { _LockChecked = value; }
		}

		public string Drawings
		{
			get { return _Drawings; }
			set { _Drawings = value; }
		}

		#endregion
	}

	#endregion
}
