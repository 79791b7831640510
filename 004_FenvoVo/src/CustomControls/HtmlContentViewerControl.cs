/*
 * Shows a web page inside a WinForms control, using either the legacy WebBrowser or a WebView2.
 * The choice is made once, when the control is built, from a feature authorization check and
 * whether WebView2 is installed. A loading panel fills the same area as the browser. SetHtmlURL
 * shows that panel and starts navigation, and each browser's completion handler hides it and
 * applies ZoomPercentage. For WebView2, the first SetHtmlURL only sets up the core. The URL is
 * stored so the initialization-completed handler can navigate once the core is ready, and later
 * calls navigate directly.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using Microsoft.Web.WebView2.Core;
using ObtaRia;

namespace FenvoVo.CustomControls
{
    public class HtmlContentViewerControl : UserControl
    {
        /// <summary>
        /// Percent value, with 100 set by the constructor. Changing it does not re-zoom the current
        /// page; it is read only when a load completes.
        /// </summary>
        private int _ZoomPercentage;
        public int ZoomPercentage
        {
            get { return _ZoomPercentage; }
            set
            {
                _ZoomPercentage = value;   
            }
        }

        internal System.Windows.Forms.WebBrowser WebBrowser1;
        internal Microsoft.Web.WebView2.WinForms.WebView2 WebView2;
        internal CustomLoadingPanel CustomLoadingPanel1;
        /// <summary>
        /// Last URL passed to SetHtmlURL, kept so the asynchronous WebView2 initialization handler
        /// knows where to navigate.
        /// </summary>
        private string URL;
        /// <summary>
        /// Passed together with IMMEDIATE_REFRESH as the first two arguments of ExecWB on the
        /// legacy control's ActiveX instance.
        /// </summary>
        private readonly int ZOOM_TYPE;
        private readonly int IMMEDIATE_REFRESH;
        /// <summary>
        /// Becomes true only when core initialization succeeds; while false, every SetHtmlURL call
        /// on the WebView2 path starts initialization again.
        /// </summary>
        private bool IsCoreWebView2Initialized;
        private System.ComponentModel.IContainer components;

        public HtmlContentViewerControl()
        {
            ZOOM_TYPE = 63;
            IMMEDIATE_REFRESH = 2;
            try
            {
                ZoomPercentage = 100;
                InitializeComponent();
                InitDesigner();
                BorderStyle = BorderStyle.FixedSingle;
                // Releases the WebView2 and clears the field, so any later null checks skip it.
                this.Disposed += Ctrl_HtmlContentViewer_Disposed;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void Ctrl_HtmlContentViewer_Disposed(object sender, EventArgs e)
        {
            if (WebView2 != null)
            {
                WebView2.Dispose();
                WebView2 = null;
            }
        }

        private void InitDesigner()
        {
            try
            {
                CustomLoadingPanel1 = new CustomLoadingPanel();
                this.SuspendLayout();
                // Falls back to the legacy WebBrowser when the feature is not authorized or the
                // WebView2 runtime is missing; the choice holds for the control's lifetime.
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.NewInAppBrowser) || !OsUtils.IsWebViewInstalled)
                {
                    WebBrowser1 = new System.Windows.Forms.WebBrowser
                    {
                        Dock = DockStyle.Fill,
                        Location = new System.Drawing.Point(0, 0),
                        Name = "webBrowser1",
                        Size = new System.Drawing.Size(600, 266),
                        TabIndex = 0,
                        ScriptErrorsSuppressed = true,
                        IsWebBrowserContextMenuEnabled = false
                    };
                    // Document completion is what hides the loading panel and applies zoom on the
                    // legacy path.
                    WebBrowser1.DocumentCompleted += webBrowser1_DocumentCompleted;
                    this.Controls.Add(this.WebBrowser1);
                }
                else
                {
                    Microsoft.Web.WebView2.WinForms.WebView2 Web = new Microsoft.Web.WebView2.WinForms.WebView2();
                    Web.Dock = DockStyle.Fill;
                    Web.Location = new System.Drawing.Point(0, 0);
                    Web.Name = "webView21";
                    Web.Size = new System.Drawing.Size(600, 266);
                    Web.TabIndex = 0;
                    // The first navigation happens in this handler, not in SetHtmlURL.
                    Web.CoreWebView2InitializationCompleted += WebView2_CoreWebView2InitializationCompleted;
                    Web.NavigationCompleted += WebView2_NavigationCompleted;
                    this.Controls.Add(Web);
                    WebView2 = Web;
                }
                CustomLoadingPanel1.Location = new System.Drawing.Point(0, 0);
                CustomLoadingPanel1.Dock = DockStyle.Fill;
                // Both the browser and the loading panel dock Fill over the same client area.
                this.Controls.Add(CustomLoadingPanel1);
                this.ResumeLayout(false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void ShowLoadingImage()
        {
            try
            {
                CustomLoadingPanel1.ShowLoadingImage();
                // Clears the legacy browser so the previous page is not left behind; a WebView2
                // keeps its page until the next navigation completes.
                EmptyHtmlContent();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void EmptyHtmlContent()
        {
            if (WebBrowser1 != null)
            {
                WebBrowser1.Url = null;
                WebBrowser1.DocumentText = string.Empty;
            }
        }

        private void HideLoadingImage()
        {
            try
            {
                CustomLoadingPanel1.HideLoadingImage();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it; any errors must be caught inside.
        /// </summary>
        public async void SetHtmlURL(string url)
        {
            try
            {
                // Stored before anything else so the initialization handler can read it later.
                URL = url;
                this.ShowLoadingImage();
                if (this.WebBrowser1 != null)
                {
                    // new Uri throws for relative or malformed strings, and the outer catch logs
                    // that.
                    this.WebBrowser1.Navigate(new Uri(url));
                }
                else
                {
                    try
                    {
                        if (IsCoreWebView2Initialized)
                        {
                            WebView2.CoreWebView2.Navigate(URL);
                        }
                        else
                        {
                            // Uses the temp folder as the user data folder. Once
                            // EnsureCoreWebView2Async finishes, the initialization handler
                            // navigates to URL.
                            var environment = await Microsoft.Web.WebView2.Core.CoreWebView2Environment.CreateAsync(null, Path.GetTempPath(), null);
                            await WebView2.EnsureCoreWebView2Async(environment);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void TryToSetTheZoomPercentage()
        {
            try
            {
                if (WebBrowser1 != null)
                {
                    // Late-bound COM call, so a failure shows up only at run time and is logged
                    // below.
                    dynamic objControl = WebBrowser1.ActiveXInstance;
                    objControl.ExecWB(ZOOM_TYPE, IMMEDIATE_REFRESH, ZoomPercentage, 0);
                }
                else
                {
                    // For example, 150 gives a ZoomFactor of 1.5. Dividing by 100d keeps the
                    // fraction, where integer division would give 1.
                    WebView2.ZoomFactor = ZoomPercentage / 100d;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void WebView2_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            HideLoadingImage();
            TryToSetTheZoomPercentage();
        }

        private void WebView2_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            try
            {
                if (e.IsSuccess)
                {
                    IsCoreWebView2Initialized = true;
                    // First navigation to the URL stored by SetHtmlURL.
                    WebView2.CoreWebView2.Navigate(URL);
                }
                else
                {
                    // On failed initialization the panel is still hidden, so the loading image
                    // does not stay up forever.
                    HideLoadingImage();
                    TryToSetTheZoomPercentage();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs webBrowserDocumentCompletedEventArgs)
        {
            HideLoadingImage();
            TryToSetTheZoomPercentage();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(887, 266);
            this.BackColor = System.Drawing.Color.Transparent;
        }
        #endregion
    }
}
