/*
 * Adapts DeleteSeveralDialog to delete a list of paper-trading orders that belong to one account.
 * The constructor copies the given sequence into a List<object> for the base class. The base class
 * then drives the work through the overrides: Delete runs per item, GetDeletingProgressMessage
 * supplies status text, and AfterDelete runs with the overall result. The title and message
 * properties supply translated text.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive.Views.Dialogs.DeleteSeveral;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Dialogs.Trading.PaperTrading
{
	public class PaperTradingDeleteSeveralOrdersDialog : DeleteSeveralDialog
	{
		private IContainer components;

		public PaperTradingDeleteSeveralOrdersDialog(string accountID, IEnumerable lstToDelete)
			: base(lstToDelete.Cast<object>().ToList())
		{
			this.accountID = accountID;
			InitializeComponent();
		}

		public override string Title
		{
			get
			{
				return TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1072448894), 0);
			}
		}

		public override string PreparingForDeleteStatus
		{
			get
			{
				return TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1163703703 ^ 1163770441), 1);
			}
		}

		public override string SuccessMessage
		{
			get
			{
				return TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1408406474), 4);
			}
		}

		public override string ErrorMessage
		{
			get
			{
				return TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457657374), 3);
			}
		}

		private string accountID;
		protected override bool Delete(object obj)
		{
			// Every item must be a cls_PaperTradingOrderInfo; any other type makes this cast throw
			// InvalidCastException.
			cls_PaperTradingOrderInfo orderInfo = (cls_PaperTradingOrderInfo)obj;
			PaperTradingResponse response = PaperTradingService.Instance.DeleteOrder(accountID, orderInfo.ID);
			// A null response counts as a failed deletion; otherwise the response's IsSuccess
			// decides.
			if (response != null)
			{
				return response.IsSuccess;
			}
			else
			{
				return false;
			}
		}

		protected override void AfterDelete(bool isSuccess, List<object> lstToDelete)
		{
			// Accounts are refreshed whatever isSuccess is, so orders deleted before a failure are
			// also reflected.
			PaperTradingService.Instance.RefreshAccounts(true);
		}

		protected override string GetDeletingProgressMessage(object obj)
		{
			cls_PaperTradingOrderInfo orderInfo = (cls_PaperTradingOrderInfo)obj;
			string format = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1522168350 ^ -1522236868), 2);
			string side = PaperTradingService.TranslatePaperTradingOrderSide(orderInfo.Side);
			string companyName = MarketsInfoService.Instance.GetCompanyName(orderInfo.FullSymbol);
			// The format receives three arguments in this order: the order ID, the translated
			// side, and the company name looked up from FullSymbol.
			return string.Format(format, orderInfo.ID, side, companyName);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			base.AutoScaleMode = AutoScaleMode.Font;
		}
	}
}
