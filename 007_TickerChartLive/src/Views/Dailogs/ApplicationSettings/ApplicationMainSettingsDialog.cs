/*
 * Runs a modal settings dialog where the user picks, in order, a language direction, a theme and a
 * font size, kept in one static settings object that every dialog instance shares. Instance
 * creates a dialog and shows it modally. When a language or theme changes, the click handler
 * stores the choice and calls Instance again, which builds a fresh dialog at the old one's
 * position. After a short delay on a pool thread, it marshals back to the UI thread to cancel and
 * hide the previous dialog. ReloadSettings copies the stored choices onto the radio buttons,
 * enables the next section and shrinks a semi-transparent overlay window over the sections not yet
 * reachable, closing it once a font is stored. Save logs the three choices and closes the dialog
 * with OK.
 */
#pragma warning disable 1591

using System.Windows.Forms;

namespace TickerChartLive.Views.Dailogs.ApplicationSettings
{
    /// <summary>
/// Ø£Ø¯Ø§Ø© ÙˆØ§Ø¬Ù‡Ø© Ø¥Ø¹Ø¯Ø§Ø¯Ø§Øª Ø£Ø³Ø§Ø³ÙŠØ©
/// </summary>
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public class ApplicationMainSettingsDialog : FenvoVo.CustomControls.CustomForm
	{
		
		// UserControl overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// The try/finally makes base.Dispose run even if disposing the component container
			// throws, so the form's own handle and child controls are still released.
			try
			{
				// Managed components are disposed only on an explicit Dispose (disposing true),
				// not from a finalizer, and only when the container exists.
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

        /// <summary>
        /// Ø§Ù„Ù…ØªØ­ÙƒÙ… Ø§Ù„Ø°ÙŠ ÙŠÙ‚ÙˆÙ… Ø¨ØªØ¬Ù…ÙŠØ¹ ÙƒØ§ÙØ© Ø§Ù„Ù…ÙƒÙˆÙ†Ø§Øª
        /// </summary>
        /// <remarks></remarks>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Static, so the stored choices and the LastInstance link outlive each dialog and are seen
		/// by every dialog built later; it stays null until the first Instance call creates it.
		/// </summary>
		private static clsApplicationMainSettings m_clsApplicationMainSettings;
		// The values that TcAppSharedMethods reads back from the settings.
		private const string ElementaryTheme = "Classic";
		/// <summary>
		/// Each theme value is written by exactly one theme click handler and matched by exact,
		/// case-sensitive string equality in ReloadSettings; the handlers also decide which
		/// application theme goes with each value, for example ContrastTheme with LightGray.
		/// </summary>
		private const string ContrastTheme = "Dark";
		private const string WhiteTheme = "Light";
		private const string BlueTheme = "Blue";
		/// <summary>
		/// Font values are written by the four font click handlers and matched the same way in
		/// ReloadSettings; a stored value outside these four matches no branch.
		/// </summary>
		private const string FontSmall = "Small";
		private const string FontNormal = "Normal";
		private const string FontLarge = "Large";
		private const string FontXLarge = "XLarge";
		/// <summary>
		/// Owner for every ShowDialog call; kept static because the click handlers reopen the
		/// dialog with Instance(null), which reuses the owner given on an earlier call.
		/// </summary>
		private static System.Windows.Forms.Form m_prntForm;
		internal FenvoVo.CustomControls.CustomHorizentalSeparator syn_horizentalLine1;
		internal FenvoVo.CustomControls.CustomHorizentalSeparator syn_horizentalLine2;
		internal System.Windows.Forms.Panel pnlPictureLayout;
		internal System.Windows.Forms.Panel pnlTheme;
		internal System.Windows.Forms.Panel pnlFontSettings;
		internal FenvoVo.CustomControls.CustomButton.CustomButton btnApplySettings;
		internal System.Windows.Forms.PictureBox picElementary;
		internal FenvoVo.CustomControls.CustomRadioButton rdoArabic;
		internal FenvoVo.CustomControls.CustomRadioButton rdoEnglish;
		internal FenvoVo.CustomControls.CustomLabel lblThemes;
		internal FenvoVo.CustomControls.CustomLabel lblRtlLtr;
		internal FenvoVo.CustomControls.CustomRadioButton rdoContrast;
		internal FenvoVo.CustomControls.CustomRadioButton rdoElementary;
		internal FenvoVo.CustomControls.CustomRadioButton rdoLightGray;
		internal FenvoVo.CustomControls.CustomRadioButton rdoLightBlue;
		internal FenvoVo.CustomControls.CustomLabel lblFont;
		internal System.Windows.Forms.PictureBox picComputationScreen;
		internal FenvoVo.CustomControls.CustomRadioButton rdoFontXLarge;
		internal FenvoVo.CustomControls.CustomRadioButton rdoFontLarge;
		internal FenvoVo.CustomControls.CustomRadioButton rdoFontNormal;
		internal FenvoVo.CustomControls.CustomRadioButton rdoFontSmall;
		internal FenvoVo.CustomControls.CustomLabel lblFontDescription;
		internal System.Windows.Forms.PictureBox picSmallSize;
		/// <summary>
		/// A separate borderless top-level window (black, half opacity), not a child control; the
		/// Load handler shows it owned by the dialog, and the Move handler keeps it pinned to the
		/// dialog's lower edge so it dims whatever sections ReloadSettings has not yet unlocked.
		/// </summary>
		internal System.Windows.Forms.Form m_frmOpacity;
		
		//Ø§Ù„Ù…ØªØ·Ù„Ø¨ ÙÙŠ Ù…ØµÙ…Ù… Ù†Ù…Ø§Ø°Ø¬ Windows Form
		//ÙŠØ¬Ø¨ Ø¹Ø¯Ù… Ø­Ø°Ù Ø£Ùˆ ØªØ¹Ø¯ÙŠÙ„ Ù‡Ø°Ø§ Ø§Ù„Ø¥Ø¬Ø±Ø§Ø¡ Ø§Ù„Ø®Ø§Øµ
		//Ù‚Ø¯ ÙŠØªÙ… ØªØ¹Ø¯ÙŠÙ„Ù‡ Ø¨Ø§Ø³ØªØ®Ø¯Ø§Ù… Ù…ØµÙ…Ù… Ù†Ù…Ø§Ø°Ø¬ Windows Form.
		//Ù„Ø§ ØªÙ‚Ù… Ø¨ØªØ¹Ø¯ÙŠÙ„Ù‡ Ø¨Ø§Ø³ØªØ®Ø¯Ø§Ù… Ù…Ø­Ø±Ø± Ø§Ù„ØªØ¹Ù„ÙŠÙ…Ø§Øª Ø§Ù„Ø¨Ø±Ù…Ø¬ÙŠØ©.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			//frm_ApplicationMainSettings
			//
			this.ClientSize = new System.Drawing.Size(565, 430);
			this.Load += new System.EventHandler(frm_ApplicationMainSettings_Load);
			this.Move += new System.EventHandler(frm_ApplicationMainSettings_Move);
			this.ResumeLayout(false);

		}
		/// <summary>
        /// Ø¥Ø¹Ø¯Ø§Ø¯Ø§Øª Ø§Ù„Ø¹Ø±Ø¶
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public clsApplicationMainSettings ApplicationMainSettings
		{
			// Instance syntax over a static field: reading or setting it through any dialog reads
			// or replaces the single settings object shared by all dialogs.
			get
			{
				return m_clsApplicationMainSettings;
			}
			set
			{
				m_clsApplicationMainSettings = value;
			}
		}
		
		/// <summary>
        /// Ø§Ù„Ù†Ø³Ø®Ø© Ø§Ù„ÙˆØ­ÙŠØ¯Ø© Ù…Ù† Ø§Ù„Ø¥Ø¹Ø¯Ø§Ø¯Ø§Øª
        /// </summary>
        /// <param name="prntForm"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static ApplicationMainSettingsDialog Instance(System.Windows.Forms.Form prntForm)
		{
			// A null owner leaves the previous owner in place; this is how the click handlers
			// reopen the dialog over the same parent.
			if (prntForm != null)
				m_prntForm = prntForm;
			
			// Every call builds a brand-new dialog; an earlier one is replaced, never reused.
			ApplicationMainSettingsDialog frm = new ApplicationMainSettingsDialog();
			
			//Ø§Ù„ÙÙˆØ±Ù… ÙŠÙˆØ¬Ø¯ Ù…Ù†Ù‡ Ù†Ø³Ø® Ù‚Ø¨Ù„ Ø°Ù„Ùƒ
			if (m_clsApplicationMainSettings != null)
			{
				// Reopen path: settings already exist, so the new dialog takes the previous
				// dialog's screen position and a direction from the stored choice, and its
				// controls are set from the settings before it is shown.
				frm.ApplicationMainSettings = m_clsApplicationMainSettings;
				frm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
				frm.Location = m_clsApplicationMainSettings.LastInstance.Location;
				
				// Any other value, including null, gives a left-to-right dialog here, overriding
				// the right-to-left default set in the constructor.
				if (m_clsApplicationMainSettings.FormDirection == ViewModels.ViewModelConstants.DirectionConstants.Arabic)
				{
					frm.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				}
				else
				{
					frm.RightToLeft = System.Windows.Forms.RightToLeft.No;
				}
				
				// Must run before ShowDialog so the radio states, enabled panels and overlay
				// height are already in place when the Load handler shows the overlay.
				frm.ReloadSettings();
				
				// BeginInvoke on a delegate runs KillLastForm on a thread-pool thread
				// (asynchronous delegate invocation, available on the .NET Framework), so this
				// returns at once and the new dialog's ShowDialog below starts while the previous
				// dialog is still open.
				DelegateKillLastForm DelegateKillLastForm = new DelegateKillLastForm(m_clsApplicationMainSettings.LastInstance.KillLastForm);
				DelegateKillLastForm.BeginInvoke(ref m_prntForm, ref frm, null, null);
			}
			
			//Ù‡Ø°Ù‡ Ø£ÙˆÙ„ Ù†Ø³Ø®Ø© Ù…Ù† Ù‡Ø°Ø§ Ø§Ù„ÙÙˆØ±Ù…
			else
			{
				// First call: all three stored choices are null, so ReloadSettings is skipped and
				// the dialog opens with only the direction panel enabled.
				m_clsApplicationMainSettings = new clsApplicationMainSettings();
				m_clsApplicationMainSettings.LastInstance = frm;
			}
			
			// ShowDialog blocks until this dialog closes. When reached from a click handler, this
			// modal loop runs nested inside the previous dialog's handler, so the previous
			// dialog's own ShowDialog can return only after this one has closed.
			frm.DialogResult = frm.ShowDialog(m_prntForm);
			// A dialog that OnKillLastForm has replaced is no longer LastInstance, so it is
			// disposed here, after its modal loop has ended; the current LastInstance is not
			// disposed, since the next reopen reads its Location.
			if (frm != m_clsApplicationMainSettings.LastInstance)
				frm.Dispose();
			// The caller reads the outcome from DialogResult, copied from ShowDialog's return
			// value above; a replaced dialog is returned after it has been disposed.
			return frm;
		}
		
		/// <summary>
        ///  Ø¥Ø²Ø§Ù„Ø© Ø¢Ø®Ø± Ù†Ø³Ø®Ø© Ù…Ù† Ø§Ù„ÙÙˆØ±Ù…
        /// </summary>
        /// <param name="prntForm"></param>
        /// <param name="newForm"></param>
        /// <remarks></remarks>
        public void KillLastForm(ref System.Windows.Forms.Form prntForm, ref ApplicationMainSettingsDialog newForm)
		{
            // Runs on the pool thread started by Instance and waits half a second, during which
            // Instance on the UI thread goes on into the new dialog's ShowDialog.
            System.Threading.Thread.Sleep(500);
            DelegateKillLastForm DelegateOnKillLastForm = new DelegateKillLastForm(m_clsApplicationMainSettings.LastInstance.OnKillLastForm);
			// Controls may only be touched on the thread that created them, so the owner's
			// BeginInvoke queues OnKillLastForm onto the UI thread, where it runs once the message
			// loop then running (the new dialog's modal loop) pumps messages; the delegate is
			// bound to whichever dialog is LastInstance at this moment and receives the static
			// owner and the new dialog.
			prntForm.BeginInvoke(DelegateOnKillLastForm, new object[]{m_prntForm, newForm});
		}
		
		/// <summary>
        /// Ù‡Ø°Ù‡ Ø§Ù„ØªØ§Ø¨Ø¹Ø© ÙŠØªÙ… Ø§Ø³ØªØ¯Ø¹Ø§Ø¦Ù‡Ø§ ÙÙŠ Ø§Ù„ØªØ±ÙŠØ¯ Ø§Ù„ÙˆØ§Ø­Ø¯
        /// </summary>
        /// <param name="prntForm"></param>
        /// <param name="newForm"></param>
        /// <remarks></remarks>
        public void OnKillLastForm(ref System.Windows.Forms.Form prntForm, ref ApplicationMainSettingsDialog newForm)
		{
			// Hides the previous dialog and ends its ShowDialog loop (Instance disposes it once that
			// loop has returned: Mono's loop never ends for a form disposed inside it), then records
			// the new dialog as the one to replace on the next reopen.
			m_clsApplicationMainSettings.LastInstance.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			m_clsApplicationMainSettings.LastInstance.Hide();
			m_clsApplicationMainSettings.LastInstance = null;
			m_clsApplicationMainSettings.LastInstance = newForm;
		}
		
        /// <summary>
        /// Three checks run one after another, none depending on the others' results: direction,
        /// then theme, then font; each matched value sets its radio buttons and unlocks the next
        /// section. Example: with the English direction, theme "Dark" and no font, both the theme
        /// and font panels are enabled, Save stays disabled and the overlay ends at height 70. With
        /// nothing stored, nothing changes and the overlay keeps its initial height of 299.
        /// </summary>
        public void ReloadSettings()
		{
			// Ø¶Ø¨Ø· Ø­Ø³Ø¨ Ø§Ù„Ù„ØºØ©
			if (m_clsApplicationMainSettings.FormDirection == ViewModels.ViewModelConstants.DirectionConstants.English)
			{
				ChangeLanguageToEnglish();
				ChangeLayoutToEnglish();
				ChangeDirectionToEnglish();
				rdoEnglish.Checked = true;
				rdoArabic.Checked = false;
				pnlTheme.Enabled = true;
				
				// Overlay heights line up with the separators: taking the dialog's Height as 430,
				// the Move handler puts the overlay's top at 430 - 176 - 5 = 249, the second
				// separator's row, so it covers only the font section and Save; the initial 299
				// gives 430 - 299 - 5 = 126, the first separator's row.
				m_frmOpacity.Height = 176;
                
			}
            
			
			//ÙƒÙˆØ¯ Ù„ØªØ­Ù…ÙŠÙ„ Ø§Ù„Ù„ØºØ© Ø§Ù„Ø¹Ø±Ø¨ÙŠØ©
			else if (m_clsApplicationMainSettings.FormDirection == ViewModels.ViewModelConstants.DirectionConstants.Arabic)
			{
				ChangeLanguageToArabic();
				ChangeLayoutToArabic();
				ChangeDirectionToArabic();
				rdoEnglish.Checked = false;
				rdoArabic.Checked = true;
				pnlTheme.Enabled = true;
				
				
				// Same unlocking as the English branch; only the texts, layout and mirroring
				// differ, and the overlay is left over the font section.
				m_frmOpacity.Height = 176;
			}

			//ÙƒÙˆØ¯ Ù„ØªØ­Ù…ÙŠÙ„ Ù„ÙˆÙ† Ø§Ù„Ø®Ù„ÙÙŠØ© Ø§Ù„Ù…Ø¹ØªÙ…Ø¯ Ø£Ùˆ Ø§Ù„ØªÙ„Ù‚Ø§Ø¦ÙŠ
			if (m_clsApplicationMainSettings.FormTheme == ElementaryTheme)
			{
				//Ù„ÙˆÙ† Ø®Ù„ÙÙŠØ© Ø£Ø³Ø§Ø³ÙŠ
				rdoElementary.Checked = true;
				rdoContrast.Checked = false;
				rdoLightGray.Checked = false;
				rdoLightBlue.Checked = false;
				pnlFontSettings.Enabled = true;
				
				// For a 430-pixel dialog, height 70 puts the overlay's top at 430 - 70 - 5 = 355,
				// just below the font panel (which ends at 353) and over the Save button at 380,
				// so only Save stays dimmed. Changing Height raises the overlay's Resize event,
				// which re-anchors it through the Move handler.
				m_frmOpacity.Height = 70;
                
			}
			else if (m_clsApplicationMainSettings.FormTheme == ContrastTheme)
			{
				//Ù„ÙˆÙ† Ø®Ù„ÙÙŠØ© Ø¨Ù…Ø§Ø­Ù…
				rdoElementary.Checked = false;
				rdoContrast.Checked = true;
				rdoLightGray.Checked = false;
				rdoLightBlue.Checked = false;
				pnlFontSettings.Enabled = true;
				
				m_frmOpacity.Height = 70;
                
			}
			else if (m_clsApplicationMainSettings.FormTheme == WhiteTheme)
			{
				rdoElementary.Checked = false;
				rdoContrast.Checked = false;
				rdoLightGray.Checked = true;
				rdoLightBlue.Checked = false;
                // Only the White theme forces a white background here; the other themes rely on
                // the theme applied through ObtaRia before the dialog was rebuilt.
                this.SetFormBackColor(System.Drawing.Color.White);
				pnlFontSettings.Enabled = true;
				
				m_frmOpacity.Height = 70;
                
			}
			else if (m_clsApplicationMainSettings.FormTheme == BlueTheme)
			{
				//Ù„ÙˆÙ† Ø®Ù„ÙÙŠØ© Ù†ÙÙ…Ø±
				rdoElementary.Checked = false;
				rdoContrast.Checked = false;
				rdoLightGray.Checked = false;
				rdoLightBlue.Checked = true;
				pnlFontSettings.Enabled = true;
				
				m_frmOpacity.Height = 70;
			}

			//ØªØ­Ù…ÙŠÙ„ Ø¥Ø¹Ø¯Ø§Ø¯Ø§Øª Ø§Ù„Ø®Ø·
			if (m_clsApplicationMainSettings.FormFont == FontSmall)
			{
				rdoFontSmall.Checked = true;
				rdoFontNormal.Checked = false;
				rdoFontLarge.Checked = false;
				rdoFontXLarge.Checked = false;
				btnApplySettings.Enabled = true;
                // Once a font is known every section is usable, so the overlay is closed; closing
                // a modeless form disposes it, and the Load handler's IsDisposed check then keeps
                // it from being shown on this dialog.
                m_frmOpacity.Close();
			}
			else if (m_clsApplicationMainSettings.FormFont == FontNormal)
			{
				rdoFontSmall.Checked = false;
				rdoFontNormal.Checked = true;
				rdoFontLarge.Checked = false;
				rdoFontXLarge.Checked = false;
				btnApplySettings.Enabled = true;
                m_frmOpacity.Close();
			}
			else if (m_clsApplicationMainSettings.FormFont == FontLarge)
			{
				rdoFontSmall.Checked = false;
				rdoFontNormal.Checked = false;
				rdoFontLarge.Checked = true;
				rdoFontXLarge.Checked = false;
				btnApplySettings.Enabled = true;
                m_frmOpacity.Close();
			}
			else if (m_clsApplicationMainSettings.FormFont == FontXLarge)
			{
				rdoFontSmall.Checked = false;
				rdoFontNormal.Checked = false;
				rdoFontLarge.Checked = false;
				rdoFontXLarge.Checked = true;
				btnApplySettings.Enabled = true;
                m_frmOpacity.Close();
			}
		}
		
		/// <summary>
        /// DesignTime: Ø§Ù„ØªØ­ÙƒÙ… Ø¨ØªØµÙ…ÙŠÙ… Ø§Ù„Ù‚Ø§Ø¦Ù…Ø©
        /// </summary>
        /// <remarks></remarks>
        private ApplicationMainSettingsDialog()
		{
			//This call is required by the Windows Form Designer.
			App.ActionLogger.LogBegin();
			// InitializeComponent sets only the client size and hooks Load and Move; InitDesigner
			// then creates and wires every control, so code that reads the controls must run after
			// both.
			InitializeComponent();
			
			//This call is required by the Windows Form Designer.
			InitDesigner();

			// Fixed size, no maximize or minimize, and kept above other windows; the right-to-left
			// default holds for the first dialog, while Instance overrides it on reopen from the
			// stored direction.
			IsResizable = false;
			ShowMaxButton = false;
			ShowMinButton = false;
			TopMost = true;
			RightToLeft = RightToLeft.Yes;
        }
		
		/// <summary>
        /// Ø¶Ø¨Ø· ÙˆØ§Ø¬Ù‡Ø§Øª Ø§Ù„ØªØ­ÙƒÙ…
        /// </summary>
        /// <remarks></remarks>
        private void InitDesigner()
		{
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ synHorizentalLine
			//
			syn_horizentalLine1 = new FenvoVo.CustomControls.CustomHorizentalSeparator();
			syn_horizentalLine2 = new FenvoVo.CustomControls.CustomHorizentalSeparator();
			
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ pnlPictureLayout
			//
			pnlPictureLayout = new System.Windows.Forms.Panel();
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ pnlTheme
			//
			pnlTheme = new System.Windows.Forms.Panel();
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ pnlFontSettings
			//
			pnlFontSettings = new System.Windows.Forms.Panel();
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ m_frmOpacity
			//
			m_frmOpacity = new System.Windows.Forms.Form();

			// The overlay's Resize event re-runs the Move handler, so each height change made by
			// ReloadSettings keeps the overlay's bottom edge aligned with the dialog's.
			m_frmOpacity.Resize += new System.EventHandler(pnlOpacity_Resize);
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ btnApplySettings
			//
			btnApplySettings = new FenvoVo.CustomControls.CustomButton.CustomButton();
			// Save starts disabled and is enabled only by ReloadSettings once a font size is
			// stored.
			btnApplySettings.Click += new System.EventHandler(btnApplySettings_Click);
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ picElementary
			//
			picElementary = new System.Windows.Forms.PictureBox();
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ picComputationScreen
			//
			picComputationScreen = new System.Windows.Forms.PictureBox();
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ picSmallSize
			//
			picSmallSize = new System.Windows.Forms.PictureBox();
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ lblRtlLtr
			//
			lblRtlLtr = new FenvoVo.CustomControls.CustomLabel();
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ lblThemes
			//
			lblThemes = new FenvoVo.CustomControls.CustomLabel();
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ lblFont
			//
			lblFont = new FenvoVo.CustomControls.CustomLabel();
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ lblFontDescription
			//
			lblFontDescription = new FenvoVo.CustomControls.CustomLabel();
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ rdoEnglish
			//
			rdoEnglish = new FenvoVo.CustomControls.CustomRadioButton();
			// Language and theme buttons are subscribed through Click, not CheckedChanged, despite
			// the handler names.
			rdoEnglish.Click += new System.EventHandler(rdoEnglish_CheckedChanged);
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ rdoArabic
			//
			rdoArabic = new FenvoVo.CustomControls.CustomRadioButton();
			rdoArabic.Click += new System.EventHandler(rdoArabic_CheckedChanged);
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ rdoDarkGray
			//
			rdoElementary = new FenvoVo.CustomControls.CustomRadioButton();
			// The theme buttons run handlers named after other colours: rdoElementary runs
			// rdoDarkGray_CheckedChanged, rdoContrast runs rdoLightGray_CheckedChanged and
			// rdoLightGray runs rdoWhite_CheckedChanged; only rdoLightBlue's handler carries its
			// own name.
			rdoElementary.Click += new System.EventHandler(rdoDarkGray_CheckedChanged);
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ rdoLightGray
			//
			rdoContrast = new FenvoVo.CustomControls.CustomRadioButton();
			rdoContrast.Click += new System.EventHandler(rdoLightGray_CheckedChanged);
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ rdoWhite
			//
			rdoLightGray = new FenvoVo.CustomControls.CustomRadioButton();
			rdoLightGray.Click += new System.EventHandler(rdoWhite_CheckedChanged);
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ rdoLightBlue
			//
			rdoLightBlue = new FenvoVo.CustomControls.CustomRadioButton();
			rdoLightBlue.Click += new System.EventHandler(rdoLightBlue_CheckedChanged);
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ rdoFontSmall
			//
			rdoFontSmall = new FenvoVo.CustomControls.CustomRadioButton();
			// Font buttons also go through Click; their handlers update the settings in place and
			// never rebuild the dialog.
			rdoFontSmall.Click += new System.EventHandler(rdoFontSmall_Click);
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ rdoFontNormal
			//
			rdoFontNormal = new FenvoVo.CustomControls.CustomRadioButton();
			rdoFontNormal.Click += new System.EventHandler(rdoFontNormal_Click);
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ rdoFontLarge
			//
			rdoFontLarge = new FenvoVo.CustomControls.CustomRadioButton();
			rdoFontLarge.Click += new System.EventHandler(rdoFontLarge_Click);
			//
			// Ø§Ù„Ø®ØµÙˆØµÙŠØ§Øª Ø§Ù„Ø®Ø§ØµØ© Ø¨Ù€ rdoFontXLarge
			//
			rdoFontXLarge = new FenvoVo.CustomControls.CustomRadioButton();
			rdoFontXLarge.Click += new System.EventHandler(rdoFontXLarge_Click);
			// Layout is suspended on the three panels, the overlay and the dialog while properties
			// are set, then resumed in the same order at the end, so each container lays out once.
			this.pnlPictureLayout.SuspendLayout();
			this.pnlTheme.SuspendLayout();
			this.pnlFontSettings.SuspendLayout();
			this.m_frmOpacity.SuspendLayout();
			this.SuspendLayout();
			//
			//syn_horizentalLine1
			//
			this.syn_horizentalLine1.Location = new System.Drawing.Point(8, 126);
			this.syn_horizentalLine1.Name = "syn_horizentalLine1";
			this.syn_horizentalLine1.Size = new System.Drawing.Size(549, 1);
			//
			//syn_horizentalLine2
			//
			this.syn_horizentalLine2.Location = new System.Drawing.Point(8, 249);
			this.syn_horizentalLine2.Name = "syn_horizentalLine2";
			this.syn_horizentalLine2.Size = new System.Drawing.Size(549, 1);
			//
			//pnlPictureLayout
			//
			this.pnlPictureLayout.BackColor = System.Drawing.Color.Transparent;
			// Each panel groups one step's controls, so enabling or disabling the panel switches
			// the whole step at once.
			this.pnlPictureLayout.Controls.Add(this.rdoArabic);
			this.pnlPictureLayout.Controls.Add(this.rdoEnglish);
			this.pnlPictureLayout.Controls.Add(this.lblThemes);
			this.pnlPictureLayout.Controls.Add(this.lblRtlLtr);
			this.pnlPictureLayout.Controls.Add(this.picElementary);
			this.pnlPictureLayout.Location = new System.Drawing.Point(8, 36);
			this.pnlPictureLayout.Name = "pnlPictureLayout";
			this.pnlPictureLayout.Size = new System.Drawing.Size(549, 87);
			//
			//pnlTheme
			//
			this.pnlTheme.BackColor = System.Drawing.Color.Transparent;
			this.pnlTheme.Controls.Add(this.rdoContrast);
			this.pnlTheme.Controls.Add(this.rdoElementary);
			this.pnlTheme.Controls.Add(this.rdoLightGray);
			this.pnlTheme.Controls.Add(this.rdoLightBlue);
			this.pnlTheme.Controls.Add(this.lblFont);
			this.pnlTheme.Controls.Add(this.picComputationScreen);
			this.pnlTheme.Location = new System.Drawing.Point(8, 131);
			this.pnlTheme.Name = "pnlTheme";
			this.pnlTheme.Size = new System.Drawing.Size(549, 114);
			//
			//m_frmOpacity
			//
            this.m_frmOpacity.ShowInTaskbar = false;
            this.m_frmOpacity.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			// 555 is ten pixels narrower than the 565 client width; with the Move handler's
			// 5-pixel left offset the overlay sits 5 pixels in from each side of a 565-pixel-wide
			// dialog.
			this.m_frmOpacity.Size = new System.Drawing.Size(555, 299);			
			this.m_frmOpacity.BackColor = System.Drawing.Color.Black;
			// Half opacity lets the locked sections show through dimmed rather than hidden.
			this.m_frmOpacity.Opacity = 0.5;
			//
			//pnlFontSettings
			//
			this.pnlFontSettings.BackColor = System.Drawing.Color.Transparent;
			this.pnlFontSettings.Controls.Add(this.rdoFontXLarge);
			this.pnlFontSettings.Controls.Add(this.rdoFontLarge);
			this.pnlFontSettings.Controls.Add(this.rdoFontNormal);
			this.pnlFontSettings.Controls.Add(this.rdoFontSmall);
			this.pnlFontSettings.Controls.Add(this.lblFontDescription);
			this.pnlFontSettings.Controls.Add(this.picSmallSize);
			this.pnlFontSettings.Location = new System.Drawing.Point(8, 257);
			this.pnlFontSettings.Name = "pnlFontSettings";
			this.pnlFontSettings.Size = new System.Drawing.Size(549, 96);

            //
            //btnApplySettings
            //
            this.btnApplySettings.Text = "Save";
            this.btnApplySettings.Location = new System.Drawing.Point(193, 380);
			this.btnApplySettings.Name = "btnApplySettings";
			this.btnApplySettings.Size = new System.Drawing.Size(173, 27);
			//
			//picElementary
			//
			this.picElementary.BackColor = System.Drawing.Color.Transparent;
			this.picElementary.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// The pictures are read from the current theme when the dialog is built; the theme
			// handlers call SetTheme before Instance, so the rebuilt dialog picks up the new
			// theme's images.
			this.picElementary.Image = ObtaRia.Main.CurrentTheme.MyScreen_Circle1;
			this.picElementary.Location = new System.Drawing.Point(499, 33);
			this.picElementary.Name = "picElementary";
			this.picElementary.Size = new System.Drawing.Size(24, 24);
			//
			//picComputationScreen
			//
			this.picComputationScreen.BackColor = System.Drawing.Color.Transparent;
			this.picComputationScreen.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.picComputationScreen.Image = ObtaRia.Main.CurrentTheme.MyScreen_Circle2;
			this.picComputationScreen.Location = new System.Drawing.Point(499, 26);
			this.picComputationScreen.Name = "picComputationScreen";
			this.picComputationScreen.Size = new System.Drawing.Size(24, 24);
			//
			//picSmallSize
			//
			this.picSmallSize.BackColor = System.Drawing.Color.Transparent;
			this.picSmallSize.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.picSmallSize.Image = ObtaRia.Main.CurrentTheme.MyScreen_Circle3;
			this.picSmallSize.Location = new System.Drawing.Point(499, 24);
			this.picSmallSize.Name = "picSmallSize";
			this.picSmallSize.Size = new System.Drawing.Size(24, 24);
			//
			//lblRtlLtr
			//
			this.lblRtlLtr.AutoSize = true;
			this.lblRtlLtr.BackColor = System.Drawing.Color.Transparent;
			this.lblRtlLtr.Location = new System.Drawing.Point(430, 36);
			this.lblRtlLtr.Name = "lblRtlLtr";
			this.lblRtlLtr.Size = new System.Drawing.Size(60, 18);
			this.lblRtlLtr.Text = "Direction:";

			//
			//lblThemes
			//
			this.lblThemes.AutoSize = true;
			this.lblThemes.BackColor = System.Drawing.Color.Transparent;
            this.lblThemes.Location = new System.Drawing.Point(56, 38);
            this.lblThemes.Name = "lblThemes";
			this.lblThemes.Size = new System.Drawing.Size(110, 18);
            this.lblThemes.Text = "Application Theme:";
            this.lblThemes.SetFont(new System.Drawing.Font("Times New Roman", 14.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel));
			//
			//lblFont
			//
			this.lblFont.AutoSize = true;
			this.lblFont.BackColor = System.Drawing.Color.Transparent;
			this.lblFont.Location = new System.Drawing.Point(346, 29);
			this.lblFont.Name = "lblFont";
			this.lblFont.Size = new System.Drawing.Size(140, 18);
			this.lblFont.Text = "Language Direction:";
            
			//
			//lblFontDescription
			//
			this.lblFontDescription.AutoSize = true;
			this.lblFontDescription.BackColor = System.Drawing.Color.Transparent;
			this.lblFontDescription.Location = new System.Drawing.Point(402, 27);
			this.lblFontDescription.Name = "lblFontDescription";
			this.lblFontDescription.Size = new System.Drawing.Size(84, 18);
			this.lblFontDescription.Text = "Font Setting:";
			//
			//rdoEnglish
			//
			this.rdoEnglish.AutoSize = true;
			this.rdoEnglish.Location = new System.Drawing.Point(188, 35);
			this.rdoEnglish.Name = "rdoEnglish";
			this.rdoEnglish.Size = new System.Drawing.Size(70, 22);
			this.rdoEnglish.Text = "English";
			this.rdoEnglish.UseVisualStyleBackColor = true;
			this.rdoEnglish.RightToLeft = RightToLeft.No;			
			//
			//rdoArabic
			//
			this.rdoArabic.AutoSize = true;
			this.rdoArabic.Location = new System.Drawing.Point(344, 34);
			this.rdoArabic.Name = "rdoArabic";
			this.rdoArabic.Size = new System.Drawing.Size(62, 22);
			this.rdoArabic.Text = "Arabic";
			this.rdoArabic.UseVisualStyleBackColor = true;
			//
			//rdoDarkGray
			//
			this.rdoElementary.AutoSize = true;
			this.rdoElementary.Location = new System.Drawing.Point(387, 72);
			this.rdoElementary.Name = "rdoElementary";
			this.rdoElementary.Size = new System.Drawing.Size(89, 22);
			this.rdoElementary.Text = "Elementary";
			this.rdoElementary.UseVisualStyleBackColor = true;
			//
			//rdoLightGray
			//
			this.rdoContrast.AutoSize = true;
			this.rdoContrast.Location = new System.Drawing.Point(143, 72);
			this.rdoContrast.Name = "rdoContrast";
			this.rdoContrast.Size = new System.Drawing.Size(88, 22);
			this.rdoContrast.Text = "Contrast";
			this.rdoContrast.UseVisualStyleBackColor = true;
			//
			//rdoWhite
			//
			this.rdoLightGray.AutoSize = true;
			this.rdoLightGray.Location = new System.Drawing.Point(143, 72);
			this.rdoLightGray.Name = "rdoLightGray";
			this.rdoLightGray.Size = new System.Drawing.Size(88, 22);
			this.rdoLightGray.Text = "White";
			this.rdoLightGray.UseVisualStyleBackColor = true;
			//
			//rdoLightBlue
			//
			this.rdoLightBlue.AutoSize = true;
			this.rdoLightBlue.Location = new System.Drawing.Point(143, 72);
			this.rdoLightBlue.Name = "rdoLightBlue";
			this.rdoLightBlue.Size = new System.Drawing.Size(88, 22);
			this.rdoLightBlue.Text = "Blue";
			this.rdoLightBlue.UseVisualStyleBackColor = true;
			//
			//rdoFontSmall
			//
			this.rdoFontSmall.AutoSize = true;
			this.rdoFontSmall.Location = new System.Drawing.Point(423, 63);
			this.rdoFontSmall.Name = "rdoFontXLarge";
			this.rdoFontSmall.Size = new System.Drawing.Size(53, 22);
			this.rdoFontSmall.Text = "Small";
			this.rdoFontSmall.UseVisualStyleBackColor = true;
            this.rdoFontSmall.FontMapper = Common.clsFontController.SampleFontMapper(Common.clsFontController.FontSizeType.Small);
			//
			//rdoFontNormal
			//
			this.rdoFontNormal.AutoSize = true;
			this.rdoFontNormal.Location = new System.Drawing.Point(291, 62);
			this.rdoFontNormal.Name = "rdoFontLarge";
			this.rdoFontNormal.Size = new System.Drawing.Size(67, 22);
			this.rdoFontNormal.Text = "Normal";
			this.rdoFontNormal.UseVisualStyleBackColor = true;
            this.rdoFontNormal.FontMapper = Common.clsFontController.SampleFontMapper(Common.clsFontController.FontSizeType.Normal);
            //
            //rdoFontLarge
            //
            this.rdoFontLarge.AutoSize = true;
			this.rdoFontLarge.Location = new System.Drawing.Point(185, 61);
			this.rdoFontLarge.Name = "rdoSmall";
			this.rdoFontLarge.Size = new System.Drawing.Size(46, 22);
            this.rdoFontLarge.Text = "Large";
			this.rdoFontLarge.UseVisualStyleBackColor = true;
            this.rdoFontLarge.FontMapper = Common.clsFontController.SampleFontMapper(Common.clsFontController.FontSizeType.Large);
			//
			//rdoFontXLarge
			//
			this.rdoFontXLarge.AutoSize = true;
			this.rdoFontXLarge.Location = new System.Drawing.Point(59, 58);
			this.rdoFontXLarge.Name = "rdoNormal";
			this.rdoFontXLarge.Size = new System.Drawing.Size(66, 22);
            this.rdoFontXLarge.Text = "XLarge";
			this.rdoFontXLarge.UseVisualStyleBackColor = true;
            this.rdoFontXLarge.FontMapper = Common.clsFontController.SampleFontMapper(Common.clsFontController.FontSizeType.XLarge);
			//
			//ApplicationMainSettingsDialog
			//
			SetThemeRadioButtonsForArabicLanguage();
			TitleText = "Settings";
			Controls.Add(this.btnApplySettings);
			Controls.Add(this.pnlFontSettings);
			Controls.Add(this.pnlTheme);
			Controls.Add(this.pnlPictureLayout);
			Controls.Add(this.syn_horizentalLine2);
			Controls.Add(this.syn_horizentalLine1);
			this.m_frmOpacity.BringToFront();
			// Only the direction panel starts enabled; the theme panel, the font panel and Save
			// wait for ReloadSettings to unlock them.
			pnlTheme.Enabled = false;
			pnlFontSettings.Enabled = false;
			btnApplySettings.Enabled = false;
			this.pnlPictureLayout.ResumeLayout(false);
			this.pnlPictureLayout.PerformLayout();
			this.pnlTheme.ResumeLayout(false);
			this.pnlTheme.PerformLayout();
			this.pnlFontSettings.ResumeLayout(false);
			this.pnlFontSettings.PerformLayout();
			this.m_frmOpacity.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
		/// <summary>
        /// DesignTime: ØªØ­ÙˆÙŠÙ„ Ø§Ù„Ù„ØºØ© Ø§Ù„Ù†Ø´Ø·Ø© Ø¥Ù„Ù‰ Ø§Ù„Ù„ØºØ© Ø§Ù„Ø¹Ø±Ø¨ÙŠØ©
        /// </summary>
        /// <remarks></remarks>
        private void ChangeDirectionToArabic()
		{
			// Mirrors the direction, font and Save controls right to left; lblThemes and
			// rdoEnglish stay left to right, and the theme buttons other than rdoElementary keep
			// their current value.
			lblRtlLtr.RightToLeft = RightToLeft.Yes;
			lblThemes.RightToLeft = RightToLeft.No;
			rdoEnglish.RightToLeft = RightToLeft.No;
			rdoArabic.RightToLeft = RightToLeft.Yes;
			lblFont.RightToLeft = RightToLeft.Yes;
			rdoElementary.RightToLeft = RightToLeft.Yes;
			this.RightToLeft = RightToLeft.Yes;
			lblFontDescription.RightToLeft = RightToLeft.Yes;
			rdoFontSmall.RightToLeft = RightToLeft.Yes;
			rdoFontNormal.RightToLeft = RightToLeft.Yes;
			rdoFontLarge.RightToLeft = RightToLeft.Yes;
			rdoFontXLarge.RightToLeft = RightToLeft.Yes;
			btnApplySettings.RightToLeft = RightToLeft.Yes;
		}

        /// <summary>
        /// DesignTime: ØªØ­ÙˆÙŠÙ„ Ù†Øµ Ø¹Ù†Ø§ØµØ± Ø§Ù„ØªØ­ÙƒÙ… Ø¥Ù„Ù‰ Ø§Ù„Ù„ØºØ© Ø§Ù„Ø¹Ø±Ø¨ÙŠØ©
        /// </summary>
        /// <remarks></remarks>
        private void ChangeLanguageToArabic()
		{
            // Sets the title and the same seventeen texts that ChangeLanguageToEnglish sets, so
            // switching language covers every caption.
            this.TitleText = "ØªÙØ¹ÙŠÙ„ Ø§Ù„Ø¥Ø¹Ø¯Ø§Ø¯Ø§Øª";
			lblRtlLtr.Text = "Ø§Ø³Ù„ÙˆØ¨ Ø¹Ø±Ø¶ Ø§Ù„Ø´Ø§Ø´Ø§Øª";
            lblThemes.Text = "Ù…Ø¸Ù‡Ø± Ø§Ù„Ø´Ø§Ø´Ø§Øª";
			rdoEnglish.Text = "English";
			rdoArabic.Text = "Ø¹Ø±Ø¨ÙŠ";
			lblFont.Text = "Ø§ØªØ¬Ø§Ù‡ Ù„ØºØ© Ø§Ù„Ø¨Ø±Ù†Ø§Ù…Ø¬";
			rdoElementary.Text = "Ø§Ø³Ø§Ø³ÙŠ";
			lblFontDescription.Text = "Ø§Ø¹Ø¯Ø§Ø¯Ø§Øª Ù†ÙˆØ¹ Ø§Ù„Ø®Ø·";
			rdoFontSmall.Text = "ØµØºÙŠØ±";
			rdoFontNormal.Text = "Ù…ØªÙˆØ³Ø·";
			rdoFontLarge.Text = "ÙƒØ¨ÙŠØ±";
			rdoFontXLarge.Text = "ÙƒØ¨ÙŠØ± Ø¬Ø¯Ø§";
			rdoContrast.Text = "Ø¨Ù…Ø§Ø­Ù…";
			rdoLightGray.Text = "Ø§Ø¨ÙŠØ¶";
			rdoLightBlue.Text = "Ø²Ø±Ù‚Ø§Ø¡";
			btnApplySettings.Text = "Ø­ÙØ¸";
		}
		
		/// <summary>
        /// DesignTime: ØªØ­ÙˆÙŠÙ„ Ø§Ù„ØªØ­ÙƒÙ… Ù…Ù† Ø§Ù„ÙŠÙ…ÙŠÙ† Ø¥Ù„Ù‰ Ø§Ù„ÙŠØ³Ø§Ø±
        /// </summary>
        /// <remarks></remarks>
        private void ChangeDirectionToEnglish()
		{
			// Matches the Arabic version for the direction label, lblThemes and the two language
			// buttons, and sets everything else left to right, including the theme buttons the
			// Arabic version leaves alone; the dialog's own direction is left as Instance set it.
			lblRtlLtr.RightToLeft = RightToLeft.Yes;
			lblThemes.RightToLeft = RightToLeft.No;
			rdoEnglish.RightToLeft = RightToLeft.No;
			rdoArabic.RightToLeft = RightToLeft.Yes;
			lblFont.RightToLeft = RightToLeft.No;
			rdoElementary.RightToLeft = RightToLeft.No;
			rdoContrast.RightToLeft = RightToLeft.No;
			rdoLightGray.RightToLeft = RightToLeft.No;
			rdoLightBlue.RightToLeft = RightToLeft.No;
			lblFontDescription.RightToLeft = RightToLeft.No;
			rdoFontSmall.RightToLeft = RightToLeft.No;
			rdoFontNormal.RightToLeft = RightToLeft.No;
			rdoFontLarge.RightToLeft = RightToLeft.No;
			rdoFontXLarge.RightToLeft = RightToLeft.No;
			btnApplySettings.RightToLeft = RightToLeft.No;
		}
		
		/// <summary>
        /// DesignTime: ØªØ­ÙˆÙŠÙ„ Ù†Øµ ÙƒØ§ÙØ© Ø¹Ù†Ø§ØµØ± Ø§Ù„ØªØ­ÙƒÙ… Ø¥Ù„Ù‰ Ø§Ù„Ù„ØºØ© Ø§Ù„Ø¥Ù†Ø¬Ù„ÙŠØ²ÙŠØ©
        /// </summary>
        /// <remarks></remarks>
        private void ChangeLanguageToEnglish()
		{
            this.TitleText = "Activate Settings";
			lblRtlLtr.Text = "Programming Language Direction";
            lblThemes.Text = "Application Theme";
			rdoEnglish.Text = "English";
			rdoArabic.Text = "Arabic";
			lblFont.Text = "Language Direction";
			rdoElementary.Text = "Elementary";
			lblFontDescription.Text = "Font Setting";
			rdoFontSmall.Text = "Small";
			rdoFontNormal.Text = "Normal";
			rdoFontLarge.Text = "Large";
			rdoFontXLarge.Text = "XLarge";
			rdoContrast.Text = "Contrast";
			rdoLightGray.Text = "White";
			rdoLightBlue.Text = "Blue";
			btnApplySettings.Text = "Save";
		}

        /// <summary>
        /// DesignTime: ØªØ­ÙˆÙŠÙ„ Ø§Ù„ØªØ­ÙƒÙ… Ù„Ù„ØºØ© Ø§Ù„Ø¹Ø±Ø¨ÙŠØ©
        /// </summary>
        /// <remarks></remarks>
        private void ChangeLayoutToArabic()
		{
			// Moves the pictures to x 499 and the section labels to the right-hand side, then lays
			// out both radio rows right to left; ChangeLayoutToEnglish moves the same controls to
			// the left.
			picElementary.Location = new System.Drawing.Point(499, 33);
			picComputationScreen.Location = new System.Drawing.Point(499, 26);
			lblFont.Location = new System.Drawing.Point(346, 29);
			SetThemeRadioButtonsForArabicLanguage();
			picSmallSize.Location = new System.Drawing.Point(499, 24);
			lblFontDescription.Location = new System.Drawing.Point(402, 27);
			SetFontRadioButtonsForArabicLanguage();
		}
		
		/// <summary>
        /// Ø¶Ø¨Ø· ØªØ±ØªÙŠØ¨ Ø£Ø²Ø±Ø§Ø± Ø§Ù„Ø®ÙŠØ§Ø±Ø§Øª Ú¯ÙˆÙŠÙˆØ§ÙˆÛŒ Ø¹Ø±Ø¨ÙŠØ©
        /// </summary>
        /// <remarks></remarks>
        private void SetThemeRadioButtonsForArabicLanguage()
		{
			// Read from the right: Elementary at 398, Contrast at 283, Blue at 180 and White at
			// 87, between 93 and 115 pixels apart, all on row 72 of the theme panel.
			rdoElementary.Location = new System.Drawing.Point(398, 72);
			rdoContrast.Location = new System.Drawing.Point(283, 72);
			rdoLightBlue.Location = new System.Drawing.Point(180, 72);
			rdoLightGray.Location = new System.Drawing.Point(87, 72);
			
		}
		
        private void SetThemeRadioButtonsForEnglishLanguage()
		{
			// The same four buttons left to right at 66, 181, 296 and 411, 115 pixels apart, in
			// the same order as the Arabic row read from the right.
			rdoElementary.Location = new System.Drawing.Point(66, 72);
			rdoContrast.Location = new System.Drawing.Point(181, 72);
			rdoLightBlue.Location = new System.Drawing.Point(296, 72);
			rdoLightGray.Location = new System.Drawing.Point(411, 72);
		}
		
        private void SetFontRadioButtonsForArabicLanguage()
		{
			// Read from the right: Small, Normal, Large, XLarge, all moved to row 72 of the font
			// panel from their design rows of 58 to 63.
			rdoFontSmall.Location = new System.Drawing.Point(445, 72);
			rdoFontNormal.Location = new System.Drawing.Point(307, 72);
			rdoFontLarge.Location = new System.Drawing.Point(208, 72);
			rdoFontXLarge.Location = new System.Drawing.Point(58, 72);
		}
		
        private void SetFontRadioButtonsForEnglishLanguage()
		{
			// Uses the same x positions as the English theme row, so the two rows line up column
			// for column.
			rdoFontSmall.Location = new System.Drawing.Point(66, 72);
			rdoFontNormal.Location = new System.Drawing.Point(181, 72);
			rdoFontLarge.Location = new System.Drawing.Point(296, 72);
			rdoFontXLarge.Location = new System.Drawing.Point(411, 72);
		}
		
		/// <summary>
        /// DesignTime: ØªØ­ÙˆÙŠÙ„ ØªØ±ØªÙŠØ¨ Ø¹Ù†Ø§ØµØ± Ø§Ù„ØªØ­ÙƒÙ… Ù„Ù„ØºØ© Ø§Ù„Ø¥Ù†Ø¬Ù„ÙŠØ²ÙŠØ©
        /// </summary>
        /// <remarks></remarks>
        private void ChangeLayoutToEnglish()
		{
			// Pictures move to x 26 and the section labels to x 56, the left-hand mirror of the
			// Arabic layout.
			picElementary.Location = new System.Drawing.Point(26, 33);
			picComputationScreen.Location = new System.Drawing.Point(26, 26);
			lblFont.Location = new System.Drawing.Point(56, 29);
			SetThemeRadioButtonsForEnglishLanguage();
			picSmallSize.Location = new System.Drawing.Point(26, 24);
			lblFontDescription.Location = new System.Drawing.Point(56, 27);
			SetFontRadioButtonsForEnglishLanguage();
		}
		
		/// <summary>
        /// ØªØºÙŠÙŠØ± Ù„ØºØ© Ø§Ù„ÙˆØ§Ø¬Ù‡Ù‡ Ù„Ù„ØºØ© Ø§Ù„Ø¥Ù†Ø¬Ù„ÙŠØ²ÙŠØ©
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void rdoEnglish_CheckedChanged(object sender, System.EventArgs e)
		{
			// Clicking the language already stored only redraws the stored state through
			// ReloadSettings, undoing any check change the click made. Any other case, including
			// no direction stored yet, stores English and rebuilds through Instance, whose reopen
			// path applies the new direction and replaces this dialog.
			if (m_clsApplicationMainSettings.FormDirection == ViewModels.ViewModelConstants.DirectionConstants.English)
			{
				ReloadSettings();
				return;
			}
			else
			{
				// Both buttons are cleared on this dialog, which is about to be replaced; the call
				// below does not return until the rebuilt dialog closes.
				rdoEnglish.Checked = false;
				rdoArabic.Checked = false;
				m_clsApplicationMainSettings.FormDirection = ViewModels.ViewModelConstants.DirectionConstants.English;
				ApplicationMainSettingsDialog.Instance(null);
			}
		}

        /// <summary>
        /// ØªØºÙŠÙŠØ± Ù„ØºØ© Ø§Ù„ÙˆØ§Ø¬Ù‡Ù‡ Ù„Ù„ØºØ© Ø§Ù„Ø¹Ø±Ø¨ÙŠØ©
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void rdoArabic_CheckedChanged(object sender, System.EventArgs e)
		{
			// A first choice made here is applied in place through ReloadSettings without
			// rebuilding; the dialog already starts right to left, and ReloadSettings supplies the
			// Arabic texts and layout.
			if (string.IsNullOrEmpty(m_clsApplicationMainSettings.FormDirection))
			{
				m_clsApplicationMainSettings.FormDirection = ViewModels.ViewModelConstants.DirectionConstants.Arabic;
				ReloadSettings();
				return;
			}
			
			if (m_clsApplicationMainSettings.FormDirection == ViewModels.ViewModelConstants.DirectionConstants.Arabic)
			{
				ReloadSettings();
				return;
			}
			else
			{
				rdoEnglish.Checked = false;
				rdoArabic.Checked = false;
				m_clsApplicationMainSettings.FormDirection = ViewModels.ViewModelConstants.DirectionConstants.Arabic;
				ApplicationMainSettingsDialog.Instance(null);
			}
		}
		
		/// <summary>
        /// ØªØ­Ù…ÙŠÙ„ Ù„ÙˆÙ† Ø§Ù„Ø®Ù„ÙÙŠØ© Ø¨Ù…Ø§Ø­Ù…
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void rdoDarkGray_CheckedChanged(object sender, System.EventArgs e)
		{
			// A first theme choice is applied in place only through this button; the other theme
			// handlers take the rebuild path when no theme is stored, and this in-place path
			// stores the value without calling SetTheme.
			if (string.IsNullOrEmpty(m_clsApplicationMainSettings.FormTheme))
			{
				m_clsApplicationMainSettings.FormTheme = ElementaryTheme;
				ReloadSettings();
				return;
			}
			
			if (m_clsApplicationMainSettings.FormTheme == ElementaryTheme)
			{
				ReloadSettings();
				return;
			}
			else
			{
				rdoElementary.Checked = false;
				rdoContrast.Checked = false;
				rdoLightGray.Checked = false;
				rdoLightBlue.Checked = false;
				// SetTheme runs before the rebuild, so the new dialog, whose pictures read the
				// current theme during construction, is built with it; the stored value is
				// "Classic" while the application theme is DarkGray.
				ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.DarkGray);
				m_clsApplicationMainSettings.FormTheme = ElementaryTheme;
				ApplicationMainSettingsDialog.Instance(null);
			}
		}
		
		/// <summary>
        /// ØªØ­Ù…ÙŠÙ„ Ù„ÙˆÙ† Ø§Ù„Ø®Ù„ÙÙŠØ© Ø¨Ù…Ø§Ø­Ù…
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void rdoLightGray_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_clsApplicationMainSettings.FormTheme == ContrastTheme)
			{
				ReloadSettings();
				return;
			}
			else
			{
				rdoElementary.Checked = false;
				rdoContrast.Checked = false;
				rdoLightGray.Checked = false;
				rdoLightBlue.Checked = false;
				// The Contrast button applies the LightGray application theme and stores "Dark",
				// then rebuilds the same way.
				ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.LightGray);
				m_clsApplicationMainSettings.FormTheme = ContrastTheme;
				ApplicationMainSettingsDialog.Instance(null);
			}
		}
		
		/// <summary>
        /// ØªØ­Ù…ÙŠÙ„ Ù„ÙˆÙ† Ø§Ù„Ø®Ù„ÙÙŠØ© Ø¨Ù…Ø§Ø­Ù…
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void rdoLightBlue_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_clsApplicationMainSettings.FormTheme == BlueTheme)
			{
				ReloadSettings();
				return;
			}
			else
			{
				rdoElementary.Checked = false;
				rdoContrast.Checked = false;
				rdoLightGray.Checked = false;
				rdoLightBlue.Checked = false;
				// Applies the LightBlueTheme application theme, stores "Blue" and rebuilds.
				ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.LightBlueTheme);
				m_clsApplicationMainSettings.FormTheme = BlueTheme;
				ApplicationMainSettingsDialog.Instance(null);
			}
		}
		
		/// <summary>
        /// ØªØ­Ù…ÙŠÙ„ Ù„ÙˆÙ† Ø§Ù„Ø®Ù„ÙÙŠØ© Ø¨Ù…Ø§Ø­Ù…
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void rdoWhite_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_clsApplicationMainSettings.FormTheme == WhiteTheme)
			{
				ReloadSettings();
				return;
			}
			else
			{
				rdoElementary.Checked = false;
				rdoContrast.Checked = false;
				rdoLightGray.Checked = false;
				rdoLightBlue.Checked = false;
				// Reached from the rdoLightGray button: applies WhiteTheme, stores "Light" and
				// rebuilds.
				ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.WhiteTheme);
				m_clsApplicationMainSettings.FormTheme = WhiteTheme;
				ApplicationMainSettingsDialog.Instance(null);
			}
		}
		
		/// <summary>
        /// ØªØ­Ù…ÙŠÙ„ Ø£Ø¹Ø¯Ø§Ø¯Ø§Øª Ø§Ù„Ø®Ø· Ù…Ù† Ù‚Ø§Ø¦Ù…Ø© Ø§Ù„Ø¹Ø±Ø¶ >> Ø§Ù„ØªØ­ÙƒÙ… Ù…Ù† Ø§Ù„Ù…Ø§ÙˆØ³
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void rdoFontSmall_Click(object sender, System.EventArgs e)
		{
			// Sets the radio states directly, stores the value, and ReloadSettings then enables
			// Save and closes the overlay.
			rdoFontSmall.Checked = true;
			rdoFontNormal.Checked = false;
			rdoFontLarge.Checked = false;
			rdoFontXLarge.Checked = false;
			m_clsApplicationMainSettings.FormFont = FontSmall;
			ReloadSettings();
		}
		
		/// <summary>
        /// ØªØ­Ù…ÙŠÙ„ Ø£Ø¹Ø¯Ø§Ø¯Ø§Øª Ø§Ù„Ø®Ø· Ù…Ù† Ù‚Ø§Ø¦Ù…Ø© Ø§Ù„Ø¹Ø±Ø¶ >> Ø§Ù„ØªØ­ÙƒÙ… Ù…Ù† Ø§Ù„Ù…Ø§ÙˆØ³
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void rdoFontNormal_Click(object sender, System.EventArgs e)
		{
			rdoFontSmall.Checked = false;
			rdoFontNormal.Checked = true;
			rdoFontLarge.Checked = false;
			rdoFontXLarge.Checked = false;
			m_clsApplicationMainSettings.FormFont = FontNormal;
			ReloadSettings();
		}
		
		/// <summary>
        /// ØªØ­Ù…ÙŠÙ„ Ø£Ø¹Ø¯Ø§Ø¯Ø§Øª Ø§Ù„Ø®Ø· Ù…Ù† Ù‚Ø§Ø¦Ù…Ø© Ø§Ù„Ø¹Ø±Ø¶ >> Ø§Ù„ØªØ­ÙƒÙ… Ù…Ù† Ø§Ù„Ù…Ø§ÙˆØ³
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void rdoFontLarge_Click(object sender, System.EventArgs e)
		{
			rdoFontSmall.Checked = false;
			rdoFontNormal.Checked = false;
			rdoFontLarge.Checked = true;
			rdoFontXLarge.Checked = false;
			m_clsApplicationMainSettings.FormFont = FontLarge;
			ReloadSettings();
		}
		
		/// <summary>
        /// ØªØ­Ù…ÙŠÙ„ Ø£Ø¹Ø¯Ø§Ø¯Ø§Øª Ø§Ù„Ø®Ø· Ù…Ù† Ù‚Ø§Ø¦Ù…Ø© Ø§Ù„Ø¹Ø±Ø¶ >> Ø§Ù„ØªØ­ÙƒÙ… Ù…Ù† Ø§Ù„Ù…Ø§ÙˆØ³
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void rdoFontXLarge_Click(object sender, System.EventArgs e)
		{
			rdoFontSmall.Checked = false;
			rdoFontNormal.Checked = false;
			rdoFontLarge.Checked = false;
			rdoFontXLarge.Checked = true;
			m_clsApplicationMainSettings.FormFont = FontXLarge;
			ReloadSettings();
		}
		
		/// <summary>
        /// Ù‡Ø°Ù‡ Ø§Ù„ØªØ§Ø¨Ø¹Ø© ÙŠØªÙ… Ø§Ø³ØªØ¯Ø¹Ø§Ø¦Ù‡Ø§ Ø¨Ø¹Ø¯ Ø§Ø³ØªØ¯Ø¹Ø§Ø¡ SubNew
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        public void frm_ApplicationMainSettings_Load(System.Object sender, System.EventArgs e)
		{
            // If ReloadSettings closed the overlay before the dialog was shown, because a font was
            // already stored, there is nothing to show.
            if (m_frmOpacity == null || m_frmOpacity.IsDisposed)
                return;
            //Ù‡Ø°Ù‡ Ø­Ø¯Ø« ÙŠØ³Ù…Ø­ Ø¨Ø§Ù„ØªØ­ÙƒÙ… Ø¨Ù…ÙˆÙ‚Ø¹ Ù†Ø§ÙØ°Ø© Ø§Ù„Ø§Ù„ÙˆØ§Ù†
            m_frmOpacity.StartPosition = FormStartPosition.Manual;
			// Show(this) makes the overlay a window owned by the dialog, so it stays above the
			// dialog and closes with it; the Manual start position keeps the location set by the
			// Move handler.
			m_frmOpacity.Show(this);
		}

        /// <summary>
        /// Ù‡Ø°Ù‡ Ø§Ù„ØªØ§Ø¨Ø¹Ø© ÙŠØªÙ… Ø§Ø³ØªØ¯Ø¹Ø§Ø¦Ù‡Ø§ Ø¨Ø¹Ø¯ Ø§Ø³ØªØ¯Ø¹Ø§Ø¡ SubNew
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        public void frm_ApplicationMainSettings_Move(System.Object sender, System.EventArgs e)
		{
			// Pins the overlay 5 pixels in from the dialog's left edge and 5 pixels above its
			// bottom edge. Example: a dialog at (200, 100) with Height 430 and an overlay height
			// of 176 gives (205, 100 + 430 - 176 - 5) = (205, 349). It runs on each dialog move
			// and, through the Resize hook, on each change of overlay height.
			m_frmOpacity.Location = new System.Drawing.Point(this.Location.X + 5, this.Location.Y + this.Height - this.m_frmOpacity.Height - 5);
		}

        private void pnlOpacity_Resize(object sender, System.EventArgs e)
        {
            // Reuses the Move handler; it reads neither sender nor event arguments, so null is
            // passed.
            this.frm_ApplicationMainSettings_Move(null, null);
        }

        /// <summary>
        /// Ø­ÙØ¸ Ø§Ù„Ø¥Ø¹Ø¯Ø§Ø¯Ø§Øª
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void btnApplySettings_Click(System.Object sender, System.EventArgs e)
		{
			// Logging reads the radio buttons, not the settings object, so it reports what the
			// dialog shows at the moment Save is clicked.
			MainSettingLogging();
			// Setting DialogResult on a modal form ends its ShowDialog loop with OK and returns
			// control to Instance.
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

        /// <summary>
        /// Ø§Ø³ØªØ¯Ø¹Ø§Ø¡ Ø§Ù„Ø³Ø¬Ù„ÙŠÙ† Ù„Ù„Ø¥Ø¹Ø¯Ø§Ø¯Ø§Øª Ø§Ù„Ø¹Ø§Ù…Ø©
        /// </summary>
        /// <remarks></remarks>
        private void MainSettingLogging()
		{
			//Ø§Ù„Ù„ØºØ©

			if (rdoArabic.Checked)
			{
				// Exactly one language message is sent: Arabic when that button is checked,
				// otherwise English, even when neither is checked.
				Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MainSettingArabicLanguage, "", "");
			}
			else
			{
				Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MainSettingEnglishLanguage, "", "");
			}
            //Ù„ÙˆÙ† Ø§Ù„Ø´Ø§Ø´Ø©
            if (rdoElementary.Checked)
			{
				// Ø®Ù„ÙÙŠØ© Ø£Ø³Ø§Ø³ÙŠ
				Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MainSettingElementaryTheme, "", "");
			}
			else if (rdoLightBlue.Checked)
			{
				// Ø®Ù„ÙÙŠØ© Ø£Ø²Ø±Ù‚ ÙØ§ØªØ­
				Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MainSettingBlueTheme, "", "");
			}
			else if (rdoLightGray.Checked)
			{
				// Ø®Ù„ÙÙŠØ© Ø£Ø¨ÙŠØ¶
				Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MainSettingWhiteTheme, "", "");
			}
			else
			{
				// Ø®Ù„ÙÙŠØ© Ù…Ø¨Ø§Ø­Ù…
				Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MainSettingContrastTheme, "", "");
			}

			//Ø¥Ø¹Ø¯Ø§Ø¯Ø§Øª Ø§Ù„Ø®Ø·
			if (rdoFontSmall.Checked)
			{
				// Font messages have no fallback, so none is sent when no font button is checked;
				// the theme group above instead ends in an else that sends the Contrast message.
				Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MainSettingSmallFontSize, "", "");
			}
			else if (rdoFontNormal.Checked)
			{
				Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MainSettingNormalFontSize, "", "");
			}
			else if (rdoFontLarge.Checked)
			{
				Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MainSettingLargeFontSize, "", "");
			}
			else if (rdoFontXLarge.Checked)
			{
				Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MainSettingXLargeFontSize, "", "");
			}
		}
		
		/// <summary>
        /// Ø¥Ø¹Ø¯Ø§Ø¯Ø§Øª Ø§Ù„Ø®Ù„ÙÙŠØ© Ø§Ù„Ø£Ø¨ÙŠØ¶ ÙˆØ§Ù„Ø£Ø³ÙˆØ¯ ÙˆØ§Ù„Ù…Ø§Ø­ÙŠ ÙˆØ§Ù„Ø³Ù…Ø§ÙˆÙŠ
        /// </summary>
        /// <remarks></remarks>
        public class clsApplicationMainSettings
		{
			/// <summary>
			/// LastInstance is the most recently recorded dialog; Instance reads its Location on
			/// reopen and disposes any shown dialog that is no longer it. FormDirection holds a
			/// direction constant, FormTheme one of the four theme strings and FormFont one of the
			/// four font strings; each stays null until chosen.
			/// </summary>
			public ApplicationMainSettingsDialog LastInstance;
			public string FormDirection;
			public string FormTheme;
			public string FormFont;

			public clsApplicationMainSettings()
			{
				App.ActionLogger.LogBegin();
			}
		}
		/// <summary>
		/// KillLastForm and OnKillLastForm both fit this signature; Instance invokes it
		/// asynchronously for KillLastForm, and KillLastForm hands it to the owner's BeginInvoke
		/// with the arguments packed in an object array.
		/// </summary>
		public delegate void DelegateKillLastForm(ref System.Windows.Forms.Form prntForm, ref ApplicationMainSettingsDialog newForm);
	}

}
