using System;
using System.Collections.Generic;

using TickerChartLive.Loaders.Http;
using Common;

namespace TickerChartLive.Loaders.FinancialStatements
{
    /// <summary>
    /// Cereri HTTP din nou pentru informațiile financiare - e pentru obținerea de date directe de la vendor.
    /// </summary>
    public class FinancialStatementsHttpRequests
    {
        /// <summary>
        /// Câmpurile din rapoartele financiare - doar pentru setul de informații principale.
        /// Nomenclatoare - tipuri de elemente din rapoarte și tipuri de rapoarte/perioade (anual/quarter)
        /// </summary>
        /// <param name="args">Dictionar cu argumente ale cererii HTTP (ce form factor e utilizat - web sau asp)</param>
        /// <returns>null dacă nu am obținut nimic
        /// / valorile obținute în format json / xml</returns>
        public string GetCompanyFinancialReportFields(Dictionary<string, object> args)
        {
            // Every request is skipped when the base link is not configured. Null here means "do
            // not continue", which is different from an empty reply meaning "no data". Callers
            // must check for null before parsing.
            if (string.IsNullOrEmpty(AppConfiguration.GetInstance.Links.Link_FinancialStatementsBase))
                return null;
            // 1: obțin linkul către server și construiesc adresa prin înlocuirea parametrilor 
            string strFormFactor = ConversionUtils.ToString(args["FormFactor"]);
            // The result is the configured report fields link as it stands. FormFactor is read
            // from args but does not change the address.
            string baseCommand = string.Format("{0}", AppConfiguration.GetInstance.Links.Link_FinancialReportFields, strFormFactor);
            // 2: obțin adresa din server
            HttpDataRequest httpObj = new HttpDataRequest();
            // This request sends no query parameters. The configured link alone selects what the
            // server returns.
            httpObj.BaseURL = baseCommand;
            return httpObj.Send();
        }

        /// <summary>
        /// Obține date financiare din rapoarte - după parametrii specificați (perioadă, anul)
        /// </summary>
        /// <param name="args">Dictionar cu argumente ale cererii HTTP (ce form factor e utilizat - web sau asp)</param>
        /// <returns>null in caz de eroare/ gol dacă nu există date pentru acest raport / valori XML sau JSON</returns>
        public string GetCompanyFinancialReportData(Dictionary<string, object> args)
        {
            // Null is returned before any key is read, so a missing base link never raises an
            // error for absent args.
            if (string.IsNullOrEmpty(AppConfiguration.GetInstance.Links.Link_FinancialStatementsBase))
                return null;
            // 1: obțin codul simbolului - parametrul principal al cererii și linkul de bază
            string strFormFactor = ConversionUtils.ToString(args["FormFactor"]);
            // The dictionary indexer throws KeyNotFoundException if any of these five keys is
            // absent. Callers must always supply FormFactor, TickerName, BalanceSheetReportType,
            // FinancialReportPeriodType and FinancialReportYear.
            string symbolCode = ConversionUtils.ToString(args["TickerName"]);
            string balanceSheetReportType = ConversionUtils.ToString(args["BalanceSheetReportType"]);
            string periodType = ConversionUtils.ToString(args["FinancialReportPeriodType"]);
            string periodYear = ConversionUtils.ToString(args["FinancialReportYear"]);
            string baseCommand = string.Format("{0}", AppConfiguration.GetInstance.Links.Link_FinancialReportData, strFormFactor);
            HttpDataRequest httpObj = new HttpDataRequest();
            httpObj.BaseURL = baseCommand;
            // The server names these parameters TickerName, BalanceSheetReportType,
            // FinancialReportPeriodType and ReportYear. The last differs from its args key,
            // FinancialReportYear, so renaming either side breaks the request.
            httpObj.Params.Add(new clsHttpRequestParamsInfo("TickerName", symbolCode));
            httpObj.Params.Add(new clsHttpRequestParamsInfo("BalanceSheetReportType", balanceSheetReportType));
            httpObj.Params.Add(new clsHttpRequestParamsInfo("FinancialReportPeriodType", periodType));
            // The year is lowercased before sending. A numeric year is unchanged, and any textual
            // value such as a period label reaches the server in lower case.
            httpObj.Params.Add(new clsHttpRequestParamsInfo("ReportYear", periodYear.ToLower()));
            // 2: obțin adresa din server
            return httpObj.Send();
        }
        /// <summary>
        /// Obține datele specificate (multi year) din rapoartele noi (venituri, cash flow) pentru secțiune overview
        /// </summary>
        /// <param name="args">Dictionar cu argumente ale cererii HTTP (ce form factor e utilizat - web sau asp)</param>
        /// <returns>null pentru a întrerupe procesul (nu fi aici dacă nu este necesar) / șir vid pentru a nu avea date /
        ///  XML sau JSON</returns>
        public string GetOverviewFinancialFieldsData(Dictionary<string, object> args)
        {
            if (string.IsNullOrEmpty(AppConfiguration.GetInstance.Links.Link_FinancialStatementsBase))
                return null;
            // 1: obțin codul simbolului - parametrul principal al cererii și linkul de bază
            string strFormFactor = ConversionUtils.ToString(args["FormFactor"]);
            // TickerName, BalanceSheetReportType and FieldsID are mandatory keys. The indexer
            // throws if one is missing.
            string symbolCode = ConversionUtils.ToString(args["TickerName"]);
            string balanceSheetReportType = ConversionUtils.ToString(args["BalanceSheetReportType"]);
            string fieldsID = ConversionUtils.ToString(args["FieldsID"]);
            string baseCommand = string.Format("{0}", AppConfiguration.GetInstance.Links.Link_OverviewFinancialFieldsData, strFormFactor);
            HttpDataRequest httpObj = new HttpDataRequest();
            httpObj.BaseURL = baseCommand;
            httpObj.Params.Add(new clsHttpRequestParamsInfo("TickerName", symbolCode));
            httpObj.Params.Add(new clsHttpRequestParamsInfo("BalanceSheetReportType", balanceSheetReportType));
            // FieldsID is passed through as one string. Any list separator inside it must already
            // be in the form the server expects.
            httpObj.Params.Add(new clsHttpRequestParamsInfo("FieldsID", fieldsID));
            // 6: adresa destinată serverului
            return httpObj.Send();
        }
        /// <summary>
        /// Obtine datele pentru tabelul principal - dupa tipul de rapoarte selectat
        /// Metoda inlocuieste GetCompanyFinancialReportsTimelyHeader si GetCompanyFinancialReportsData!
        /// </summary>
        /// <param name="args">Dictionar cu argumente ale cererii HTTP (ce form factor e utilizat - web sau asp)</param>
        /// <returns>null daca nu avem de continuat / valori JSON sau XML</returns>
        public string GetCompanyFinancialReportsMainFieldsData(Dictionary<string, object> args)
        {
            if (string.IsNullOrEmpty(AppConfiguration.GetInstance.Links.Link_FinancialStatementsBase))
                return null;
            // 1: obțin codul simbolului - parametrul principal al cererii și linkul de bază
            string strFormFactor = ConversionUtils.ToString(args["FormFactor"]);
            // Only TickerName and BalanceSheetReportType are required. ExpandLevels below is
            // optional.
            string symbolCode = ConversionUtils.ToString(args["TickerName"]);
            string balanceSheetReportType = ConversionUtils.ToString(args["BalanceSheetReportType"]);
            string baseCommand = string.Format("{0}", AppConfiguration.GetInstance.Links.Link_CompanyFinancialReportsMainFieldsData, strFormFactor);
            HttpDataRequest httpObj = new HttpDataRequest();
            httpObj.BaseURL = baseCommand;
            httpObj.Params.Add(new clsHttpRequestParamsInfo("TickerName", symbolCode));
            httpObj.Params.Add(new clsHttpRequestParamsInfo("BalanceSheetReportType", balanceSheetReportType));
            // 25.08.2015: numărul de nivele de expandare pentru ierarhia de date
            if (args.ContainsKey("ExpandLevels"))
                httpObj.Params.Add(new clsHttpRequestParamsInfo("ExpandLevels", ConversionUtils.ToString(args["ExpandLevels"])));
            // 2: obțin adresa din server
            return httpObj.Send();
        }
        /// <summary>
        /// This returns indicator data for one ticker and report type. It returns null when the
        /// base link is not configured.
        /// </summary>
        public string GetFinancialIndicatorDataHttpRequest(Dictionary<string, object> args)
        {
            if (string.IsNullOrEmpty(AppConfiguration.GetInstance.Links.Link_FinancialStatementsBase))
                return null;
            // 1: obțin codul simbolului - parametrul principal al cererii și linkul de bază
            string strFormFactor = ConversionUtils.ToString(args["FormFactor"]);
            string symbolCode = ConversionUtils.ToString(args["TickerName"]);
            string balanceSheetReportType = ConversionUtils.ToString(args["BalanceSheetReportType"]);
            string baseCommand = string.Format("{0}", AppConfiguration.GetInstance.Links.Link_FinancialIndicatorData, strFormFactor);
            HttpDataRequest httpObj = new HttpDataRequest();
            httpObj.BaseURL = baseCommand;
            httpObj.Params.Add(new clsHttpRequestParamsInfo("TickerName", symbolCode));
            httpObj.Params.Add(new clsHttpRequestParamsInfo("BalanceSheetReportType", balanceSheetReportType));
            // CompletePath is sent only when the caller supplies it. Without it, the request
            // carries just the ticker and report type.
            if (args.ContainsKey("CompletePath"))
            {
                string completePath = ConversionUtils.ToString(args["CompletePath"]);
                httpObj.Params.Add(new clsHttpRequestParamsInfo("CompletePath", completePath));
            }
            // 2: obțin adresa din server
            return httpObj.Send();
        }
        /// <summary>
        /// This requests ratios for TickerName together with the comparison tickers in TickersList.
        /// Both keys are required.
        /// </summary>
        public string GetCompanyFinancialRatiosData(Dictionary<string, object> args)
        {
            if (string.IsNullOrEmpty(AppConfiguration.GetInstance.Links.Link_FinancialStatementsBase))
                return null;
            // 1: obțin codul simbolului - parametrul principal al cererii și linkul de bază
            string strFormFactor = ConversionUtils.ToString(args["FormFactor"]);
            string symbolCode = ConversionUtils.ToString(args["TickerName"]);
            // TickersList is forwarded as a single string without splitting. An empty value is
            // still sent as an empty parameter.
            string sTicksList = ConversionUtils.ToString(args["TickersList"]);
            string baseCommand = string.Format("{0}", AppConfiguration.GetInstance.Links.Link_FinancialRatiosData, strFormFactor);
            // 5: adaug parametrul specific - CompanyCodeName
            HttpDataRequest httpObj = new HttpDataRequest();
            httpObj.BaseURL = baseCommand;
            httpObj.Params.Add(new clsHttpRequestParamsInfo("TickerName", symbolCode));
            httpObj.Params.Add(new clsHttpRequestParamsInfo("TickersList", sTicksList)); ;
            // 4: obțin adresa din server
            return httpObj.Send();
        }

        /// <summary>
        /// HRDataType selects the link. Only the exact, case-sensitive value "board" chooses the
        /// board link; any other value, including null or "Board", falls through to the management
        /// link.
        /// </summary>
        public string GetCompanyHumanResourcesData(Dictionary<string, object> args)
        {
            if (string.IsNullOrEmpty(AppConfiguration.GetInstance.Links.Link_FinancialStatementsBase))
                return null;
            // 1: obțin tipul de date și linkul de bază
            string strFormFactor = ConversionUtils.ToString(args["FormFactor"]);               // asp/notasp
            // ConversionUtils.ToString is used here, so the comparison below works on its string
            // result rather than on the raw object.
            string hrDataType = ConversionUtils.ToString(args["HRDataType"]);  // board/management
            string baseCommand = string.Empty;
            if (hrDataType == "board")
                baseCommand = string.Format("{0}", string.Format(AppConfiguration.GetInstance.Links.Link_CompanyBoardData, hrDataType), strFormFactor);
            else
                baseCommand = string.Format("{0}", string.Format(AppConfiguration.GetInstance.Links.Link_CompanyManagementData, hrDataType), strFormFactor);
            HttpDataRequest httpObj = new HttpDataRequest();
            httpObj.BaseURL = baseCommand;
            // 4: obțin adresa din server
            return httpObj.Send();
        }
        /// <summary>
        /// This fetches the list of human resource positions. The request sends no parameters
        /// beyond the configured link.
        /// </summary>
        public string GetHumanResourcePositions(Dictionary<string, object> args)
        {
            if (string.IsNullOrEmpty(AppConfiguration.GetInstance.Links.Link_FinancialStatementsBase))
                return null;
            // 1: obțin linkul de bază
            string strFormFactor = ConversionUtils.ToString(args["FormFactor"]);               // asp/notasp
            string baseCommand = string.Format("{0}", AppConfiguration.GetInstance.Links.Link_CompanyHumanResourcePositions, strFormFactor);
            HttpDataRequest httpObj = new HttpDataRequest();
            httpObj.BaseURL = baseCommand;
            // 4: obțin adresa din server
            return httpObj.Send();
        }

        /// <summary>
        /// Obținem datele despre acțiunile corporative - dividende, neactualizate confofm factorului de ajustare
        /// </summary>
        /// <param name="args">tradiționalul pentru cererile http: formfactor</param>
        /// <returns>șirul gol / XML sau JSON / null dacă nu știm de ce avem nevoie</returns>
        public string GetCompanyCorporateActions(Dictionary<string, object> args)
        {
            // Corporate actions come back unadjusted by the adjustment factor. Any adjustment has
            // to happen after this call.
            if (string.IsNullOrEmpty(AppConfiguration.GetInstance.Links.Link_FinancialStatementsBase))
                return null;
            // 1: obțin linkul de bază
            string strFormFactor = ConversionUtils.ToString(args["FormFactor"]);               // asp/notasp
            string baseCommand = string.Format("{0}", AppConfiguration.GetInstance.Links.Link_CompanyCorporateActions, strFormFactor);
            HttpDataRequest httpObj = new HttpDataRequest();
            httpObj.BaseURL = baseCommand;
            // 4: obțin adresa din server
            return httpObj.Send();
        }

        /// <summary>
        /// Componentă pentru obținerea rapoartelor disponibile - e independent de restul secțiunilor!
        /// </summary>
        /// <param name="args">tradiționalul pentru cererile http: formfactor + orderby</param>
        /// <returns>șirul gol / XML sau JSON / null dacă nu știm de ce avem nevoie</returns>
        public string GetMarketAvailableReports(Dictionary<string, object> args)
        {
            if (string.IsNullOrEmpty(AppConfiguration.GetInstance.Links.Link_FinancialStatementsBase))
                return null;
            // 1: obțin linkul de bază
            string strFormFactor = ConversionUtils.ToString(args["FormFactor"]);               // asp/notasp
            string baseCommand = string.Format("{0}", AppConfiguration.GetInstance.Links.Link_MarketAvailableFinancialReports, strFormFactor);
            // OrderBy is a required key, and its value is sent unchanged as the sort parameter.
            string sOrderBy = ConversionUtils.ToString(args["OrderBy"]);
            // 3: adaug parametrii specifici și trimit cererea
            HttpDataRequest httpObj = new HttpDataRequest();
            httpObj.BaseURL = baseCommand;
            httpObj.Params.Add(new clsHttpRequestParamsInfo("OrderBy", sOrderBy));
            // 4: obțin adresa din server
            return httpObj.Send();
        }
    }
}
