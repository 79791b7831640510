using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using TickerChartLive.Properties;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.ImportExport;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.ImportExport;

namespace TickerChartLive.Views.Dialogs.Filter
{
	[DesignerGenerated]
	public class ImportFilterConditionDialog : ImportFileDialog
	{
		private IContainer components;

		private CustomFilterInfo importedFilterCondition;

		protected override string InitialMessage
		{
			get
			{
				return TcTextTranslation.ArabizingFormText(Properties.Resources.Msg_ImportInitializing_2B, 14);
			}
		}

		protected override string SuccessMessage
		{
			get
			{
				return TcTextTranslation.ArabizingFormText(Properties.Resources.Msg_ImportSuccess_2B, 15);
			}
		}

		public CustomFilterInfo ImportedFilterCondition
		{
			get
			{
				return importedFilterCondition;
			}
			set
			{
				importedFilterCondition = value;
			}
		}

		public ImportFilterConditionDialog()
		{
			InitializeComponent();
			SetControlsText();
			base.Shown += ImportFilterConditionDialog_Shown;
		}

		private void SetControlsText()
		{
			base.Text = TcTextTranslation.ArabizingFormText(Properties.Resources._filters__pbd64_p + "\r\n" + Properties.Resources.Message_Menu_Filter_Import, 21);
		}

		private void HandleCustomFilterImporting()
		{
			if (FileExtension == FileExtension.Xml)
			{
				List<CustomFilterInfo> customFiltersFromXmlContent = MarketWatchFilterService.Instance.GetCustomFiltersFromXmlContent(base.FileContent, false);
				if (customFiltersFromXmlContent.Count == 0)
				{
					HandleFinishingImporting(ImportFileDialogResult.InvalidFile);
					return;
				}
				ImportedFilterCondition = customFiltersFromXmlContent[0];
				ImportedFilterCondition.ID = MarketWatchFilterService.Instance.GetNewID();
				ImportedFilterCondition.ArabicName = MarketWatchFilterService.Instance.InsureUniqueName(ImportedFilterCondition.ArabicName, ImportedFilterCondition.ID);
				ImportedFilterCondition.EnglishName = MarketWatchFilterService.Instance.InsureUniqueName(ImportedFilterCondition.EnglishName, ImportedFilterCondition.ID);
				HandleFinishingImporting(ImportFileDialogResult.Success);
			}
			else if (FileExtension == FileExtension.Json)
			{
				ImportExportHandler.ImportCustomFilter(base.FileContent, AfterImportFreeColumnsCallBack);
			}
		}

		private void AfterImportFreeColumnsCallBack(ImportFileDialogResult importResult, CustomFilterInfo customFilterInfo)
		{
			ImportedFilterCondition = customFilterInfo;
			HandleFinishingImporting(importResult);
		}

		private void ImportFilterConditionDialog_Shown(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(base.FileContent))
			{
				HandleFinishingImporting(ImportFileDialogResult.EmptyFile);
				return;
			}
			ProgressValue = 30;
			HandleCustomFilterImporting();
		}

		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			components = new Container();
			base.AutoScaleMode = AutoScaleMode.Font;
		}
	}
}
