/*
 * Parses every file under a folder beside the executable on a worker thread and shows the running
 * counts in a borderless, draggable window. OnShown checks the folder and starts StartAnalyizing,
 * which gathers files through the recursive CollectFiles. After each file it updates
 * progressValues and statusText and asks the UI thread to repaint through Invoke, and OnPaint
 * reads those shared fields to draw a loading animation, a status line and three bars. After the
 * files, the formulas held by ZenraNixFormulasOperation.Instance are parsed too. Two text reports
 * and shortcuts to failing files are then written into freshly recreated folders.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using TickerChartInd.FormulaCreator;
using TickerChartLive.Services.IndicatorBuilder;
using TickerChartLive.Views.Controls.IndicatorBuilder;
using ObtaRia;

namespace av
{
	/// <summary>
	/// With no border, the form supplies its own chrome: OnPaint draws the background, frame and
	/// close image, and the mouse handlers provide dragging and closing.
	/// </summary>
	internal class nl : Form
	{
		private LoadingAnimationControl loadingAnimation;
		private Rectangle closeButtonRect;
		private int totalFilesCount;
		/// <summary>
		/// Fractions of totalFilesCount read by OnPaint: index 0 is files processed, 1 is files
		/// parsed without errors, 2 is files with errors. Each bar's width and its label number
		/// both come from its entry.
		/// </summary>
		private double[] progressValues;
		private string statusText;
		private string formulasFolder;
		private int failedFilesCount;
		private int succeededFilesCount;
		private FileInfo[] formulaFiles;
		/// <summary>
		/// Client point where the button went down; OnMouseMove moves the form by the pointer's
		/// drift from it, and Point.Empty marks no press.
		/// </summary>
		private Point mouseDownLocation;
		public nl()
		{
			bw.ajz.adtl();
			this.loadingAnimation = new LoadingAnimationControl();
			this.progressValues = new double[3];
			this.statusText = bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 140474691);
			this.formulasFolder = bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 17808498);
			this.mouseDownLocation = Point.Empty;
			// Together these styles send all painting through OnPaint into an off-screen buffer,
			// so the repaint forced after each file does not flicker.
			base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			base.SetStyle(ControlStyles.DoubleBuffer, true);
			base.SetStyle(ControlStyles.UserPaint, true);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Width = 400;
			base.Height = 600;
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics graphics = e.Graphics;
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			using (SolidBrush solidBrush = new SolidBrush(Main.CurrentTheme.ListBox_BackColor))
			{
				graphics.FillRectangle(solidBrush, new Rectangle(0, 0, base.Width, base.Height));
			}
			using (Pen pen = new Pen(Main.CurrentTheme.BorderColor))
			{
				graphics.DrawRectangle(pen, new Rectangle(0, 0, base.Width - 1, base.Height - 1));
			}
			// The top 40% holds the animation and status, the rest the three bars. At the
			// constructor's 400x600 size the top is 398 by 240, and the lower area starts at y 241
			// with height 360.
			Rectangle rectangle = new Rectangle(1, 1, base.Width - 2, (int)(base.Height * 0.4f));
			Rectangle rectangle2 = new Rectangle(1, rectangle.Bottom, rectangle.Width, base.Height - rectangle.Height);
			// The animation square's side is half the smaller dimension of the top area, here
			// min(199, 120) = 120, centred in that area.
			int animationSide = Math.Min(rectangle.Width / 2, rectangle.Height / 2);
			this.loadingAnimation.ClientRect = new RectangleF(rectangle.X + rectangle.Width / 2 - animationSide / 2, rectangle.Y + rectangle.Height / 2 - animationSide / 2, animationSide, animationSide);
			this.loadingAnimation.Draw(graphics);
			StringFormat stringFormat = new StringFormat(StringFormatFlags.MeasureTrailingSpaces);
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.Alignment = StringAlignment.Center;
			using (SolidBrush solidBrush2 = new SolidBrush(Main.CurrentTheme.TextForeColor))
			{
				// The status text sits in the bottom 30 pixels of the top area, just above the
				// divider drawn next.
				graphics.DrawString(this.statusText, Main.CurrentTheme.NormalFont.NonResizableFont, solidBrush2, new Rectangle(rectangle.X, rectangle.Y + rectangle.Height - 30, rectangle.Width, 30), stringFormat);
			}
			using (Pen pen2 = new Pen(Main.CurrentTheme.BorderColor))
			{
				graphics.DrawLine(pen2, rectangle.X, rectangle.Y + rectangle.Height, rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height);
			}
			Rectangle[] bands = new Rectangle[3];
			// Each band is a truncated third of the lower area: (int)(360 * 0.33f) = 118, so the
			// three bands cover 354 of the 360 pixels.
			bands[0] = new Rectangle(rectangle2.X, rectangle2.Y, rectangle2.Width, (int)(rectangle2.Height * 0.33f));
			bands[1] = new Rectangle(rectangle2.X, bands[0].Y + bands[0].Height, rectangle2.Width, (int)(rectangle2.Height * 0.33f));
			bands[2] = new Rectangle(rectangle2.X, bands[1].Y + bands[1].Height, rectangle2.Width, (int)(rectangle2.Height * 0.33f));
			string[] labels = new string[3];
			// Each label's number is its fraction times the total, floored, so the count shown is
			// rebuilt from progressValues rather than read from the counters.
			labels[0] = bv.ajj.tE1kD1vbB(unchecked(-(-169260964)) ^ 169325234) + Math.Floor(this.progressValues[0] * (double)this.totalFilesCount);
			labels[1] = bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2102871214) + Math.Floor(this.progressValues[1] * (double)this.totalFilesCount);
			labels[2] = bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -972549722) + Math.Floor(this.progressValues[2] * (double)this.totalFilesCount);
			// Colour order matches progressValues: processed, succeeded, failed.
			Color[] barColors = new Color[]
			{
				Main.CurrentTheme.Gray_Color,
				Main.CurrentTheme.ChartDrawings_IndicatorMapper_Green,
				Main.CurrentTheme.ChartDrawings_IndicatorMapper_Red
			};
			for (int i = 0; i < 3; i++)
			{
				Rectangle rectangle3 = bands[i];
				Rectangle rect = new Rectangle(rectangle3.X + 5, rectangle3.Y + 5, rectangle3.Width - 10, 20);
				using (SolidBrush solidBrush3 = new SolidBrush(Main.CurrentTheme.TextForeColor))
				{
					graphics.DrawString(labels[i], Main.CurrentTheme.SmallFont.NonResizableFont, solidBrush3, rect);
				}
				// The bar spans the label row's width less 5, scaled by its fraction. With a
				// 398-pixel band the row is 388 wide, so a fraction of 0.5 gives (int)(383 * 0.5)
				// = 191 pixels.
				Rectangle rect2 = new Rectangle(rect.X + 5, rect.Bottom + 10, (int)((rect.Width - 5) * this.progressValues[i]), 40);
				using (SolidBrush solidBrush4 = new SolidBrush(barColors[i]))
				{
					using (GraphicsPath graphicsPath = Common.DrawingUtils.RoundedRectangle(rect2, 4, 0))
					{
						graphics.FillPath(solidBrush4, graphicsPath);
					}
				}
			}
			Image chart_Mini_Toolbar_Close_Image = Main.CurrentTheme.Chart_Mini_Toolbar_Close_Image;
			// The close rectangle is recomputed on each paint, 5 pixels in from the top and right
			// edges; OnMouseUp tests against the last painted value, which is empty before the
			// first paint.
			this.closeButtonRect = new Rectangle(base.Width - chart_Mini_Toolbar_Close_Image.Width - 5, 5, chart_Mini_Toolbar_Close_Image.Width, chart_Mini_Toolbar_Close_Image.Height);
			graphics.DrawImageUnscaledAndClipped(chart_Mini_Toolbar_Close_Image, this.closeButtonRect);
		}
		/// <summary>
		/// Returns the folder's own files first, then each subfolder's files depth-first, in the
		/// order GetFiles and GetDirectories yield them. Errors from these calls propagate to the
		/// caller.
		/// </summary>
		private FileInfo[] CollectFiles(string dir)
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(dir);
			List<FileInfo> list = new List<FileInfo>();
			list.AddRange(directoryInfo.GetFiles());
			DirectoryInfo[] directories = directoryInfo.GetDirectories();
			for (int i = 0; i < directories.Length; i++)
			{
				DirectoryInfo directoryInfo2 = directories[i];
				list.AddRange(this.CollectFiles(directoryInfo2.FullName));
			}
			return list.ToArray();
		}
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// The check uses the startup folder, and CollectFiles is later given the same full
			// path.
			if (!Directory.Exists(Application.StartupPath + Path.DirectorySeparatorChar + this.formulasFolder))
			{
				// When the folder is missing, a message is shown and no worker starts, so the
				// window stays open with empty bars.
				MessageBox.Show(bv.ajj.tE1kD1vbB(769030715 ^ 769097657));
				return;
			}
			// The thread is created with default settings, so it is a foreground thread; it
			// reaches the form only through Invoke and the shared fields.
			new Thread(new ThreadStart(this.StartAnalyizing)).Start();
		}
		private void StartAnalyizing()
		{
			string reportsFolder = bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 17717632);
			string shortcutsFolder = reportsFolder + bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 326116807);
			// Both folders are deleted recursively and recreated, so reports and shortcuts from an
			// earlier run never remain; the shortcut folder's path is reportsFolder with text
			// appended.
			if (Directory.Exists(reportsFolder))
			{
				Directory.Delete(reportsFolder, true);
			}
			if (Directory.Exists(shortcutsFolder))
			{
				Directory.Delete(shortcutsFolder, true);
			}
			Directory.CreateDirectory(reportsFolder);
			Directory.CreateDirectory(shortcutsFolder);
			this.statusText = bv.ajj.tE1kD1vbB(~1006863667 ^ -1006796998);
			this.formulaFiles = this.CollectFiles(Application.StartupPath + Path.DirectorySeparatorChar + this.formulasFolder);
			Thread.Sleep(2000);
			// totalFilesCount is only set here, after the files are collected and the two-second
			// wait; until then the labels multiply by zero.
			this.totalFilesCount = this.formulaFiles.Length;
			this.statusText = bv.ajj.tE1kD1vbB(1367462090 ^ 1367398108);
			// Only failing files and formulas are kept, each paired with its ParserResult, to
			// drive the reports later.
			Dictionary<FileInfo, ParserResult> failedFiles = new Dictionary<FileInfo, ParserResult>();
			Dictionary<ZenraNixFormula, ParserResult> failedFormulas = new Dictionary<ZenraNixFormula, ParserResult>();
			for (int i = 0; i < this.formulaFiles.Length; i++)
			{
				string zenranixCode = File.ReadAllText(this.formulaFiles[i].FullName);
				SyntaxManager syntaxManager = new SyntaxManager();
				try
				{
					// If parsing throws, the file counts as neither succeeded nor failed and gets
					// no report entry, so succeeded plus failed can be less than the total.
					syntaxManager.ParseZenraNixCode(zenranixCode);
					if (syntaxManager.Result.HasErrors)
					{
						failedFiles.Add(this.formulaFiles[i], syntaxManager.Result);
						this.failedFilesCount++;
					}
					else
					{
						this.succeededFilesCount++;
					}
				}
				catch (Exception)
				{
				}
				// Bar 0 uses the zero-based index i: after the fourth of 10 files it reads 3 / 10
				// = 0.3, while the other two bars use the counters as they stand.
				this.progressValues[0] = i / (double)this.totalFilesCount;
				this.progressValues[1] = this.succeededFilesCount / (double)this.totalFilesCount;
				this.progressValues[2] = this.failedFilesCount / (double)this.totalFilesCount;
				// The animation's progress mirrors bar 0.
				this.loadingAnimation.Progress = (float)this.progressValues[0];
				// Invoke blocks this worker until the repaint ends. If the window is closed
				// mid-run, Invoke throws and the worker stops.
				try
				{
					base.Invoke(new MethodInvoker(this.Refresh));
				}
				catch (InvalidOperationException)
				{
					return;
				}
			}
			// Loaded formulas are parsed the same way but change no counter or bar; each one still
			// triggers a blocking repaint.
			foreach (ZenraNixFormula key in ZenraNixFormulasOperation.Instance.Formulas)
			{
				SyntaxManager syntaxManager2 = new SyntaxManager();
				try
				{
					syntaxManager2.ParseZenraNixCode(key.MetaCode);
					if (syntaxManager2.Result.HasErrors)
					{
						failedFormulas.Add(key, syntaxManager2.Result);
					}
				}
				catch (Exception)
				{
				}
				try
				{
					base.Invoke(new MethodInvoker(this.RefreshOnFormulaParsed));
				}
				catch (InvalidOperationException)
				{
					return;
				}
			}
			// The final status is set before the reports are written, so the last repaint shows it
			// while the files are still being produced.
			this.statusText = bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373636787);
			try
			{
				base.Invoke(new MethodInvoker(this.RefreshOnAnalysisFinished));
			}
			catch (InvalidOperationException)
			{
				return;
			}
			// The first report has one block per failing file: full path, the file's whole text, a
			// fixed header line, one line per error giving its type and line, and a closing line.
			StreamWriter streamWriter = new StreamWriter(reportsFolder + bv.ajj.tE1kD1vbB(2102383723 ^ 2102317611));
			using (Dictionary<FileInfo, ParserResult>.KeyCollection.Enumerator enumerator2 = failedFiles.Keys.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					FileInfo failedFile = enumerator2.Current;
					// The shortcut name is the file name without extension between two fixed
					// strings, so failing files that share a name in different subfolders map to
					// the same shortcut path.
					this.MakeShortCut(shortcutsFolder + bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -200517684) + Path.GetFileNameWithoutExtension(failedFile.FullName) + bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -58887142), failedFile.FullName);
					streamWriter.WriteLine(failedFile.FullName);
					streamWriter.WriteLine();
					streamWriter.WriteLine(File.ReadAllText(failedFile.FullName));
					streamWriter.WriteLine();
					streamWriter.WriteLine(bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955416739));
					ParserError[] errors = failedFiles[failedFile].Errors.ToArray();
					for (int i = 0; i < errors.Length; i++)
					{
						ParserError parserError = errors[i];
						FormulaParsingError errorType = parserError.ErrorType;
						streamWriter.WriteLine(bv.ajj.tE1kD1vbB(-384280483 ^ -384213303) + errorType.ToString() + bv.ajj.tE1kD1vbB(unchecked(-(525581976)) ^ -525514766) + parserError.ErrorLine);
					}
					streamWriter.WriteLine(bv.ajj.tE1kD1vbB(112865589 << 1 ^ 225797314));
					streamWriter.WriteLine();
				}
			}
			streamWriter.Close();
			// The second report repeats the same block layout for formulas, using Name and
			// MetaCode in place of the path and file text. Both report files are created even when
			// nothing failed.
			streamWriter = new StreamWriter(reportsFolder + bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -8081649));
			using (Dictionary<ZenraNixFormula, ParserResult>.KeyCollection.Enumerator enumerator3 = failedFormulas.Keys.GetEnumerator())
			{
				while (enumerator3.MoveNext())
				{
					ZenraNixFormula failedFormula = enumerator3.Current;
					streamWriter.WriteLine(failedFormula.Name);
					streamWriter.WriteLine();
					streamWriter.WriteLine(failedFormula.MetaCode);
					streamWriter.WriteLine();
					streamWriter.WriteLine(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 17717822));
					ParserError[] errors = failedFormulas[failedFormula].Errors.ToArray();
					for (int i = 0; i < errors.Length; i++)
					{
						ParserError parserError2 = errors[i];
						FormulaParsingError errorType = parserError2.ErrorType;
						streamWriter.WriteLine(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 979013947) + errorType.ToString() + bv.ajj.tE1kD1vbB(592191197 ^ 592255047) + parserError2.ErrorLine);
					}
					streamWriter.WriteLine(bv.ajj.tE1kD1vbB(unchecked(-(525581976)) ^ -525514816));
					streamWriter.WriteLine();
				}
			}
			streamWriter.Close();
			// The external process runs only when something failed; its argument joins the startup
			// path, a fixed string and reportsFolder.
			if (failedFormulas.Count > 0 || failedFiles.Count > 0)
			{
				Process.Start(bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682728631), Application.StartupPath + bv.ajj.tE1kD1vbB(-1549677808 ^ -1549742730) + reportsFolder);
			}
		}
		/// <summary>
		/// Builds a COM object from a CLSID and calls a method on it with location to get a second
		/// object. It sets two properties on that object, the first to target, then invokes one
		/// more method on it. Both objects are released in finally blocks, inner before outer, even
		/// when a call throws.
		/// </summary>
		public void MakeShortCut(string location, string target)
		{
			Type typeFromCLSID = Type.GetTypeFromCLSID(new Guid(bv.ajj.tE1kD1vbB(-1547446362 ^ -1547513618)));
			object shell = Activator.CreateInstance(typeFromCLSID);
			try
			{
				object shortcut = typeFromCLSID.InvokeMember(bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996339131), BindingFlags.InvokeMethod, null, shell, new object[]
				{
					location
				});
				try
				{
					typeFromCLSID.InvokeMember(bv.ajj.tE1kD1vbB(-1753100291 ^ -1753167799), BindingFlags.SetProperty, null, shortcut, new object[]
					{
						target
					});
					typeFromCLSID.InvokeMember(bv.ajj.tE1kD1vbB(-2119370360 ^ -2119303612), BindingFlags.SetProperty, null, shortcut, new object[]
					{
						bv.ajj.tE1kD1vbB(2001257685 ^ 2001322813)
					});
					typeFromCLSID.InvokeMember(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575725864), BindingFlags.InvokeMethod, null, shortcut, null);
				}
				finally
				{
					Marshal.FinalReleaseComObject(shortcut);
				}
			}
			finally
			{
				Marshal.FinalReleaseComObject(shell);
			}
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left)
			{
				// Because the form moves under the pointer, the pointer's client position returns
				// near mouseDownLocation after each move, so the drag tracks the cursor.
				this.Location = new Point(this.Location.X + (e.X - this.mouseDownLocation.X), this.Location.Y + (e.Y - this.mouseDownLocation.Y));
			}
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			this.mouseDownLocation = e.Location;
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			this.mouseDownLocation = Point.Empty;
			// Releasing over the close image closes the form, including at the end of a drag that
			// finishes there.
			if (this.closeButtonRect.Contains(e.Location))
			{
				base.Close();
			}
		}
		/// <summary>
		/// Invoked after each formula and once at the end of the run; both wrappers do the same
		/// synchronous repaint as the per-file step.
		/// </summary>
		private void RefreshOnFormulaParsed()
		{
			this.Refresh();
		}
		private void RefreshOnAnalysisFinished()
		{
			this.Refresh();
		}
	}
}
