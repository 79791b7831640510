/*
 * Shows the user's own analyses in a paginated container and fills it through the shared
 * AnalysisService. On Load the control subscribes to the service and asks it to refresh the
 * currently selected page. The service answers through StartRefreshingMyAnalysis and
 * MyAnalysisRefreshed, and the list is passed to the UI thread before it is rendered. Changing the
 * page sends the same request again, and "see more" opens a portal address built from
 * configuration. Disposal removes both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TickerChartLive.Services.Community.Analysis;
using Common.ServerLogger;
using System.Drawing;
using Common;

namespace TickerChartLive.Views.Controls.Community.Analysis
{
	public class MyAnalysisControl : UserControl, IMyAnalysisSubscriber, IAnalysisSubscriber
	{
		public MyAnalysisControl(bool isChartCenter = false)
		{
			ClassInitializeTracker.Initalize();
			this.analysisList = new List<AnalysisInfo>();
			this.isChartCenter = isChartCenter;
			this.InitializeComponent();
			this.InitDesign();
			this.Load += this.ctrl_MyAnalysis_Load;
			this.Disposed += this.ctrl_MyAnalysis_Disposed;
		}
		private void InitDesign()
		{
			this.analysisContainer = new MyAnalysisContainerControl(this.isChartCenter);
			base.SuspendLayout();
			this.analysisContainer.Dock = DockStyle.Fill;
			// Delegate.Combine appends this handler to whatever the pagination bar's delegate
			// field already holds instead of replacing it.
			this.analysisContainer.paginationBar.PageSelectedEventHandler = (EventHandler)Delegate.Combine(this.analysisContainer.paginationBar.PageSelectedEventHandler, new EventHandler(this.PageSelectedEventHandler));
			this.analysisContainer.paginationBar.SeeMoreClickedEventHandler = (EventHandler)Delegate.Combine(this.analysisContainer.paginationBar.SeeMoreClickedEventHandler, new EventHandler(this.SeeMoreClickedEventHandler));
			base.Controls.Add(this.analysisContainer);
			base.ResumeLayout(false);
		}
		private void ctrl_MyAnalysis_Load(object sender, EventArgs e)
		{
			AnalysisService.Instance.RegisterSubscriber(this);
			AnalysisService.Instance.RegisterMyAnalysisSubscriber(this);
			this.LoadData();
		}
		private void ctrl_MyAnalysis_Disposed(object sender, EventArgs e)
		{
			AnalysisService.Instance.RemoveSubscriber(this);
			AnalysisService.Instance.RemoveMyAnalysisSubscriber(this);
		}
		public void LoadData()
		{
			// LoadData is public and is also called on every page change, so a disposed control
			// sends no further requests.
			if (base.IsDisposed)
			{
				return;
			}
			// Nothing is returned here; the page's data arrive later through the subscriber
			// callback MyAnalysisRefreshed.
			AnalysisService.Instance.RefreshMyAnalysis(this.analysisContainer.paginationBar.SelectedPage);
		}
		private void SeeMoreClickedEventHandler(object sender, EventArgs e)
		{
			try
			{
				// The configured portal link is a format string whose {0} receives "myAnalysis".
				string webUrl = string.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal, "myAnalysis");
				AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(webUrl);
			}
			catch (Exception ex)
			{
				// Errors are logged and swallowed so they do not escape the click handler.
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}
		private void PageSelectedEventHandler(object sender, EventArgs e)
		{
			this.LoadData();
		}
		public void StartRefreshingMyAnalysis()
		{
			this.analysisContainer.ClearControls();
			this.analysisContainer.ShowLoadingImage();
		}
		public void MyAnalysisRefreshed(List<AnalysisInfo> lstAnalysis)
		{
			// BeginInvoke needs a window handle, so without one the update is dropped.
			if (!base.IsHandleCreated)
			{
				return;
			}
			MyAnalysisControl.PublishDataDelegate method = new MyAnalysisControl.PublishDataDelegate(this.PublishData);
			// BeginInvoke queues PublishData on the UI thread and returns at once, so the calling
			// thread is not blocked.
			base.BeginInvoke(method, new object[]
			{
				lstAnalysis
			});
		}
		private void PublishData(List<AnalysisInfo> lstAnalysis)
		{
			try
			{
				// The handle is checked again because the control may have been destroyed between
				// queuing and running.
				if (base.IsHandleCreated)
				{
					this.analysisContainer.ShowLoadingImage();
					this.analysisList = lstAnalysis;
					this.analysisContainer.FillAnalysis(this.analysisList);
				}
			}
			finally
			{
				// The loading image is hidden in finally, so it clears even if FillAnalysis
				// throws.
				if (base.IsHandleCreated)
				{
					this.analysisContainer.HideLoadingImage();
				}
			}
		}
		public void HandleAnalysisPushRealTime(AnalysisInfo analysisInfo, bool isNew, bool isEdited, bool isDeleted)
		{
		}
		public void AnalysisStateUpdated(AnalysisInfo analysisInfo)
		{
			this.analysisContainer.UpdateAnalysisInfo(analysisInfo);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			base.AutoScaleMode = AutoScaleMode.Font;
			base.SuspendLayout();
			base.Size = new Size(200, 200);
			base.Dock = DockStyle.Fill;
			base.ResumeLayout(false);
			base.PerformLayout();
		}
		private bool isChartCenter;
		internal MyAnalysisContainerControl analysisContainer;
		private List<AnalysisInfo> analysisList;
		private global::System.ComponentModel.IContainer components;
		private delegate void PublishDataDelegate(List<AnalysisInfo> lstAnalysis);
	}
}
