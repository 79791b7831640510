using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using EvteRio.Windows.iGridLib;

namespace EvteRio.Windows.iGridLib.Printing
{
	///<summary>
	///The EventArgs containing event data for <see cref="iGPrintManager.UnfilterRow">UnfilterRow</see> event of Grid's <see cref="iGPrintManager">iGPrintManager</see>.
	///</summary>
	public class iGFilterRowEventArgs : EventArgs
	{
		/// <summary>
		/// Determines whether the current row is included in Grid's printout.
		/// </summary>
		/// <remarks>
		/// The property is initially set to <c>true</c>, which means that the current row is included in Grid's printout.
		/// In order to exclude the current row from the printout, set the property to <c>false</c> inside an event handler of the <see cref="iGPrintManager.UnfilterRow">UnfilterRow</see> event.
		/// </remarks>
		public bool PrintRow;
		/// <summary>
		/// Gets a reference to the <see cref="iGrid">iGrid</see> component responsible for generating the printout of its content.
		/// </summary>
		public readonly iGrid Grid;
		/// <summary>
		/// Gets the index of current row of the Grid's printout.
		/// </summary>
		public readonly int RowIndex;

		/// <summary>
		/// Initializes a new instance of the iGFilterRowEventArgs class.
		/// </summary>
		/// <param name="grid">A reference to the <see cref="iGrid">iGrid</see> component responsible for generating the printout its content.</param>
		/// <param name="rowIndex">The index of current row of Grid's printout.</param>
		public iGFilterRowEventArgs(iGrid grid, int rowIndex)
		{
			// Rows are printed by default, so a row is left out only when a handler sets PrintRow
			// to false.
			PrintRow = true;
			// Grid and RowIndex are readonly and fixed here. Handlers can change only PrintRow.
			Grid = grid;
			RowIndex = rowIndex;
		}
	}

	///<summary>
	///The EventArgs containing event data for <see cref="iGPrintManager.UnfilterCol">UnfilterCol</see> event of Grid's <see cref="iGPrintManager">iGPrintManager</see>.
	///</summary>
	public class iGFilterColEventArgs : EventArgs
	{
		/// <summary>
		/// Determines whether the current column is included in Grid's printout.
		/// </summary>
		/// <remarks>
		/// The property is initially set to <c>true</c>, which means that the current column is included in Grid's printout.
		/// In order to exclude the current column from the printout, set the property to <c>false</c> inside an event handler of the <see cref="iGPrintManager.UnfilterCol">UnfilterCol</see> event.
		/// </remarks>
		public bool PrintCol;
		/// <summary>
		/// Gets a reference to the <see cref="iGrid">iGrid</see> component responsible for generating the printout of its content.
		/// </summary>
		public readonly iGrid Grid;
		/// <summary>
		/// Gets the index of current column of the Grid's printout.
		/// </summary>
		public readonly int ColIndex;

		/// <summary>
		/// Initializes a new instance of the iGFilterColEventArgs class.
		/// </summary>
		/// <param name="grid">A reference to the <see cref="iGrid">iGrid</see> component responsible for generating the printout its content.</param>
		/// <param name="colIndex">The index of current column of Grid's printout.</param>
		public iGFilterColEventArgs(iGrid grid, int colIndex)
		{
			// Columns are printed by default, so a column is left out only when a handler sets
			// PrintCol to false.
			PrintCol = true;
			// Grid and ColIndex are readonly and fixed here. Handlers can change only PrintCol.
			Grid = grid;
			ColIndex = colIndex;
		}
	}

	///<summary>
	///The EventArgs containing event data for <see cref="iGPrintManager.RequestPageBreak">RequestPageBreak</see> event of Grid's <see cref="iGPrintManager">iGPrintManager</see>.
	///</summary>
	public class iGRequestPageBreakEventArgs : EventArgs
	{
		///<summary>
		///Determines whether to place current row on the next page or just start a new page with it.
		///</summary>
		public bool PrintRowOnNextPage;
		/// <summary>
		/// Gets a reference to the <see cref="iGrid">iGrid</see> component responsible for generating the printout of its content.
		/// </summary>
		public readonly iGrid Grid;
		/// <summary>
		/// Gets the index of the row to be placed at the top of the next printed page.
		/// </summary>
		public readonly int RowIndex;

		/// <summary>
		/// Initializes a new instance of the iGRequestPageBreakEventArgs class.
		/// </summary>
		/// <param name="grid">A reference to the <see cref="iGrid">iGrid</see> component responsible for generating the printout its content.</param>
		/// <param name="rowIndex">The index of the row to be placed at the top of the next printed page.</param>
		public iGRequestPageBreakEventArgs(iGrid grid, int rowIndex)
		{
			// RowIndex is the row meant for the top of the next printed page. Only
			// PrintRowOnNextPage can be changed afterwards.
			Grid = grid;
			RowIndex = rowIndex;
			// PrintRowOnNextPage stays false unless a handler sets it to true.
			PrintRowOnNextPage = false;
		}
	}
}
