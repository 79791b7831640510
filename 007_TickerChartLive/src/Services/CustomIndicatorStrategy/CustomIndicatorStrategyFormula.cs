/*
 * Wraps one client formula and takes it through publication to the server. Prepare checks the
 * name, the client ID and the code, then converts the code with ZenranixToStrategyConverter. It
 * keeps the result in FormulaInfo only when the conversion has no errors. Validate, Upload and
 * Update then pass that stored result, along with the original formula, to the loader. FormulaInfo
 * is the only state they share, so Prepare must return VALID before any server call; Validate
 * reads FormulaInfo.Formula directly and throws if no conversion has succeeded.
 */
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.CustomIndicatorStrategy;
using TickerChartInd.FormulaCreator;

using Common;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;



namespace TickerChartLive.Services.CustomIndicatorStrategy
{
	public class CustomIndicatorStrategyFormula
    {
        /// <summary>
        /// Source formula: its Name, ClassName, MetaCode and ServerId drive the checks, and it is
        /// sent unchanged on upload and update.
        /// </summary>
        private ZenraNixFormula _zenraNixFormula;
        /// <summary>
        /// Stays null until a conversion finishes without errors; a later failed Prepare leaves the
        /// earlier value in place.
        /// </summary>
        private ConvertedFormulaInfo _formulaInfo;
        public ConvertedFormulaInfo FormulaInfo
        {
            get { return _formulaInfo; }
            private set { _formulaInfo = value; }
        }

        private CustomIndicatorStrategyLoader _customIndicatorStrategyLoader;

        public CustomIndicatorStrategyFormula(CustomIndicatorStrategyLoader loader, ZenraNixFormula zenraNixFormula)
        {
            _zenraNixFormula = zenraNixFormula;
            _customIndicatorStrategyLoader = loader;
        }
        
        /// <summary>
        /// Do pre steps to validate the formula in the server.
        /// </summary>
        /// <param name="fromFormulaValidatorScreen">this will disable some rules</param>
        public CustomIndicatorStrategyResponse Prepare(bool fromFormulaValidatorScreen=false)
        {
            // Checks run in a fixed order and the first failure is returned, so a formula with
            // both an empty name and empty code reports only EMPTY_CAPTION.
            if (string.IsNullOrEmpty(_zenraNixFormula.Name))                                   {   return new CustomIndicatorStrategyResponse(CustomIndicatorStrategyResponse.Types.INVALID, CustomIndicatorStrategyResponse.InvalidCodes.EMPTY_CAPTION);                      }
            // The validator screen skips the three name rules below but still requires a non-empty
            // name, class name and code.
            if (!fromFormulaValidatorScreen)
            {
                if (CustomIndicatorAsStrategyService.Instance.ContainsUnAllowedCharsForCustomIndicatorAsStrategy(_zenraNixFormula.Name))
                {
                    return new CustomIndicatorStrategyResponse(CustomIndicatorStrategyResponse.Types.INVALID, CustomIndicatorStrategyResponse.InvalidCodes.CAPTION_CONTAINS_UNSUPPORTED_CHARS);
                }
                CustomIndicatorStrategyResponse.InvalidCodes validationResult;
                if (!CustomIndicatorAsStrategyService.Instance.IsCustomIndicatorNameAllowed(_zenraNixFormula.Name, out validationResult))
                {
                    return new CustomIndicatorStrategyResponse(CustomIndicatorStrategyResponse.Types.INVALID, validationResult);
                }

                if (!CustomIndicatorAsStrategyService.Instance.IsCustomIndicatorNameAlreadUsed(_zenraNixFormula.ServerId, _zenraNixFormula.Name)) 
                {          
                    return new CustomIndicatorStrategyResponse(CustomIndicatorStrategyResponse.Types.INVALID, CustomIndicatorStrategyResponse.InvalidCodes.CAPTION_IS_ALEADY_USED);
                }
            }
            if (string.IsNullOrEmpty(_zenraNixFormula.ClassName))                              {   return new CustomIndicatorStrategyResponse(CustomIndicatorStrategyResponse.Types.INVALID, CustomIndicatorStrategyResponse.InvalidCodes.EMPTY_CLIENT_FORMULA_ID);             }
            if (string.IsNullOrEmpty(_zenraNixFormula.MetaCode))                               {   return new CustomIndicatorStrategyResponse(CustomIndicatorStrategyResponse.Types.INVALID, CustomIndicatorStrategyResponse.InvalidCodes.EMPTY_CLIENT_FORMULA);                  }
            
            // A TestingZenraNixFormula relaxes the single-output rule in the converter.
            return ConvertClientToServerFormat(_zenraNixFormula.MetaCode, _zenraNixFormula is TestingZenraNixFormula);
        }

        /// <summary>
        /// It converts a Zenranix Formula to a formula that described in the server side. In return it might give one of the follow two results:
        /// 1) Success result and formula code that acceptable for the server.
        /// 2) Error report that should be showed to the user.
        /// </summary>
        /// <param name="zenraNixFormula">any zenranix formula</param>
        private CustomIndicatorStrategyResponse ConvertClientToServerFormat(string zenraNixFormula, bool isTesting)
        {
            // Conversion works on MetaCode alone; the name and the other fields take no part in
            // it.
            ConvertedFormulaInfo convertedFormulaInfo = new ZenranixToStrategyConverter(zenraNixFormula, isTesting).Convert();

            if (!convertedFormulaInfo.HasErrors)
            {
                FormulaInfo = convertedFormulaInfo;
                return new CustomIndicatorStrategyResponse(CustomIndicatorStrategyResponse.Types.VALID, CustomIndicatorStrategyResponse.InvalidCodes.NONE);
            }
            else
            {
                // On failure the response carries the converter's failure details and FormulaInfo
                // is not touched.
                return new CustomIndicatorStrategyResponse(convertedFormulaInfo.FailedConversionDetails);
            }
        }

        /// <summary>
        /// Validating phase, the user has to pass in this phase to be able to save the formula as indicator as strategy in the server.
        /// </summary>
        public CustomIndicatorStrategyResponse            Validate                 ()
        {
            // Data is returned whether or not the loader call succeeded; the loader response's
            // success flag is not checked here.
            return _customIndicatorStrategyLoader.ValidateZenraNixServerFormat(FormulaInfo.Formula, FormulaInfo.StringParams).Data;            
        }
        public CustomIndicatorStrategyResponse            Upload                   ()
        {
            return _customIndicatorStrategyLoader.UploadZenraNixIndicatorToServer(_zenraNixFormula, FormulaInfo).Data;            
        }
        public CustomIndicatorStrategyResponse            Update                   ()
        {
            // The server record is found by ClassName, the client-side ID, not by ServerId.
            CustomIndicatorStrategyInfo serverIndicatorInfo = CustomIndicatorAsStrategyService.Instance.GetServerCustomIndicatorStrategyInfoByClientUniqueID(_zenraNixFormula.ClassName);
            if (serverIndicatorInfo == null)
            {
                return new CustomIndicatorStrategyResponse(CustomIndicatorStrategyResponse.Types.INVALID, CustomIndicatorStrategyResponse.InvalidCodes.NO_SERVER_VERSION_OF_THIS_FORMULA);
            }
            // Update the rules.
            LoaderResponse<CustomIndicatorStrategyResponse> result = _customIndicatorStrategyLoader.UpdateZenraNixIndicator(_zenraNixFormula, FormulaInfo, serverIndicatorInfo.ServerUniqueID);

            if (!result.IsSuccess)
            {
                return result.Data;
            }
                
            // Update the parameters.
            result = _customIndicatorStrategyLoader.UpdateZenraNixIndicatorJava(serverIndicatorInfo.ServerUniqueID);

            if (result.IsSuccess)
            {
                // Reloads the service's list from the server so later lookups see the updated
                // indicator; on failure the list is left as it was.
                CustomIndicatorAsStrategyService.Instance.LoadCustomIndicatorsFromServer();
            }
            

            // The response returned is the parameter update's; the rule update's response is
            // returned only when that update failed.
            return result.Data;
        }
    }
}
