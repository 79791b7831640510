using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib.Collections;
using d;
using i;
using k;
using l;

namespace EvteRio.Windows.iGridLib.Printing
{
/// <summary>
/// Provides an easy way to print the <see cref="iGrid"/> Windows Forms control.
/// </summary>
/// <remarks>
/// <para><see cref="iGPrintManager"/> provides means for both designtime and runtime printing of the <see cref="iGrid"/>.
/// </para>
/// <para>Set the <see cref="Grid"/> property to the <see cref="iGrid"/> object you want to print or use
/// any of the manager's methods that take the <see cref="iGrid"/> control as an argument (e.g. the
/// <see cref="Print(iGrid)"/> method).</para>
/// <code>
/// iGPrintManager1.Grid = iGrid1
/// With iGPrintManager1
///     .PrintingOptions = iGPrintingOptions.All
///     .PrintCellControls = iGPrintCellControls.All
///     .FitColWidths = True
/// End With
/// iGPrintManager1.PageSetup() ' Shows the Page Setup dialog.
/// iGPrintManager1.PrintPreview() ' Previews the printing result.
/// iGPrintManager1.PrintDialog() ' Displays the Print dialog.
/// iGPrintManager1.Print() ' Prints the Grid
/// Dim pageCount as Integer = iGPrintManager1.CalcPageCount() ' Calculates the number of pages the Grid will print to.
/// </code>
/// <para>To print the grid without showing any dialog use the <see cref="Print()"/> or <see cref="Print(iGrid)"/> methods.</para>
/// <para>To exclude particular rows or columns from the printout handle the <see cref="FilterRow"/> and
/// <see cref="FilterCol"/> events. To start a new page before a particular row handle the <see cref="RequestPageBreak"/> event.</para>
/// </remarks>
[ToolboxBitmap(typeof(iGPrintManager), "Resources.ToolBoxiGPrintManager.bmp")]
public partial class iGPrintManager : Component
{
	#region Statics
	private static readonly Color GRID_LINE_COLOR_DEFAULT = Color.Empty;
	private static readonly Color OUTLINE_COLOR_DEFAULT = Color.Empty;
	private static readonly Color TREE_LINE_COLOR_DEFAULT = Color.Empty;
	#endregion

	#region Fields
	iGFilterRowEventHandler FilterRowHandler;
	iGFilterColEventHandler FilterColHandler;
	iGRequestPageBreakEventHandler RequestPageBreakHandler;
	
	iGPrintOrder printOrder = iGPrintOrder.RightDown;
	PrintDocument document;
	/// <summary>
	/// Zero-based index of the page being laid out or printed. Page bands show it plus one.
	/// </summary>
	int printPageIndex;
	float gDpiY;
	float gDpiX;
	Rectangle docBounds;
	/// <summary>
	/// Starts at -1 until a count has run. The page bands read it as the total page count. While
	/// CalcPageCountInternal is running, it holds the running count instead.
	/// </summary>
	int currentPrintPage = -1; // the total number of pages calculated by CalcPageCountInternal
	static Font FONT_SECTION_DEFAULT;
	iGPageBand pageHeader, pageFooter; // the page header and page footer form all pages
	iGPageBand documentHeader, documentFooter; // the document's header and footer
	/// <summary>
	/// currentGrid is what every drawing method uses. iGrid only changes through the Grid property.
	/// </summary>
	iGrid currentGrid, iGrid; // the grid currently being printed and the grid set via the Grid property
	
	iGPrintingOptions printingOptions = iGPrintingOptions.None; // whether to print icons, buttons,
	// headers and other settings.
	Color outlineColor = OUTLINE_COLOR_DEFAULT; // a color of the grid's outline when printed
	bool fitColWidths; // whether to fit the columns into the printable area or not
	/// <summary>
	/// Divisor for column widths. It is 1 unless FitColWidths is on and the columns are wider than
	/// the page.
	/// </summary>
	double colWidthScale = 1; // the scale used in fitting the columns into the printable area
	Color treeLineColor = TREE_LINE_COLOR_DEFAULT; // a color of the tree lines. If empty, tree lines
	// are printed the same way as they appear on screen.
	iGPrintCellControls printCellControls; // whether to print controls.
	int currentDataRowIndex;
	/// <summary>
	/// Flips once per printed row and is not reset between pages, so alternating row colors
	/// continue across page breaks.
	/// </summary>
	bool currentRowState; // alternates for every printed row
	ArrayList rowLevelBackColorArray; // The array of colors used in painting the area before the rows.
	ArrayList rowLevelTypeArray; // The array of row types used in painting the area before the rows.
	bool forceExpandGroups;
	/// <summary>
	/// -1 means "not searched yet". DrawGridCellsAndRowHdr fills it once per layout pass.
	/// </summary>
	int lastRowIndex;
	bool printRowHeader;
	/// <summary>
	/// Stays null until the first row with tree lines is drawn. ResetLevelAreaArrays sets it back
	/// to null.
	/// </summary>
	List < iGTreeBranchState > treeBranchStates;
	iGPrintGroupBox printGroupBox;
	Color gridLineColor = GRID_LINE_COLOR_DEFAULT; // a color of all the grid lines. If empty, the grid lines
	// are printed the same way as they appear on screen.
	int[] colCountPerPage; // the number of columns printed on every column page
	bool colCountPerPageSet;
	/// <summary>
	/// Index into colCountPerPage. -1 when no column page exists.
	/// </summary>
	int currentColPageIndex;
	#endregion

	#region Gdi32
	/// <summary>
	/// GetDeviceCaps indexes. The physical offsets are in device pixels, and the LOGPIXELS values
	/// convert them to inches.
	/// </summary>
	private const int LOGPIXELSX = 88;
	private const int LOGPIXELSY = 90;
	private const int PHYSICALOFFSETX = 112;
	private const int PHYSICALOFFSETY = 113;

	/// <summary>
	/// Retrieves device-specific information about a device.
	/// <para>MSDN: http://msdn.microsoft.com/en-us/library/dd162713(v=VS.85).aspx </para>
	/// </summary>
	/// <param name="hdc">A handle to the device context.</param>
	/// <param name="nIndex">The item to be returned.</param>
	/// <returns>
	/// The value of the desired item if the function succeeds.
	/// </returns>
	[DllImport ("Gdi32.dll", EntryPoint = "GetDeviceCaps")]
	private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
	#endregion

	#region Properties
	/// <summary>
	/// Gets a value indicating whether the document area is within the printable area of the printer.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool IsDocInPrintableArea
	{
		get {
			return GetIsDocInPrintableArea(Document);
		}
	}

	/// <summary>
	/// Gets or sets the order the pages are printed in.
	/// </summary>
	[DefaultValue(iGPrintOrder.RightDown)]
	[Description("Determines the order the pages are printed in.")]
	public iGPrintOrder PrintOrder
	{
		get {
			return printOrder;
		}
		set {
			printOrder = value;
		}
	}

	/// <summary>
	/// Gets the header that is printed on all the pages.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Description("Determines the header that will be printed on all the pages.")]
	public iGPageBand PageHeader
	{
		get {
			return pageHeader;
		}
	}

	/// <summary>
	/// Gets the footer that is printed on all the pages.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Description("Determines the footer that will be printed on all the pages.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public iGPageBand PageFooter
	{
		get {
			return pageFooter;
		}
	}

	/// <summary>
	/// Gets the text printed on the first page above the grid and under the page header.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Description("Determines the text to be printed on the first page above the grid and under the header.")]
	public iGPageBand DocumentHeader
	{
		get {
			return documentHeader;
		}
	}

	/// <summary>
	/// Gets the text printed on the last page under the grid.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Description("Determines the text to be printed on the last page under the grid.")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public iGPageBand DocumentFooter
	{
		get {
			return documentFooter;
		}
	}

	/// <summary>
	/// Gets or sets the printing options.
	/// </summary>
	[Description("Determines printing options.")]
	[DefaultValue(iGPrintingOptions.None)]
	[RefreshProperties(RefreshProperties.All)]
	[TypeConverter(typeof(PrintingOptionsConverter))]
	public iGPrintingOptions PrintingOptions
	{
		get {
			return printingOptions;
		}
		set {
			printingOptions = value;
		}
	}

	/// <summary>
	/// Gets or sets which cell controls are printed.
	/// </summary>
	[DefaultValue(iGPrintCellControls.None)]
	[RefreshProperties(RefreshProperties.All)]
	[TypeConverter(typeof(PrintingOptionsConverter))]
	[Description("Determines whether to print particular cell controls")]
	public iGPrintCellControls PrintCellControls
	{
		get {
			return printCellControls;
		}
		set {
			printCellControls = value;
		}
	}

	/// <summary>
	/// Gets or sets how the grid should appear on paper. Modifies the <see cref="PrintingOptions"/>
	/// and <see cref="PrintCellControls"/> properties.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[RefreshProperties(RefreshProperties.All)]
	[Description("Specifies how the grid should appear on paper. This property actually modifies the PrintingOptions and PrintCellControls properties.")]
	public iGPrintingStyle PrintingStyle
	{
		get {
			// Only the two all-or-nothing combinations map to a named style. Any other mix reports
			// Custom.
			if (printCellControls == iGPrintCellControls.None && printingOptions == iGPrintingOptions.None) {
				return iGPrintingStyle.PlainView;
			}
			if (printCellControls == iGPrintCellControls.All && printingOptions == iGPrintingOptions.All) {
				return iGPrintingStyle.ScreenView;
			}
			return iGPrintingStyle.Custom;
		}
		// Setting Custom changes nothing. Only PlainView and ScreenView overwrite both option
		// fields.
		set {
			if (value == iGPrintingStyle.PlainView) {
				printCellControls = iGPrintCellControls.None;
				printingOptions = iGPrintingOptions.None;
			}
			if (value == iGPrintingStyle.ScreenView) {
				printCellControls = iGPrintCellControls.All;
				printingOptions = iGPrintingOptions.All;
			}
		}
	}

	/// <summary>
	/// Gets or sets whether to print all the groups expanded.
	/// </summary>
	[DefaultValue(false)]
	[Description("Determines whether to print all the groups expanded or use their on-screen (real) state.")]
	public bool ForceExpandGroups
	{
		get {
			return forceExpandGroups;
		}
		set {
			forceExpandGroups = value;
		}
	}

	/// <summary>
	/// Gets or sets the color used to draw all the grid lines.
	/// </summary>
	[Description("Determines the color used to draw all the grid lines. If the value of this property is set to Empty, the grid lines will be printed using the colors iGrid uses to draw them on the screen.")]
	[TypeConverter(typeof(ColorTypeConverter))]
	public Color GridLineColor
	{
		get {
			return gridLineColor;
		}
		set {
			gridLineColor = value;
		}
	}

	/// <summary>
	/// Gets or sets whether and where to print the group box.
	/// </summary>
	[Description("Determines whether to print the group box and where to print it.")]
	[DefaultValue(iGPrintGroupBox.Never)]
	public iGPrintGroupBox PrintGroupBox
	{
		get {
			return printGroupBox;
		}
		set {
			printGroupBox = value;
		}
	}

	/// <summary>
	/// Gets or sets the color of the line that outlines the grid.
	/// </summary>
	[Description("Determines the color of a one-point-width line that outlines the grid. If the value is Empty, the line is not drawn. This property is useful if the grid has only vertical or horizontal grid lines.")]
	[TypeConverter(typeof(ColorTypeConverter))]
	public Color OutlineColor
	{
		get {
			return outlineColor;
		}
		set {
			outlineColor = value;
		}
	}

	/// <summary>
	/// Gets the document used for printing and print preview.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public PrintDocument Document
	{
		get {
			// The document is created lazily and wired to the handlers once. Every print, preview
			// and count shares this single instance and its settings.
			if (document == null) {
				document = new PrintDocument();
				document.BeginPrint += new PrintEventHandler(myDocument_BeginPrint);
				document.PrintPage += new PrintPageEventHandler(myDocument_PrintPage);
				document.EndPrint += new PrintEventHandler(fDocument_EndPrint);
			}
			return document;
		}
	}

	/// <summary>
	/// Gets or sets the grid to be printed by the manager.
	/// </summary>
	[Description("Determines the grid to be printed by the manager. You can either set up this property or each time pass the grid to the manager’s methods when needed.")]
	[DefaultValue(null)]
	public iGrid Grid
	{
		get {
			return iGrid;
		}
		set {
			// Also makes the new grid current and reads its screen DPI. Assigning null resets the
			// DPI to 96.
			iGrid = value;
			InitializeGrid(iGrid);
		}
	}

	/// <summary>
	/// Gets or sets whether to scale the column widths to fit the width of a page.
	/// </summary>
	[Description("Determines whether to scale the column widths to fit the width of a page.")]
	[DefaultValue(false)]
	public bool FitColWidths
	{
		get {
			return fitColWidths;
		}
		set {
			fitColWidths = value;
		}
	}

	/// <summary>
	/// Gets or sets whether to print the row header.
	/// </summary>
	[Description("Determines whether to print the row header.")]
	[DefaultValue(false)]
	public bool PrintRowHeader
	{
		get {
			return printRowHeader;
		}
		set {
			printRowHeader = value;
		}
	}

	/// <summary>
	/// Gets or sets the color used to draw all the tree lines.
	/// </summary>
	[Description("Determines the color used to draw all the tree lines. If the value of this property is set to Empty, the tree lines will be printed using the colors iGrid uses to draw them on the screen.")]
	[TypeConverter(typeof(ColorTypeConverter))]
	public Color TreeLineColor
	{
		get {
			return treeLineColor;
		}
		set {
			treeLineColor = value;
		}
	}
	#endregion
	
	/// <summary>
	/// Occurs when a row is being printed.
	/// </summary>
	/// <remarks>Gives you the opportunity to specify whether the given row should be printed.</remarks>
	public event iGFilterRowEventHandler FilterRow
	{
		add
		{
			// Custom accessors store the delegates in private fields so the On* methods can test
			// them for null before invoking.
			this.FilterRowHandler = (iGFilterRowEventHandler) System.Delegate.Combine (this.FilterRowHandler, value);
		}
		remove
		{
			this.FilterRowHandler = (iGFilterRowEventHandler) System.Delegate.Remove (this.FilterRowHandler, value);
		}
	}
	
	/// <summary>
	/// Occurs when a column is being printed.
	/// </summary>
	/// <remarks>Gives you the opportunity to specify whether the given column should be printed.</remarks>
	public event iGFilterColEventHandler FilterCol
	{
		add
		{
			this.FilterColHandler = (iGFilterColEventHandler) System.Delegate.Combine (this.FilterColHandler, value);
		}
		remove
		{
			this.FilterColHandler = (iGFilterColEventHandler) System.Delegate.Remove (this.FilterColHandler, value);
		}
	}

	/// <summary>
	/// Occurs when printing each new row of the grid.
	/// </summary>
	public event iGRequestPageBreakEventHandler RequestPageBreak
	{
		add
		{
			this.RequestPageBreakHandler = (iGRequestPageBreakEventHandler) System.Delegate.Combine (this.RequestPageBreakHandler, value);
		}
		remove
		{
			this.RequestPageBreakHandler = (iGRequestPageBreakEventHandler) System.Delegate.Remove (this.RequestPageBreakHandler, value);
		}
	}

	/// <summary>
	/// Raises the <see cref="FilterRow"/> event.
	/// </summary>
	/// <param name="e">A <see cref="iGFilterRowEventArgs"/> that contains the event data.</param>
	protected void OnFilterRow(iGFilterRowEventArgs e)
	{
		if ((this.FilterRowHandler != null)) {
			this.FilterRowHandler(this, e);
		}
	}

		
	/// <summary>
	/// Raises the <see cref="FilterCol"/> event.
	/// </summary>
	/// <param name="e">A <see cref="iGFilterColEventArgs"/> that contains the event data.</param>
	protected void OnFilterCol(iGFilterColEventArgs e)
	{
		if (this.FilterColHandler != null) {
			this.FilterColHandler(this, e);
		}
	}

	/// <summary>
	/// Raises the <see cref="RequestPageBreak"/> event.
	/// </summary>
	/// <param name="e">A <see cref="iGRequestPageBreakEventArgs"/> that contains the event data.</param>
	protected void OnRequestPageBreak(iGRequestPageBreakEventArgs e)
	{
		if ((this.RequestPageBreakHandler != null)) {
			this.RequestPageBreakHandler(this, e);
		}
	}

	/// <summary>
	/// If necessary, calculates and stores the number of pages to print.
	/// </summary>
	private void CalcPageCountIfNeeded()
	{
		// A full page count is a complete layout pass. It is paid for only when some band's text
		// needs the total page count.
		if (DocumentHeader.HasPageToken() || DocumentFooter.HasPageToken() || PageHeader.HasPageToken() || PageFooter.HasPageToken())
			CalcPageCountInternal();
	}

	/// <summary>
	/// Calculates the number of pages.
	/// </summary>
	/// <returns><see cref="System.Int32"/> representing the number of pages.</returns>
	private int CalcPageCountInternal()
	{
		// Counting advances row and column-page state, so that state is reset first. Callers that
		// print afterwards must reset it again.
		ResetPrinting();
		// The page area minus margins, in hundredths of an inch. For example, bounds of 850x1100
		// with all margins at 100 give (100, 100, 650, 900).
		docBounds = new Rectangle(Document.DefaultPageSettings.Margins.Left, Document.DefaultPageSettings.Margins.Top, Document.DefaultPageSettings.Bounds.Width - Document.DefaultPageSettings.Margins.Left - Document.DefaultPageSettings.Margins.Right, Document.DefaultPageSettings.Bounds.Height - Document.DefaultPageSettings.Margins.Top - Document.DefaultPageSettings.Margins.Bottom);
		// Page numbering starts at 1. Each PrintPage call that returns true means one more page
		// follows.
		currentPrintPage = 1;
		// Passing a null Graphics lays the page out without drawing anything.
		while (PrintPage(null, docBounds)) {
			printPageIndex++;
			currentPrintPage++;
		}
		return currentPrintPage;
	}

	/// <summary>
	/// Resets the printing.
	/// </summary>
	private void ResetPrinting()
	{
		ResetGridPrinting();
		printPageIndex = 0;
	}

	/// <summary>
	/// Handles the <see cref="PrintDocument.BeginPrint"/> event of <see cref="Document"/>.
	/// </summary>
	/// <param name="sender">The source of the event. Ignored in this method.</param>
	/// <param name="e">A <see cref="System.Drawing.Printing.PrintEventArgs"/> instance containing event data. Ignored in this method.</param>
	/// <exception cref="System.Exception">No grid is initialized.</exception>
	private void myDocument_BeginPrint(object sender, PrintEventArgs e)
	{
		// Print and preview both require an initialized grid. Setting the Grid property or calling
		// Print(grid) ensures that.
		if(! IsGridInitialized())
			throw new Exception("You must call the InitializeGrid(Grid) method before carrying out any printing operations.");
		// The count must run before the reset, because counting leaves the row and column-page
		// state at the end of the grid.
		CalcPageCountIfNeeded();
		ResetPrinting();
	}

	/// <summary>
	/// Handles the <see cref="PrintDocument.PrintPage"/> event of <see cref="Document"/>.
	/// </summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">A <see cref="System.Drawing.Printing.PrintPageEventArgs"/> instance containing event data.</param>
	private void myDocument_PrintPage(object sender, PrintPageEventArgs e)
	{
		// Use the real margin bounds of the page being printed rather than the default page
		// settings.
		docBounds = e.MarginBounds;
		// For a page range, lay out the pages before FromPage without drawing, so that row and
		// column state reaches the first requested page. For example, FromPage 3 silently lays out
		// indexes 0 and 1 and then draws index 2.
		if (e.PageSettings.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.SomePages) {
			while (e.PageSettings.PrinterSettings.FromPage - 1 > printPageIndex) {
				e.HasMorePages = PrintPage(null, docBounds);
				printPageIndex++;
				// The grid ended before FromPage, so no page is drawn at all.
				if (!e.HasMorePages)
					return;
			}
		}
		e.HasMorePages = PrintPage(e.Graphics, docBounds);
		printPageIndex++;
		// Stop once printPageIndex has passed ToPage. For example, ToPage 4 stops after index 3 is
		// drawn.
		if (e.PageSettings.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.SomePages & e.PageSettings.PrinterSettings.ToPage - 1 < printPageIndex) {
			e.HasMorePages = false;
			return;
		}
	}

	/// <summary>
	/// Handles the <see cref="PrintDocument.EndPrint"/> event of <see cref="Document"/>.
	/// </summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">A <see cref="System.Drawing.Printing.PrintEventArgs"/> instance containing event data.</param>
	private void fDocument_EndPrint(object sender, PrintEventArgs e)
	{
	}

	/// <summary>
	/// Prints one page of the grid. If cannot print the full page - for example, the number of rows is more
	/// than a page size - just prints until the page is full and the grid still has rows to print.
	/// </summary>
	/// <param name="g">The <see cref="System.Drawing.Graphics"/> object used for printing or <see langword="null"/>
	/// to only calculate the page layout.</param>
	/// <param name="pageBounds">The page bounds, the region to print a page to.</param>
	/// <returns>True if the grid has more rows to print, otherwise False.</returns>
	private bool PrintPage(Graphics g, Rectangle pageBounds)
	{
		if (g != null) {
			// Only set when actually drawing. A layout pass with a null Graphics has nothing to
			// configure.
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
		}
		// An empty page area ends the document, so a zero-size page cannot loop forever.
		if ((pageBounds.Width <= 0 | pageBounds.Height <= 0)) {
			return false;
		}
		// the bounds which will be used to fill the page with whatever the given page component (grid,
		// the page header, the document header, the page footer, the document footer)
		Rectangle remainingBounds = pageBounds;

		// Draw the page header
		remainingBounds = DrawPageHeader(g, remainingBounds);
		// The document header takes space only on the page where the grid starts from its first
		// row. On later pages that restart at row 0, it is measured but not drawn, so those pages
		// get the same layout as page one.
		if (this.WillVeryFirstRowBePrinted()) {
			if (printPageIndex == 0) {
				remainingBounds = DrawDocumentHeader(g, remainingBounds);
			} else {
				remainingBounds = DrawDocumentHeader(null, remainingBounds);
			}
		}
		// Draw the page footer
		remainingBounds = DrawPageFooter(g, remainingBounds);
		// The grid is drawn with the resolution factor of the screen applied.
		bool returnValue;
		Rectangle resizedDrawingBounds = remainingBounds;
		float factorX = 1.0f;
		float factorY = 1.0f;
		// The grid draws in screen pixels at the grid's DPI. Converting to page units keeps the
		// printed size the same as on screen.
		{
			if ((gDpiX != 96f) || (gDpiY != 96f)) {
				// For example, at 120 DPI the factor is 0.8, and a 650-unit-wide area becomes 813
				// grid pixels (650 / 0.8 + 0.5, truncated).
				factorX = 96f/gDpiX;
				factorY = 96f/gDpiY;
				resizedDrawingBounds = new Rectangle((int)(resizedDrawingBounds.X/factorX + 0.5),
				                                     (int)(resizedDrawingBounds.Y/factorY + 0.5),
				                                     (int)(resizedDrawingBounds.Width/factorX + 0.5),
				                                     (int)(resizedDrawingBounds.Height/factorY + 0.5));
				// The scaling applies only while the grid is drawn. The bands are drawn unscaled.
				if (g != null)
					g.ScaleTransform(factorX, factorY);
			}
		}
		try {
		// Draw the grid
			returnValue = DrawGrid(g, resizedDrawingBounds, GetDocumentFooterHeight(), out resizedDrawingBounds);
		} finally {
			// Runs in finally, so the transform is always reset even if DrawGrid throws, and the
			// remaining area converts back to page units.
			remainingBounds = resizedDrawingBounds;
			{
				if ((gDpiX != 96f) || (gDpiY != 96f)) {
					remainingBounds = new Rectangle((int)(remainingBounds.X*factorX + 0.5),
					                                (int)(remainingBounds.Y*factorY + 0.5),
					                                (int)(remainingBounds.Width*factorX + 0.5),
					                                (int)(remainingBounds.Height*factorY + 0.5));
					if (g != null)
						g.ResetTransform();
				}
			}
		}
		// If the grid is drawn to the last row, draw the document footer in the remaining area.
		if (!returnValue) {
			DrawDocumentFooter(g, remainingBounds);
		}
		return returnValue;
	}

	/// <summary>
	/// If the given <paramref name="font"/> has <see cref="Font.Unit"/> set to Point, Inch, Document or Millimeter,
	/// returns a new font with the <see cref="Font.Unit"/> set to Pixel but with the size scaled to render
	/// the text in the same size on both screen and printer. Otherwise simply returns the font passed in.
	/// </summary>
	/// <param name="font">The <see cref="System.Drawing.Font"/> to be adjusted. Cannot be <see langword="null"/>.</param>
	/// <returns>A resulting <see cref="System.Drawing.Font"/>.</returns>
	/// <exception cref="System.ArgumentNullException"><paramref name="font"/> is <see langword="null"/>.</exception>
	private Font AdjustFontForPrinting(Font font)
	{
		if (font == null)
			throw new ArgumentNullException("font");
		// Only fonts sized in physical units are converted. Pixel and World fonts are returned
		// unchanged.
		if (font.Unit == GraphicsUnit.Point | font.Unit == GraphicsUnit.Inch | font.Unit == GraphicsUnit.Document | font.Unit == GraphicsUnit.Millimeter) {
			// The font has a physical unit of measurement.
			// Reset it to pixel (for screen display).
			return new Font(font.Name, font.SizeInPoints * gDpiY / 72, font.Style, GraphicsUnit.Pixel, font.GdiCharSet, font.GdiVerticalFont);
		}
		return font;
	}

	/// <summary>
	/// Sets up the print ranges for the specified <paramref name="document"/> and <paramref name="pageCount"/>.
	/// </summary>
	/// <param name="document">
	/// A <see cref="System.Drawing.Printing.PrintDocument"/> --- see 
	/// <see cref="Document"/> --- that defines the parameters for the printing and print preview.
	/// </param>
	/// <param name="pageCount">
	/// An <see cref="System.Int32"/> providing the number of pages that need to be printed.
	/// </param>
	internal static void SetupPrintRanges(PrintDocument document, int pageCount)
	{
		int maxpg = pageCount;
		bool pagesetRangeChange = false;
		// Any change to the page bounds counts as a new range, which resets FromPage and ToPage
		// below.
		pagesetRangeChange |= !(document.PrinterSettings.MinimumPage == 1);
		pagesetRangeChange |= !(document.PrinterSettings.MaximumPage == maxpg);
		document.PrinterSettings.MinimumPage = 1;
		document.PrinterSettings.MaximumPage = maxpg;
		// Keep the user's FromPage..ToPage only when both are set and the page count is unchanged.
		// Otherwise select all pages.
		if (document.PrinterSettings.FromPage == 0 | document.PrinterSettings.ToPage == 0 | pagesetRangeChange) {
			document.PrinterSettings.FromPage = 1;
			document.PrinterSettings.ToPage = document.PrinterSettings.MaximumPage;
		}
	}

	/// <summary>
	/// Shows the page set up dialog.
	/// </summary>
	/// <param name="document">
	/// A <see cref="System.Drawing.Printing.PrintDocument"/> --- see 
	/// <see cref="Document"/> --- that defines the parameters for the printing and print preview.
	/// </param> 
	/// <returns>
	/// The <see cref="DialogResult"/> of the dialog.
	/// </returns>
	/// <exception cref="System.ArgumentNullException"><paramref name="document"/> is <see langword="null"/></exception>
	internal static DialogResult PageSetup(PrintDocument document)
	{
		if (document == null)
			throw new ArgumentNullException("document");
		// Keep the original margins so they can be restored if the dialog is cancelled.
		Margins currentMargins = document.DefaultPageSettings.Margins;
		// On metric regions, each margin value is multiplied by 2.54 before the dialog is shown.
		// For example, 100 becomes 254.
		if (RegionInfo.CurrentRegion.IsMetric) {
			// trasform from inches to mm
			document.DefaultPageSettings.Margins = new Margins((int)(currentMargins.Left*2.54 + 0.5), (int)(currentMargins.Right*2.54 + 0.5), (int)(currentMargins.Top*2.54 + 0.5), (int)(currentMargins.Bottom*2.54 + 0.5));
		}
		DialogResult rc = new PageSetupDialog{Document = document}.ShowDialog();
		// On cancel, the scaled values are undone. On OK, the values returned by the dialog stay.
		if ((rc != DialogResult.OK && RegionInfo.CurrentRegion.IsMetric)) {
			document.DefaultPageSettings.Margins = currentMargins;
		}
		return rc;
	}

	/// <summary>
	/// Determines whether the bounds of the document are within the printable area of the printer.
	/// </summary>
	/// <param name="document">
	/// A <see cref="System.Drawing.Printing.PrintDocument"/> --- see 
	/// <see cref="Document"/> --- that defines the parameters for the printing and print preview.
	/// </param>
	/// <returns>
	/// <see langword="true"/> if the bounds of this document are within the printable area of the
	/// printer; otherwise, <see langword="false"/>.</returns>
	/// <exception cref="System.ArgumentNullException"><paramref name="document"/> is <see langword="null"/>.</exception>
	internal static bool GetIsDocInPrintableArea(PrintDocument document)
	{
		if (document == null)
			throw new ArgumentNullException("document");
		// Same margin rectangle as CalcPageCountInternal, in hundredths of an inch.
		Rectangle docBounds = new Rectangle(document.DefaultPageSettings.Margins.Left, document.DefaultPageSettings.Margins.Top, document.DefaultPageSettings.Bounds.Width - document.DefaultPageSettings.Margins.Right - document.DefaultPageSettings.Margins.Left, document.DefaultPageSettings.Bounds.Height - document.DefaultPageSettings.Margins.Bottom - document.DefaultPageSettings.Margins.Top);
		return GetPrintableArea(document).Contains(docBounds);
	}

	/// <summary>
	/// Gets the printable area.
	/// </summary>
	/// <param name="document">
	/// A <see cref="System.Drawing.Printing.PrintDocument"/> --- see 
	/// <see cref="Document"/> --- that defines the parameters for the printing and print preview.
	/// </param>
	/// <returns>
	/// The <see cref="System.Drawing.Rectangle"/> of the printable surface of the page, with its location
	/// set to the physical offsets of the printer in hundredths of an inch.
	/// </returns>
	/// <exception cref="System.ArgumentNullException"><paramref name="document"/> is <see langword="null"/>.</exception>
	internal static Rectangle GetPrintableArea(PrintDocument document)
	{
		if (document == null)
			throw new ArgumentNullException("document");
    using (Graphics measurementGraphics = document.PrinterSettings.CreateMeasurementGraphics())
		{
			// VisibleClipBounds of a printer measurement Graphics gives the printable size in
			// hundredths of an inch.
			Rectangle printableArea = Rectangle.Round(measurementGraphics.VisibleClipBounds);
			// The HDC must be released in finally. The Graphics cannot be used, or safely
			// disposed, while the HDC is held.
			IntPtr measureHdc = measurementGraphics.GetHdc();
			try
			{
				// Physical offset converted from device pixels to hundredths of an inch. For
				// example, 150 pixels at 600 DPI gives 150 × 100 / 600 = 25.
				printableArea.X = (int)Math.Round(GetDeviceCaps(measureHdc, PHYSICALOFFSETX) *
				                                  100d/
				                                  GetDeviceCaps(measureHdc, LOGPIXELSX));
				printableArea.Y = (int)Math.Round(GetDeviceCaps(measureHdc, PHYSICALOFFSETY) *
				                                  100d/
				                                  GetDeviceCaps(measureHdc, LOGPIXELSY));
			}
			finally
			{
				measurementGraphics.ReleaseHdc(measureHdc);
			}
			return printableArea;
		}
	}

	/// <summary>
	/// Indicates whether the printing properties should be persisted.
	/// </summary>
	/// <returns>
	/// <see langword="false"/> if both printingOptions and printCellControls are None,
	/// otherwise, <see langword="true"/>.
	/// <para>Relevant to designer-only.</para>
	/// </returns>
	private bool ShouldSerializePrintingStyle()
	{
		// Persist the style only when either option set differs from None, matching
		// ResetPrintingStyle.
		return printingOptions != iGPrintingOptions.None | printCellControls != iGPrintCellControls.None;
	}

	/// <summary>
	/// Resets the printing property values.
	/// </summary>
	private void ResetPrintingStyle()
	{
		printingOptions = iGPrintingOptions.None;
		printCellControls = iGPrintCellControls.None;
	}

	/// <summary>
	/// Performes the <see cref="RequestPageBreak"/> event handling.
	/// </summary>
	/// <param name="rowIndex">
	/// An <see cref="System.Int32"/> that specifies the index of the row to be printed.
	/// </param>
	/// <returns>
	/// <see langword="true"/> if a page break is requested before the row, otherwise <see langword="false"/>.
	/// </returns>
	/// <remarks>
	/// The method raises the RequestPageBreak event and returns its <see cref="iGRequestPageBreakEventArgs.PrintRowOnNextPage"/>
	/// property value to the caller.
	/// </remarks>
	private bool DoRequestPageBreak(int rowIndex)
	{
		// Reports the row about to be placed, before its height has been committed to the page.
		iGRequestPageBreakEventArgs e = new iGRequestPageBreakEventArgs(currentGrid, rowIndex);
		this.OnRequestPageBreak(e);
		return e.PrintRowOnNextPage;
	}
	
	/// <summary>
	/// Gets the printable area of the page of the document.
	/// </summary>
	private Rectangle GetPageBounds
	{
		get {
			return GetPrintableArea(Document);
		}
	}

	/// <summary>
	/// Draws the page band using the specified <paramref name="g"/>, <paramref name="pageBand"/>,
	/// <paramref name="bounds"/>, <paramref name="alignToBottom"/>.
	/// </summary>
	/// <param name="g">The <see cref="System.Drawing.Graphics"/> object to use. Must not be <see langword="null"/>.</param>
	/// <param name="pageBand">The <see cref="iGPageBand"/> that is about to be drawn. Cannot be <see langword="null"/>.</param>
	/// <param name="bounds">The bounds on which to draw the <paramref name="pageBand"/>. 
	/// Only drawn if both its <see cref="System.Drawing.Rectangle.Width"/> and 
	/// <see cref="System.Drawing.Rectangle.Height"/> are positive values.</param>
	/// <param name="alignToBottom">Specifies whether to align the <paramref name="pageBand"/> toward the 
	/// bottom of the <paramref name="bounds"/> area.</param>
	/// <exception cref="System.ArgumentNullException"><paramref name="pageBand"/> is <see langword="null"/>.</exception>
	private void DrawPageBand(Graphics g, iGPageBand pageBand, Rectangle bounds, bool alignToBottom)
	{
		if (pageBand == null)
			throw new ArgumentNullException("pageBand");
		// A band squeezed to nothing by earlier bands is skipped without drawing.
		if (bounds.Width <= 0 | bounds.Height <= 0) {
			return;
		}
		StringFormat format = new StringFormat();
		if (alignToBottom) {
			format.LineAlignment = StringAlignment.Far;
		} else {
			format.LineAlignment = StringAlignment.Near;
		}
		// NoClip lets text extend beyond the band's rectangle instead of being cut off at its
		// edges.
		format.FormatFlags = StringFormatFlags.NoClip;
		// Draw text in the left section
		string text = pageBand.LeftSection.GetTextToPrint(printPageIndex + 1, currentPrintPage);
		Font font = GetPageBandSectionFont(pageBand.LeftSection);
		format.Alignment = StringAlignment.Near;
		if ((text != null && text.Length > 0 && bounds.Width > 0 && bounds.Height > 0)) {
			Common.TextUtils.DrawString(g, text, font, Brushes.Black, bounds, format, true);
		}
		// Draw text in the middle section
		text = pageBand.MiddleSection.GetTextToPrint(printPageIndex + 1, currentPrintPage);
		font = GetPageBandSectionFont(pageBand.MiddleSection);
		format.Alignment = StringAlignment.Center;
		if ((text != null && text.Length > 0 && bounds.Width > 0 && bounds.Height > 0)) {
			Common.TextUtils.DrawString(g, text, font, Brushes.Black, bounds, format, true);
		}
		// Draw text in the right section
		text = pageBand.RightSection.GetTextToPrint(printPageIndex + 1, currentPrintPage);
		font = GetPageBandSectionFont(pageBand.RightSection);
		format.Alignment = StringAlignment.Far;
		if ((text != null && text.Length > 0 && bounds.Width > 0 && bounds.Height > 0)) {
			Common.TextUtils.DrawString(g, text, font, Brushes.Black, bounds, format, true);
		}
	}

	/// <summary>
	/// Gets the height of the specified <paramref name="pageBand"/>.
	/// </summary>
	/// <param name="pageBand">The <see cref="iGPageBand"/> to get the height of. Cannot be <see langword="null"/>.</param>
	/// <returns> 
	/// An <see cref="System.Int32"/> providing the height of the passed <paramref name="pageBand"/>.
	/// </returns>
	/// <exception cref="System.ArgumentNullException"><paramref name="pageBand"/> is <see langword="null"/>.</exception>
	private int GetPageBandHeight(iGPageBand pageBand)
	{
		if (pageBand == null)
			throw new ArgumentNullException("pageBand");
		// Zero when all three sections are empty, which callers treat as "no band".
		return Math.Max(Math.Max(Math.Max(0, GetPageBandSectionHeight(pageBand.LeftSection)), GetPageBandSectionHeight(pageBand.MiddleSection)), GetPageBandSectionHeight(pageBand.RightSection));
	}

	/// <summary>
	/// Gets the height of the specified <paramref name="section"/> of the <see cref="iGPageBand"/>.
	/// </summary>
	/// <param name="section">The <see cref="iGPageBandSection"/> to calculate the height of. Cannot be <see langword="null"/>.</param>
	/// <returns> 
	/// An <see cref="System.Int32"/> providing the calculated height of the passed <paramref name="section"/>.
	/// </returns>
	/// <exception cref="System.ArgumentNullException"><paramref name="section"/> is <see langword="null"/>.</exception>
	private int GetPageBandSectionHeight(iGPageBandSection section)
	{
		if (section == null)
			throw new ArgumentNullException("section");
		// An empty section takes no height even if a font is set.
		if (section.Text == null || section.Text.Length == 0)
			return 0;
		// The line height is measured at 100 DPI to match page units of hundredths of an inch. The
		// cast truncates before multiplying by the line count.
		return (int)GetPageBandSectionFont(section).GetHeight(100f) * GetNumberOfLinesInString(section.Text);
	}

    /// <summary>
    /// Gets the number of lines in the specified <paramref name="s"/>.
    /// </summary>
    /// <param name="s">A <see cref="System.String"/> which lines should be counted. Cannot be <see langword="null"/>.</param>
    /// <returns>
    /// An <see cref="System.Int32"/> providing the number of lines in the given <paramref name="s"/>.
    /// </returns>
    private int GetNumberOfLinesInString(string s)
    {
		// Counts '\n' only. For example, "a\nb" gives 2, a trailing newline adds an empty line,
		// and "\r\n" counts once.
		int pos = 0;
		int result = 1;
		char newLineCharCode = '\n';
		while (true)
        {
			pos = s.IndexOf(newLineCharCode, pos);
			if (pos == -1)
				break;
            result++;
			pos++;
        }
		return result;
	}

	/// <summary>
	/// Gets the font of the specified <paramref name="section"/> of the <see cref="iGPageBand"/> component.
	/// </summary>
	/// <param name="section">The <see cref="iGPageBandSection"/> to evaluate its font. Cannot be <see langword="null"/>.</param>
	/// <returns>A <see cref="System.Drawing.Font"/> of the passed <paramref name="section"/>.</returns>
	/// <exception cref="System.ArgumentNullException"><paramref name="section"/> is <see langword="null"/>.</exception>
	private Font GetPageBandSectionFont(iGPageBandSection section)
	{
		if (section == null) {
			throw new ArgumentNullException("section");
		}
		Font font = section.Font;
		if (font == null) {
			// Sections without their own font use the shared default control font.
			font = FONT_SECTION_DEFAULT;
		}
		return font;
	}

	/// <summary>
	/// Draws the page header if needed.
	/// </summary>
	/// <param name="g">The <see cref="System.Drawing.Graphics"/> object to be used or <see langword="null"/> to calculate the height
	/// the header would need when drawn but not actually draw it.</param>
	/// <param name="pageBounds">The bounds of the entire area of the page.</param>
	/// <returns>The remaining page bounds below the page header and its indent, or <paramref name="pageBounds"/>
	/// if the page header was not drawn.</returns>
	private Rectangle DrawPageHeader(Graphics g, Rectangle pageBounds)
	{
		if ((pageBounds.Width <= 0 | pageBounds.Height <= 0)) {
			return pageBounds;
		}
		// Get the indentation of the page header
		iGIndent indent = PageHeader.Indent;
		// Get the height of the page header if any
		int headerHeight = GetPageBandHeight(PageHeader);
		// An empty header takes no space, including its indents.
		if (headerHeight <= 0) {
			return pageBounds;
		}
		// Calculate the bounding rectangle for the page header
		Rectangle headerBounds = new Rectangle((pageBounds.X + indent.Left), (pageBounds.Y + indent.Top), (pageBounds.Width - indent.Left - indent.Right), headerHeight);
		// Draw the page header if needed
		if ((g != null && headerBounds.Width > 0 && headerBounds.Height > 0)) {
			DrawPageBand(g, PageHeader, headerBounds, false);
		}
		// Return the remaining page bounding rectangle
		return new Rectangle(pageBounds.X, (headerBounds.Bottom + indent.Bottom), pageBounds.Width, (pageBounds.Height - headerBounds.Height - indent.Top - indent.Bottom));
	}

	/// <summary>
	/// Draws the page footer if needed.
	/// </summary>
	/// <param name="g">The <see cref="System.Drawing.Graphics"/> object to be used or <see langword="null"/> to calculate the height
	/// the footer would need when drawn but not actually draw it.</param>
	/// <param name="pageBounds">The bounds of the entire area of the page.</param>
	/// <returns>The remaining page bounds above the page footer and its indent, or <paramref name="pageBounds"/>
	/// if the page footer was not drawn.</returns>
	private Rectangle DrawPageFooter(Graphics g, Rectangle pageBounds)
	{
		if ((pageBounds.Width <= 0 | pageBounds.Height <= 0)) {
			return pageBounds;
		}
		// Get the indentation of the page footer
		iGIndent indent = PageFooter.Indent;
		// Get the height of the page footer if any
		int footerHeight = GetPageBandHeight(PageFooter);
		if (footerHeight <= 0) {
			return pageBounds;
		}
		// Calculate the bounding rectangle for the page footer
		Rectangle footerBounds = new Rectangle((pageBounds.X + indent.Left), (pageBounds.Bottom - footerHeight - indent.Bottom), (pageBounds.Width - indent.Left - indent.Right), footerHeight);
		// Draw the page footer if needed
		if ((g != null && footerBounds.Width > 0 && footerBounds.Height > 0)) {
			DrawPageBand(g, PageFooter, footerBounds, true);
		}
		// Return the remaining page bounding rectangle
		return new Rectangle(pageBounds.X, pageBounds.Y, pageBounds.Width, (pageBounds.Height - footerBounds.Height - indent.Top - indent.Bottom));
	}

	/// <summary>
	/// Draws the document header if needed.
	/// </summary>
	/// <param name="g">The <see cref="System.Drawing.Graphics"/> object to be used or <see langword="null"/> to calculate the height
	/// the header would need when drawn but not actually draw it.</param>
	/// <param name="pageBounds">The bounds of the entire area of the page.</param>
	/// <returns>The remaining page bounds below the document header and its indent, or <paramref name="pageBounds"/>
	/// if the document header was not drawn.</returns>
	private Rectangle DrawDocumentHeader(Graphics g, Rectangle pageBounds)
	{
		if ((pageBounds.Width <= 0 | pageBounds.Height <= 0)) {
			return pageBounds;
		}
		// Get the indentation of the document header
		iGIndent indent = DocumentHeader.Indent;
		// Get the height of the document header if any
		int headerHeight = GetPageBandHeight(DocumentHeader);
		if (headerHeight <= 0) {
			return pageBounds;
		}
		// Calculate the bounding rectangle for the document header
		Rectangle headerBounds = new Rectangle((pageBounds.X + indent.Left), (pageBounds.Y + indent.Top), (pageBounds.Width - indent.Left - indent.Right), headerHeight);
		// Draw the document header if needed
		if ((g != null && headerBounds.Width > 0 && headerBounds.Height > 0)) {
			DrawPageBand(g, DocumentHeader, headerBounds, false);
		}
		return new Rectangle(pageBounds.X, headerBounds.Bottom + indent.Bottom, pageBounds.Width, pageBounds.Height - headerBounds.Height - indent.Top - indent.Bottom);
	}

	/// <summary>
	/// Draws the document footer if needed.
	/// </summary>
	/// <param name="g">The <see cref="System.Drawing.Graphics"/> object to be used or <see langword="null"/> to calculate the height
	/// the footer would need when drawn but not actually draw it.</param>
	/// <param name="pageBounds">The bounds of the remaining area of the page.</param>
	/// <returns>The remaining page bounds below the document footer and its indent, or <paramref name="pageBounds"/>
	/// if the document footer was not drawn.</returns>
	private Rectangle DrawDocumentFooter(Graphics g, Rectangle pageBounds)
	{
		if ((pageBounds.Width <= 0 | pageBounds.Height <= 0)) {
			return pageBounds;
		}
		// Get the indentation of the document footer
		iGIndent indent = DocumentFooter.Indent;
		// Get the height of the document footer if any
		int footerHeight = GetPageBandHeight(DocumentFooter);
		if (footerHeight <= 0) {
			return pageBounds;
		}
		// Calculate the bounding rectangle for the document footer
		Rectangle footerBounds = new Rectangle((pageBounds.X + indent.Left), (pageBounds.Y + indent.Top), (pageBounds.Width - indent.Left - indent.Right), footerHeight);
		// Draw the document footer if needed
		if ((g != null && footerBounds.Width > 0 && footerBounds.Height > 0)) {
			DrawPageBand(g, DocumentFooter, footerBounds, false);
		}
		// Return the remaining page bounding rectangle
		return new Rectangle(pageBounds.X, footerBounds.Bottom + indent.Bottom, pageBounds.Width, pageBounds.Height - footerBounds.Height - indent.Top - indent.Bottom);
	}

	/// <summary>
	/// Gets the height in pixels of the document footer area including its indents.
	/// </summary>
	/// <returns>
	/// An <see cref="System.Int32"/> providing the height in pixels of the document footer area.
	/// </returns>
	private int GetDocumentFooterHeight()
	{
		// Includes the indents even when the band is empty, so the last row still reserves that
		// extra space.
		return GetPageBandHeight(DocumentFooter) + DocumentFooter.Indent.Top + DocumentFooter.Indent.Bottom;
	}

	/// <summary>
	/// Indicates whether to persist the PageHeader property value.
	/// </summary>
	private bool ShouldSerializePageHeader()
	{
		return DesignerPropertyHelper.ShouldSerialize(PageHeader);
	}

	/// <summary>
	/// Indicates whether to persist the PageFooter property value.
	/// </summary>
	private bool ShouldSerializePageFooter()
	{
		return DesignerPropertyHelper.ShouldSerialize(PageFooter);
	}

	/// <summary>
	/// Indicates whether to persist the DocumentHeader property value.
	/// </summary>
	private bool ShouldSerializeDocumentHeader()
	{
		return DesignerPropertyHelper.ShouldSerialize(DocumentHeader);
	}

	/// <summary>
	/// Indicates whether to persist the DocumentFooter property value.
	/// </summary>
	private bool ShouldSerializeDocumentFooter()
	{
		return DesignerPropertyHelper.ShouldSerialize(DocumentFooter);
	}

	/// <summary>
	/// Resets the PageHeader property to its default value.
	/// </summary>
	private void ResetPageHeader()
	{
		DesignerPropertyHelper.Reset(PageHeader);
	}

	/// <summary>
	/// Resets the PageFooter property to its default value.
	/// </summary>
	private void ResetPageFooter()
	{
		DesignerPropertyHelper.Reset(PageFooter);
	}

	/// <summary>
	/// Resets the DocumentHeader property to its default value.
	/// </summary>
	private void ResetDocumentHeader()
	{
		DesignerPropertyHelper.Reset(DocumentHeader);
	}

	/// <summary>
	/// Resets the DocumentFooter property to its default value.
	/// </summary>
	private void ResetDocumentFooter()
	{
		DesignerPropertyHelper.Reset(DocumentFooter);
	}

	/// <summary>
	/// Initializes the grid.
	/// </summary>
	/// <param name="grid">
	/// An <see cref="iGrid"/> that specifies the <see cref="iGrid"/> to be set up for printing.
	/// </param>
	private void InitializeGrid(iGrid grid)
	{
		currentGrid = grid;
		if (this.currentGrid!=null) {
			// Use the grid's screen DPI, which PrintPage and font sizing rely on for scaling.
			using (Graphics g=currentGrid.CreateGraphics()) {
				gDpiY=g.DpiY;
				gDpiX=g.DpiX;
			}
		} else {
			// Without a grid, assume 96 DPI, which makes PrintPage skip scaling.
			gDpiY=96f;
			gDpiX=96f;
		}
	}

	/// <summary>
	/// Checks whether the grid set up is properly done.
	/// </summary>
	/// <returns>
	/// <see langword="true"/> if the iGrid has been initialized for printing. Otherwise it is <see langword="false"/>.
	/// </returns>
	private bool IsGridInitialized()
	{
		return (this.currentGrid != null);
	}

	// This method is called when the grid printing is initialized but before the first page
	// is printed. All fields which pertain to printing are initialized here.
	private void ResetGridPrinting()
	{
		// Called at the start of every layout pass so that counting and printing both start from
		// the first row and the first column page.
		ResetColCountPerPageArray();
		ResetLevelAreaArrays();
		currentRowState = false;
		currentDataRowIndex = 0;
		lastRowIndex = -1;
	}
	
	private bool WillVeryFirstRowBePrinted()
	{
		// True until any row has been consumed on the current column page, and again whenever
		// RightDown order restarts rows.
		return this.currentDataRowIndex == 0;
	}

	// This method prints the grid on the given rectangle. It prints continuously row after row
	// until it fills the gridAreaBounds rectangle entirely. Returns True if there is something
	// left to print on the next pages, otherwise False.
	private bool DrawGrid(Graphics g, Rectangle gridAreaBounds, int lastRowExtraHeight, out Rectangle leftBounds)
	{
		// Called with GetDocumentFooterHeight, which is never negative for non-negative indents.
		if (lastRowExtraHeight < 0) {
			throw new ArgumentOutOfRangeException("lastRowExtraHeight");
		}
		if ((gridAreaBounds.Width <= 0 | gridAreaBounds.Height <= 0)) {
			leftBounds = gridAreaBounds;
			return false;
		}
		Color iGridTreeLineColor;
		bool iGridTreeLineColorChanged;
		// The grid's own tree line color is swapped temporarily because its cell drawing reads it.
		if ((this.currentGrid.TreeLines.Visible) && (!this.treeLineColor.IsEmpty)) {
			iGridTreeLineColor = this.currentGrid.TreeLines.Color;
			this.currentGrid.TreeLines.Color = this.treeLineColor;
			// As we have changed the iGrid's color, note this fact so to restore the
			// color being used on screen.
			iGridTreeLineColorChanged = true;
		} else {
			iGridTreeLineColor = Color.Empty;
			iGridTreeLineColorChanged = false;
		}
		try {
			leftBounds = gridAreaBounds;
			if ((gridAreaBounds.Width > 0 & gridAreaBounds.Height > 0)) {
				// The scale must be known before column pages are split, since the splitting uses
				// the scaled widths.
				CalculateColWidthScaleFactor(gridAreaBounds);
				Rectangle cellsAndRowHdrAreaBounds = gridAreaBounds;
				// This method must be called at the beginning before printing anything
				SetupColCountPerPageArray(cellsAndRowHdrAreaBounds);
				// Output the group box if needed
				if (currentGrid.GroupBox.Visible && currentGrid.Header.Visible && currentGrid.GroupObject.Count > 0) {
					if (printGroupBox == iGPrintGroupBox.OnFirstPage) {
						// OnFirstPage draws the box on the first physical page. On a later page
						// that restarts at row 0, the same space is reserved without drawing.
						if (printPageIndex == 0) {
							cellsAndRowHdrAreaBounds = DrawGroupBoxRTL(g, cellsAndRowHdrAreaBounds);
						} else if (WillVeryFirstRowBePrinted()) {
							cellsAndRowHdrAreaBounds = DrawGroupBoxRTL(null, cellsAndRowHdrAreaBounds);
						}
					} else if (printGroupBox == iGPrintGroupBox.OnEachPage) {
						cellsAndRowHdrAreaBounds = DrawGroupBoxRTL(g, cellsAndRowHdrAreaBounds);
					}
				}
				// Start of the header area, used as the outline's top edge so the outline encloses
				// the header too.
				Rectangle oldGridAreaBounds = cellsAndRowHdrAreaBounds;
				// Output the cols header if needed
				cellsAndRowHdrAreaBounds = DrawGridHeader(g, cellsAndRowHdrAreaBounds);
				// Kept so that the same rows can be printed again for the next column page.
				int prevRowIndex = currentDataRowIndex;
				Rectangle cellsBounds;
				bool rc = DrawGridCellsAndRowHdr(g, cellsAndRowHdrAreaBounds, lastRowExtraHeight, out cellsBounds);
				// The area below the printed rows, where the document footer may go.
				leftBounds = new Rectangle(gridAreaBounds.X,
				                           cellsBounds.Y + cellsBounds.Height,
				                           gridAreaBounds.Width,
				                           gridAreaBounds.Y + gridAreaBounds.Height - cellsBounds.Y - cellsBounds.Height);
				// Print outline
				if ((g != null & (outlineColor != Color.Empty))) {
					// Half-pixel offsets keep the one-unit pen inside the cell bounds.
					RectangleF rect = new RectangleF(cellsBounds.X + 0.5F, oldGridAreaBounds.Y + 0.5F, cellsBounds.Width - 1, cellsBounds.Bottom - oldGridAreaBounds.Y - 1);
					if ((rect.Width > 0 & rect.Height > 0)) {
						using (Pen pen = new Pen(outlineColor)) {
							g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
						}
					}
				}
				// RightDown finishes all rows for one column page before moving right. The next
				// column page restarts from row 0.
				if (printOrder == iGPrintOrder.RightDown) {
					// If all rows were printed and the grid has columns on the right side to be
					// printed as well - select those columns and print the rows for them
					if ((rc && NextColPage())) {
						// Go back to the first row on the next page
						currentDataRowIndex = 0;
						return true;
					} else
						return !rc;
				} else {
					// In the other order, every column page is printed for the same rows before
					// moving down. When NextColPage wraps back, the following rows are printed.
					if (NextColPage()) {
						// Print the same rows for the next columns on the next page
						currentDataRowIndex = prevRowIndex;
						return true;
					} else
						return !rc;
				}
			}
		} finally {
			if (iGridTreeLineColorChanged)
				this.currentGrid.TreeLines.Color = iGridTreeLineColor;
		}
		return false;
	}

	// Computes the fit scale factor if printing to column fit is turned
	// on, otherwise, sets the factor to the default 1.
	private void CalculateColWidthScaleFactor(Rectangle gridAreaBounds)
	{
		if (fitColWidths) {
			// The width available for the columns
			int gridAreaWidth = gridAreaBounds.Width - currentGrid.GroupObject.Count * currentGrid.LevelIndent - GetRowHeaderWidth();
			double allVisColsWith = 0;
			// IsColVisible raises FilterCol for every column each time, so handlers must answer
			// consistently during one print.
			for (int i = 0; i <= currentGrid.Cols.Count - 1; i++) {
				if (IsColVisible(currentGrid.Cols[i])) {
					allVisColsWith += currentGrid.Cols[i].Width;
				}
			}
			if (allVisColsWith > gridAreaWidth) {
				// For example, 900 units of visible columns in a 600-unit area give a scale of
				// 1.5, and a 150-wide column prints 100 wide.
				colWidthScale = allVisColsWith / gridAreaWidth;
			} else {
				colWidthScale = 1;
			}
		} else {
			colWidthScale = 1;
		}
	}

	/// <summary>
	/// Checks whether the given column should be printed.
	/// </summary>
	/// <param name="col">
	/// The <see cref="iGCol"/> to check. Cannot be <see langword="null"/>.
	/// </param>
	/// <returns>
	/// <see langword="true"/> if the column should be printed, otherwise <see langword="false"/>.
	/// </returns>
	/// <remarks>A column is printed depending on whether:
	/// <list type="table">
	/// <item>
	/// <description>Its <see cref="iGCol.Visible"/> property is <see langword="true"/>.
	/// </description>
	/// </item>
	/// <item>
	/// <description>Its <see cref="iGCol.GroupIndex"/> property is negative or its
	/// <see cref="iGCol.ShowWhenGrouped"/> property value is <see langword="true"/>.
	/// </description>
	/// </item>
	/// <item>
	/// <description>Its <see cref="iGFilterColEventArgs.PrintCol"/> property value in the corresponding 
	/// <see cref="FilterCol"/> event is <see langword="true"/>.
	/// </description>
	/// </item>
	/// </list>
	/// </remarks>
	private bool IsColVisible(iGCol col)
	{
		if (col == null)
			throw new ArgumentNullException("col");
		// Grouped columns are hidden unless ShowWhenGrouped is set, as on screen.
		if (!col.Visible || (col.GroupIndex >= 0 && !col.ShowWhenGrouped)) {
			return false;
		}
		iGFilterColEventArgs e = new iGFilterColEventArgs(currentGrid, col.Index);
		OnFilterCol(e);
		if (!e.PrintCol) {
			return false;
		}
		return true;
	}

	// Returns the width of the given column, scaled according
	// to the column fit scale factor. If printing to fit is set to false,
	// the scale factor is 1 so that the method returns the very column's
	// width.
	private int GetColWidth(iGCol col)
	{
		if (col == null)
			throw new ArgumentNullException("col");
		// Truncated, so the scaled widths can sum to slightly less than the available width.
		return (int)(col.Width / colWidthScale);
	}

	/// <summary>
	/// Gets the order of the last visible <see cref="iGrid.FrozenArea"/> col.
	/// </summary>
	/// <returns>The <see cref="iGCol.Order"/> of the last visible frozen col, or
	/// minus one (-1), if no visible frozen cols are found.</returns>
	private int GetLastVisibleFrozenColOrder()
	{
		// Bounded by the column count in case FrozenArea.ColCount exceeds it.
		for (int i = Math.Min(currentGrid.FrozenArea.ColCount - 1, currentGrid.Cols.Count - 1); i >= 0; i--) {
			if (IsColVisible(currentGrid.Cols.FromOrder(i))) {
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// The equivalent of <see cref="Graphics.DrawLine(Pen, float, float, float, float)"/> that
	/// takes into account RTL and mirror the coordinates if RTL is enabled.
	/// </summary>
	private void DrawLineRTL(Graphics g, Pen pen, float x1, float y1, float x2, float y2)
	{
		// Reversed coordinates are rejected before mirroring. Callers must pass x1 <= x2 and y1 <=
		// y2.
		if ((x1 > x2 || y1 > y2)) {
			return;
		}
		if (currentGrid.RightToLeft == System.Windows.Forms.RightToLeft.Yes) {
			// Mirrors around the centre of docBounds. For example, with X=100 and Width=650, x=150
			// maps to 700.
			x1 = 2 * docBounds.X + docBounds.Width - x1;
			x2 = 2 * docBounds.X + docBounds.Width - x2;
		}
		g.DrawLine(pen, x1, y1, x2, y2);
	}

	/// <summary>
	/// The equivalent of <see cref="Graphics.FillRectangle(Brush, float, float, float, float)"/> that
	/// takes into account RTL and mirror the coordinates if RTL is enabled.
	/// </summary>
	private void FillRectangleRTL(Graphics g, Brush brush, float x, float y, float width, float height)
	{
		if ((width <= 0 | height <= 0)) {
			return;
		}
		if (currentGrid.RightToLeft == System.Windows.Forms.RightToLeft.Yes) {
			// The width is subtracted as well so the mirrored rectangle keeps its size and covers
			// the mirrored span.
			x = 2 * docBounds.X + docBounds.Width - x - width;
		}
		g.FillRectangle(brush, x, y, width, height);
	}

	/// <summary>
	/// Transform a rectangle coordinate system if RTL is enabled.
	/// </summary>
	/// <param name="value">The rectangle to transform.</param>
	/// <returns>A copy of the supplied rectangle, mirrored if RTL is enabled.</returns>
	private Rectangle TransformRectRTL(Rectangle value)
	{
		if (currentGrid.RightToLeft == System.Windows.Forms.RightToLeft.Yes) {
			value.X = 2 * docBounds.X + docBounds.Width - value.X - value.Width;
		}
		return value;
	}

	/// <summary>
	/// Indicates whether the <see cref="OutlineColor "/> property value should be persisted.
	/// </summary>
	/// <returns>
	/// <see langword="true"/> if the outline color does not have the default value, 
	/// otherwise, <see langword="false"/>.
	/// </returns>
	private bool ShouldSerializeOutlineColor()
	{
		return outlineColor != OUTLINE_COLOR_DEFAULT;
	}

	/// <summary>
	/// Indicates whether the <see cref="TreeLineColor "/> property value should be persisted.
	/// </summary>
	/// <returns>
	/// <see langword="true"/> if the tree line color does not have the default value, 
	/// otherwise, <see langword="false"/>.
	/// </returns>
	private bool ShouldSerializeTreeLineColor()
	{
		return treeLineColor != TREE_LINE_COLOR_DEFAULT;
	}

	/// <summary>
	/// Resets the <see cref="OutlineColor"/> property to its default value.
	/// </summary>
	private void ResetOutlineColor()
	{
		outlineColor = OUTLINE_COLOR_DEFAULT;
	}

	/// <summary>
	/// Resets the <see cref="TreeLineColor"/> property to its default value.
	/// </summary>
	private void ResetTreeLineColor()
	{
		treeLineColor = TREE_LINE_COLOR_DEFAULT;
	}

	/// <summary>
	/// Draws the grid cells and the row header, starting from the current row.
	/// </summary>
	/// <param name="g">
	/// The <see cref="System.Drawing.Graphics"/> object used for printing or <see langword="null"/> to
	/// only calculate the bounds of the cells and the row header.
	/// </param>
	/// <param name="cellsAndRowHdrAreaBounds">
	/// A <see cref="System.Drawing.Rectangle"/> representing the bounds of the area on the page available for
	/// printing the cells and the row headers.
	/// </param>
	/// <param name="lastRowExtraHeight">
	/// An <see cref="System.Int32"/> representing the height required below the last row of the grid
	/// (e.g. for the document footer).
	/// </param>
	/// <param name="cellsAndRowHdrBounds">
	/// A <see cref="System.Drawing.Rectangle"/> that on return will determine the actual bounds of the cells and the 
	/// row header.
	/// </param>
	/// <returns>
	/// <see langword="true"/> if there are no more rows to print, otherwise <see langword="false"/>.
	/// </returns>
	/// <exception cref="System.ArgumentOutOfRangeException"><paramref name="lastRowExtraHeight"/> is negative.</exception>
	private bool DrawGridCellsAndRowHdr(Graphics g, Rectangle cellsAndRowHdrAreaBounds, int lastRowExtraHeight, out Rectangle cellsAndRowHdrBounds)
	{
		if (lastRowExtraHeight < 0) {
			throw new ArgumentOutOfRangeException("lastRowExtraHeight");
		}
		if ((cellsAndRowHdrAreaBounds.Width <= 0 | cellsAndRowHdrAreaBounds.Height <= 0)) {
			cellsAndRowHdrBounds = Rectangle.Empty;
			return true;
		}
		// If lastRowIndex is negative then we have never searched for it - do it
		if (lastRowIndex == -1) {
			int i;
			for (i = currentGrid.Rows.Count - 1; i >= 0; i--) {
				iGRow row = currentGrid.Rows[i];
				if (!IsRowVisible(row))
					continue;
				lastRowIndex = i;
				break;
			}
		}
		int currentRowIndex = -1;
		// a bool value indicating whether it is the very first visible not empty row we are drawing
		bool isVeryFirstVisibleRow = true;
		// The param bounds for every new row - so the row is printed next to the previously printed row
		int boundsY = cellsAndRowHdrAreaBounds.Y;
		int i2 = currentDataRowIndex;
		for (; i2 <= lastRowIndex; i2++) {
			iGRow currRow = currentGrid.Rows[i2];
			if ((IsRowVisible(currRow))) {
				// The first printable row on a page is always taken, even if it is taller than the
				// page. This guarantees progress.
				if ((!isVeryFirstVisibleRow)) {
					int currRowHeight = GetRowHeight(currRow);
					// The last printable row must also leave room for the document footer.
					// Otherwise it moves to the next page.
					if (i2 == lastRowIndex) {
						if (boundsY + currRowHeight + lastRowExtraHeight > cellsAndRowHdrAreaBounds.Bottom) {
							break;
						}
					} else if (boundsY + currRowHeight > cellsAndRowHdrAreaBounds.Bottom) {
						break;
					}
					// A page break is requested only for rows after the first, so a handler cannot
					// leave a page empty.
					if (DoRequestPageBreak(i2)) {
						break;
					}
				}
				currentRowIndex = i2;
				boundsY += GetRowHeight(currRow);
				isVeryFirstVisibleRow = false;
			}
		}
		// Frozen rows that were actually placed, clipped to this page's rows.
		int lastVisibleFrozenRowIndex = Math.Min(currentRowIndex, currentGrid.FrozenArea.RowCount - 1);
		for (i2 = lastVisibleFrozenRowIndex; i2 >= 0; i2--) {
			if (IsRowVisible(currentGrid.Rows[i2]))
				break;
		}
		lastVisibleFrozenRowIndex = i2;
		int startColOrder;
		int endColOrder;
		// Rows are drawn only for the columns of the current column page.
		GetStartEndPageColOrders(out startColOrder, out endColOrder);
		// < 0 if there are no visible cols
		int lastVisibleColOrder = endColOrder;
		// Ends at startColOrder - 1, which is below zero on the first column page, when no column
		// on this page is printable.
		for (i2 = lastVisibleColOrder; i2 >= startColOrder; i2--) {
			if (IsColVisible(currentGrid.Cols.FromOrder(i2)))
				break;
		}
		lastVisibleColOrder = i2;
		// < 0 if there are no visible cols contained in the row text
		int lastVisibleAboveRowTextColOrder = lastVisibleColOrder;
		for (i2 = lastVisibleAboveRowTextColOrder; i2 >= startColOrder; i2--) {
			iGCol col = currentGrid.Cols.FromOrder(i2);
			if (IsColIncludedInRowText(i2) && IsColVisible(col))
				break;
		}
		lastVisibleAboveRowTextColOrder = i2;
		int lastVisibleFrozenColOrder = Math.Min(lastVisibleColOrder, currentGrid.FrozenArea.ColCount - 1);
		for (i2 = lastVisibleFrozenColOrder; i2 >= 0; i2--) {
			if (IsColVisible(currentGrid.Cols.FromOrder(i2)))
				break;
		}
		lastVisibleFrozenColOrder = i2;
		// Find out the width of a visible part of the grid and the number of visible columns
		int colsWidthWithLevelArea = 0;
		// The level area belongs only to the first column page.
		if ((startColOrder == 0)) {
			colsWidthWithLevelArea += currentGrid.GroupObject.Count * currentGrid.LevelIndent;
		}
		int visibleColCount = 0;
		for (i2 = startColOrder; i2 <= endColOrder; i2++) {
			iGCol col = currentGrid.Cols.FromOrder(i2);
			if ((IsColVisible(col))) {
				visibleColCount++;
				colsWidthWithLevelArea += GetColWidth(col);
			}
		}
		// Print the rows which fit on this page.
		isVeryFirstVisibleRow = true;
		boundsY = cellsAndRowHdrAreaBounds.Y;
		cellsAndRowHdrBounds = new Rectangle(cellsAndRowHdrAreaBounds.X, cellsAndRowHdrAreaBounds.Y, colsWidthWithLevelArea + GetRowHeaderWidth(), 0);
		if (currentGrid.RightToLeft == System.Windows.Forms.RightToLeft.Yes) {
			// Mirror the block's X for right-to-left grids.
			cellsAndRowHdrBounds.X = 2 * cellsAndRowHdrAreaBounds.X + cellsAndRowHdrAreaBounds.Width - cellsAndRowHdrBounds.X - cellsAndRowHdrBounds.Width;
		}
		// Second pass: draw the measured rows and advance the shared row cursor.
		for (i2 = currentDataRowIndex; i2 <= currentRowIndex; i2++) {
			iGRow row = currentGrid.Rows[i2];
			if ((IsRowVisible(row))) {
				int nextVisibleRowLevel = 0;
				// The next printable row's level on this page. It is 0 after the page's last row.
				for (int i3 = i2 + 1; i3 <= currentRowIndex; i3++) {
					iGRow nextRow = currentGrid.Rows[i3];
					if ((IsRowVisible(nextRow))) {
						nextVisibleRowLevel = nextRow.Level;
						break;
					}
				}
				if (g != null)
					DrawGridRow(g, row, boundsY, cellsAndRowHdrAreaBounds, startColOrder, endColOrder, colsWidthWithLevelArea, visibleColCount, currentRowIndex, lastVisibleColOrder, lastVisibleAboveRowTextColOrder, lastVisibleFrozenRowIndex, lastVisibleFrozenColOrder, nextVisibleRowLevel, isVeryFirstVisibleRow);
				isVeryFirstVisibleRow = false;
				boundsY += GetRowHeight(row);
				cellsAndRowHdrBounds.Height = boundsY - cellsAndRowHdrBounds.Y;
				// Here we know that at least one row has been printed, so we should invert currentRowState
				currentRowState = !currentRowState;
			}
			// The cursor also advances past hidden rows, so the next page starts after them.
			currentDataRowIndex++;
		}
		// True when this page reached the last printable row, including when no row is printable
		// (-1 >= -1).
		return currentRowIndex >= lastRowIndex;
	}

	/// <summary>
	/// Gets the horizontal grid line specifications to be used for drawing the row header.
	/// </summary>
	/// <param name="returnDefaultForSystemHeader">
	/// <see langword="true"/> to get the specifications for the default style if the iGrid
	/// row header is drawn in the system styled mode, otherwise <see langword="false"/>.
	/// </param>
	/// <returns>
	/// The grid line specifications for the row header horizontal grid lines.
	/// </returns>
	private iGPenStyle GetRowHdrHGridLine(bool returnDefaultForSystemHeader)
	{
		// An explicit grid line width takes priority over every system-style rule.
		if (currentGrid.RowHeader.HGridLinesStyle.Width > 0) {
			return currentGrid.RowHeader.HGridLinesStyle;
		}
		// A system-styled header printed plainly still needs visible lines, so derived default
		// lines are used.
		if ((currentGrid.RowHeader.DrawSystem) && 
		    ((printingOptions & iGPrintingOptions.DrawSystemStyledRowHeader) != iGPrintingOptions.DrawSystemStyledRowHeader)) {
			return GetDefaultRowHdrPenStyle();
		}
		// Callers pass true for the outer edges, which need a line even when the header is printed
		// system-styled.
		if (((returnDefaultForSystemHeader) && 
		     (currentGrid.RowHeader.DrawSystem)) && 
		    ((printingOptions & iGPrintingOptions.DrawSystemStyledRowHeader) == iGPrintingOptions.DrawSystemStyledRowHeader)) {
			return GetDefaultRowHdrPenStyle();
		}
		return currentGrid.RowHeader.HGridLinesStyle;
	}

	/// <summary>
	/// Gets the vertical grid line specifications to be used for drawing the row header.
	/// </summary>
	/// <param name="returnDefaultForSystemHeader">
	/// <see langword="true"/> to get the specifications for the default style if the iGrid
	/// row header is drawn in the system styled mode, otherwise <see langword="false"/>.
	/// </param>
	/// <returns>
	/// The grid line specifications for the row header vertical grid lines.
	/// </returns>
	private iGPenStyle GetRowHdrVGridLine(bool returnDefaultForSystemHeader)
	{
		if (currentGrid.RowHeader.VGridLinesStyle.Width > 0) {
			return currentGrid.RowHeader.VGridLinesStyle;
		}
		if ((currentGrid.RowHeader.DrawSystem) && 
		    ((printingOptions & iGPrintingOptions.DrawSystemStyledRowHeader) != iGPrintingOptions.DrawSystemStyledRowHeader)) {
			return GetDefaultRowHdrPenStyle();
		}
		if (((returnDefaultForSystemHeader) && 
		     (currentGrid.RowHeader.DrawSystem)) && 
		    ((printingOptions & iGPrintingOptions.DrawSystemStyledRowHeader) == iGPrintingOptions.DrawSystemStyledRowHeader)) {
			return GetDefaultRowHdrPenStyle();
		}
		return currentGrid.RowHeader.VGridLinesStyle;
	}

	/// <summary>
	/// Gets the default grid line specifications for the grid row header.
	/// </summary>
	/// <returns>
	/// The default grid line specifications for the row header, based on the current colors.
	/// </returns>
	private iGPenStyle GetDefaultRowHdrPenStyle()
	{
		iGPenStyle penStyle = new iGPenStyle();
		if (currentGrid.RowHeader.BackColor.IsEmpty) {
			// The header has no color of its own, so its lines derive from the cell control
			// background.
			penStyle.Color = ColorUtils.GetColorControlDark(currentGrid.CellCtrlBackColor);
		} else {
			penStyle.Color = ColorUtils.GetColorControlDark(currentGrid.RowHeader.BackColor);
		}
		return penStyle;
	}

	/// <summary>
	/// A convenience method that checks whether the row at the supplied <paramref name="rowIndex"/>
	/// is printed. The method is equivalent to calling <see cref="IsRowVisible(iGRow)"/> for the row at the specified index.
	/// </summary>
	private bool IsRowVisible(int rowIndex)
	{
		return IsRowVisible(currentGrid.Rows[rowIndex]);
	}

	/// <summary>
	/// Checks whether the supplied <paramref name="row"/> should be printed.
	/// </summary>
	/// <returns>
	/// <see langword="true"/> if <paramref name="row"/> should be printed, otherwise <see langword="false"/>.
	/// </returns>
	/// <remarks>A row is printed depending on whether:
	/// <list type="table">
	/// <item>
	/// <description>Its <see cref="iGRow.Visible"/> property is <see langword="true"/>.
	/// </description>
	/// </item>
	/// <item>
	/// <description>Its <see cref="iGFilterRowEventArgs.PrintRow"/> property in the <see cref="FilterRow"/>
	/// event is <see langword="true"/>.
	/// </description>
	/// </item>
	/// <item>
	/// <description>The <see cref="ForceExpandGroups "/> property is <see langword="true"/> or the row is not
	/// hidden due to grouping.
	/// </description>
	/// </item>
	/// </list>
	/// </remarks>
	private bool IsRowVisible(iGRow row)
	{
		if (row == null)
			throw new ArgumentNullException("row");
		if (!row.Visible) {
			return false;
		}
		iGFilterRowEventArgs e = new iGFilterRowEventArgs(currentGrid, row.Index);
		OnFilterRow(e);
		if (!e.PrintRow) {
			return false;
		}
		// With ForceExpandGroups, rows hidden only by collapsed groups are printed.
		return forceExpandGroups | row.VisibleUnderGrouping;
	}

	/// <summary>
	/// Gets the height of the specified row.
	/// </summary>
	/// <param name="row">
	/// The <see cref="iGRow"/> to get the height of. Cannot be <see langword="null"/>.
	/// </param>
	/// <returns>An <see cref="System.Int32"/> providing the height in pixels of
	/// the specified <paramref name="row"/>.</returns>
	/// <exception cref="System.ArgumentNullException"><paramref name="row"/> is <see langword="null"/>.</exception>
	private int GetRowHeight(iGRow row)
	{
		if (row == null)
			throw new ArgumentNullException();
		return row.Height;
	}

	/// <summary>
	/// Gets the height in pixels of the normal cells of the row (the row part above the row text).
	/// </summary>
	/// <param name="row">
	/// The <see cref="iGRow"/> to evaluate. Cannot be <see langword="null"/>.
	/// </param>
	/// <returns> An <see cref="System.Int32"/> providing the height in pixels of the normal cells.</returns>
	/// <exception cref="System.ArgumentNullException"><paramref name="row"/> is <see langword="null"/>.</exception>
	private int GetRowNormalCellHeight(iGRow row)
	{
		if (row == null)
			throw new ArgumentNullException();
		return row.NormalCellHeight;
	}

	// Draws the given row: its row header, the cells from column startColOrder to endColOrder,
	// the row text, the group row contents, the level area and the grid lines. y specifies
	// the top offset from which the row gets drawn. colsWidthWithLevelArea specifies the total
	// width of the printed columns - the width of the level area is added as well in case
	// startColOrder is zero.
	private void DrawGridRow(Graphics g, iGRow row, int y, Rectangle cellsAndRowHdrAreaBounds, int startColOrder, int endColOrder, int colsWidthWithLevelArea, int visibleColCount, int lastVisibleRowIndex, int lastVisibleColOrder, int lastVisibleAboveRowTextColOrder, int lastVisibleFrozenRowIndex, int lastVisibleFrozenColOrder, int nextVisibleRowLevel, bool isFirstRow)
	{
		if (row == null)
			throw new ArgumentNullException("row");
		if ((cellsAndRowHdrAreaBounds.Width <= 0 | cellsAndRowHdrAreaBounds.Height <= 0)) {
			return;
		}
		if (colsWidthWithLevelArea < 0) {
			throw new ArgumentOutOfRangeException("colsWidthWithLevelArea");
		}
		if (visibleColCount < 0) {
			throw new ArgumentOutOfRangeException("visibleColCount");
		}
		if (nextVisibleRowLevel < 0) {
			throw new ArgumentOutOfRangeException("nextVisibleRowLevel");
		}
		int rowHeight = GetRowHeight(row);
		int rowNormalCellHeight = GetRowNormalCellHeight(row);
		bool isLastVisibleRow = row.Index == lastVisibleRowIndex;
		bool isLastVisibleFrozenRow = row.Index == lastVisibleFrozenRowIndex;
		
		// Printing the row header if needed
		bool rowHeaderVisible = IsRowHeaderVisible();
		if (rowHeaderVisible && g != null)
		{
			int rowHeaderX = cellsAndRowHdrAreaBounds.X;
			int rowHeaderY = y;
			int rowHeaderWidth = GetRowHeaderWidth();
			int rowHeaderHeight = rowHeight;
			iGPenStyle vRowHeaderLine = GetRowHdrVGridLine(false);
			int vRowHeaderLineX = rowHeaderX + rowHeaderWidth - vRowHeaderLine.Width;
			int vRowHeaderLineY1 = rowHeaderY;
			int vRowHeaderLineY2 = rowHeaderY + rowHeaderHeight - 1;
			DrawVGridLine(g, vRowHeaderLine, vRowHeaderLineX, vRowHeaderLineY1, vRowHeaderLineY2);
			iGPenStyle hRowHeaderLine = GetRowHdrHGridLine(false);
			int hRowHeaderLineX1 = rowHeaderX;
			int hRowHeaderLineX2 = rowHeaderX + rowHeaderWidth - 1 - vRowHeaderLine.Width;
			int hRowHeaderLineY = rowHeaderY + rowHeaderHeight - hRowHeaderLine.Width;
			DrawHGridLine(g, hRowHeaderLine, hRowHeaderLineX1, hRowHeaderLineX2, hRowHeaderLineY);
			int row_hdr_x = rowHeaderX;
			int row_hdr_y = rowHeaderY;
			int row_hdr_width = rowHeaderWidth - vRowHeaderLine.Width;
			int row_hdr_height = rowHeaderHeight - hRowHeaderLine.Width;
			DrawGridRowHdrContentsRTL(g, row, row_hdr_x, row_hdr_y, row_hdr_width, row_hdr_height);
			// Draw the top row header horizontal line
			if (isFirstRow  & !currentGrid.Header.Visible) {
				DrawHGridLine(g, GetRowHdrHGridLine(true), rowHeaderX, rowHeaderX + rowHeaderWidth - 1, y);
			}
		}
		// Draw the row tree branch
		int treeBranchIndent;
		// The branch indent applies only to unfrozen rows on the first column page.
		if (row.Index > lastVisibleFrozenRowIndex & startColOrder == 0) {
			treeBranchIndent = row.Level;
		} else {
			treeBranchIndent = 0;
		}
		if ((row.Index > lastVisibleFrozenRowIndex)) {
			if ((currentGrid.TreeLines.Visible)) {
				// The first row builds the state list. Later rows update it incrementally.
				if (treeBranchStates == null) {
					treeBranchStates = new List<iGTreeBranchState>();
					currentGrid.FillTreeBranchData(treeBranchStates, row.Index, true, IsRowVisible);
				} else {
					currentGrid.FillTreeBranchData(treeBranchStates, row.Index, false, IsRowVisible);
				}
			}
		}
		// Starting columns painting
		// rowTextSectionX - the X coordinate where the cells of the row start
		int rowTextSectionX = cellsAndRowHdrAreaBounds.X + GetRowHeaderWidth();
		// treeColIndex - the index of the tree col - -1 if not found
		int treeColIndex = -1;
		// rowTextSectionWidth - the X coordinate of the row text, int.MinValue if no column is included in the row text
		int rowTextSectionWidth = int.MinValue;
		// rowTextSectionHeight - the width of the row text
		int rowTextSectionHeight = int.MinValue;
		// nextColX - for calculating the painting offset for different columns in the row
		int nextColX = rowTextSectionX;
		// levelColX - the X coordinate of the level area
		int levelColX = int.MinValue;
		// levelColIndex - the index of the first column included in the row text
		int levelColIndex = int.MinValue;
		if (row.Type != iGRowType.Header & row.Type != iGRowType.Footer) {
			// Proceed painting cells since the row is not a group row
			for (int i = startColOrder; i <= endColOrder; i++) {
				iGCol col = currentGrid.Cols.FromOrder(i);
				if (!(IsColVisible(col))) {
					continue;
				}
				bool isTreeCol;
				// Without an explicit TreeCol, the first printable column on the first column page
				// holds the tree.
				if (currentGrid.TreeCol == null) {
					// If the iGrid.TreeCol is not set, the very first
					// visible col is the tree col.
					if (treeColIndex == -1 & startColOrder == 0) {
						treeColIndex = col.Index;
						isTreeCol = true;
					} else
						isTreeCol = false;
				} else {
					// Compare if the current col is the tree col.
					if (currentGrid.TreeCol.Index == col.Index) {
						treeColIndex = col.Index;
						isTreeCol = true;
					} else
						isTreeCol = false;
				}
				// Check whether the cell of the col is printed above the row text.
				bool isColIncludedInRowText = IsColIncludedInRowText(i);

				bool isLastVisibleCol = i == lastVisibleColOrder;
				bool isLastVisibleFrozenCol = i == lastVisibleFrozenColOrder;
				bool isLastVisibleAboveRowTextCol = i == lastVisibleAboveRowTextColOrder;
				int x = nextColX;
				int colWidth = GetColWidth(col);
                if (isTreeCol)
                {
                    // The tree column is shifted right by the row's level, and widened by the rest
                    // of the level area, so its right edge stays put.
                    x += treeBranchIndent * currentGrid.LevelIndent;
                    colWidth += (currentGrid.GroupObject.Count - treeBranchIndent) * currentGrid.LevelIndent;
                    levelColX = nextColX;
                }
                // The first row-text column marks where the row text begins.
                if ((isColIncludedInRowText && (rowTextSectionWidth == int.MinValue)))
                {
                    levelColIndex = col.Index;
                    rowTextSectionWidth = x;
                }
				// x  - x coordinate of the cell's upper left corner 
				int contentsX = x;
				int contentsWidth = colWidth;
				// The right edge loses the width of whichever vertical line closes this cell: the
				// frozen edge, the last-column line, or the normal line.
				if (isLastVisibleFrozenCol && currentGrid.FrozenArea.ColsEdge.Width > 0)
				{
					contentsWidth -= currentGrid.FrozenArea.ColsEdge.Width;
				}
				else if (isLastVisibleCol)
				{
					contentsWidth -= currentGrid.GridLines.VerticalLastCol.Width;
				}
				else
				{
					contentsWidth -= currentGrid.GridLines.Vertical.Width;
				}
				// The cell background width without the vertical grid line at the right side of the cell
				int vGridLineContentsX = x;
				int vGridLineContentsWidth = colWidth;
				if ((IsVerticalGridLineVisible(isColIncludedInRowText, isLastVisibleAboveRowTextCol)))
				{
					if (isLastVisibleFrozenCol && currentGrid.FrozenArea.ColsEdge.Width > 0)
					{
						vGridLineContentsWidth -= currentGrid.FrozenArea.ColsEdge.Width;
					}
					else if (isLastVisibleCol)
					{
						vGridLineContentsWidth -= currentGrid.GridLines.VerticalLastCol.Width;
					}
					else
					{
						vGridLineContentsWidth -= currentGrid.GridLines.Vertical.Width;
					}
				}

				// y1 - y coordinate of the cell's upper left corner 
				int y1 = y;
				// Cells above the row text cover only the normal cell height. The rest of the row
				// belongs to the row text.
				int firstContentsHeight = isColIncludedInRowText ? rowNormalCellHeight : rowHeight;
				if (isLastVisibleFrozenRow && currentGrid.FrozenArea.RowsEdge.Width > 0 && !isColIncludedInRowText)
				{
					firstContentsHeight -= currentGrid.FrozenArea.RowsEdge.Width;
				}
				else if (isLastVisibleRow)
				{
					firstContentsHeight -= currentGrid.GridLines.HorizontalLastRow.Width;
				}
				else
				{
					firstContentsHeight -= currentGrid.GridLines.Horizontal.Width;
				}
				int firstGridLineHeight = isColIncludedInRowText ? rowNormalCellHeight : rowHeight;
				if (IsHorizontalGridLineVisible(isColIncludedInRowText))
				{
					if (isLastVisibleFrozenRow && currentGrid.FrozenArea.RowsEdge.Width > 0 && !isColIncludedInRowText)
					{
						firstGridLineHeight -= currentGrid.FrozenArea.RowsEdge.Width;
					}
					else if (isLastVisibleRow && !isColIncludedInRowText)
					{
						firstGridLineHeight -= currentGrid.GridLines.HorizontalLastRow.Width;
					}
					else
					{
						firstGridLineHeight -= currentGrid.GridLines.Horizontal.Width;
					}
				}

				// isEven and isOdd are always opposite, chosen by the alternating row state.
				DrawGridCellContentsRTL(g, currentGrid.Cells[row.Index, col.Index], contentsX, y1, contentsWidth, firstContentsHeight, vGridLineContentsX, vGridLineContentsWidth, firstGridLineHeight, currentRowState, !currentRowState, false);
				// Draw the vertical grid line after the cell
				if (IsVerticalGridLineVisible(isColIncludedInRowText, isLastVisibleAboveRowTextCol))
				{
					iGPenStyle style;
					int firstLeftoverHeight;
					if (isLastVisibleFrozenCol && currentGrid.FrozenArea.ColsEdge.Width > 0)
					{
						style = currentGrid.FrozenArea.ColsEdge;
					}
					else if (isLastVisibleCol)
					{
						style = currentGrid.GridLines.VerticalLastCol;
					}
					else
					{
						style = currentGrid.GridLines.Vertical;
					}
					if (isColIncludedInRowText)
					{
						firstLeftoverHeight = rowNormalCellHeight;
					}
					else
					{
						firstLeftoverHeight = rowHeight;
					}
					int vGridLinesY1 = y;
					int vGridLinesY2;
					if (i == lastVisibleColOrder)
					{
						vGridLinesY2 = y + firstLeftoverHeight - 1;
					}
					else
					{
						vGridLinesY2 = y + firstGridLineHeight - 1;
					}
					DrawVGridLine(g, style, x + colWidth - style.Width, vGridLinesY1, vGridLinesY2);
				}
				// The tree column also spans the whole level area.
				nextColX += GetColWidth(col);
				if ((isTreeCol))
					nextColX += currentGrid.GroupObject.Count * currentGrid.LevelIndent;
				if ((isColIncludedInRowText))
				{
					if (rowTextSectionWidth != int.MinValue)
					{ // the row text spans up to this col
						// Despite its name, this field holds the row text's horizontal extent,
						// measured from where the row text starts.
						rowTextSectionHeight = nextColX - rowTextSectionWidth;
					}
				}
			}
		}

		// The row contains at least one column included in the row text
		if (rowTextSectionWidth != int.MinValue)
		{
			// Calculate the coordinates and the size of the row text
			int rowTextX = rowTextSectionWidth;
			int rowTextWidth = rowTextSectionHeight;
			// The row text ends at the last row-text column, so its right line is chosen from that
			// column's position.
			if (lastVisibleAboveRowTextColOrder == lastVisibleFrozenColOrder & (currentGrid.FrozenArea.ColsEdge.Width > 0))
			{
				rowTextWidth -= currentGrid.FrozenArea.ColsEdge.Width;
			}
			else if (lastVisibleAboveRowTextColOrder == lastVisibleColOrder)
			{
				rowTextWidth -= currentGrid.GridLines.VerticalLastCol.Width;
			}
			else
			{
				rowTextWidth -= currentGrid.GridLines.Vertical.Width;
			}

			int rvGridLineX = rowTextSectionWidth;
			int rvGridLineWidth = rowTextSectionHeight;
			if ((IsVerticalGridLineVisible(false, false)))
			{
				if (lastVisibleAboveRowTextColOrder == lastVisibleFrozenColOrder & (currentGrid.FrozenArea.ColsEdge.Width > 0))
				{
					rvGridLineWidth -= currentGrid.FrozenArea.ColsEdge.Width;
				}
				else if (lastVisibleAboveRowTextColOrder == lastVisibleColOrder)
				{
					rvGridLineWidth -= currentGrid.GridLines.VerticalLastCol.Width;
				}
				else
				{
					rvGridLineWidth -= currentGrid.GridLines.Vertical.Width;
				}
			}

			// The row text occupies the part of the row below the normal cells.
			int rowTextHeight = rowHeight - rowNormalCellHeight;
			if (isLastVisibleFrozenRow && currentGrid.FrozenArea.RowsEdge.Width > 0)
			{
				rowTextHeight -= currentGrid.FrozenArea.RowsEdge.Width;
			}
			else if (isLastVisibleRow)
			{
				rowTextHeight -= currentGrid.GridLines.HorizontalLastRow.Width;
			}
			else
			{
				rowTextHeight -= currentGrid.GridLines.Horizontal.Width;
			}
			int rowTextHeight1 = rowHeight - rowNormalCellHeight;
			if (IsHorizontalGridLineVisible(false))
			{
				if (isLastVisibleFrozenRow && currentGrid.FrozenArea.RowsEdge.Width > 0)
				{
					rowTextHeight1 -= currentGrid.FrozenArea.RowsEdge.Width;
				}
				else if (isLastVisibleRow)
				{
					rowTextHeight1 -= currentGrid.GridLines.HorizontalLastRow.Width;
				}
				else
				{
					rowTextHeight1 -= currentGrid.GridLines.Horizontal.Width;
				}
			}

			DrawGridCellContentsRTL(g, row.RowTextCell, rowTextX, y + rowNormalCellHeight, rowTextWidth, rowTextHeight, rvGridLineX, rvGridLineWidth, rowTextHeight1, currentRowState, !currentRowState, false);

			if ((IsVerticalGridLineVisible(false, false)))
			{
				iGPenStyle style;
				if (lastVisibleAboveRowTextColOrder == lastVisibleFrozenColOrder & (currentGrid.FrozenArea.ColsEdge.Width > 0))
				{
					style = currentGrid.FrozenArea.ColsEdge;
				}
				else if (lastVisibleAboveRowTextColOrder == lastVisibleColOrder)
				{
					style = currentGrid.GridLines.VerticalLastCol;
				}
				else
				{
					style = currentGrid.GridLines.Vertical;
				}
				int gridLineY1 = y + rowNormalCellHeight;
				int gridLineHeightLeft;
				if ((lastVisibleAboveRowTextColOrder == lastVisibleColOrder))
				{
					gridLineHeightLeft = y + rowHeight - 1;
				}
				else
				{
					gridLineHeightLeft = y + rowNormalCellHeight + rowTextHeight1 - 1;
				}
				DrawVGridLine(g, style, rowTextSectionWidth + rowTextSectionHeight - style.Width, gridLineY1, gridLineHeightLeft);
			}
		}

		// Runs for every row type but only records group header rows, for the levels below them.
		SetupLevelAreaArrays(row, treeColIndex);
		// The horizontal grid line between the normal cells and the row text
		if (rowTextSectionWidth != int.MinValue && rowNormalCellHeight > 0 && IsHorizontalGridLineVisible(true))
		{
			int gridX1 = rowTextSectionWidth; // x1 - the X coordinate of the grid line's start point
			// x2 - the X coordinate of the grid line's end point
			int gridX2 = rowTextSectionWidth + rowTextSectionHeight - 1;
			if ((IsVerticalGridLineVisible(true, true)) && lastVisibleAboveRowTextColOrder == lastVisibleColOrder)
			{
				gridX2 -= currentGrid.GridLines.VerticalLastCol.Width;
			}
			iGPenStyle styles = currentGrid.GridLines.Horizontal;
			DrawHGridLine(g, styles, gridX1, gridX2, y + rowNormalCellHeight - styles.Width);
		}

		// Draw the Grid row grid's bottom line
		int rowHBottomWidth = 0;
		if ((IsHorizontalGridLineVisible(false)))
		{
			iGPenStyle HGridline;
			// If last visible frozen row, use rows edge if shown
			if (isLastVisibleFrozenRow & currentGrid.FrozenArea.RowsEdge.Width > 0)
			{
				HGridline = currentGrid.FrozenArea.RowsEdge;
			}
			// Use specific GridLine for Groups
			else if (row.Type == iGRowType.Header || row.Type == iGRowType.Footer)
			{
				HGridline = currentGrid.GridLines.GroupRows;
			}
			// else draw last visible row
			else if (isLastVisibleRow)
			{
				HGridline = currentGrid.GridLines.HorizontalLastRow;
			}
			// else draw the regular horizontal line
			else
			{
				HGridline = currentGrid.GridLines.Horizontal;
			}
			rowHBottomWidth = HGridline.Width;
			int HGridlineX1 = rowTextSectionX;
			int HGridlineX2;
			int levelIndent = 0;
			// The bottom line starts after the level bars that continue into the next row. Those
			// bars stay open downward.
			if ((startColOrder == 0))
			{
				levelIndent = nextVisibleRowLevel;
			}
			// Cannot exceed the number of levels recorded from group headers.
			if (levelIndent > rowLevelBackColorArray.Count)
			{
				levelIndent = rowLevelBackColorArray.Count;
			}
			if (treeBranchIndent < levelIndent)
			{
				// A group header's line starts one level further in than its own bars.
				if (row.Type == iGRowType.Header)
					levelIndent = treeBranchIndent + 1;
				else
					levelIndent = treeBranchIndent;
			}
			HGridlineX1 += levelIndent * currentGrid.LevelIndent;
			// if current level is greater than the next level, the bottom line must span over the
			// left border of group vertical bar
			if (levelIndent > 0)
			{
				// The line overlaps the bar's border so there is no gap.
				HGridlineX1 -= currentGrid.GridLines.GroupRows.Width;
			}
			HGridlineX2 = rowTextSectionX + colsWidthWithLevelArea - 1;
			if ((IsVerticalGridLineVisible(false, false)))
			{
				HGridlineX2 -= currentGrid.GridLines.VerticalLastCol.Width;
			}
			DrawHGridLine(g, HGridline, HGridlineX1, HGridlineX2, y + rowHeight - HGridline.Width);
			if (row.Type == iGRowType.Header & (printingOptions & iGPrintingOptions.FillGroupRowBackground) == iGPrintingOptions.FillGroupRowBackground)
			{
				// Fills the gap in the group header's bottom line with the header's level color so
				// the bar looks continuous.
				int bX = rowTextSectionX + treeBranchIndent * currentGrid.LevelIndent; // bX
				int bWidth = HGridlineX1 - bX; // bWidth
				if (bWidth > 0)
				{
					using (Brush brush = new SolidBrush((Color)rowLevelBackColorArray[treeBranchIndent]))
					{
						FillRectangleRTL(g, brush, bX, y + rowHeight - HGridline.Width, bWidth, HGridline.Width);
					}
				}
			}
		}
		// Drawing the group row contents and its grid lines
		if (row.Type == iGRowType.Header || row.Type == iGRowType.Footer)
		{
			// On the first column page, group rows start at the level area, not at the tree
			// column.
			if (startColOrder == 0)
			{
				levelColX = rowTextSectionX;
			}
			int groupRowX = rowTextSectionX;
			int groupRowWidth = colsWidthWithLevelArea;
			groupRowX += treeBranchIndent * currentGrid.LevelIndent;
			groupRowWidth -= treeBranchIndent * currentGrid.LevelIndent;
			if (lastVisibleColOrder == lastVisibleFrozenColOrder & (currentGrid.FrozenArea.ColsEdge.Width > 0))
			{
				groupRowWidth -= currentGrid.FrozenArea.ColsEdge.Width;
			}
			else
			{
				groupRowWidth -= currentGrid.GridLines.VerticalLastCol.Width;
			}
            int groupRowContentsWidth = colsWidthWithLevelArea;
            groupRowContentsWidth -= treeBranchIndent * currentGrid.LevelIndent;
            if (IsVerticalGridLineVisible(false, false))
            {
                if (lastVisibleColOrder == lastVisibleFrozenColOrder && (currentGrid.FrozenArea.ColsEdge.Width > 0))
                {
                    groupRowContentsWidth -= currentGrid.FrozenArea.ColsEdge.Width;
                }
                else 
                {
                    groupRowContentsWidth -= currentGrid.GridLines.VerticalLastCol.Width;
                }
            }

			// Despite its name, this holds the group row's content height, not a Y coordinate.
			int groupRowY = rowHeight;
			if ((isLastVisibleFrozenRow & (currentGrid.FrozenArea.RowsEdge.Width > 0)))
			{
				groupRowY -= currentGrid.FrozenArea.RowsEdge.Width;
			}
			else
			{
				groupRowY -= currentGrid.GridLines.GroupRows.Width;
			}
			int groupRowHeight = rowHeight;
			if (IsHorizontalGridLineVisible(false))
			{
				if ((isLastVisibleFrozenRow & (currentGrid.FrozenArea.RowsEdge.Width > 0)))
				{
					groupRowHeight -= currentGrid.FrozenArea.RowsEdge.Width;
				}
				else
				{
					groupRowHeight -= currentGrid.GridLines.GroupRows.Width;
				}
			}
			// Tree buttons are hidden on later column pages, where the level area is not printed.
			DrawGridCellContentsRTL(g, row.RowTextCell, groupRowX, y, groupRowWidth, groupRowY, groupRowX, groupRowContentsWidth, groupRowHeight, false, false, startColOrder != 0);
			if (IsVerticalGridLineVisible(false, false))
			{
				iGPenStyle style;
				if ((lastVisibleColOrder == lastVisibleFrozenColOrder)  && (currentGrid.FrozenArea.ColsEdge.Width > 0))
				{
					style = currentGrid.FrozenArea.ColsEdge;
				}
				else
				{
					style = currentGrid.GridLines.VerticalLastCol;
				}
				int vx = rowTextSectionX + colsWidthWithLevelArea - style.Width;
				DrawVGridLine(g, style, vx, y, y + rowHeight - 1);
			}
		}
		// Paint the level area
		if ((levelColX != int.MinValue))
		{
			int levelColWidth;
			// A tree column bounds the level area. Otherwise it spans all printed columns.
			if (treeColIndex >= 0)
			{
				levelColWidth = currentGrid.GroupObject.Count*currentGrid.LevelIndent
				              + GetColWidth(currentGrid.Cols[treeColIndex]);
			}
			else
			{
				levelColWidth = colsWidthWithLevelArea;
			}
			DrawLevelArea(g, row, levelColX, y, levelColWidth, rowHBottomWidth, nextVisibleRowLevel, levelColIndex == treeColIndex, IsColIncludedInRowText(currentGrid.Cols[treeColIndex].Order));
		}
		iGPenStyle vGridLineStyle;
		// If the row header is visible, print its left bounding edge.
		if (rowHeaderVisible)
		{
			// The row header's left edge always gets the outer-edge line style.
			vGridLineStyle = GetRowHdrVGridLine(true);
		}
		// Otherwise print the left bounding edge of the cells if the vertical grid lines are visible.
		else if (visibleColCount > 0 || row.Type == iGRowType.Header || row.Type == iGRowType.Footer)
		{
			if (IsVerticalGridLineVisible(false, false))
			{
				vGridLineStyle = currentGrid.GridLines.VerticalLastCol;
			}
			else
			{
				vGridLineStyle = null;
			}
		}
		else
		{
			vGridLineStyle = null;
		}
		if ((vGridLineStyle != null))
			DrawVGridLine(g, vGridLineStyle, cellsAndRowHdrAreaBounds.X, y, y + rowHeight - 1);
		// Without a column header, the first row on each page needs its own top line.
		if ((isFirstRow && !currentGrid.Header.Visible && IsHorizontalGridLineVisible(false)))
		{
			DrawHGridLine(g, currentGrid.GridLines.HorizontalLastRow, rowTextSectionX, rowTextSectionX + colsWidthWithLevelArea - 1, y);
		}
	}

	// Draws the level area of the given row - the indented area on the left of the row
	// which contains the group bars and the tree branches.
	private void DrawLevelArea(Graphics g, iGRow row, int x, int y, int width, int hGridLineWidth, int nextVisibleRowLevel, bool isFirstVisibleAboveRowTextCol, bool isAboveRowText)
	{
		if (g == null)
			throw new ArgumentNullException("g");
		if (row == null)
			throw new ArgumentNullException("row");
		if (width < 0) {
			throw new ArgumentOutOfRangeException("width");
		}
		if (hGridLineWidth < 0) {
			throw new ArgumentOutOfRangeException("hGridLineWidth");
		}
		if (nextVisibleRowLevel < 0) {
			throw new ArgumentOutOfRangeException("nextVisibleRowLevel");
		}
		// Rows at level 0 have no level area.
		if (row.Level == 0 | width <= 0 | GetRowHeight(row) <= 0) {
			return;
		}
		Region oldClip = null;
		Region tmpClip = null;
		// Clip only when the area is narrower than the row's levels, so that scaled columns do not
		// spill past it. The old clip is restored at the end.
		if (width < row.Level*currentGrid.LevelIndent) {
			oldClip = g.Clip;
			tmpClip = oldClip.Clone();
			tmpClip.Intersect(TransformRectRTL(new Rectangle(x, y, width, GetRowHeight(row))));
			g.Clip = tmpClip;
		}
		Size treeBtnFullSize = currentGrid.GetTreeButtonFullSize();
		bool isHdr = row.Type == iGRowType.Header || row.Type == iGRowType.Footer;
		for (int j = 0; j < row.Level; j++) {
			// Get the grid line style
			iGPenStyle hStyle;
			if ((IsHorizontalGridLineVisible(false)))
			{
				// Only levels opened by group header or footer rows get a bar line.
				if (j < rowLevelTypeArray.Count) {
					if ((iGRowType)(rowLevelTypeArray[j]) == iGRowType.Header || (iGRowType)(rowLevelTypeArray[j]) == iGRowType.Footer) {
						hStyle = currentGrid.GridLines.GroupRows;
					} else {
						hStyle = new iGPenStyle();
						hStyle.Width = 0;
					}
				} else {
					hStyle = new iGPenStyle();
					hStyle.Width = 0;
				}
			} else {
				hStyle = new iGPenStyle();
				hStyle.Width = 0;
			}
			int levelIndentX = x + j * currentGrid.LevelIndent;
			int levelIndentWidth = currentGrid.LevelIndent - hStyle.Width;
			int levelIndentY = y;
			int levelIndentHeight;
			// Level cells beside the normal cells of row-text rows use the normal cell height
			// only.
			if (!isHdr & (!isFirstVisibleAboveRowTextCol & isAboveRowText)) {
				levelIndentHeight = Math.Min(GetRowHeight(row), GetRowNormalCellHeight(row));
				// Bars that do not continue into the next row are shortened by the bottom grid
				// line.
				if (nextVisibleRowLevel <= j | j >= rowLevelBackColorArray.Count)
					levelIndentHeight -= currentGrid.GridLines.Horizontal.Width;
			} else {
				levelIndentHeight = GetRowHeight(row);
				if (nextVisibleRowLevel <= j | j >= rowLevelBackColorArray.Count)
					levelIndentHeight -= hGridLineWidth;
			}
			if ((printingOptions & iGPrintingOptions.FillGroupRowBackground) == iGPrintingOptions.FillGroupRowBackground) {
				// Draw the level background
				int bX = levelIndentX;
				int bWidth = levelIndentWidth;
				int bY = levelIndentY;
				int bHeight = levelIndentHeight;
				// Levels under a recorded group take that group's color. Deeper levels use the
				// row's own color if ColorizeRowLevelIndent is set.
				if (j < rowLevelBackColorArray.Count) {
					// Draw the level rows background color
					if (!((Color)rowLevelBackColorArray[j]).IsEmpty) {
						using (Brush bl = new SolidBrush((Color)rowLevelBackColorArray[j])) {
							FillRectangleRTL(g, bl, bX, bY, bWidth, bHeight);
						}
					}
				} else if (currentGrid.ColorizeRowLevelIndent && row.CellStyle != null && row.CellStyle.BackColor != Color.Empty) {
					// Draw the level area color
					using (Brush bg = new SolidBrush(row.CellStyle.BackColor)) {
						FillRectangleRTL(g, bg, bX, bY, bWidth, bHeight);
					}
				}
			}
			if (hStyle.Width > 0) {
				// Draw the level area vertical line
				int gridX = x + (j + 1) * currentGrid.LevelIndent - hStyle.Width;
				int gridY1 = y;
				int gridY2 = y + GetRowHeight(row) - 1;
				// Levels not continued in the next row stop above the bottom grid line.
				if (j >= nextVisibleRowLevel) {
					gridY2 -= hGridLineWidth;
				}
				DrawVGridLine(g, hStyle, gridX, gridY1, gridY2);
			}
			// Draw the tree branch
			if (treeBranchStates != null && treeBranchStates[j] == iGTreeBranchState.Level) {
				int treeButCenterX = levelIndentX + iGrid.GetTreeButtonIndent() + treeBtnFullSize.Width / 2;
				int treeBranchEndY;
				if (!isHdr & (!isFirstVisibleAboveRowTextCol & isAboveRowText)) {
					treeBranchEndY = y + Math.Min(GetRowHeight(row), GetRowNormalCellHeight(row));
				} else {
					treeBranchEndY = y + GetRowHeight(row);
				}
				DrawTreeBranchRTL(g, treeButCenterX, y, treeButCenterX, treeBranchEndY);
			}
		}

		if ((oldClip != null)) {
			g.Clip = oldClip;
			tmpClip.Dispose();
			oldClip.Dispose();
		}
	}

	// This function take into account RTL setting of iGrid.
	private void DrawTreeBranchRTL(Graphics g, int x1, int y1, int x2, int y2)
	{
		Color color = currentGrid.TreeLines.Color;
		// GridLineColor, when set, overrides the tree line color too.
		if (!gridLineColor.IsEmpty) {
			color = gridLineColor;
		}
		using (Pen pen = new Pen(color)) {
			pen.DashStyle = currentGrid.TreeLines.DashStyle;
			DrawLineRTL(g, pen, x1, y1, x2, y2);
		}
	}

	// Draws the given row header within the given region taking
	// into account RTL setting of the row (currentGrid).
	private void DrawGridRowHdrContentsRTL(Graphics g, iGRow row, int x, int y, int width, int height)
	{
		if (row == null)
			throw new ArgumentNullException("row");
		if ((width <= 0 | height <= 0))
			return;
		if (currentGrid.RightToLeft == System.Windows.Forms.RightToLeft.Yes) {
			// Mirror with the width so the header keeps its span.
			x = 2 * docBounds.X + docBounds.Width - x - width;
		}
		bool backgroundFill = ((printingOptions & iGPrintingOptions.FillRowHdrBackground) == iGPrintingOptions.FillRowHdrBackground);
		bool systemRowHeader = ((printingOptions & iGPrintingOptions.DrawSystemStyledRowHeader) == iGPrintingOptions.DrawSystemStyledRowHeader);
		currentGrid.DrawRowHdrContents(g, row.Index, x, y, width, height, backgroundFill, systemRowHeader, true);
	}

	/// <summary>
	/// Draws the cell contents depending on RTL and mirroring.
	/// </summary>
	/// <param name="g">
	/// The <see cref="System.Drawing.Graphics"/> object to be used.
	/// </param>
	/// <param name="cell">
	/// The <see cref="iGCell"/> to draw. Cannot be <see langword="null"/>.
	/// </param>
	/// <param name="contentsX">
	/// An <see cref="System.Int32"/> specifying the X Coordinate of the upper-left corner of the Content part of cell.
	/// </param>
	/// <param name="contentsY">
	/// An <see cref="System.Int32"/> specifying the Y Coordinate of the upper-left corner of the Content part of cell.
	/// </param>
	/// <param name="contentsWidth">
	/// An <see cref="System.Int32"/> specifying the width of the Content part of cell.
	/// </param>
	/// <param name="contentsHeight">
	/// An <see cref="System.Int32"/> specifying the height of the Content part of cell.
	/// </param>
	/// <param name="backgroundX">
	/// An <see cref="System.Int32"/> specifying the X Coordinate of the upper-left corner of the cell background.
	/// </param>
	/// <param name="backgroundWidth">
	/// An <see cref="System.Int32"/> specifying the width of the cell background.
	/// </param>
	/// <param name="backgroundHeight">
	/// An <see cref="System.Int32"/> specifying the height of the cell background.
	/// </param>
	/// <param name="isEven">
	/// <see langword="true"/> if the row should be drawn in the alternate mode.
	/// </param>
	/// <param name="isOdd">
	/// <see langword="true"/> if the row should be drawn in the non-alternate mode.
	/// </param>
	/// <param name="hideTreeButton">
	/// <see langword="true"/> to not draw the tree button of the cell.
	/// </param>
	/// <exception cref="System.ArgumentNullException"><paramref name="cell"/> is <see langword="null"/>.</exception>
	private void DrawGridCellContentsRTL(Graphics g, iGCell cell, int contentsX, int contentsY, int contentsWidth, int contentsHeight, int backgroundX, int backgroundWidth, int backgroundHeight, bool isEven, bool isOdd, bool hideTreeButton)
	{
		if (cell == null)
			throw new ArgumentNullException("cell");
		if ((contentsWidth <= 0 | contentsHeight <= 0))
			return;
		if (currentGrid.RightToLeft == System.Windows.Forms.RightToLeft.Yes) {
			contentsX = 2 * docBounds.X + docBounds.Width - contentsX - contentsWidth;
			backgroundX = 2 * docBounds.X + docBounds.Width - backgroundX - backgroundWidth;
		}
		bool fillBackColor;
		if (cell.Row.Type == iGRowType.Header || cell.Row.Type == iGRowType.Footer)
		{
			fillBackColor = (printingOptions & iGPrintingOptions.FillGroupRowBackground) == iGPrintingOptions.FillGroupRowBackground;
		}
		else
		{
			fillBackColor = (printingOptions & iGPrintingOptions.FillCellBackground) == iGPrintingOptions.FillCellBackground;
		}
		// The tree branch state is looked up by the row's level. When there are no tree lines,
		// Undefined is passed.
		currentGrid.DrawCellContents(g, cell.RowIndex, cell.ColIndex, contentsX, contentsY, contentsWidth, contentsHeight, fillBackColor, backgroundX, backgroundWidth, backgroundHeight, isEven, isOdd, ((printCellControls & iGPrintCellControls.ComboButton) == iGPrintCellControls.ComboButton), ((printCellControls & iGPrintCellControls.EllipsisButton) == iGPrintCellControls.EllipsisButton), !hideTreeButton && ((printCellControls & iGPrintCellControls.TreeButton) == iGPrintCellControls.TreeButton), treeBranchStates == null ? iGTreeBranchState.Undefined : treeBranchStates[cell.Row.Level], forceExpandGroups, !((printingOptions & iGPrintingOptions.SystemCheckBox) == iGPrintingOptions.SystemCheckBox), true);
	}

	// Checks if the column is included in the row text area
	private bool IsColIncludedInRowText(int colOrder)
	{
		// Columns from RowTextStartColNear up to Count - RowTextEndColFar - 1, but never before
		// the start. For example, with Count 10, a start of 2 and a far end of 3, orders 2 to 6
		// are included.
		return currentGrid.RowMode & currentGrid.RowTextVisible & colOrder >= currentGrid.RowTextStartColNear & !(colOrder > Math.Max(currentGrid.RowTextStartColNear, currentGrid.Cols.Count - currentGrid.RowTextEndColFar - 1));
	}

	// Clears the information collected on the parent rows of each level.
	private void ResetLevelAreaArrays()
	{
		rowLevelBackColorArray.Clear();
		rowLevelTypeArray.Clear();
		// Nulling the list makes the next tree row rebuild it from scratch.
		if (treeBranchStates != null)
			treeBranchStates = null;
	}
	
	// The information on the last parent rows is collected in rowLevelBackColorArray and rowLevelTypeArray namely their levelBackColor and levelRowType.
	private void SetupLevelAreaArrays(iGRow row, int treeColIndex)
	{
		if (row == null)
			throw new ArgumentNullException("row");
		if (treeColIndex < -1 | treeColIndex >= currentGrid.Cols.Count)
		{
			throw new ArgumentOutOfRangeException("treeColIndex");
		}
		if (row.Type != iGRowType.Header)
		{
			return;
		}
		// Grow the arrays so that the row's level has a slot. Skipped levels stay Empty or
		// Undefined.
		while (rowLevelBackColorArray.Count <= row.Level)
		{
			rowLevelBackColorArray.Add(Color.Empty);
			rowLevelTypeArray.Add(iGRowType.Undefined);
		}
		iGCell treeCell = row.Cells[treeColIndex];
		// Records this group's color and type for its level. Later rows at deeper levels read them
		// for their bars.
		rowLevelBackColorArray[row.Level] = treeCell.EffectiveBackColor;
		rowLevelTypeArray[row.Level] = row.Type;
	}

	// Check if row header is visible for printing
	private bool IsRowHeaderVisible()
	{
		return currentGrid.RowHeader.Visible & printRowHeader;
	}

	// Get the width of the grid row header
	private int GetRowHeaderWidth()
	{
		if (IsRowHeaderVisible())
		{
			return currentGrid.RowHeader.Width;
		}
		else
		{
			return 0;
		}
	}

	// Draws the grid group box taking into account
	// the document RTL direction.
	private Rectangle DrawGroupBoxRTL(Graphics g, Rectangle gridAreaBounds)
	{
		if (gridAreaBounds.Width <= 0 | gridAreaBounds.Height <= 0)
		{
			return gridAreaBounds;
		}
		if ((g != null))
		{
			int startPageColOrder;
			int endPageColOrder;
			GetStartEndPageColOrders(out startPageColOrder, out endPageColOrder);
			// Computed but not passed on. The group box is drawn across the full area width.
			int totalWidth = currentGrid.GroupObject.Count * currentGrid.LevelIndent;
			for (int i = startPageColOrder; i <= endPageColOrder; i++)
			{
				iGCol col = currentGrid.Cols.FromOrder(i);
				if (!(IsColVisible(col)))
					continue;
				totalWidth += GetColWidth(col);
			}
			currentGrid.DrawGroupBox(g, gridAreaBounds.X, gridAreaBounds.Y, gridAreaBounds.Width, currentGrid.GroupBox.Height, gridLineColor, false, (printingOptions & iGPrintingOptions.FillColHdrBackground) == iGPrintingOptions.FillColHdrBackground, currentGrid.Header.DrawSystem & (printingOptions & iGPrintingOptions.DrawSystemStyledHeader) == iGPrintingOptions.DrawSystemStyledHeader, !((printingOptions & iGPrintingOptions.SystemSortInfo) == iGPrintingOptions.SystemSortInfo), true);
		}
		// Space is reserved even when drawing is skipped (a null Graphics), so layout passes match
		// printed pages.
		return new Rectangle(gridAreaBounds.X, gridAreaBounds.Y + currentGrid.GroupBox.Height, gridAreaBounds.Width, gridAreaBounds.Height - currentGrid.GroupBox.Height);
	}

	/// <summary>
	/// Draws the grid header.
	/// </summary>
	/// <param name="g">
	/// The <see cref="System.Drawing.Graphics"/> object used for printing or <see langword="null"/> to
	/// only calculate the bounds.
	/// </param>
	/// <param name="gridAreaBounds">
	/// A <see cref="System.Drawing.Rectangle"/> that specifies the bounds of the area where the grid header must be
	/// drawn.
	/// </param>
	/// <returns>
	/// A <see cref="System.Drawing.Rectangle"/> specifying the area below the header. If the header is not
	/// visible or the <paramref name="gridAreaBounds"/> are empty, the <paramref name="gridAreaBounds"/> are returned.
	/// </returns>
	private Rectangle DrawGridHeader(Graphics g, Rectangle gridAreaBounds)
	{
		if (gridAreaBounds.Width <= 0 | gridAreaBounds.Height <= 0) {
			return gridAreaBounds;
		}
		if (!currentGrid.Header.Visible) {
			return gridAreaBounds;
		}
		// Get the vertical and horizontal lines separating the column header

		iGPenStyle VHeaderLine = GetHeaderVGridLine(false);
		iGPenStyle HHeaderLine = GetHeaderHGridLine(false);
		iGPenStyle HHeaderSepLine;
		// An explicit separating line replaces the horizontal header line on the bottom edge.
		if (currentGrid.Header.SeparatingLine.Width > 0) {
			HHeaderSepLine = currentGrid.Header.SeparatingLine;
		} else {
			HHeaderSepLine = HHeaderLine;
		}
		// xBoundary is the X coordinate of the right edge of the
		// space used to draw the column headers.
		int xBoundary = -1;
		// Draw the upper left corner - where the column headers and row
		// headers intersect, if needed.
		if ((g != null)) {
			if (IsRowHeaderVisible()) {
				int rowHeaderCornerX = gridAreaBounds.X;
				int rowHeaderCornerY = gridAreaBounds.Y + HHeaderSepLine.Width;
				int rowHeaderCornerWidth = GetRowHeaderWidth();
				int rowHeaderCornerHeight = currentGrid.Header.Height;
				DrawVGridLine(g, VHeaderLine, rowHeaderCornerX + rowHeaderCornerWidth - VHeaderLine.Width, rowHeaderCornerY, rowHeaderCornerY + rowHeaderCornerHeight - 1);
				iGPenStyle lineToUse;
				if (currentGrid.Header.SeparatingLine.Width > 0) {
					lineToUse = currentGrid.Header.SeparatingLine;
				} else {
					lineToUse = HHeaderLine;
				}
				DrawHGridLine(g, lineToUse, rowHeaderCornerX, rowHeaderCornerX + rowHeaderCornerWidth, rowHeaderCornerY + rowHeaderCornerHeight - lineToUse.Width);
				DrawGridRowHeaderHdrContentsRTL(g, rowHeaderCornerX, rowHeaderCornerY, rowHeaderCornerWidth - VHeaderLine.Width, rowHeaderCornerHeight - lineToUse.Width, rowHeaderCornerX, rowHeaderCornerWidth);
			}
			// Get the range of the column orders to print
			int startPageColOrder;
			int endPageColOrder;
			GetStartEndPageColOrders(out startPageColOrder, out endPageColOrder);

			// Find the last visible Frozen Column - < 0 if there are no visible cols
			int lastPageVisibleFrozenColOrder = GetLastVisibleFrozenColOrder();

			// Check if the frozen columns edge line has been drawn
			bool headersEdgeDrawn = false;

			// True while no visible header row has been processed (the bottom header row is processed first)
			bool firstColHdrCell = true;

			// Indicates whether at least one column header cell has been drawn
			bool anyColHdrCellDrawn = false;

			// Bottom edge of the current header row.
			int columnHeaderY = gridAreaBounds.Y + HHeaderSepLine.Width + currentGrid.Header.Height - 1;
			// For each header row
			for (int i = 0; i < currentGrid.Header.Rows.Count; i++) {
				bool spans = true;
				int j = startPageColOrder;
				int columnHeaderX = gridAreaBounds.X + GetRowHeaderWidth();
				iGColHdr cell;
				while (j <= endPageColOrder) {
					// Get the index of the current column
					int currentColIndex = currentGrid.Cols.FromOrder(j).Index;
					// Get the number of spanned columns
					int spanCols = currentGrid.Header.GetSpanColsOnRight(i, currentColIndex);
					// Get the width of current column header, including the total width of spanned cols
					int currentColHeaderWidth = 0;
					// The number of visible columns in the span
					int currentColWidthWithVisAttrs = 0;
					// Only the part of a span on this column page counts, and hidden columns in it
					// are skipped.
					for (int k = j; k <= endPageColOrder & k < j + spanCols; k++) {
						iGCol col = currentGrid.Cols.FromOrder(k);
						if (!(IsColVisible(col)))
							continue;
						currentColHeaderWidth += GetColWidth(col);
						currentColWidthWithVisAttrs += 1;
					}
					// The first visible column header on the first column page includes the level area
					if (currentColWidthWithVisAttrs > 0 & spans && startPageColOrder == 0) {
						currentColHeaderWidth += currentGrid.GroupObject.Count * currentGrid.LevelIndent;
					}
					// A cell spanning several header rows is not drawn in this row. Only the
					// position advances past it.
					if (currentGrid.Header.GetSpanRowsOnBottom(i, currentColIndex) > 1) {
						if (currentColWidthWithVisAttrs > 0) {
							spans = false;
						}
						j += spanCols;
						columnHeaderX += currentColHeaderWidth;
					} else {
						cell = null;
						// Go back to the column where the span starts
						int cj = j;
						// A span may start on an earlier column page. The code steps back to find
						// the cell that owns it.
						int spanColsLeft = currentGrid.Header.GetSpanColsOnLeft(i, currentColIndex);
						if (spanColsLeft > 1) {
							cj -= spanColsLeft - 1;
						}
						while (cj <= endPageColOrder & cj < j + spanCols) {
							cell = currentGrid.Header.Cells[i, currentGrid.Cols.FromOrder(cj).Index];
							if ((cell.SpanCols > 1)) {
								break;
							}
							cj += 1;
						}
						// # of header rows spanned by the cell
						int spanRows = cell.SpanRows;
						// Total height of the visible rows in the span
						int h = 0;
						// The # of visible header rows in the span
						int rowsCount = 0;
						// Assumes the span's rows exist from this row upward. Hidden rows add no
						// height.
						for (int k = i; k < i + spanRows; k++) {
							iGHdrRow spanRow = currentGrid.Header.Rows[k];
							if ((spanRow.Visible)) {
								h += GetRowHeight(spanRow);
								rowsCount++;
							}
						}
						// Draw the header cell if it has at least one visible column and one visible row
						if ((currentColWidthWithVisAttrs > 0 && rowsCount > 0))
						{
							// True if we must draw the frozen columns edge line, false if the column header line
							bool issetColsEdgeLine = j + spanCols > lastPageVisibleFrozenColOrder & j <= lastPageVisibleFrozenColOrder && (currentGrid.FrozenArea.ColsEdge.Width > 0) && IsVerticalGridLineVisible(false, false);
							bool setColsEdgeLine = !issetColsEdgeLine;
							// True if the cell is closed with the header horizontal line, false if with the separating line
							bool setHeaderSeparate = !firstColHdrCell || (currentGrid.Header.SeparatingLine.Width == 0);
							bool issetHeaderSeparate = !setHeaderSeparate;
							
							int currCellX = columnHeaderX;
							int contentsWidth = currentColHeaderWidth;
							if (setColsEdgeLine) {
								contentsWidth -= VHeaderLine.Width;
							} else if (issetColsEdgeLine) {
								contentsWidth -= currentGrid.FrozenArea.ColsEdge.Width;
							}
							int currCellY = columnHeaderY - h + 1;
							int contentsHeight = h;
							if (setHeaderSeparate) {
								contentsHeight -= HHeaderLine.Width;
							} else if (issetHeaderSeparate) {
								contentsHeight -= currentGrid.Header.SeparatingLine.Width;
							}
						
							// Printing of VGridLine
							if ((setColsEdgeLine & VHeaderLine.Width > 0))
							{
								DrawVGridLine(g, VHeaderLine, columnHeaderX + currentColHeaderWidth - VHeaderLine.Width, columnHeaderY - h + 1, columnHeaderY);
							}
							// The frozen edge is drawn once over the full header height, however
							// many header rows cross it.
							if ((issetColsEdgeLine) & !headersEdgeDrawn)
							{
								DrawVGridLine(g, currentGrid.FrozenArea.ColsEdge, columnHeaderX + currentColHeaderWidth - currentGrid.FrozenArea.ColsEdge.Width, gridAreaBounds.Y, gridAreaBounds.Y + HHeaderSepLine.Width + currentGrid.Header.Height - 1);
								headersEdgeDrawn = true;
							}
							
							// Printing of col header text
							DrawGridHeaderCellContentsRTL(g, cell, currCellX, currCellY, contentsWidth, contentsHeight, columnHeaderX, currentColHeaderWidth);
							anyColHdrCellDrawn = true;
							// Printing of gridheader HGridLine
							if (setHeaderSeparate & HHeaderLine.Width > 0)
							{
								DrawHGridLine(g, HHeaderLine, columnHeaderX, columnHeaderX + currentColHeaderWidth - 1, columnHeaderY + 1 - HHeaderLine.Width);
							}
						}
						if (currentColWidthWithVisAttrs > 0)
						{
							spans = false;
						}
						// Move to the column after the span
						j += spanCols;
						columnHeaderX += currentColHeaderWidth;
					}
				}
				// The right-most X coordinate of the header row
				xBoundary = columnHeaderX - 1;
				// Decrement the column header y by the header row's height
				// in case the row is visible (otherwise it's not printed anyway)
				iGHdrRow currentRow = currentGrid.Header.Rows[i];
				if ((currentRow.Visible)) {
					firstColHdrCell = false;
					columnHeaderY -= GetRowHeight(currentRow);
				}
			}
			// Draw the bounding lines around the header
			if (currentGrid.Header.SeparatingLine.Width > 0 & xBoundary > 0) {
				DrawHGridLine(g, currentGrid.Header.SeparatingLine, gridAreaBounds.X, xBoundary, gridAreaBounds.Y + HHeaderSepLine.Width + currentGrid.Header.Height - currentGrid.Header.SeparatingLine.Width);
			}
			if (HHeaderSepLine.Width > 0 & xBoundary > 0) {
				DrawHGridLine(g, HHeaderSepLine, gridAreaBounds.X, xBoundary, gridAreaBounds.Y);
			}
			// Close the left side of the header
			if (anyColHdrCellDrawn || IsRowHeaderVisible()) {
				int finalLineX1 = gridAreaBounds.X;
				int finalLineY1 = gridAreaBounds.Y;
				int finalLineY2 = gridAreaBounds.Y + currentGrid.Header.Height - 1;
				DrawVGridLine(g, GetHeaderVGridLine(true), finalLineX1, finalLineY1, finalLineY2);
			}
		}
		// Bounds shrink even when nothing is drawn, so layout and printing stay in step.
		return new Rectangle(gridAreaBounds.X, gridAreaBounds.Y + currentGrid.Header.Height + HHeaderSepLine.Width, gridAreaBounds.Width, gridAreaBounds.Height - currentGrid.Header.Height - HHeaderSepLine.Width);
	}

	/// <summary>
	/// Draws the column header area of the row header taking into account RTL setting.
	/// </summary>
	/// <param name="g">
	/// The <see cref="System.Drawing.Graphics"/> object to be used. Cannot be <see langword="null"/>.
	/// </param>
	/// <param name="contentsX">
	/// An <see cref="System.Int32"/> specifying the X Coordinate of the upper-left corner of the Content part of cell.
	/// </param>
	/// <param name="contentsY">
	/// An <see cref="System.Int32"/> specifying the Y Coordinate of the upper-left corner of the Content part of cell.
	/// </param>
	/// <param name="contentsWidth">
	/// An <see cref="System.Int32"/> specifying the width of the Content part of cell.
	/// </param>
	/// <param name="contentsHeight">
	/// An <see cref="System.Int32"/> specifying the height of the Content part of cell.
	/// </param>
	/// <param name="systemBackgroundX">
	/// An <see cref="System.Int32"/> specifying the X Coordinate of the upper-left corner of the whole cell, including 
	/// the grid lines.
	/// </param>
	/// <param name="systemBackgroundWidth">
	/// An <see cref="System.Int32"/> specifying the width of whole cell, including the grid lines.
	/// </param>
	/// <exception cref="System.ArgumentNullException"><paramref name="g"/> is <see langword="null"/>.</exception>
	private void DrawGridRowHeaderHdrContentsRTL(Graphics g, int contentsX, int contentsY, int contentsWidth, int contentsHeight, int systemBackgroundX, int systemBackgroundWidth)
	{
		if (g == null)
			throw new ArgumentNullException("g");
		if ((contentsWidth <= 0 | contentsHeight <= 0)) {
			return;
		}
		if (currentGrid.RightToLeft == System.Windows.Forms.RightToLeft.Yes) {
			contentsX = 2 * docBounds.X + docBounds.Width - contentsX - contentsWidth;
			systemBackgroundX = 2 * docBounds.X + docBounds.Width - systemBackgroundX - systemBackgroundWidth;
		}
		// Draw col header cell, RowHeaderColHdrArea
		currentGrid.DrawRowHeaderColHdrContents(g, contentsX, contentsY, contentsWidth, contentsHeight, (printingOptions & iGPrintingOptions.FillColHdrBackground) == iGPrintingOptions.FillColHdrBackground, currentGrid.Header.DrawSystem && (printingOptions & iGPrintingOptions.DrawSystemStyledHeader) == iGPrintingOptions.DrawSystemStyledHeader, systemBackgroundX, systemBackgroundWidth, true);
	}
	
	/// <summary>
	/// Draws the grid column header cell taking into account RTL setting.
	/// </summary>
	/// <param name="g">
	/// The <see cref="System.Drawing.Graphics"/> object to be used. Cannot be <see langword="null"/>.
	/// </param>
	/// <param name="cell">
	/// The <see cref="iGColHdr"/> to draw. Cannot be <see langword="null"/>.
	/// </param>
	/// <param name="contentsX">
	/// An <see cref="System.Int32"/> specifying the X Coordinate of the upper-left corner of the Content part of cell.
	/// </param>
	/// <param name="contentsY">
	/// An <see cref="System.Int32"/> specifying the Y Coordinate of the upper-left corner of the Content part of cell.
	/// </param>
	/// <param name="contentsWidth">
	/// An <see cref="System.Int32"/> specifying the width of the Content part of cell.
	/// </param>
	/// <param name="contentsHeight">
	/// An <see cref="System.Int32"/> specifying the height of the Content part of cell.
	/// </param>
	/// <param name="systemBackgroundX">
	/// An <see cref="System.Int32"/> specifying the X Coordinate of the upper-left corner of the whole cell, including 
	/// the grid lines.
	/// </param>
	/// <param name="systemBackgroundWidth">
	/// An <see cref="System.Int32"/> specifying the width of whole cell, including the grid lines.
	/// </param>
	/// <exception cref="System.ArgumentNullException"><paramref name="g"/> or <paramref name="cell"/> is <see langword="null"/>.</exception>
	private void DrawGridHeaderCellContentsRTL(Graphics g, iGColHdr cell, int contentsX, int contentsY, int contentsWidth, int contentsHeight, int systemBackgroundX, int systemBackgroundWidth)
	{
		if (cell == null)
			throw new ArgumentNullException("cell");
		if (g == null)
			throw new ArgumentNullException("g");
		if ((contentsWidth <= 0 | contentsHeight <= 0))
			return;
		if (currentGrid.RightToLeft == System.Windows.Forms.RightToLeft.Yes)
		{
			contentsX = 2 * docBounds.X + docBounds.Width - contentsX - contentsWidth;
			systemBackgroundX = 2 * docBounds.X + docBounds.Width - systemBackgroundX - systemBackgroundWidth;
		}
		currentGrid.DrawColHdrContents(g, cell.RowIndex, cell.ColIndex, contentsX, contentsY, contentsWidth, contentsHeight, (printingOptions & iGPrintingOptions.FillColHdrBackground) == iGPrintingOptions.FillColHdrBackground, currentGrid.Header.DrawSystem && (printingOptions & iGPrintingOptions.DrawSystemStyledHeader) == iGPrintingOptions.DrawSystemStyledHeader, systemBackgroundX, systemBackgroundWidth, !((printingOptions & iGPrintingOptions.SystemSortInfo) == iGPrintingOptions.SystemSortInfo), true);
	}
	
	// Returns the default grid line settings for the grid header;
	// used by GetHeaderHGridLine() and GetHeaderVGridLine()
	private iGPenStyle GetDefaultHeaderPenStyle()
	{
		iGPenStyle pensty = new iGPenStyle();
		if (currentGrid.Header.BackColor.IsEmpty)
		{
			pensty.Color = ColorUtils.GetColorControlDark(currentGrid.CellCtrlBackColor);
		}
		else
		{
			pensty.Color = ColorUtils.GetColorControlDark(currentGrid.Header.BackColor);
		}
		return pensty;
	}

	// Returns the grid header Horizontal grid line settings
	private iGPenStyle GetHeaderHGridLine(bool returnDefaultForSystemHeader)
	{
		if (currentGrid.Header.HGridLinesStyle.Width > 0)
		{
			return currentGrid.Header.HGridLinesStyle;
		}
		if ((currentGrid.Header.DrawSystem) && ((printingOptions & iGPrintingOptions.DrawSystemStyledHeader) != iGPrintingOptions.DrawSystemStyledHeader))
		{
			return GetDefaultHeaderPenStyle();
		}
		if ((returnDefaultForSystemHeader) && (currentGrid.Header.DrawSystem) && ((printingOptions & iGPrintingOptions.DrawSystemStyledHeader) == iGPrintingOptions.DrawSystemStyledHeader))
		{
			return GetDefaultHeaderPenStyle();
		}
		return currentGrid.Header.HGridLinesStyle;
	}
	
	// Returns the grid header Vertical grid line settings
	private iGPenStyle GetHeaderVGridLine(bool returnDefaultForSystemHeader)
	{
		if (currentGrid.Header.VGridLinesStyle.Width > 0)
		{
			return currentGrid.Header.VGridLinesStyle;
		}
		if ((currentGrid.Header.DrawSystem) && ((printingOptions & iGPrintingOptions.DrawSystemStyledHeader) != iGPrintingOptions.DrawSystemStyledHeader))
		{
			return GetDefaultHeaderPenStyle();
		}
		if ((returnDefaultForSystemHeader) && (currentGrid.Header.DrawSystem) && ((printingOptions & iGPrintingOptions.DrawSystemStyledHeader) == iGPrintingOptions.DrawSystemStyledHeader))
		{
			return GetDefaultHeaderPenStyle();
		}
		return currentGrid.Header.VGridLinesStyle;
	}

	// Returns the height of the given header row
	private int GetRowHeight(iGHdrRow row)
	{
		if (row == null)
			throw new ArgumentNullException();
		return row.Height;
	}

	private bool IsVerticalGridLineVisible(bool isCellAboveRowText, bool isLastVisibleAboveRowText)
	{
		// With both line modes, row-text cells lose their vertical lines only if horizontal lines
		// are absent. The last row-text column always keeps its line.
		return currentGrid.GridLines.Mode == iGGridLinesMode.Both && (currentGrid.GridLines.Horizontal.Width > 0 | !isCellAboveRowText | isLastVisibleAboveRowText) || currentGrid.GridLines.Mode == iGGridLinesMode.Vertical && (!isCellAboveRowText | isLastVisibleAboveRowText);
	}

	// Checks if the horizontal grid line is visible taking into account the grid lines mode.
	// "isCellAboveRowText" is True for cells above the row text.
	private bool IsHorizontalGridLineVisible(bool isCellAboveRowText)
	{
		// Cells above the row text get a horizontal line only in Both mode with visible vertical
		// lines.
		return currentGrid.GridLines.Mode == iGGridLinesMode.Both && (currentGrid.GridLines.Vertical.Width > 0 | !isCellAboveRowText) || currentGrid.GridLines.Mode == iGGridLinesMode.Horizontal && !isCellAboveRowText;
	}

	// Draws a vertical grid line of the given width whose left edge is at x.
	// If GridLineColor is not empty, it is used instead of the given color.
	private void DrawVGridLine(Graphics g, Color color, int width, DashStyle dashStyle, int x, int y1, int y2)
	{
		if (g == null)
			throw new ArgumentNullException("g");
		if (width <= 0)
		{
			return;
		}
		// Get the color used to draw the grid lines
		if (!gridLineColor.IsEmpty)
		{
			color = gridLineColor;
		}
		using (Pen tmpPen = new Pen(color, width))
		{
			tmpPen.DashStyle = dashStyle;
			// The pen is centred on the line. For example, width 3 at x=10 strokes around 11.5 and
			// covers 10 to 12. Using y2 + 1 - Epsilon makes the end row inclusive.
			DrawLineRTL(g, tmpPen, x + width / 2f, y1, x + width / 2f, y2 + 1 - float.Epsilon);
		}
	}

	private void DrawVGridLine(Graphics g, iGPenStyle style, int x, int y1, int y2)
	{
		if (style == null)
			throw new ArgumentNullException("style");
		DrawVGridLine(g, style.Color, style.Width, style.DashStyle, x, y1, y2);
	}

	private void DrawHGridLine(Graphics g, Color color, int width, DashStyle dashStyle, int x1, int x2, int y)
	{
		if (g == null)
			throw new ArgumentNullException("g");
		if (width <= 0)
		{
			return;
		}
		// Get the color used to draw the grid lines
		if (!gridLineColor.IsEmpty)
		{
			color = gridLineColor;
		}
		using (Pen tmpPen = new Pen(color, width))
		{
			tmpPen.DashStyle = dashStyle;
			// Same inclusive-end rule as the vertical line, along x.
			DrawLineRTL(g, tmpPen, x1, y + width / 2f, x2 + 1 - float.Epsilon, y + width / 2f);
		}
	}

	private void DrawHGridLine(Graphics g, iGPenStyle style, int x1, int x2, int y)
	{
		if (style == null)
			throw new ArgumentNullException("style");
		DrawHGridLine(g, style.Color, style.Width, style.DashStyle, x1, x2, y);
	}

	private bool ShouldSerializeGridLineColor()
	{
		return gridLineColor != GRID_LINE_COLOR_DEFAULT;
	}

	private void ResetGridLineColor()
	{
		gridLineColor = GRID_LINE_COLOR_DEFAULT;
	}

	// Moves to the next column page if there is one and returns True.
	// Otherwise goes back to the first column page and returns False.
	private bool NextColPage()
	{
		// With no column pages there is nothing to move to.
		if (colCountPerPage.Length == 0)
		{
			return false;
		}
		if (currentColPageIndex == colCountPerPage.Length - 1)
		{
			// Wrapping back to the first page lets the next band of rows start at the left.
			currentColPageIndex = 0;
			return false;
		}
		currentColPageIndex++;
		return true;
	}
	
	// This method must be called before the very first use of colCountPerPage array.
	private void ResetColCountPerPageArray()
	{
		colCountPerPageSet = false;
	}
	
	// Calculates the column count for each column page.
	// The widths of the columns are accumulated until the available width is exceeded.
	// The column which does not fit goes to the next page unless it is the only visible
	// column on the page.
	private void SetupColCountPerPageArray(Rectangle gridAreaBounds)
	{
		// Computed once per layout pass. ResetColCountPerPageArray clears the flag.
		if ((colCountPerPageSet ))
		{
			// The array of page column count is allready set
			return;
		}
		ArrayList pageColCountArray = new ArrayList();
		if ((gridAreaBounds.Width > 0))
		{
			// The first column page also loses the level area.
			int availableWidth = gridAreaBounds.Width - currentGrid.GroupObject.Count * currentGrid.LevelIndent - GetRowHeaderWidth();
			int lastPageColOrder = -1;
			bool pageHasVisibleCol = false;
			for (int j = 0; j <= currentGrid.Cols.Count - 1; j++)
			{
				iGCol col = currentGrid.Cols.FromOrder(j);
				bool colIsVisibleTo = IsColVisible(col);
				if (colIsVisibleTo)
				{
					availableWidth -= GetColWidth(col);
				}
				// A page closes when the width is used up or at the last column. Hidden columns
				// are counted in the page but take no width.
				if (availableWidth <= 0 | j == currentGrid.Cols.Count - 1)
				{
					// The overflowing column moves to the next page unless the page has no other
					// printable column. For example, with 500 available and widths of 300 and 300,
					// page one gets 1 column.
					if (pageHasVisibleCol && availableWidth <= 0)
					{
						j--;
					}
					pageColCountArray.Add(j - lastPageColOrder);
					// Later pages have no level area, so only the row header is subtracted.
					availableWidth = gridAreaBounds.Width - GetRowHeaderWidth();
					lastPageColOrder = j;
					pageHasVisibleCol = false;
				}
				else if (colIsVisibleTo)
				{
					pageHasVisibleCol = true;
				}
			}
		}
		colCountPerPage = new int[pageColCountArray.Count];
		pageColCountArray.CopyTo(colCountPerPage);
		colCountPerPageSet = true;
		if (colCountPerPage.Length == 0)
		{
			// No cols visible to print
			currentColPageIndex = -1;
			return;
		}
		// Initialize the current column selection
		currentColPageIndex = 0;
	}
	
	// Gets the order of the first and the last column printed on the current column page.
	private void GetStartEndPageColOrders(out int startColOrder, out int endColOrder)
	{
		startColOrder = 0;
		endColOrder = -1;
		// Start order is the sum of the column counts of the earlier pages.
		for (int i = 0; i <= currentColPageIndex - 1; i++)
		{
			startColOrder += colCountPerPage[i];
		}
		if ((currentColPageIndex >= 0))
		{
			endColOrder = startColOrder + colCountPerPage[currentColPageIndex] - 1;
		}
	}
	
	// Calculates the width of the visible columns of the current column page including the level area.
	private int GetColPageWidth()
	{
	    int startColOrder;
	    int endColOrder;
		GetStartEndPageColOrders(out startColOrder, out endColOrder);
		// Always includes the level area, even for column pages after the first.
		int pageWidth = currentGrid.GroupObject.Count * currentGrid.LevelIndent;
		for (int i = startColOrder; i <= endColOrder; i++) {
			iGCol col = currentGrid.Cols.FromOrder(i);
			if ((IsColVisible(col))) {
				pageWidth += GetColWidth(col);
			}
		}
		return pageWidth;
	}
	#region Other
	public iGPrintManager()
	{
		// default settings
		printOrder = iGPrintOrder.RightDown;
		currentPrintPage = -1;
		// The 20-unit indents separate the header bands from the grid below and the footer bands
		// from the content above.
		pageHeader = new iGPageBand(new iGIndent(0, 0, 0, 20));
		pageFooter = new iGPageBand(new iGIndent(0, 20, 0, 0));
		documentHeader = new iGPageBand(new iGIndent(0, 0, 0, 20));
		documentFooter = new iGPageBand(new iGIndent(0, 20, 0, 0));
		
		outlineColor = OUTLINE_COLOR_DEFAULT;
		colWidthScale = 1;
		treeLineColor = TREE_LINE_COLOR_DEFAULT;
		rowLevelBackColorArray = new ArrayList();
		rowLevelTypeArray = new ArrayList();
		lastRowIndex = -1;
		printGroupBox = iGPrintGroupBox.Never;
		gridLineColor = GRID_LINE_COLOR_DEFAULT;
	}

	static iGPrintManager()
	{
		// Create the default font for the page band sections
		FONT_SECTION_DEFAULT = Control.DefaultFont;
	}
	#endregion
}
}
