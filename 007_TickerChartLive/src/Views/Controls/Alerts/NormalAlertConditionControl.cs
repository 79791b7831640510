/*
 * Builds a Windows Forms panel that edits one price-alert condition: a symbol, a field, a
 * comparison operation and a numeric value. The constructor creates and positions the child
 * controls, mirrors them for Arabic, and defers filling the lists to the Load handler. The Load
 * handler fills both combo boxes, then copies any saved condition from the alert params into the
 * controls. GetAlertCondition writes the user's choices back in the same operand layout that
 * SetAlertCondition reads. The LoadCompleted flag mutes ConditionChangedEvent while the
 * constructor and Load handler are setting values, so listeners get one event once loading ends.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using Common.Market;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using ObtaRia;
using AutoCompleteTextBox_ExcludedCompanies = FenvoVo.CustomControls.AutoCompleteTextBox.ExcludedCompanies;
using CustomAutoCompleteTextBoxControl = FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl;
namespace TickerChartLive.Views.Controls.Alerts
{
	/// <summary>
	/// A user control containing the controls used to change alert condition params in normal fire type.
	/// </summary>
	public class NormalAlertConditionControl : AlertConditionControl
	{
		#region private members 

		/// <summary>
		/// Backing delegate for ConditionChangedEvent. It is updated only through the
		/// compare-and-swap accessors below and is null while nobody is subscribed.
		/// </summary>
		private DelegateConditionChanged ConditionChangedEventDelegate;
		private NormalAlertParams AlertParams;
		internal AlertTypeHeadlineControl AlertTypeControl;
		internal CustomLabel lblSymbol;
		internal CustomAutoCompleteTextBoxControl CtrlTxtSymbol;
		internal CustomLabel lblField;
		internal CustomComboBox CmboField;
		internal CustomComboBox CmboOperation;
		internal CustomLabel lblValue;
		internal CustomLabel lblEventName;
		internal CustomNumericUpDown NumValue;
		/// <summary>
		/// While true, FireConditionChangedEvent does nothing. It is set in the constructor and
		/// cleared only at the end of a successful Load handler, so programmatic selections made
		/// during setup raise no events.
		/// </summary>
		private bool LoadCompleted;
		private IContainer components;

		#endregion

		#region events 

		/// <summary>
		/// Occurs when something has been changed in the desing of the condition control.
		/// </summary>
		public sealed override event DelegateConditionChanged ConditionChangedEvent
		{
			// Lock-free subscribe. Combine the handler into a snapshot, and let CompareExchange
			// store the result only if the field still equals that snapshot. Otherwise retry with
			// the value CompareExchange returned, so two concurrent subscribers can't overwrite
			// each other.
			add
			{
				var sample = ConditionChangedEventDelegate;
				DelegateConditionChanged assumed;
				do
				{
                    assumed = sample;
					DelegateConditionChanged updated = (DelegateConditionChanged)Delegate.Combine(assumed, value);
					sample = System.Threading.Interlocked.CompareExchange(ref this.ConditionChangedEventDelegate, updated, assumed);
				} while (sample != assumed);
			}
			// Same retry loop as add. Delegate.Remove yields null once the last handler is gone,
			// which is why FireConditionChangedEvent checks for null before invoking.
			remove
			{
				var sample = ConditionChangedEventDelegate;
				DelegateConditionChanged assumed;
				do
				{
                    assumed = sample;
					DelegateConditionChanged updated = (DelegateConditionChanged)Delegate.Remove(assumed, value);
					sample = System.Threading.Interlocked.CompareExchange(ref this.ConditionChangedEventDelegate, updated, assumed);
				} while (sample != assumed);
			}
		}

		#endregion

		#region constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="NormalAlertConditionControl">NormalAlertConditionControl</see> class.
		/// </summary>
		/// <param name="alertParams"></param>
		public NormalAlertConditionControl(NormalAlertParams alertParams)
		{
		    bw.ajz.adtl();

			// Set before anything else so that handlers wired in InitDesigner can't raise the
			// condition event while the constructor assigns values.
			LoadCompleted = true;
            this.AlertParams = alertParams;
            // Rounds the stored price using the first symbol's market, so the constructor requires
            // AlertInfo.Symbols to hold at least one entry.
            this.AlertParams.Price = Common.FormattingValuesUtilsForLive.Instance.RoundAccordingToMarket(alertParams.AlertInfo.Symbols[0], this.AlertParams.Price, 3);
			// Must run before InitDesigner, because it sets Size to 426x200 and InitDesigner sizes
			// the headline from this.Width (426 - 8 = 418 pixels).
			InitializeComponent();
			InitDesigner();			
            // Replaces the fixed 4 decimal places set in InitDesigner with a per-market count. It
            // has to follow InitDesigner, which creates NumValue.
            this.NumValue.DecimalPlaces = Common.FormattingValuesUtilsForLive.Instance.NumberOfDecimalPlaceForMarket(alertParams.AlertInfo.Symbols[0], 4);

			SetControlsDirection();
			SetControlsText();
			// Mirroring reads the final Width and the left-to-right positions from InitDesigner,
			// so it must come after both.
			UpdateLayout();

			// Filling the lists and applying the saved condition wait until the control first
			// loads, not the constructor.
			Load += new EventHandler(ctrl_NormalAlert_Load);
		}

		#endregion

		/// <summary>
		/// Order matters. The fields and operations must exist before SetAlertCondition can match
		/// saved values against them. Only then is muting lifted and one change event raised with
		/// the final state. If anything throws, the error is logged, LoadCompleted stays true and
		/// later edits raise no events.
		/// </summary>
		private void ctrl_NormalAlert_Load(System.Object sender, System.EventArgs e)
		{
			try
			{
				FillAvailableFields();
				FillAvailableOperations();
				SetAlertCondition();
				LoadCompleted = false;
                this.FireConditionChangedEvent();
			}
			catch (Exception ex)
			{

				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

		#region ui

		/// <summary>
		/// Creates every child control, wires their change handlers and places them at fixed
		/// left-to-right coordinates. UpdateLayout may mirror those coordinates afterwards.
		/// </summary>
		private void InitDesigner()
		{
			// Init objects
			this.AlertTypeControl = new AlertTypeHeadlineControl();
			this.lblSymbol = new CustomLabel();
			this.CtrlTxtSymbol = new CustomAutoCompleteTextBoxControl(AutoCompleteTextBox_ExcludedCompanies.None);
            this.CtrlTxtSymbol.ItemSelected += new CustomAutoCompleteTextBoxControl.ItemSelectedEventHandler(txtSymbol_ItemSelected);

			this.lblField = new CustomLabel();
			this.CmboField = new CustomComboBox(null);
			this.CmboField.ComboBox_SelectedIndexChanged += cmboField_SelectedIndexChanged;

			this.CmboOperation = new CustomComboBox(null);
			this.CmboOperation.ComboBox_SelectedIndexChanged += cmboOperation_SelectedIndexChanged;
			this.lblValue = new CustomLabel();
			this.lblEventName = new CustomLabel();
			this.NumValue = new CustomNumericUpDown();
            this.NumValue.ValueChanged += new EventHandler(numValue_ValueChanged);

			// Batches the property changes below into one layout pass, which ends with
			// ResumeLayout and PerformLayout at the bottom of this method.
			this.SuspendLayout();

			// AlertTypeControl
			this.AlertTypeControl.BackColor = System.Drawing.Color.Transparent;
			this.AlertTypeControl.AlertAlphaBackColor = Main.CurrentTheme.AlphaNormalAlertColor; 
			this.AlertTypeControl.AlertBackColor = Main.CurrentTheme.NormalAlertColor; 
			this.AlertTypeControl.AlertImage = Main.CurrentTheme.NormalAlert_24;
			this.AlertTypeControl.Location = new System.Drawing.Point(4, 2);
			this.AlertTypeControl.Name = bv.ajj.tE1kD1vbB(-1753100291 ^ -1753173671);
			// Tracks the control's current width with a 4-pixel margin on each side, matching the
			// X of 4.
			this.AlertTypeControl.Size = new System.Drawing.Size(this.Width - 8, 34);
			this.AlertTypeControl.TextFont = Main.CurrentTheme.LargeFont.NonResizableFont;
			this.AlertTypeControl.AlertFontColor = Main.CurrentTheme.NormalAlertTextColor; 
			this.AlertTypeControl.TabStop = false;

			// lblSymbol
			this.lblSymbol.AutoSize = true;
			this.lblSymbol.BackColor = System.Drawing.Color.Transparent;
			this.lblSymbol.Location = new System.Drawing.Point(64, 45);
			this.lblSymbol.Name = bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739523689);
			this.lblSymbol.Size = new System.Drawing.Size(54, 18);
			this.lblSymbol.Text = bv.ajj.tE1kD1vbB(-1753100291 ^ -1753151487);
			this.lblSymbol.NonResizableFont = true;
			this.lblSymbol.TabStop = false;

			// CtrlTxtSymbol
			if (Common.GlobalFlags.IsArabic)
			{
				// The symbol box gets its own right-to-left setting here. The whole control is
				// switched later in SetControlsDirection.
				this.CtrlTxtSymbol.RightToLeft = RightToLeft.Yes;
			}
			this.CtrlTxtSymbol.Location = new System.Drawing.Point(165, 40);
			this.CtrlTxtSymbol.Name = bv.ajj.tE1kD1vbB(unchecked(-(-72006433)) ^ 71987761);
			this.CtrlTxtSymbol.Size = new System.Drawing.Size(229, 28);
			this.CtrlTxtSymbol.TabIndex = 0;
			this.CtrlTxtSymbol.DefaultText = bv.ajj.tE1kD1vbB(28599261);

			// lblField
			this.lblField.AutoSize = true;
			this.lblField.BackColor = System.Drawing.Color.Transparent;
			this.lblField.Location = new System.Drawing.Point(64, 78);
			this.lblField.Name = bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107763487);
			this.lblField.Size = new System.Drawing.Size(38, 18);
			this.lblField.Text = bv.ajj.tE1kD1vbB(164329923 ^ 164296747);
			this.lblField.NonResizableFont = true;
			this.lblField.TabStop = false;

			// CmboField
			this.CmboField.BackColor = System.Drawing.Color.Transparent;
			this.CmboField.Location = new System.Drawing.Point(164, 75);
			this.CmboField.Name = bv.ajj.tE1kD1vbB(-640206263 ^ -640238657);
			this.CmboField.SelectedIndex = -1;
			this.CmboField.SelectedItem = null;
			this.CmboField.Size = new System.Drawing.Size(230, 23);
			this.CmboField.TabIndex = 1;
			this.CmboField.Text = bv.ajj.tE1kD1vbB(351238485 ^ 351157521);
			this.CmboField.NonResizableFont = true;

			// lblValue
			this.lblValue.AutoSize = true;
			this.lblValue.BackColor = System.Drawing.Color.Transparent;
			this.lblValue.Location = new System.Drawing.Point(64, 109);
			this.lblValue.Name = bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639174664);
			this.lblValue.Size = new System.Drawing.Size(67, 18);
			this.lblValue.NonResizableFont = true;
			this.lblValue.Text = bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096042252);
			this.lblValue.NonResizableFont = true;
			this.lblValue.TabStop = false;

			// CmboOperation
            this.CmboOperation.BackColor = System.Drawing.Color.Transparent;
			this.CmboOperation.Location = new System.Drawing.Point(164, 106);
			this.CmboOperation.Name = bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 98494733);
			this.CmboOperation.SelectedIndex = -1;
			this.CmboOperation.SelectedItem = null;
			this.CmboOperation.Size = new System.Drawing.Size(230, 23);
			this.CmboOperation.TabIndex = 2;
			this.CmboOperation.Text = bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682636009);
			this.CmboOperation.NonResizableFont = true;			

			// lblEventName
			this.lblEventName.AutoSize = true;
			this.lblEventName.BackColor = System.Drawing.Color.Transparent;
			this.lblEventName.Location = new System.Drawing.Point(64, 140);
			this.lblEventName.Name = bv.ajj.tE1kD1vbB(-618471139 ^ -618475877);
			this.lblEventName.Size = new System.Drawing.Size(43, 18);
			this.lblEventName.Text = bv.ajj.tE1kD1vbB(1367462090 ^ 1367474098);
			this.lblEventName.NonResizableFont = true;
			this.lblEventName.TabStop = false;

			// NumValue
			this.NumValue.BackColor = System.Drawing.Color.Transparent;
			// Lower bound zero and upper bound decimal.MaxValue; the initial value is also zero.
			this.NumValue.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
			this.NumValue.MaxValue = decimal.MaxValue;
            this.NumValue.DecimalPlaces = 4;
            this.NumValue.Name = bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -596330424);
            this.NumValue.NumValue = new decimal(new int[] { 0, 0, 0, 0 });
			this.NumValue.Size = new System.Drawing.Size(228, 21);
			this.NumValue.Location = new System.Drawing.Point(165, 138);
			this.NumValue.TabIndex = 3;

			// Fits the control to its last label. With the designer position Y 140 and height 18,
			// Bottom is 158, so Height becomes 163 and replaces the 200 from InitializeComponent.
			this.Height = this.lblEventName.Bottom + 5;

			// Controls     
			this.Controls.Add(this.AlertTypeControl);
			this.Controls.Add(this.NumValue);
			this.Controls.Add(this.lblEventName);
			this.Controls.Add(this.CmboOperation);
			this.Controls.Add(this.lblValue);
			this.Controls.Add(this.CmboField);
			this.Controls.Add(this.lblField);
			this.Controls.Add(this.CtrlTxtSymbol);
			this.Controls.Add(this.lblSymbol);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
 
		/// <summary>
		/// RightToLeft is an ambient Windows Forms property, so child controls that don't set their
		/// own value inherit it from here.
		/// </summary>
		private void SetControlsDirection()
		{
			if (!Common.GlobalFlags.IsArabic)
			{
				return;
			}
			this.RightToLeft = RightToLeft.Yes;
		}

		/// <summary>
		/// Overwrites the label and headline texts assigned in InitDesigner with translated text,
		/// so these captions are the ones shown at run time.
		/// </summary>
		private void SetControlsText()
		{
			this.AlertTypeControl.Caption =TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880091022), 103);
			this.lblSymbol.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 251874331), 6);
			this.lblField.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768096572), 7);
			this.lblValue.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -200467868), 8);
			this.lblEventName.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(592191197 ^ 592205075), 9);
		}

		/// <summary>
		/// When arabic is enabled, mirrors the controls horizontally
		/// </summary>
		private void UpdateLayout()
		{
			// New X = Width - control width - old X, which reflects each control across the
			// vertical centre. For example, lblSymbol at X 64 with width 54 in a 426-wide control
			// moves to 426 - 54 - 64 = 308. Applying the formula twice restores the original X, so
			// it must run only once.
			if (!Common.GlobalFlags.IsArabic)
			{
				return;
			}
			this.AlertTypeControl.Location = new System.Drawing.Point(Width - AlertTypeControl.Size.Width - AlertTypeControl.Location.X, AlertTypeControl.Location.Y);

			this.lblSymbol.Location = new System.Drawing.Point(Width - lblSymbol.Size.Width - lblSymbol.Location.X, lblSymbol.Location.Y);
			this.CtrlTxtSymbol.Location = new System.Drawing.Point(Width - CtrlTxtSymbol.Size.Width - CtrlTxtSymbol.Location.X, CtrlTxtSymbol.Location.Y);

			this.lblField.Location = new System.Drawing.Point(Width - lblField.Size.Width - lblField.Location.X, lblField.Location.Y);
			this.CmboField.Location = new System.Drawing.Point(Width - CmboField.Size.Width - CmboField.Location.X, CmboField.Location.Y);

			this.lblValue.Location = new System.Drawing.Point(Width - lblValue.Size.Width - lblValue.Location.X, lblValue.Location.Y);
			this.CmboOperation.Location = new System.Drawing.Point(Width - CmboOperation.Size.Width - CmboOperation.Location.X, CmboOperation.Location.Y);
			this.lblEventName.Location = new System.Drawing.Point(Width - lblEventName.Size.Width - lblEventName.Location.X, lblEventName.Location.Y);

			this.NumValue.Location = new System.Drawing.Point(Width - NumValue.Size.Width - NumValue.Location.X, NumValue.Location.Y);
		}

		#endregion

		#region public 

		/// <summary>
		/// Fills the combobox with all available fields
		/// </summary>		
		private void FillAvailableFields()
		{
			try
			{
				// Columns with Width 0 are left out of the field list. Each item keeps the column
				// Name as its value and the Caption as its display text.
				var availableColumns = AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.NormalAlertConditionControl, AvailableColumnCategory.None);
				this.CmboField.SuspendLayout();
				this.CmboField.Items.Clear();
				foreach (AvailableColumnInfo ci in availableColumns)
				{
					if (ci.Width == 0)
					{
						continue;
					}
					var item = new ExtendedComboBoxItem(ci.Name, ci.Caption);
					this.CmboField.Items.Add(item);
				}
				// select first
				this.CmboField.SelectedIndex = 0;
			}
			finally
			{
				// ResumeLayout runs even when filling throws, so the combo's layout is not left
				// suspended.
				this.CmboField.ResumeLayout();
			}
		}

		/// <summary>
		/// Fills the combobox with all available operations
		/// </summary>		
		private void FillAvailableOperations()
		{
			try
			{
				this.CmboOperation.SuspendLayout();
				this.CmboOperation.Items.Clear();
				// Five fixed operations, each with a key value and a translated caption.
				// SetAlertCondition and GetAlertCondition both match operations by that key value,
				// not by the caption.
				this.CmboOperation.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697901266), 
					TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107749637), 19)));
				this.CmboOperation.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682655719), 
					TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(757968624 ^ 757982526), 20)));
				this.CmboOperation.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(267282873 + 157485802 ^ 424749117), 
					TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-(1097170182) ^ -1097152204), 21)));
				this.CmboOperation.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -819539608), 
					TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1547446362 ^ -1547461528), 22)));
				this.CmboOperation.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675536926), 
					TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1574822587), 23)));
				// Defaults to the first operation. Its change handler fires, but LoadCompleted
				// mutes the event during load.
				this.CmboOperation.SelectedIndex = 0;
			}
			finally
			{
				this.CmboOperation.ResumeLayout();
			}
		}

		/// <summary>
		/// Sets the alert symbol
		/// </summary>
		/// <param name="symbol"></param>
		private void SetSymbol(string symbol)
		{
			// A symbol the market service knows is preselected and locked. An unknown symbol
			// leaves the box enabled so the user can choose one.
			var comp = MarketsInfoService.Instance.GetCompanyInfo(symbol);
			if (comp == null)
			{
				this.CtrlTxtSymbol.Enabled = true;
				return;
			}
			this.CtrlTxtSymbol.Enabled = false;
			this.CtrlTxtSymbol.SetSelectedItem(comp.Symbol);
		}

		/// <summary>
		/// Gets if value condition is valid
		/// </summary>
		/// <param name="errorMessage"></param>
		/// <returns></returns>
		public override bool IsValidCondition(out string errorMessage)
		{
			errorMessage = String.Empty;

			// The only check is that a company is selected. Field, operation and value always hold
			// a selection or number, so they are not checked here.
			if (this.CtrlTxtSymbol.SelectedCompany == null)
			{
				errorMessage = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697852162), 55);
				this.CtrlTxtSymbol.Focus();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Sets the alert condition from the alert params.
		/// </summary>
		private void SetAlertCondition()
		{		
			// With no symbols, the defaults from the fill methods remain: first field, first
			// operation, value 0.
			if (AlertParams.AlertInfo.Symbols == null || AlertParams.AlertInfo.Symbols.Length < 1)
			{
				return;
			}
			this.SetSymbol(AlertParams.AlertInfo.Symbols[0]);
			// A price alert without an equation shows only the rounded price; field and operation
			// stay at their first items.
			if (AlertParams.AlertInfo.EquationDescriptionInfo == null)
			{
                this.NumValue.NumValue = (decimal)AlertParams.Price;
				return;
			}
			foreach (ExtendedComboBoxItem item in this.CmboField.Items)
			{
				// Matches the first operand to a field key, ignoring case. If nothing matches, the
				// first field stays selected. Selecting without events keeps listeners quiet.
				if (AlertParams.AlertInfo.EquationDescriptionInfo.Operands.Count > 0 && item.ItemValue.ToLower() == AlertParams.AlertInfo.EquationDescriptionInfo.Operands[0].ToLower())
				{
					this.CmboField.SelectedItemWithoutEvents = item;
					break;
				}
			}
			
			foreach (ExtendedComboBoxItem item in this.CmboOperation.Items)
			{
				if (item.ItemValue.ToLower() == AlertParams.AlertInfo.EquationDescriptionInfo.Operation.ToLower())
				{
					this.CmboOperation.SelectedItemWithoutEvents = item;
					break;
				}
			}
			// The value comes from the second operand only when there are exactly two operands,
			// otherwise it is 1. For example, operands of the form [field key, "12.5"] give 12.5.
			this.NumValue.NumValue = AlertParams.AlertInfo.EquationDescriptionInfo.Operands.Count != 2 ? 1 : ConversionUtils.ToDecimal(AlertParams.AlertInfo.EquationDescriptionInfo.Operands[1]);
		}

		/// <summary>
		/// Gets user selections.
		/// </summary>		
		public override void GetAlertCondition(clsAlertInfo alertInfo, bool inEditMode)
		{
			// Editing keeps the alert's existing symbol and market. A new alert takes them from
			// the selected company, and if none is selected, alertInfo's symbol and market are
			// left untouched.
			if (!inEditMode)
			{
                CompanyRowInfo company = CtrlTxtSymbol.SelectedCompany;
                if (company != null)
				{
                    alertInfo.Symbols = new string[] { company.Symbol };
                    alertInfo.Market = company.Market.Abrv;
				}
			}
            // Each call replaces the equation with a fresh one in the layout SetAlertCondition
            // reads back: operand 0 is the field key, operand 1 is the value as text, plus the
            // operation key. Both combos need a selected item, which the fill methods set to index
            // 0.
            alertInfo.EquationDescriptionInfo = new clsEquationDescriptionInfo();
            alertInfo.EquationDescriptionInfo.Operands.Clear();
            alertInfo.EquationDescriptionInfo.Operands.Add(((ExtendedComboBoxItem)this.CmboField.SelectedItem).ItemValue);
            alertInfo.EquationDescriptionInfo.Operation = ((ExtendedComboBoxItem)this.CmboOperation.SelectedItem).ItemValue;
            alertInfo.EquationDescriptionInfo.Operands.Add(ConversionUtils.ToString(this.NumValue.NumValue));
		}

		#endregion

		#region event handlers 

		/// <summary>
		/// Every editor change goes through FireConditionChangedEvent, so muting during load covers
		/// all four inputs.
		/// </summary>
		private void numValue_ValueChanged(object sender, System.EventArgs e)
		{
			FireConditionChangedEvent();
		}

		private void cmboOperation_SelectedIndexChanged(object sender, EventArgs e)
		{
			FireConditionChangedEvent();
		}

		private void cmboField_SelectedIndexChanged(object sender, EventArgs e)
		{
			FireConditionChangedEvent();
		}

		private void txtSymbol_ItemSelected(CompanyRowInfo company)
		{
			FireConditionChangedEvent();
		}

        /// <summary>
        /// Raises ConditionChangedEvent with no arguments unless loading is still muting events or
        /// no handler is subscribed.
        /// </summary>
        private void FireConditionChangedEvent()
        {
            if (LoadCompleted)
            {
                return;
            }
			if (ConditionChangedEventDelegate != null)
			{
				ConditionChangedEventDelegate();
			}
        }
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed cleanup happens here, and only when disposing is true. base.Dispose
			// also disposes the child controls in Controls.
			if (disposing)
			{
				if ((components != null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Size = new System.Drawing.Size(426, 200);
		}
	}
}
