using System;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib.Printing
{
	partial class iGPrintManager
	{
		/// <summary>
		/// Previews the grid printing.
		/// </summary>
		/// <param name="grid">
		/// An <see cref="iGrid"/> that specifies the <see cref="iGrid"/> to be printed. Cannot be <see langword="null"/>.
		/// </param>
		/// <exception cref="System.ArgumentNullException"><paramref name="grid"/> is <see langword="null"/>.</exception>
		public void PrintPreview(iGrid grid)
		{
			if (grid == null)
				throw new ArgumentNullException("grid");
			// CalcPageCount initializes the given grid and restores the Grid property's grid in
			// its finally block. InitializeGrid must therefore run again afterwards so that the
			// preview works on the passed grid.
			CalcPageCount(grid);
			InitializeGrid(grid);
			// Save the user's print range so it can be restored after the preview closes.
			PrintRange printRange = Document.PrinterSettings.PrintRange;
			// Force AllPages so that myDocument_PrintPage does not skip pages outside
			// FromPage..ToPage while previewing.
			Document.PrinterSettings.PrintRange = PrintRange.AllPages;
			try
			{
				// The dialog gets CalcPageCountInternal as a callback, so it can recount pages
				// against the current grid while the dialog is open.
				PrintPreviewForms.PrintPreviewDialog printPreviewDialog = new PrintPreviewForms.PrintPreviewDialog(Document, new Callbacks.CountGetter(CalcPageCountInternal));
				printPreviewDialog.ShowDialog();
			}
			finally
			{
				// Restore in finally so that a failing dialog does not leave AllPages set on the
				// shared document.
				Document.PrinterSettings.PrintRange = printRange;
				// Point currentGrid back at the Grid property's grid, which may be null. Later
				// operations then no longer see the grid passed to this call.
				InitializeGrid(iGrid);
			}
		}

		/// <summary>
		/// Previews the printing of the <see cref="Grid"/>.
		/// </summary>
		/// <exception cref="System.Exception">The <see cref="Grid"/> property is <see langword="null"/>.</exception>
		public void PrintPreview()
		{
			if (iGrid == null)
				throw new Exception("You must set the Grid property before calling this method.");
			PrintPreview(iGrid);
		}

		/// <summary>
		/// Prints the specified <paramref name="grid"/>.
		/// </summary>
		/// <param name="grid">
		/// An <see cref="iGrid"/> that specifies the <see cref="iGrid"/> to be printed. Cannot be <see langword="null"/>.
		/// </param>
		/// <exception cref="System.ArgumentNullException"><paramref name="grid"/> is <see langword="null"/>.</exception>
		public void Print(iGrid grid)
		{
			if (grid== null)
				throw new ArgumentNullException("grid");
			// BeginPrint throws unless currentGrid is set, so the grid must be initialized before
			// Document.Print starts.
			InitializeGrid(grid);
			try
			{
				Document.Print();
			}
			finally
			{
				// Restore the Grid property's grid even if printing throws.
				InitializeGrid(iGrid);
			}
		}

		/// <summary>
		/// Prints the <see cref="Grid"/>.
		/// </summary>
		/// <exception cref="System.Exception">The <see cref="Grid"/> property is <see langword="null"/>.</exception>
		public void Print()
		{
			if (iGrid == null)
				throw new Exception("You must set the Grid property before calling this method.");
			Print(iGrid);
		}

		/// <summary>
		/// Runs the page setup dialog.
		/// </summary>
		/// <returns>A <see cref="DialogResult"/>.</returns>
		public DialogResult PageSetup()
		{
			return PageSetup(Document);
		}

        /// <summary>
        /// Calculates the number of pages needed to print the specified <paramref name="grid"/>.
        /// </summary>
        /// <param name="grid">
        /// An <see cref="iGrid"/> that specifies the <see cref="iGrid"/> to be analyzed. Cannot be <see langword="null"/>.
        /// </param>
        /// <returns><see cref="System.Int32"/> representing the number of pages.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="grid"/> is <see langword="null"/>.</exception>
        public int CalcPageCount(iGrid grid)
		{
			if (grid == null)
				throw new ArgumentNullException("grid");
			// CalcPageCountInternal lays out pages against currentGrid, so the passed grid must
			// become current first.
			InitializeGrid(grid);
			try
			{
				return CalcPageCountInternal();
			}
			finally
			{
				// After counting, currentGrid is the Grid property's grid again, not the passed
				// one.
				InitializeGrid(iGrid);
			}
		}

		/// <summary>
		/// Calculates the number of pages needed to print the <see cref="Grid"/> control.
		/// </summary>
		/// <returns><see cref="System.Int32"/> representing the number of pages.</returns>
		/// <exception cref="System.Exception">The <see cref="Grid"/> property is <see langword="null"/>.</exception>
		public int CalcPageCount()
		{
			if(iGrid == null)
				throw new Exception("You must set the Grid property before calling this method.");
			return CalcPageCount(iGrid);
		}

		/// <summary>
		/// Displays the Windows Print dialog.
		/// </summary>
		/// <returns>
		/// A <see cref="DialogResult"/>.
		/// </returns>
		/// <exception cref="System.Exception">The <see cref="Grid"/> property is <see langword="null"/>.</exception>
		public DialogResult PrintDialog()
		{
			if (iGrid == null)
				throw new Exception("You must set the Grid property before calling this method.");
			return PrintDialog(iGrid);
		}

		/// <summary>
		/// Displays the Print dialog.
		/// </summary>
		/// <param name="grid">
		/// An <see cref="iGrid"/> that specifies the <see cref="iGrid"/> to be printed.
		/// </param>
		/// <returns>
		/// A <see cref="DialogResult"/>.
		/// </returns>
		/// <exception cref="System.ArgumentNullException"><paramref name="grid"/> is <see langword="null"/>.</exception>
		public DialogResult PrintDialog(iGrid grid)
		{
			if (grid == null)
				throw new ArgumentNullException("grid");
			PrintDialog printDialog = new PrintDialog();
			// CalcPageCount leaves currentGrid restored to the Grid property's grid. The count is
			// used only to set the page range from 1 to that number.
			SetupPrintRanges(Document, CalcPageCount(grid));
			printDialog.Document = Document;
			// Lets the user choose a FromPage..ToPage range, which myDocument_PrintPage honours
			// when PrintRange is SomePages.
			printDialog.AllowSomePages = true;
			return printDialog.ShowDialog();
		}
	}
}
