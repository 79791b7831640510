/*
 * Keeps four filter lists, filled by per-alert and per-company hide and show commands, and applies
 * them to the alerts log grid by toggling each row's visibility. Every command edits the lists and
 * then calls CheckGridRows_IsPassedConditions. That method updates the note bar, walks every grid
 * row inside a BeginUpdate/EndUpdate pair, splits the row key into alert ID and symbol, and passes
 * them to EvaluateConditions. Hidden lists exclude rows, and a shown list that is not empty admits
 * only the IDs it holds. Errors are logged, not rethrown.
 */
namespace TickerChartLive.Views.Controls.Alerts {
	using Common;
	using Common.ServerLogger;
	using System;
	using System.Collections.Generic;
	using EvteRio.Windows.iGridLib;
	using TickerChartLive.Views.Screens.Alerts;
	
	public class AlertsLogFilterControl {
		// Methods
		public AlertsLogFilterControl(AlertsLogScreen alertsLog) {
			this.alertsLog = alertsLog;
			this.shownCompanies = new List<string>();
			this.hiddenCompanies = new List<string>();
			this.shownAlerts = new List<string>();
			this.hiddenAlerts = new List<string>();
		}
		
		/// <summary>
		/// Looks the row up by key, and sets Visible only when the result differs, so rows whose
		/// state is unchanged are not touched.
		/// </summary>
		public void EvaluateConditions(string rowKey, string symbol, string alertID) {
			try {
				bool passes = this.IsPass_ContextMenuFilter(symbol, alertID);
				if(this.GetRow(rowKey).Visible != passes) {
					this.GetRow(rowKey).Visible = passes;
				}
			}
			catch(Exception exception) {
				ServerLogger.Instance.LogError(exception, new object[0]);
			}
		}
		
		public void HideThisAlert(string alertID) {
			try {
				// Duplicate IDs may be added. Contains still matches them, and they are removed
				// only when the list is cleared by ShowAllAlerts, Reset, ShowAllData or
				// LoadScreenProperties.
				this.hiddenAlerts.Add(alertID);
				this.CheckGridRows_IsPassedConditions();
			}
			catch(Exception exception) {
				ServerLogger.Instance.LogError(exception, new object[0]);
			}
		}
		
		public void HideThisCompany(string symbol) {
			try {
				this.hiddenCompanies.Add(symbol);
				this.CheckGridRows_IsPassedConditions();
			}
			catch(Exception exception) {
				ServerLogger.Instance.LogError(exception, new object[0]);
			}
		}
		
		public void LoadScreenProperties() {
			this.ResetContextMenuFilters();
			this.CheckGridRows_IsPassedConditions();
		}
		
		public void Reset() {
			try {
				this.ResetContextMenuFilters();
				this.CheckGridRows_IsPassedConditions();
			}
			catch(Exception exception) {
				ServerLogger.Instance.LogError(exception, new object[0]);
			}
		}
		
		public void ShowAllAlerts() {
			try {
				this.shownAlerts.Clear();
				this.hiddenAlerts.Clear();
				this.CheckGridRows_IsPassedConditions();
			}
			catch(Exception exception) {
				ServerLogger.Instance.LogError(exception, new object[0]);
			}
		}
		
		public void ShowAllCompanies() {
			try {
				this.shownCompanies.Clear();
				this.hiddenCompanies.Clear();
				this.CheckGridRows_IsPassedConditions();
			}
			catch(Exception exception) {
				ServerLogger.Instance.LogError(exception, new object[0]);
			}
		}
		
		public void ShowAllData() {
			try {
				this.ResetContextMenuFilters();
				this.CheckGridRows_IsPassedConditions();
			}
			catch(Exception exception) {
				ServerLogger.Instance.LogError(exception, new object[0]);
			}
		}
		
		public void ShowThisAlert(string alertID) {
			try {
				// Once shownAlerts holds any ID it acts as an allow-list, and rows for every other
				// alert are hidden.
				this.shownAlerts.Add(alertID);
				this.CheckGridRows_IsPassedConditions();
			}
			catch(Exception exception) {
				ServerLogger.Instance.LogError(exception, new object[0]);
			}
		}
		
		public void ShowThisCompany(string symbol) {
			try {
				this.shownCompanies.Add(symbol);
				this.CheckGridRows_IsPassedConditions();
			}
			catch(Exception exception) {
				ServerLogger.Instance.LogError(exception, new object[0]);
			}
		}
		
		private void CheckGridRows_IsPassedConditions() {
			try {
				try {
					this.CheckVisibilityOfNoteFilter();
					this.alertsLog.CustomGrid1.BeginUpdate();
					foreach(iGRow row in this.alertsLog.CustomGrid1.Rows) {
						// Row keys are read as alertID_symbol and need at least one underscore.
						// With fewer parts, keyParts[1] throws, the catch below logs it, and the
						// remaining rows keep their old visibility. Text after a second underscore
						// is left out of the symbol.
						string[] keyParts = row.Key.Split(new char[] { '_' });
						string alertID = keyParts[0];
						string symbol = keyParts[1];
						this.EvaluateConditions(row.Key, symbol, alertID);
					}
					this.alertsLog.CustomIGrid1_RowVisibilityChanged();
				}
				catch(Exception exception) {
					ServerLogger.Instance.LogError(exception, new object[0]);
				}
			}
			finally {
				// EndUpdate sits in finally, so the grid leaves update mode even when the loop
				// throws.
				this.alertsLog.CustomGrid1.EndUpdate();
			}
		}
		
		private void CheckVisibilityOfNoteFilter() {
			try {
				// The note bar is shown while any of the four lists holds an entry, and hidden
				// once all are empty.
				if(((this.shownCompanies.Count > 0) || (this.hiddenCompanies.Count > 0)) || ((this.shownAlerts.Count > 0) || (this.hiddenAlerts.Count > 0))) {
					this.alertsLog.NoteBarControl1.Visible = true;
					this.alertsLog.NoteBarControl1.BringToFront();
				}
				else {
					this.alertsLog.NoteBarControl1.Visible = false;
				}
			}
			catch(Exception exception) {
				ServerLogger.Instance.LogError(exception, new object[0]);
			}
		}
		
		/// <summary>
		/// Hide checks run first, then the allow-lists. Example: with shownCompanies {A} and
		/// hiddenAlerts {5}, row 5_A fails the first check, 6_B fails the last, and 6_A passes. An
		/// exception returns false, which hides the row.
		/// </summary>
		private bool IsPass_ContextMenuFilter(string symbol, string alertID) {
			try {
				if((this.hiddenAlerts.Count > 0) && this.hiddenAlerts.Contains(alertID)) {
					return false;
				}
				if((this.hiddenCompanies.Count > 0) && this.hiddenCompanies.Contains(symbol)) {
					return false;
				}
				if((this.shownAlerts.Count > 0) && !this.shownAlerts.Contains(alertID)) {
					return false;
				}
				if((this.shownCompanies.Count > 0) && !this.shownCompanies.Contains(symbol)) {
					return false;
				}
				return true;
			}
			catch(Exception exception) {
				ServerLogger.Instance.LogError(exception, new object[0]);
			}
			return false;
		}
		
		private void ResetContextMenuFilters() {
			this.shownCompanies.Clear();
			this.hiddenCompanies.Clear();
			this.shownAlerts.Clear();
			this.hiddenAlerts.Clear();
		}
		
		private iGRow GetRow(string rowKey) {
			return this.alertsLog.CustomGrid1.Rows[rowKey];
		}
		
		// Fields
		private List<string> hiddenCompanies;
		private List<string> shownCompanies;
		private List<string> shownAlerts;
		private List<string> hiddenAlerts;
		private AlertsLogScreen alertsLog;
	}
}
