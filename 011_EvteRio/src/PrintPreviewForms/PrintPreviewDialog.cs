/*
 * Shows a print preview of a PrintDocument in a form with a toolbar for printing, printer and page
 * setup, zoom steps and multi-page layouts, plus a page selector. The constructor calls the
 * page-count delegate to size the page selector and set the document's print ranges. The document
 * is not attached to the preview control right away. Each Paint that finds no document starts a
 * one-millisecond timer, and its tick attaches the document and counts the pages that are actually
 * rendered. Page setup detaches the document so that the next Paint attaches it again with the new
 * layout.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

using EvteRio.Windows.iGridLib.Printing;
using Callbacks;
using c;

namespace PrintPreviewForms
{
	#region PrintPreviewDialog

	/// <summary>
	/// The easy-to-use, improved, Print preview dialog component.
	/// </summary>
	/// <remarks>
	/// This dialog supports toolbar with print, setup, pages and zoom capabilities.
	/// </remarks>
	internal class PrintPreviewDialog : Form
	{
		private PrintPreviewControl previewControl;
		private ToolBar toolBarMain;
		private ToolBarButton buttonPrint;
		private ToolBarButton buttonZoomAuto;
		private Panel panelToolBar;
		private ToolBarButton toolBarButtonSeparator11;
		private ToolBarButton toolBarButtonSeparator3;
		private ToolBarButton buttonZoomOut;
		private ToolBarButton buttonZoomIn;
		private ImageList imageListMain;
		private ToolBarButton toolBarButtonSeparator1;
		private ToolBarButton toolBarButtonOnePage;
		private ToolBarButton toolBarButtonTwoPages;
		private ToolBarButton toolBarButtonThreePages;
		private ToolBarButton toolBarButtonFourPages;
		private ToolBarButton toolBarButtonSixPages;
		private ToolBarButton toolBarButtonSeparator7;
		private Label labelPage;
		private NumericUpDown numericUpDownPage;
		private Label labelSlash;
		private TextBox textBoxPageCount;
		private ToolBarButton toolBarButtonClose;
		private ToolBarButton toolBarButtonSeparator6;
		private ContextMenu contextMenuZoom;
		private MenuItem menuItemZoom500;
		private MenuItem menuItemZoom200;
		private MenuItem menuItemZoon150;
		private MenuItem menuItemZoom100;
		private MenuItem menuItemZoom75;
		private MenuItem menuItemZoom50;
		private MenuItem menuItemZoom25;
		private MenuItem menuItemAuto;
		private ToolBarButton buttonSetupPrinter;
		private Panel panelGrayLine;
		private Panel panel1;
		private Panel panelPageNumber;
		private ToolBarButton buttonPageSetup;
		private ToolBarButton toolBarButtonSeparator4;
		/// <summary>
		/// Owns imageListMain, so disposing it in Dispose also releases the button images.
		/// </summary>
		private IContainer components;
		/// <summary>
		/// The document being previewed and printed. It is never null after construction.
		/// </summary>
		private PrintDocument pd;
		/// <summary>
		/// Called with no arguments to get the expected page count when the dialog opens and after
		/// each accepted page setup.
		/// </summary>
		private CountGetter m_pgCount;
		/// <summary>
		/// Pages counted by fDocument_PrintPage during one preview render. It is reset to 0 each
		/// time the document is attached.
		/// </summary>
		private int pgCount;

		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.previewControl = new System.Windows.Forms.PrintPreviewControl();
			this.toolBarMain = new System.Windows.Forms.ToolBar();
			this.toolBarButtonSeparator1 = new System.Windows.Forms.ToolBarButton();
			this.buttonPrint = new System.Windows.Forms.ToolBarButton();
			this.buttonSetupPrinter = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSeparator7 = new System.Windows.Forms.ToolBarButton();
			this.buttonZoomOut = new System.Windows.Forms.ToolBarButton();
			this.buttonZoomIn = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSeparator3 = new System.Windows.Forms.ToolBarButton();
			this.buttonZoomAuto = new System.Windows.Forms.ToolBarButton();
			this.contextMenuZoom = new System.Windows.Forms.ContextMenu();
			this.menuItemAuto = new System.Windows.Forms.MenuItem();
			this.menuItemZoom500 = new System.Windows.Forms.MenuItem();
			this.menuItemZoom200 = new System.Windows.Forms.MenuItem();
			this.menuItemZoon150 = new System.Windows.Forms.MenuItem();
			this.menuItemZoom100 = new System.Windows.Forms.MenuItem();
			this.menuItemZoom75 = new System.Windows.Forms.MenuItem();
			this.menuItemZoom50 = new System.Windows.Forms.MenuItem();
			this.menuItemZoom25 = new System.Windows.Forms.MenuItem();
			this.toolBarButtonSeparator11 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonOnePage = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonTwoPages = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonThreePages = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonFourPages = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSixPages = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSeparator6 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonClose = new System.Windows.Forms.ToolBarButton();
			this.imageListMain = new System.Windows.Forms.ImageList(this.components);
			this.panelToolBar = new System.Windows.Forms.Panel();
			this.panelGrayLine = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelPageNumber = new System.Windows.Forms.Panel();
			this.textBoxPageCount = new System.Windows.Forms.TextBox();
			this.numericUpDownPage = new System.Windows.Forms.NumericUpDown();
			this.labelPage = new System.Windows.Forms.Label();
			this.labelSlash = new System.Windows.Forms.Label();
			this.buttonPageSetup = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSeparator4 = new System.Windows.Forms.ToolBarButton();
			this.panelToolBar.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panelPageNumber.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPage)).BeginInit();
			this.SuspendLayout();
			// 
			// previewControl
			// 
			this.previewControl.AutoZoom = false;
			this.previewControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.previewControl.Location = new System.Drawing.Point(0, 26);
			this.previewControl.Name = "previewControl";
			this.previewControl.Size = new System.Drawing.Size(592, 427);
			this.previewControl.TabIndex = 0;
			this.previewControl.Zoom = 0.3;
			this.previewControl.Paint += new System.Windows.Forms.PaintEventHandler(this.fPrintPreviewControl_Paint);
			// 
			// toolBarMain
			// 
			this.toolBarMain.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBarMain.AutoSize = false;
			this.toolBarMain.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							this.toolBarButtonSeparator1,
																							this.buttonPrint,
																							this.buttonSetupPrinter,
																							this.toolBarButtonSeparator4,
																							this.buttonPageSetup,
																							this.toolBarButtonSeparator7,
																							this.buttonZoomOut,
																							this.buttonZoomIn,
																							this.toolBarButtonSeparator3,
																							this.buttonZoomAuto,
																							this.toolBarButtonSeparator11,
																							this.toolBarButtonOnePage,
																							this.toolBarButtonTwoPages,
																							this.toolBarButtonThreePages,
																							this.toolBarButtonFourPages,
																							this.toolBarButtonSixPages,
																							this.toolBarButtonSeparator6,
																							this.toolBarButtonClose});
			this.toolBarMain.Divider = false;
			this.toolBarMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolBarMain.DropDownArrows = true;
			this.toolBarMain.ImageList = this.imageListMain;
			this.toolBarMain.Location = new System.Drawing.Point(0, 2);
			this.toolBarMain.Name = "toolBarMain";
			this.toolBarMain.ShowToolTips = true;
			this.toolBarMain.Size = new System.Drawing.Size(408, 24);
			this.toolBarMain.TabIndex = 0;
			this.toolBarMain.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBarMain.Wrappable = false;
			this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.fToolBar_ButtonClick);
			// 
			// toolBarButtonSeparator1
			// 
			this.toolBarButtonSeparator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// buttonPrint
			// 
			this.buttonPrint.ToolTipText = "Print";
			// 
			// buttonSetupPrinter
			// 
			this.buttonSetupPrinter.ToolTipText = "PageSetup";
			// 
			// toolBarButtonSeparator7
			// 
			this.toolBarButtonSeparator7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonZoomOut
			// 
			this.buttonZoomOut.ToolTipText = "Zoom Out";
			// 
			// toolBarButtonZoomIn
			// 
			this.buttonZoomIn.ToolTipText = "Zoom In";
			// 
			// toolBarButtonSeparator3
			// 
			this.toolBarButtonSeparator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonZoomAuto
			// 
			this.buttonZoomAuto.DropDownMenu = this.contextMenuZoom;
			this.buttonZoomAuto.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.buttonZoomAuto.ToolTipText = "Percentage";
			// 
			// contextMenuZoom
			// 
			this.contextMenuZoom.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.menuItemAuto,
																							this.menuItemZoom500,
																							this.menuItemZoom200,
																							this.menuItemZoon150,
																							this.menuItemZoom100,
																							this.menuItemZoom75,
																							this.menuItemZoom50,
																							this.menuItemZoom25});
			// 
			// menuItemZoomAuto
			// 
			this.menuItemAuto.Checked = true;
			this.menuItemAuto.Index = 0;
			this.menuItemAuto.Text = "Auto";
			this.menuItemAuto.Click += new System.EventHandler(this.fMenuItemZoom_Click);
			// 
			// menuItemZoom500
			// 
			this.menuItemZoom500.Index = 1;
			this.menuItemZoom500.Text = "500%";
			this.menuItemZoom500.Click += new System.EventHandler(this.fMenuItemZoom_Click);
			// 
			// menuItemZoom200
			// 
			this.menuItemZoom200.Index = 2;
			this.menuItemZoom200.Text = "200%";
			this.menuItemZoom200.Click += new System.EventHandler(this.fMenuItemZoom_Click);
			// 
			// menuItemZoon150
			// 
			this.menuItemZoon150.Index = 3;
			this.menuItemZoon150.Text = "150%";
			this.menuItemZoon150.Click += new System.EventHandler(this.fMenuItemZoom_Click);
			// 
			// menuItemZoom100
			// 
			this.menuItemZoom100.Index = 4;
			this.menuItemZoom100.Text = "100%";
			this.menuItemZoom100.Click += new System.EventHandler(this.fMenuItemZoom_Click);
			// 
			// menuItemZoom75
			// 
			this.menuItemZoom75.Index = 5;
			this.menuItemZoom75.Text = "75%";
			this.menuItemZoom75.Click += new System.EventHandler(this.fMenuItemZoom_Click);
			// 
			// menuItemZoom50
			// 
			this.menuItemZoom50.Index = 6;
			this.menuItemZoom50.Text = "50%";
			this.menuItemZoom50.Click += new System.EventHandler(this.fMenuItemZoom_Click);
			// 
			// menuItemZoom25
			// 
			this.menuItemZoom25.Index = 7;
			this.menuItemZoom25.Text = "25%";
			this.menuItemZoom25.Click += new System.EventHandler(this.fMenuItemZoom_Click);
			// 
			// toolBarButtonSeparator11
			// 
			this.toolBarButtonSeparator11.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonOnePage
			// 
			this.toolBarButtonOnePage.Pushed = true;
			this.toolBarButtonOnePage.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButtonOnePage.ToolTipText = "One Page";
			// 
			// toolBarButtonTwoPages
			// 
			this.toolBarButtonTwoPages.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButtonTwoPages.ToolTipText = "Two Pages";
			// 
			// toolBarButtonthreePages
			// 
			this.toolBarButtonThreePages.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButtonThreePages.ToolTipText = "Three Pages";
			// 
			// toolBarButtonFourPages
			// 
			this.toolBarButtonFourPages.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButtonFourPages.ToolTipText = "Four Pages";
			// 
			// toolBarButtonSixPages
			// 
			this.toolBarButtonSixPages.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButtonSixPages.ToolTipText = "Six Pages";
			// 
			// toolBarButtonSeparator6
			// 
			this.toolBarButtonSeparator6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonClose
			// 
			this.toolBarButtonClose.Text = "Close";
			this.toolBarButtonClose.ToolTipText = "Close Preview";
			// 
			// imageListMain
			// 
			this.imageListMain.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListMain.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListMain.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panelToolBar
			// 
			this.panelToolBar.Controls.Add(this.toolBarMain);
			this.panelToolBar.Controls.Add(this.panelGrayLine);
			this.panelToolBar.Controls.Add(this.panel1);
			this.panelToolBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelToolBar.Location = new System.Drawing.Point(0, 0);
			this.panelToolBar.Name = "panelToolBar";
			this.panelToolBar.Size = new System.Drawing.Size(592, 26);
			this.panelToolBar.TabIndex = 0;
			// 
			// panelGrayLine
			// 
			this.panelGrayLine.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelGrayLine.Location = new System.Drawing.Point(0, 0);
			this.panelGrayLine.Name = "panelGrayLine";
			this.panelGrayLine.Size = new System.Drawing.Size(408, 2);
			this.panelGrayLine.TabIndex = 2;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panelPageNumber);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Location = new System.Drawing.Point(408, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(184, 26);
			this.panel1.TabIndex = 1;
			// 
			// panelPageNumber
			// 
			this.panelPageNumber.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.panelPageNumber.Controls.Add(this.textBoxPageCount);
			this.panelPageNumber.Controls.Add(this.numericUpDownPage);
			this.panelPageNumber.Controls.Add(this.labelPage);
			this.panelPageNumber.Controls.Add(this.labelSlash);
			this.panelPageNumber.Location = new System.Drawing.Point(13, 3);
			this.panelPageNumber.Name = "panelPageNumber";
			this.panelPageNumber.Size = new System.Drawing.Size(168, 20);
			this.panelPageNumber.TabIndex = 0;
			// 
			// textBoxPageCount
			// 
			this.textBoxPageCount.Location = new System.Drawing.Point(112, 0);
			this.textBoxPageCount.Name = "textBoxPageCount";
			this.textBoxPageCount.ReadOnly = true;
			this.textBoxPageCount.Size = new System.Drawing.Size(56, 20);
			this.textBoxPageCount.TabIndex = 3;
			this.textBoxPageCount.Text = "0";
			// 
			// numericUpDownPage
			// 
			this.numericUpDownPage.Location = new System.Drawing.Point(40, 0);
			this.numericUpDownPage.Maximum = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  0});
			this.numericUpDownPage.Minimum = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  0});
			this.numericUpDownPage.Name = "numericUpDownPage";
			this.numericUpDownPage.Size = new System.Drawing.Size(51, 20);
			this.numericUpDownPage.TabIndex = 1;
			this.numericUpDownPage.Value = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			0});
			this.numericUpDownPage.ValueChanged += new System.EventHandler(this.fNumericUpDownPage_ValueChanged);
			// 
			// labelPage
			// 
			this.labelPage.Location = new System.Drawing.Point(0, 0);
			this.labelPage.Name = "labelPage";
			this.labelPage.Size = new System.Drawing.Size(51, 20);
			this.labelPage.TabIndex = 0;
			this.labelPage.Text = "Page";
			this.labelPage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelSlash
			// 
			this.labelSlash.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.labelSlash.Location = new System.Drawing.Point(96, 0);
			this.labelSlash.Name = "labelSlash";
			this.labelSlash.Size = new System.Drawing.Size(21, 20);
			this.labelSlash.TabIndex = 2;
			this.labelSlash.Text = "/";
			this.labelSlash.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonPageSetup
			// 
			this.buttonPageSetup.ToolTipText = "Cancel";
			// 
			// toolBarButtonSeparator4
			// 
			this.toolBarButtonSeparator4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// PrintPreviewDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(592, 453);
			this.Controls.Add(this.previewControl);
			this.Controls.Add(this.panelToolBar);
			this.Name = "iGPrintPreviewDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Print Preview";
			this.Load += new System.EventHandler(this.iGPrintPreviewDialog_Load);
			this.panelToolBar.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panelPageNumber.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPage)).EndInit();
			this.ResumeLayout(false);

		}
		
		#region construction / destruction

		/// <summary>
		/// Throws ArgumentNullException if either argument is null. The order matters: the fields
		/// must be set before InitializeComponent, and the controls must exist before the images
		/// and page count are applied. AutoZoom is turned on last, replacing the designer's fixed
		/// 0.3 zoom.
		/// </summary>
		public PrintPreviewDialog(PrintDocument document, CountGetter calcPageCount)
		{
		   if (document == null)
			  throw new ArgumentNullException("'document' must be specified.");

		   if (calcPageCount == null)
			  throw new ArgumentNullException("'PageCount method' must be specified.");

			this.pd = document;
			this.m_pgCount = calcPageCount;

			InitializeComponent();
			
			// Loads the icon as an embedded resource resolved against this type's namespace.
			this.Icon = new Icon(this.GetType(),
				"iGPrintPreview.ico");

			AssignImagesToButtons();

			AdjustPageNumberAndCountAndPrintRanges();

			this.previewControl.AutoZoom = true;
		}

		#region AdjustPageNumberAndCountAndPrintRanges

		private void AdjustPageNumberAndCountAndPrintRanges()
		{
			// Syncs the page selector with the page-count delegate and passes the same count to
			// iGPrintManager.SetupPrintRanges.
			int pageCount = this.m_pgCount();

			// Resets to the first page before the maximum changes, so a smaller new count cannot
			// leave a stale page selected.
			this.numericUpDownPage.Value = 1;

			// A count of 0 still keeps Maximum at 1, because Minimum is fixed at 1. The text box
			// then shows "0".
			if (pageCount > 0)
				this.numericUpDownPage.Maximum = pageCount;
			else
				this.numericUpDownPage.Maximum = 1;

			this.textBoxPageCount.Text = pageCount.ToString();

			iGPrintManager.SetupPrintRanges(this.pd, pageCount);
		}

		#endregion AdjustPageNumberAndCountAndPrintRanges

		#region MyTimer_Tick

		/// <summary>
		/// Runs once after a Paint that found no document. It attaches the document and hooks the
		/// counting handlers. When several Paints start several timers before the first tick, the
		/// later ticks find the document already set and only dispose their timer.
		/// </summary>
		private void myTimer_Tick(object sender, EventArgs e)
		{
			if (this.previewControl.Document == null)
			{
				// The user's print range is saved and forced to AllPages while the document is
				// attached. The finally block restores it even if attaching throws.
				PrintRange prin = this.pd.PrinterSettings.PrintRange;

				this.pd.PrinterSettings.PrintRange = PrintRange.AllPages;

				try
				{
					this.pgCount = 0;
					pd.PrintPage += new PrintPageEventHandler(this.fDocument_PrintPage);
					pd.EndPrint += new PrintEventHandler(this.fDocument_EndPrint);
					this.previewControl.Document = pd;
					this.previewControl.InvalidatePreview();
				}
				finally
				{
					this.pd.PrinterSettings.PrintRange = prin;
				}
				(sender as Timer).Dispose();
				// Brings the dialog back to the front after the document is attached.
				this.Activate();
			}
			else
				(sender as Timer).Dispose();
		}

		#endregion MyTimer_Tick

		#region fDocument_PrintPage

		/// <summary>
		/// Raised once per rendered page, so pgCount ends equal to the number of pages the preview
		/// produced.
		/// </summary>
		private void fDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			this.pgCount++;
		}

		#endregion fDocument_PrintPage

		#region fDocument_EndPrint

		/// <summary>
		/// Replaces the delegate's estimate with the real rendered count, for example 7 rendered
		/// pages gives a maximum of 7. Unhooking both handlers keeps later Print calls from
		/// changing the count. Removing a new delegate for the same method works because delegates
		/// compare by target and method.
		/// </summary>
		private void fDocument_EndPrint(object sender, PrintEventArgs e)
		{
			this.numericUpDownPage.Maximum = this.pgCount;
			pd.EndPrint -= new PrintEventHandler(this.fDocument_EndPrint);
			pd.PrintPage -= new PrintPageEventHandler(this.fDocument_PrintPage);
		}

		#endregion fDocument_EndPrint

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{ 
				if (this.components != null)
					this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Dispose

		#endregion construction / destruction

		#region private

		#region iGPrintPreviewDialog_Load

		/// <summary>
		/// Sizes the toolbar from the real button height. With a 22-pixel button and the 2-pixel
		/// gray line, the panel becomes 22 + 2*2 = 26 and the toolbar 22 + 2 = 24.
		/// </summary>
		private void iGPrintPreviewDialog_Load(object sender, System.EventArgs e)
		{
			this.panelToolBar.Height = this.toolBarMain.Buttons[0].Rectangle.Height
				+ 2 * this.panelGrayLine.Height;

			this.toolBarMain.Height = this.toolBarMain.Buttons[0].Rectangle.Height
				+ this.panelGrayLine.Height;

			// Right-aligns the page selector with a right margin equal to its top offset. With the
			// designer sizes, that is 184 - 168 - 3 = 13.
			this.panelPageNumber.Location = new Point(
				this.panel1.Width - this.panelPageNumber.Width - this.panelPageNumber.Top,
				this.panelPageNumber.Location.Y);

			// Mono's preview control raises no Paint event, so the document is attached from here too.
			fPrintPreviewControl_Paint(this.previewControl, null);
		}
		#endregion iGPrintPreviewDialog_Load

		#region AssignImagesToButtons

		/// <summary>
		/// Each bitmap is appended and its button takes the last index, so the images need no fixed
		/// order. Only the zoom and close icons vary with the visual style, using the "New." or
		/// "Old." resource prefix.
		/// </summary>
		private void AssignImagesToButtons()
		{
			string subFolderName;

			if (UseNewOSStyle())
				subFolderName = "New.";
			else
				subFolderName = "Old.";

			this.imageListMain.Images.Add(new Bitmap(this.GetType(), "Print.bmp"));
			this.buttonPrint.ImageIndex = this.imageListMain.Images.Count - 1;
			this.imageListMain.Images.Add(new Bitmap(this.GetType(), "Printer.bmp"));
			this.buttonSetupPrinter.ImageIndex = this.imageListMain.Images.Count - 1;
			this.imageListMain.Images.Add(new Bitmap(this.GetType(), "Setup.bmp"));
			this.buttonPageSetup.ImageIndex = this.imageListMain.Images.Count - 1;
			this.imageListMain.Images.Add(new Bitmap(this.GetType(), subFolderName + "ZoomOut.bmp"));
			this.buttonZoomOut.ImageIndex = this.imageListMain.Images.Count - 1;
			this.imageListMain.Images.Add(new Bitmap(this.GetType(), subFolderName + "Zoom.bmp"));
			this.buttonZoomAuto.ImageIndex = this.imageListMain.Images.Count - 1;
			this.imageListMain.Images.Add(new Bitmap(this.GetType(), subFolderName + "ZoomIn.bmp"));
			this.buttonZoomIn.ImageIndex = this.imageListMain.Images.Count - 1;
			this.imageListMain.Images.Add(new Bitmap(this.GetType(), "OnePage.bmp"));
			this.toolBarButtonOnePage.ImageIndex = this.imageListMain.Images.Count - 1;
			this.imageListMain.Images.Add(new Bitmap(this.GetType(), "TwoPages.bmp"));
			this.toolBarButtonTwoPages.ImageIndex = this.imageListMain.Images.Count - 1;
			this.imageListMain.Images.Add(new Bitmap(this.GetType(), "ThreePages.bmp"));
			this.toolBarButtonThreePages.ImageIndex = this.imageListMain.Images.Count - 1;
			this.imageListMain.Images.Add(new Bitmap(this.GetType(), "FourPages.bmp"));
			this.toolBarButtonFourPages.ImageIndex = this.imageListMain.Images.Count - 1;
			this.imageListMain.Images.Add(new Bitmap(this.GetType(), "SixPages.bmp"));
			this.toolBarButtonSixPages.ImageIndex = this.imageListMain.Images.Count - 1;
			this.imageListMain.Images.Add(new Bitmap(this.GetType(), subFolderName + "Close.bmp"));
			this.toolBarButtonClose.ImageIndex = this.imageListMain.Images.Count - 1;
		}
		#endregion AssignImagesToButtons
		
		#region ToolBar

		/// <summary>
		/// Matches the clicked button by reference and runs the action for it. Buttons with no
		/// branch do nothing.
		/// </summary>
		private void fToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			if (e.Button == this.buttonPrint)
			{
				// Printing forces AllPages for the duration of the synchronous Print call, then
				// restores the user's range.
				PrintRange prin = this.pd.PrinterSettings.PrintRange;

				this.pd.PrinterSettings.PrintRange = PrintRange.AllPages;

				try
				{
					this.pd.Print();
				}
				finally
				{
					this.pd.PrinterSettings.PrintRange = prin;
				}
			}
			else if (e.Button == this.buttonSetupPrinter)
			{
				// Shows the standard print dialog on the same document and prints only when it
				// returns OK. The print range is held at AllPages while the dialog is open and
				// while printing.
				PrintDialog dialog = new PrintDialog();
				dialog.Document = this.pd;
				dialog.AllowSomePages = true;

				PrintRange prin = this.pd.PrinterSettings.PrintRange;

				this.pd.PrinterSettings.PrintRange = PrintRange.AllPages;

				try
				{
					if (dialog.ShowDialog() == DialogResult.OK)
						this.pd.Print();
				}
				finally
				{
					this.pd.PrinterSettings.PrintRange = prin;
				}
			}
			else if (e.Button == this.buttonPageSetup)
			{
				DialogResult res;
				// Reopens page setup while the user confirms a layout that does not fit the
				// printable area. In the warning box, Yes accepts the layout anyway, No reopens
				// setup, and Cancel leaves without refreshing the preview.
				while (true)
				{
					res = iGPrintManager.PageSetup(this.pd);

					if (res != DialogResult.OK || iGPrintManager.GetIsDocInPrintableArea(this.pd))
						break;

					DialogResult result = MessageBox.Show(this, "Correct your page setup or the grid will be printed improperly.", "Invalid setup", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);

					if (result == DialogResult.Yes)
						break;
					else if (result == DialogResult.Cancel)		   
						return;
				}

				if (res == DialogResult.OK)
				{
					// Detaching the document makes the next Paint start the timer again, so the
					// preview is rebuilt and pages are recounted for the new layout.
					this.previewControl.Document = null;
					AdjustPageNumberAndCountAndPrintRanges();

					this.previewControl.Invalidate();
				}
			}
			else if (e.Button == this.buttonZoomOut)
				ZoomOut();
			else if (e.Button == this.buttonZoomIn)
				ZoomIn();
			else if (e.Button == this.buttonZoomAuto)
				ZoomAuto();
			else if (e.Button == this.toolBarButtonOnePage)
				ViewOnePage();
			else if (e.Button == this.toolBarButtonTwoPages)
				ViewTwoPages();
			else if (e.Button == this.toolBarButtonThreePages)
				ViewThreePages();
			else if (e.Button == this.toolBarButtonFourPages)
				ViewFourPages();
			else if (e.Button == this.toolBarButtonSixPages)
				ViewSixPages();
			else if (e.Button == this.toolBarButtonClose)
				Close();
		}
		#endregion ToolBar

		#region Numeric up/down page changed

		private void fNumericUpDownPage_ValueChanged(object sender, EventArgs e)
		{
			// StartPage is zero-based while the selector starts at 1. For example, page 3 gives
			// StartPage 2.
			this.previewControl.StartPage = (int)this.numericUpDownPage.Value - 1;
		}

		#endregion Numeric up/down page changed

		#region fPrintPreviewControl_Paint

		/// <summary>
		/// Only schedules attachment through a timer, so the document is assigned after this paint
		/// handler has returned rather than during it.
		/// </summary>
		private void fPrintPreviewControl_Paint(object sender, PaintEventArgs e)
		{
			if (this.previewControl.Document == null)
			{
				Timer myTimer = new Timer();
				myTimer.Interval = 1;
				myTimer.Tick += new EventHandler(this.myTimer_Tick);
				myTimer.Start();
			}
		}

		#endregion fPrintPreviewControl_Paint

		#region UseNewOSStyle
		/// <summary>
		/// Determines if the underlying version of Windows uses the new visual UI style.
		/// </summary>
		bool UseNewOSStyle()
		{
			// The new OS style is enabled when:
			// The comctl32.dll version is 6.x and above AND
			// The app uses XP visual styles
			IntPtr hModule = NativeThemeMethods.LoadLibrary("COMCTL32.DLL");
			// Any step that fails, such as a missing library, a missing entry point or a nonzero
			// result, falls through to false.
			if (hModule != IntPtr.Zero)
			{
				IntPtr procAddress = NativeThemeMethods.GetProcAddress(hModule, "DllGetVersion");
				if (procAddress != IntPtr.Zero)
				{
					hModule = NativeThemeMethods.LoadLibrary("UXTHEME.DLL");
					if (hModule != IntPtr.Zero)
					{
						NativeThemeMethods.NativeDllVersionInfo pdvi = new NativeThemeMethods.NativeDllVersionInfo();
						// cbSize must hold the structure size before DllGetVersion is called.
						pdvi.cbSize = Marshal.SizeOf(typeof(NativeThemeMethods.NativeDllVersionInfo));
						if (NativeThemeMethods.DllGetVersion(ref pdvi) == 0)
						{
							// Returns true only when the major version is at least 6 and themes
							// are both active and applied to this application.
							return (pdvi.dwMajorVersion >= 6 && NativeThemeMethods.IsThemeActive() && NativeThemeMethods.IsAppThemed());
						}
					}
				}	
			}
			return false;
		}
		#endregion UseNewOSStyle
		
		#region MenuItem

		/// <summary>
		/// Shared by all eight zoom menu items. It makes the clicked item the only checked one and
		/// then applies its zoom.
		/// </summary>
		private void fMenuItemZoom_Click(object sender, EventArgs e)
		{
			UnckeckAllZoomMenuItems();
			(sender as MenuItem).Checked = true;

			AdjustZoomBySelectedMenuItem();

			AdjustZoomInOutButtons();
		}

		#endregion

		#region Zoom

		private void ZoomAuto()
		{
			UnckeckAllZoomMenuItems();
			this.menuItemAuto.Checked = true;

			AdjustZoomBySelectedMenuItem();

			AdjustZoomInOutButtons();
		}

		/// <summary>
		/// The items run from Auto (index 0) through 500% (1) down to 25% (7), so zooming out moves
		/// to the next index. From Auto it jumps to 100%. For example, 100% (index 4) becomes 75%
		/// (index 5). At 25% nothing changes.
		/// </summary>
		private void ZoomOut()
		{
			if (this.menuItemAuto.Checked)
			{
				UnckeckAllZoomMenuItems();
				this.menuItemZoom100.Checked = true;
			}
			else
			{
				int index = GetCheckedZoomMenuItemIndex();

				// With no item checked there is no current step, so the zoom is left unchanged.
				if (index < 0)
					return;

				if (index < this.contextMenuZoom.MenuItems.Count - 1)
				{
					UnckeckAllZoomMenuItems();

					this.contextMenuZoom.MenuItems[index + 1].Checked = true;
				}
			}

			AdjustZoomBySelectedMenuItem();

			AdjustZoomInOutButtons();
		}

		private void ZoomIn()
		{
			if (this.menuItemAuto.Checked)
			{
				UnckeckAllZoomMenuItems();
				this.menuItemZoom100.Checked = true;
			}
			else
			{
				int index = GetCheckedZoomMenuItemIndex();

				if (index < 0)
					return;

				// Stops at 500% (index 1), so zooming in never returns to Auto. For example, 150%
				// (index 3) becomes 200% (index 2).
				if (index > 1)
				{
					UnckeckAllZoomMenuItems();
					
					this.contextMenuZoom.MenuItems[index - 1].Checked = true;
				}
			}

			AdjustZoomBySelectedMenuItem();

			AdjustZoomInOutButtons();
		}

		/// <summary>
		/// Returns the menu index of the first checked item, or -1 if none is checked.
		/// </summary>
		int GetCheckedZoomMenuItemIndex()
		{
			foreach (MenuItem menuItem in this.contextMenuZoom.MenuItems)
				if (menuItem.Checked)
					return menuItem.Index;

			return -1;
		}

		void UnckeckAllZoomMenuItems()
		{
			foreach (MenuItem menuItem in this.contextMenuZoom.MenuItems)
				menuItem.Checked = false;
		}

		/// <summary>
		/// Maps the checked item to a zoom factor. Assigning Zoom on PrintPreviewControl also turns
		/// AutoZoom off, so only Auto needs the AutoZoom flag.
		/// </summary>
		void AdjustZoomBySelectedMenuItem()
		{
			if (this.menuItemAuto.Checked)
				this.previewControl.AutoZoom = true;
			else if (this.menuItemZoom500.Checked)
				this.previewControl.Zoom = 5.0;
			else if (this.menuItemZoom200.Checked)
				this.previewControl.Zoom = 2.0;
			else if (this.menuItemZoon150.Checked)
				this.previewControl.Zoom = 1.5;
			else if (this.menuItemZoom100.Checked)
				this.previewControl.Zoom = 1.0;
			else if (this.menuItemZoom75.Checked)
				this.previewControl.Zoom = 0.75;
			else if (this.menuItemZoom50.Checked)
				this.previewControl.Zoom = 0.50;
			else if (this.menuItemZoom25.Checked)
				this.previewControl.Zoom = 0.25;
		}

		void AdjustZoomInOutButtons()
		{
		}
		#endregion Zoom

		#region Pages
		/// <summary>
		/// The View methods set all five toggles, so exactly one stays pushed even if the click had
		/// just toggled it off.
		/// </summary>
		private void ViewOnePage()
		{
			this.toolBarButtonOnePage.Pushed = true;
			this.toolBarButtonTwoPages.Pushed = false;
			this.toolBarButtonThreePages.Pushed = false;
			this.toolBarButtonFourPages.Pushed = false;
			this.toolBarButtonSixPages.Pushed = false;

			AdjustViewByUI();
		}

		private void ViewTwoPages()
		{
			this.toolBarButtonOnePage.Pushed = false;
			this.toolBarButtonTwoPages.Pushed = true;
			this.toolBarButtonThreePages.Pushed = false;
			this.toolBarButtonFourPages.Pushed = false;
			this.toolBarButtonSixPages.Pushed = false;

			AdjustViewByUI();
		}

		private void ViewThreePages()
		{
			this.toolBarButtonOnePage.Pushed = false;
			this.toolBarButtonTwoPages.Pushed = false;
			this.toolBarButtonThreePages.Pushed = true;
			this.toolBarButtonFourPages.Pushed = false;
			this.toolBarButtonSixPages.Pushed = false;

			AdjustViewByUI();
		}

		private void ViewFourPages()
		{
			this.toolBarButtonOnePage.Pushed = false;
			this.toolBarButtonTwoPages.Pushed = false;
			this.toolBarButtonThreePages.Pushed = false;
			this.toolBarButtonFourPages.Pushed = true;
			this.toolBarButtonSixPages.Pushed = false;

			AdjustViewByUI();
		}

		private void ViewSixPages()
		{
			this.toolBarButtonOnePage.Pushed = false;
			this.toolBarButtonTwoPages.Pushed = false;
			this.toolBarButtonThreePages.Pushed = false;
			this.toolBarButtonFourPages.Pushed = false;
			this.toolBarButtonSixPages.Pushed = true;

			AdjustViewByUI();
		}

		/// <summary>
		/// Maps the pushed toggle to a grid: one page is 1x1, two pages 1x2, three pages 1x3, four
		/// pages 2x2 and six pages 2x3 (rows by columns).
		/// </summary>
		private void AdjustViewByUI()
		{
			if (this.toolBarButtonOnePage.Pushed)
			{
				this.previewControl.Rows = 1;
				this.previewControl.Columns = 1;		
			}
			else if (this.toolBarButtonTwoPages.Pushed)
			{
				this.previewControl.Rows = 1;
				this.previewControl.Columns = 2;
			}
			else if (this.toolBarButtonThreePages.Pushed)
			{
				this.previewControl.Rows = 1;
				this.previewControl.Columns = 3;
			}
			else if (this.toolBarButtonFourPages.Pushed)
			{
				this.previewControl.Rows = 2;
				this.previewControl.Columns = 2;
			}
			else if (this.toolBarButtonSixPages.Pushed)
			{
				this.previewControl.Rows = 2;
				this.previewControl.Columns = 3;
			}

		}
		#endregion Pages

		#endregion private
	}

	#endregion PrintPreviewDialog   
}
