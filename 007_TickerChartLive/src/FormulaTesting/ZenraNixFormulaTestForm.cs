/*
 * Runs a batch check of formula source files through the custom indicator strategy pipeline and
 * shows its progress in a borderless, draggable window. The constructor reads every file under a
 * fixed folder tree, wraps each file's text as a ZenraNixFormula and adds it to the supplied
 * collection. When the form is first shown, a new thread passes each formula through Prepare and
 * then Validate, files the outcome under a ValidationResult, updates the total, success and fail
 * counters and asks the UI thread to repaint. After the loop it writes a plain-text report to the
 * application folder and opens it in Notepad. OnPaint reads the same counters to draw the
 * animation and three proportional bars.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartInd.FormulaCreator;
using TickerChartLive.Loaders.CustomIndicatorStrategy;
using TickerChartLive.Services.CustomIndicatorStrategy;
using TickerChartLive.Views.Controls.IndicatorBuilder;
using ObtaRia;

namespace FormulaTesting
{
	internal class ZenraNixFormulaTestForm : Form
	{
		/// <summary>
		/// Set in the constructor to results.txt in the startup folder; each run replaces the
		/// previous report.
		/// </summary>
		private string resultsFilePath;

		/// <summary>
		/// Its Progress is set from the worker thread in RefreshScreen, while OnPaint sets its
		/// ClientRect before each Draw call.
		/// </summary>
		private LoadingAnimationControl loadingAnimation;

		/// <summary>
		/// Recomputed on every paint and hit-tested in OnMouseUp, so a release before the first
		/// paint tests against an empty rectangle.
		/// </summary>
		private Rectangle closeButtonBounds;

		/// <summary>
		/// Filled by the constructor with one item per file found and enumerated by the worker
		/// thread; its Count is the denominator for both progress and bar widths.
		/// </summary>
		private ZenraNixFormulaCollection formulas;

		/// <summary>
		/// One loader shared by every CustomIndicatorStrategyFormula built in
		/// ProcessZenraNixFormula.
		/// </summary>
		private CustomIndicatorStrategyLoader loader;

		/// <summary>
		/// Written only by the worker thread and read by OnPaint on the UI thread; after each loop
		/// step totalCount equals successCount plus failCount.
		/// </summary>
		private int totalCount;

		private int successCount;

		private int failCount;

		/// <summary>
		/// Client-coordinate point where a button went down; OnMouseMove uses it as the drag
		/// anchor.
		/// </summary>
		private Point mouseDownLocation;

		private StringFormat centeredStringFormat;

		/// <summary>
		/// Built on first use and then reused for the centered caption; MeasureTrailingSpaces keeps
		/// trailing spaces in measured text.
		/// </summary>
		private StringFormat CenteredStringFormat
		{
			get
			{
				if (centeredStringFormat == null)
				{
					centeredStringFormat = new StringFormat(StringFormatFlags.MeasureTrailingSpaces);
					centeredStringFormat.LineAlignment = StringAlignment.Center;
					centeredStringFormat.Alignment = StringAlignment.Center;
				}
				return centeredStringFormat;
			}
		}

		public ZenraNixFormulaTestForm(ZenraNixFormulaCollection formulas)
		{
			resultsFilePath = Application.StartupPath + "\\results.txt";
			loadingAnimation = new LoadingAnimationControl();
			mouseDownLocation = Point.Empty;
			this.formulas = formulas;
			this.loader = new CustomIndicatorStrategyLoader();
			// The form is user-painted and double-buffered with no border, so OnPaint draws the
			// whole surface, including its own close button.
			base.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint, value: true);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Width = 400;
			base.Height = 600;
			// Files come from this folder and all its subfolders; if the folder is missing,
			// GetFiles throws DirectoryNotFoundException and construction fails.
			string formulasFolder = "D:\\ZenraNixFormulas";
			FileInfo[] formulaFiles = CollectFiles(formulasFolder);
			for (int i = 0; i < formulaFiles.Length; i++)
			{
				// Each file becomes one formula named by its index (Name0, Name1, ...), with the
				// full path in Description and the whole file text as MetaCode.
				ZenraNixFormula item = new ZenraNixFormula("", "", "")
				{
					Name = "Name" + i,
					Description = "Description file: " + formulaFiles[i].FullName,
					MetaCode = File.ReadAllText(formulaFiles[i].FullName)
				};
				this.formulas.Add(item);
			}
		}

		/// <summary>
		/// Depth-first listing: a directory's own files come first, then each subdirectory's files
		/// in GetDirectories order. Example: a root holding a.txt and sub/b.txt yields [a.txt,
		/// b.txt]. Access errors propagate to the caller.
		/// </summary>
		private FileInfo[] CollectFiles(string dir)
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(dir);
			List<FileInfo> list = new List<FileInfo>();
			list.AddRange(directoryInfo.GetFiles());
			DirectoryInfo[] directories = directoryInfo.GetDirectories();
			for (int i = 0; i < directories.Length; i++)
			{
				list.AddRange(CollectFiles(directories[i].FullName));
			}
			return list.ToArray();
		}

		private void StartValidating()
		{
			// Every ValidationResult value is pre-registered. This keeps
			// resultsByValidation[result.Result].Add from throwing KeyNotFoundException. A new enum member
			// must also be added here.
			Dictionary<ValidationResult, List<FormulaTestResult>> resultsByValidation = new Dictionary<ValidationResult, List<FormulaTestResult>>();
			resultsByValidation.Add(ValidationResult.PrepareInvalid, new List<FormulaTestResult>());
			resultsByValidation.Add(ValidationResult.PrepareException, new List<FormulaTestResult>());
			resultsByValidation.Add(ValidationResult.ValidateInvalid, new List<FormulaTestResult>());
			resultsByValidation.Add(ValidationResult.UnsupportedFunction, new List<FormulaTestResult>());
			resultsByValidation.Add(ValidationResult.ValidateException, new List<FormulaTestResult>());
			resultsByValidation.Add(ValidationResult.Valid, new List<FormulaTestResult>());
			// Counters restart at zero so the bars and report describe only this run.
			totalCount = 0;
			successCount = 0;
			failCount = 0;
			foreach (ZenraNixFormula formula in this.formulas)
			{
				// Formulas are handled one at a time; the repaint after each lets the bars grow
				// while work continues.
				FormulaTestResult result = ProcessZenraNixFormula(formula);
				resultsByValidation[result.Result].Add(result);
				totalCount++;
				if (result.Result == ValidationResult.Valid)
				{
					successCount++;
				}
				else
				{
					failCount++;
				}
				RefreshScreen();
			}
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine("Statistics:");
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine($"Total formulas {totalCount}");
			stringBuilder.AppendLine($"Success {successCount}");
			stringBuilder.AppendLine($"Fail {failCount}");
			stringBuilder.AppendLine();
			// Rate is success over total times 100; e.g. 3 of 4 gives 75. With no formulas the
			// double division is 0 over 0, which prints as not-a-number.
			stringBuilder.AppendLine($"Conversion rate {successCount / (double)totalCount * 100.0}%");
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine($"Conversion Success ({resultsByValidation[ValidationResult.Valid].Count})");
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine();
			// Valid results are only counted here; their formulas are not listed.
			if (resultsByValidation[ValidationResult.Valid].Count == 0)
			{
				stringBuilder.AppendLine("### EMPTY ###");
				stringBuilder.AppendLine();
				stringBuilder.AppendLine();
				stringBuilder.AppendLine();
				stringBuilder.AppendLine();
				stringBuilder.AppendLine();
			}
			stringBuilder.AppendLine($"Could not process a Function ({resultsByValidation[ValidationResult.UnsupportedFunction].Count})");
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine();
			if (resultsByValidation[ValidationResult.UnsupportedFunction].Count == 0)
			{
				stringBuilder.AppendLine("### EMPTY ###");
			}
			else
			{
				// Prints the text from the strategy formula's FormulaInfo rather than the source
				// MetaCode.
				foreach (FormulaTestResult testResult in resultsByValidation[ValidationResult.UnsupportedFunction])
				{
					stringBuilder.AppendLine(testResult.Formula.FormulaInfo.Formula);
					stringBuilder.AppendLine();
				}
			}
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine($"Could not process an Operator ({resultsByValidation[ValidationResult.ValidateInvalid].Count})");
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine();
			if (resultsByValidation[ValidationResult.ValidateInvalid].Count == 0)
			{
				stringBuilder.AppendLine("### EMPTY ###");
			}
			else
			{
				foreach (FormulaTestResult testResult in resultsByValidation[ValidationResult.ValidateInvalid])
				{
					stringBuilder.AppendLine(testResult.Formula.FormulaInfo.Formula);
					stringBuilder.AppendLine();
				}
			}
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine($"Conversion Unknown ({resultsByValidation[ValidationResult.ValidateException].Count})");
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine();
			if (resultsByValidation[ValidationResult.ValidateException].Count == 0)
			{
				stringBuilder.AppendLine("### EMPTY ###");
			}
			else
			{
				foreach (FormulaTestResult testResult in resultsByValidation[ValidationResult.ValidateException])
				{
					stringBuilder.AppendLine(testResult.Formula.FormulaInfo.Formula);
					stringBuilder.AppendLine();
				}
			}
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine("Conversion Fail");
			stringBuilder.AppendLine();
			// Groups ValidateInvalid results by their joined error text so repeated messages
			// appear once with a frequency; e.g. three results with "X" and one with "Y" print "X
			// (3)" then "Y (1)". Message lists that differ only in order form separate groups.
			Dictionary<string, List<FormulaTestResult>> validateInvalidByError = new Dictionary<string, List<FormulaTestResult>>();
			foreach (FormulaTestResult testResult in resultsByValidation[ValidationResult.ValidateInvalid])
			{
				if (validateInvalidByError.ContainsKey(testResult.ErrorsText))
				{
					validateInvalidByError[testResult.ErrorsText].Add(testResult);
				}
				else
				{
					validateInvalidByError.Add(testResult.ErrorsText, new List<FormulaTestResult> { testResult });
				}
			}
			foreach (KeyValuePair<string, List<FormulaTestResult>> errorGroup in SortDictionaryDescending(validateInvalidByError))
			{
				stringBuilder.AppendLine($"{errorGroup.Key} ({errorGroup.Value.Count})");
				stringBuilder.AppendLine();
			}
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine("Conversion Unknown");
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine();
			// Same grouping applied to ValidateException results.
			Dictionary<string, List<FormulaTestResult>> validateExceptionByError = new Dictionary<string, List<FormulaTestResult>>();
			foreach (FormulaTestResult testResult in resultsByValidation[ValidationResult.ValidateException])
			{
				if (validateExceptionByError.ContainsKey(testResult.ErrorsText))
				{
					validateExceptionByError[testResult.ErrorsText].Add(testResult);
				}
				else
				{
					validateExceptionByError.Add(testResult.ErrorsText, new List<FormulaTestResult> { testResult });
				}
			}
			foreach (KeyValuePair<string, List<FormulaTestResult>> errorGroup in SortDictionaryDescending(validateExceptionByError))
			{
				stringBuilder.AppendLine($"{errorGroup.Key} ({errorGroup.Value.Count})");
				stringBuilder.AppendLine();
			}
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine("Conversion Fail");
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine();
			// Same grouping applied to PrepareInvalid results.
			Dictionary<string, List<FormulaTestResult>> prepareInvalidByError = new Dictionary<string, List<FormulaTestResult>>();
			foreach (FormulaTestResult testResult in resultsByValidation[ValidationResult.PrepareInvalid])
			{
				if (prepareInvalidByError.ContainsKey(testResult.ErrorsText))
				{
					prepareInvalidByError[testResult.ErrorsText].Add(testResult);
				}
				else
				{
					prepareInvalidByError.Add(testResult.ErrorsText, new List<FormulaTestResult> { testResult });
				}
			}
			foreach (KeyValuePair<string, List<FormulaTestResult>> errorGroup in SortDictionaryDescending(prepareInvalidByError))
			{
				stringBuilder.AppendLine($"{errorGroup.Key} ({errorGroup.Value.Count})");
				stringBuilder.AppendLine();
			}
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine("Converted");
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine();
			// Same grouping applied to PrepareException results.
			Dictionary<string, List<FormulaTestResult>> prepareExceptionByError = new Dictionary<string, List<FormulaTestResult>>();
			foreach (FormulaTestResult testResult in resultsByValidation[ValidationResult.PrepareException])
			{
				if (prepareExceptionByError.ContainsKey(testResult.ErrorsText))
				{
					prepareExceptionByError[testResult.ErrorsText].Add(testResult);
				}
				else
				{
					prepareExceptionByError.Add(testResult.ErrorsText, new List<FormulaTestResult> { testResult });
				}
			}
			foreach (KeyValuePair<string, List<FormulaTestResult>> errorGroup in SortDictionaryDescending(prepareExceptionByError))
			{
				stringBuilder.AppendLine($"{errorGroup.Key} ({errorGroup.Value.Count})");
				stringBuilder.AppendLine();
			}
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine($"Conversion Success ({resultsByValidation[ValidationResult.PrepareInvalid].Count})");
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine();
			// For this kind each result's raw source MetaCode is written, followed by its joined
			// error text after an arrow.
			foreach (FormulaTestResult testResult in resultsByValidation[ValidationResult.PrepareInvalid])
			{
				stringBuilder.AppendLine(testResult.ZenraNixFormula.MetaCode);
				stringBuilder.AppendLine();
				stringBuilder.AppendLine("------>" + testResult.ErrorsText);
				stringBuilder.AppendLine("------");
				stringBuilder.AppendLine();
				stringBuilder.AppendLine();
			}
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine($"Converted ({resultsByValidation[ValidationResult.PrepareException].Count})");
			stringBuilder.AppendLine("------");
			stringBuilder.AppendLine();
			// Same per-formula listing for PrepareException results.
			foreach (FormulaTestResult testResult in resultsByValidation[ValidationResult.PrepareException])
			{
				stringBuilder.AppendLine(testResult.ZenraNixFormula.MetaCode);
				stringBuilder.AppendLine();
				stringBuilder.AppendLine("------>" + testResult.ErrorsText);
				stringBuilder.AppendLine("------");
				stringBuilder.AppendLine();
				stringBuilder.AppendLine();
			}
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.AppendLine("End!");
			// Both the file write and the Notepad launch run on the worker thread after every
			// formula has been processed.
			File.WriteAllText(resultsFilePath, stringBuilder.ToString());
			Process.Start("Notepad", resultsFilePath);
		}

		/// <summary>
		/// Sorts ascending by group size and then reverses, so the largest groups come first; e.g.
		/// sizes A:1, B:4, C:2 give B, C, A. List.Sort is unstable, so groups of equal size have no
		/// guaranteed order.
		/// </summary>
		private List<KeyValuePair<string, List<FormulaTestResult>>> SortDictionaryDescending(Dictionary<string, List<FormulaTestResult>> dictionary)
		{
			List<KeyValuePair<string, List<FormulaTestResult>>> list = new List<KeyValuePair<string, List<FormulaTestResult>>>(dictionary);
			list.Sort((KeyValuePair<string, List<FormulaTestResult>> firstPair, KeyValuePair<string, List<FormulaTestResult>> nextPair) => firstPair.Value.Count.CompareTo(nextPair.Value.Count));
			list.Reverse();
			return list;
		}

		private void RefreshScreen()
		{
			// Fraction of formulas done, e.g. 25 of 100 gives 0.25.
			loadingAnimation.Progress = totalCount / (float)formulas.Count;
			try
			{
				// Invoke blocks the worker until the UI thread has repainted; the empty catches
				// absorb the errors raised once the form is closed or its handle is gone, so the
				// loop carries on without a window.
				Invoke(new MethodInvoker(Refresh));
			}
			catch (ObjectDisposedException)
			{
			}
			catch (InvalidOperationException)
			{
			}
		}

		/// <summary>
		/// Two-stage classification: Prepare, then Validate, with each stage's exception or INVALID
		/// response ending the check early with its own result kind.
		/// </summary>
		private FormulaTestResult ProcessZenraNixFormula(ZenraNixFormula zenraNixFormula)
		{
			// A fresh strategy formula per input, all sharing the one loader.
			CustomIndicatorStrategyFormula customIndicatorStrategyFormula = new CustomIndicatorStrategyFormula(loader, new TestingZenraNixFormula(zenraNixFormula));
			CustomIndicatorStrategyResponse customIndicatorStrategyResponse = null;
			try
			{
				// An exception here becomes PrepareException with its message as the only error.
				customIndicatorStrategyResponse = customIndicatorStrategyFormula.Prepare(true);
			}
			catch (Exception ex)
			{
				List<string> errors = new List<string>();
				errors.Add(ex.Message);
				return new FormulaTestResult(zenraNixFormula, customIndicatorStrategyFormula, ValidationResult.PrepareException, errors);
			}
			// An INVALID Prepare response stops before Validate; its errors come from
			// FailedConversionDetails.Errors.
			if (customIndicatorStrategyResponse.Type == CustomIndicatorStrategyResponse.Types.INVALID)
			{
				return new FormulaTestResult(zenraNixFormula, customIndicatorStrategyFormula, ValidationResult.PrepareInvalid, new List<string>(customIndicatorStrategyResponse.FailedConversionDetails.Errors));
			}
			CustomIndicatorStrategyResponse customIndicatorStrategyResponse2 = null;
			try
			{
				customIndicatorStrategyResponse2 = customIndicatorStrategyFormula.Validate();
			}
			catch (Exception ex2)
			{
				List<string> errors = new List<string>();
				errors.Add(ex2.Message);
				return new FormulaTestResult(zenraNixFormula, customIndicatorStrategyFormula, ValidationResult.ValidateException, errors);
			}
			if (customIndicatorStrategyResponse2.Type == CustomIndicatorStrategyResponse.Types.INVALID)
			{
				// Extra messages are joined with single spaces and searched for the
				// unhandled-function message constant; a match anywhere gives UnsupportedFunction,
				// otherwise ValidateInvalid, and both keep the messages.
				if (string.Join(SpecialWords.SINGLE_SPACE_STRING, customIndicatorStrategyResponse2.ExtraMessages.ToArray()).Contains(MessagesConstants.COMPILE_ERROR_CANT_HANDLE_THIS_FUNCTION_MESSAGE))
				{
					return new FormulaTestResult(zenraNixFormula, customIndicatorStrategyFormula, ValidationResult.UnsupportedFunction, new List<string>(customIndicatorStrategyResponse2.ExtraMessages));
				}
				return new FormulaTestResult(zenraNixFormula, customIndicatorStrategyFormula, ValidationResult.ValidateInvalid, new List<string>(customIndicatorStrategyResponse2.ExtraMessages));
			}
			// Null errors become an empty list in FormulaTestResult, so ErrorsText can still be
			// read for valid results.
			return new FormulaTestResult(zenraNixFormula, customIndicatorStrategyFormula, ValidationResult.Valid, null);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left)
			{
				// While the left button is held the form shifts by the pointer's offset from the
				// anchor; e.g. pressed at (10,10) and now at (15,12) moves it 5 right and 2 down.
				// The pointer moves with the form, so the client-space anchor stays valid.
				Location = new Point(Location.X + (e.X - mouseDownLocation.X), Location.Y + (e.Y - mouseDownLocation.Y));
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			mouseDownLocation = e.Location;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// The anchor is cleared, and the form closes only if the button is released inside the
			// close image.
			mouseDownLocation = Point.Empty;
			if (closeButtonBounds.Contains(e.Location))
			{
				Close();
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Validation starts after the form is first displayed, on a separate foreground
			// thread, so the UI thread stays free to paint; being foreground, the thread keeps the
			// process alive until the loop ends.
			new Thread(StartValidating).Start();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			SmoothingMode smoothingMode = graphics.SmoothingMode;
			try
			{
				base.OnPaint(e);
				graphics.SmoothingMode = SmoothingMode.AntiAlias;
				using (SolidBrush brush = new SolidBrush(ObtaRia.Main.CurrentTheme.ListBox_BackColor))
				{
					graphics.FillRectangle(brush, new Rectangle(0, 0, base.Width, base.Height));
				}
				using (Pen pen = new Pen(ObtaRia.Main.CurrentTheme.BorderColor))
				{
					graphics.DrawRectangle(pen, new Rectangle(0, 0, base.Width - 1, base.Height - 1));
				}
				// The top 40 percent holds the animation and caption, the rest the bars; at
				// 400x600 the top area is 398x240 from (1,1) and the lower one starts at y 241
				// with height 360.
				Rectangle rectangle = new Rectangle(1, 1, base.Width - 2, (int)(base.Height * 0.4f));
				Rectangle rectangle2 = new Rectangle(1, rectangle.Bottom, rectangle.Width, base.Height - rectangle.Height);
				// The animation is a centered square; with a 398x240 top area its side is min(199,
				// 120) = 120.
				int animationSide = Math.Min(rectangle.Width / 2, rectangle.Height / 2);
				loadingAnimation.ClientRect = new RectangleF(rectangle.X + rectangle.Width / 2 - animationSide / 2, rectangle.Y + rectangle.Height / 2 - animationSide / 2, animationSide, animationSide);
				loadingAnimation.Draw(graphics);
				using (SolidBrush brush2 = new SolidBrush(ObtaRia.Main.CurrentTheme.TextForeColor))
				{
					graphics.DrawString("Processing...", ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont, brush2, new Rectangle(rectangle.X, rectangle.Y + rectangle.Height - 30, rectangle.Width, 30), CenteredStringFormat);
				}
				using (Pen pen2 = new Pen(ObtaRia.Main.CurrentTheme.BorderColor))
				{
					graphics.DrawLine(pen2, rectangle.X, rectangle.Y + rectangle.Height, rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height);
				}
				Rectangle[] bands = new Rectangle[3];
				// Each band takes 33 percent of the lower area's height, e.g. 360 times 0.33
				// truncates to 118.
				bands[0] = new Rectangle(rectangle2.X, rectangle2.Y, rectangle2.Width, (int)(rectangle2.Height * 0.33f));
				bands[1] = new Rectangle(rectangle2.X, bands[0].Y + bands[0].Height, rectangle2.Width, (int)(rectangle2.Height * 0.33f));
				bands[2] = new Rectangle(rectangle2.X, bands[1].Y + bands[1].Height, rectangle2.Width, (int)(rectangle2.Height * 0.33f));
				string[] labels = new string[3]
				{
					"Total formulas: " + totalCount,
					"Success: " + successCount,
					"Fail: " + failCount
				};
				Color[] barColors = new Color[3]
				{
					ObtaRia.Main.CurrentTheme.Gray_Color,
					ObtaRia.Main.CurrentTheme.ChartDrawings_IndicatorMapper_Green,
					ObtaRia.Main.CurrentTheme.ChartDrawings_IndicatorMapper_Red
				};
				for (int bandIndex = 0; bandIndex < 3; bandIndex++)
				{
					Rectangle rectangle3 = bands[bandIndex];
					// Label box inset 5 pixels inside the band and 20 pixels tall; the bar sits 10
					// pixels below it.
					Rectangle layoutRectangle = new Rectangle(rectangle3.X + 5, rectangle3.Y + 5, rectangle3.Width - 10, 20);
					using (SolidBrush brush3 = new SolidBrush(ObtaRia.Main.CurrentTheme.TextForeColor))
					{
						graphics.DrawString(labels[bandIndex], ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont, brush3, layoutRectangle);
					}
					int count;
					switch (bandIndex)
					{
						case 0:
							count = totalCount;
							break;
						case 1:
							count = successCount;
							break;
						default:
							count = failCount;
							break;
					}
					// Bar width is (Width - 5) times count over formulas.Count; at width 400 with
					// 30 of 120 done that is 395 times 30 over 120, truncated to 98 pixels.
					using (GraphicsPath path = DrawingUtils.RoundedRectangle(new Rectangle(layoutRectangle.X + 5, layoutRectangle.Bottom + 10, (int)(((base.Width - 5) * count) / (double)formulas.Count), 40), 4, 0))
					{
						using (SolidBrush brush4 = new SolidBrush(barColors[bandIndex]))
						{
							graphics.FillPath(brush4, path);
						}
					}
				}
				Image chart_Mini_Toolbar_Close_Image = ObtaRia.Main.CurrentTheme.Chart_Mini_Toolbar_Close_Image;
				// The close image sits 5 pixels from the top-right corner, and its rectangle is
				// kept for OnMouseUp.
				closeButtonBounds = new Rectangle(base.Width - chart_Mini_Toolbar_Close_Image.Width - 5, 5, chart_Mini_Toolbar_Close_Image.Width, chart_Mini_Toolbar_Close_Image.Height);
				graphics.DrawImageUnscaledAndClipped(chart_Mini_Toolbar_Close_Image, closeButtonBounds);
			}
			catch (Exception exception)
			{
				// Painting errors are logged rather than thrown, and the finally restores the
				// caller's smoothing mode either way.
				ServerLogger.Instance.LogError(exception);
			}
			finally
			{
				graphics.SmoothingMode = smoothingMode;
			}
		}

		/// <summary>
		/// One outcome per formula: the Prepare kinds come from the first stage, the rest from
		/// Validate, and Valid only when both stages pass.
		/// </summary>
		private enum ValidationResult
		{
			PrepareInvalid = 0,
			PrepareException = 1,
			ValidateInvalid = 2,
			UnsupportedFunction = 3,
			ValidateException = 4,
			Valid = 5
		}

		/// <summary>
		/// Read-only record of one check: the source formula, its strategy wrapper, the outcome and
		/// the messages.
		/// </summary>
		private class FormulaTestResult
		{
			private ZenraNixFormula zenraNixFormula;

			private CustomIndicatorStrategyFormula formula;

			private ValidationResult result;

			private List<string> errors;

			public ZenraNixFormula ZenraNixFormula
			{
				get
				{
					return zenraNixFormula;
				}
			}

			public CustomIndicatorStrategyFormula Formula
			{
				get
				{
					return formula;
				}
			}

			public ValidationResult Result
			{
				get
				{
					return result;
				}
			}

			public string ErrorsText
			{
				get
				{
					// Messages are joined with a comma and space, e.g. ["a", "b"] gives "a, b".
					return string.Join(", ", errors.ToArray());
				}
			}

			/// <summary>
			/// The failReason argument is stored as Result even when it is Valid; a non-null list
			/// is kept by reference and null is replaced by an empty list.
			/// </summary>
			public FormulaTestResult(ZenraNixFormula zenraNixFormula, CustomIndicatorStrategyFormula customIndicatorStrategyFormula, ValidationResult failReason, List<string> errors)
			{
				this.zenraNixFormula = zenraNixFormula;
				this.formula = customIndicatorStrategyFormula;
				this.result = failReason;
				this.errors = new List<string>();
				if (errors != null)
				{
					this.errors = errors;
				}
			}
		}
	}
}
