using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TickerChartLive.Services.TextTranslation;


namespace TickerChartLive.Services.NameValidator
{
    /// <summary>
    /// Checks names for uniqueness across registered owners and for characters that are not
    /// allowed.
    /// </summary>
    public class NameValidatorService
    {
        #region Properties

        #region Singelton 
        /// <summary>
        /// Lazily created with no lock, so the first access should come from one thread.
        /// </summary>
        private static NameValidatorService instance = null;

        /// <summary>
        /// INSTANCE  
        /// </summary>
        public static NameValidatorService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new NameValidatorService();
                }

                return instance;
            }
        }
        #endregion Singelton

        /// <summary>
        /// Callers that registered its instance with the global&unique name.
        /// </summary>
        private List<INameValidator> lstCallersWithGloballyUniqueNames;

        /// <summary>
        /// Callers that registered its instance with the local&unique name.
        /// </summary>
        private List<INameValidator> lstCallersWithLocallyUniqueNames;

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes this class
        /// </summary>
        private NameValidatorService()
        {
            lstCallersWithGloballyUniqueNames = new List<INameValidator>();
            lstCallersWithLocallyUniqueNames = new List<INameValidator>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Registers the service with global unique name.
        /// </summary>
        /// <param name="caller">The caller.</param>
        public void RegisterServiceWithUniqueNameGlobally(INameValidator caller)
        {
            // Registration is idempotent, so registering again adds no duplicate entry.
            if (!lstCallersWithGloballyUniqueNames.Contains(caller))
            {
                this.lstCallersWithGloballyUniqueNames.Add(caller);
            }
        }

        /// <summary>
        /// Registers the service with unique name local.
        /// </summary>
        /// <param name="caller">The caller.</param>
        public void RegisterServiceWithUniqueNameLocally(INameValidator caller)
        {
            // Registration is idempotent, so registering again adds no duplicate entry.
            if (!lstCallersWithLocallyUniqueNames.Contains(caller))
            {
                this.lstCallersWithLocallyUniqueNames.Add(caller);
            }
        }

        /// <summary>
        /// Determines whether the name/Id is used.
        /// </summary>
        /// <param name="caller">The caller.</param>
        /// <param name="id">The identifier.</param>
        /// <param name="name">The name.</param>
        /// <param name="nameAlreadyUsedErrorMessage">The name already used error message.</param>
        /// <returns>
        ///   <c>true</c> if the specified caller is name is used; otherwise, <c>false</c>.
        /// </returns>
        public bool IsNameUsed(INameValidator caller, string id, string name, out string nameAlreadyUsedErrorMessage)
        {
            nameAlreadyUsedErrorMessage = null;
            bool isCallerRegisteredWithGlobalUnique = lstCallersWithGloballyUniqueNames.Contains(caller);
            bool isCallerRegisteredWithLocalUnique = lstCallersWithLocallyUniqueNames.Contains(caller);

            // A globally registered caller is checked against every global owner, itself included,
            // and the first match wins.
            if (isCallerRegisteredWithGlobalUnique)
            {
                foreach (INameValidator globalCaller in lstCallersWithGloballyUniqueNames)
                {
                    if (globalCaller.IsNameIsUsed(id, name))
                    {
                        // Despite its name, isItself is true when the match belongs to another
                        // owner and false when it belongs to the caller.
                        bool isItself = !globalCaller.Equals(caller);
                        nameAlreadyUsedErrorMessage = globalCaller.GetNameIsUsedErrorMessage(isItself);
                        return true;
                    }
                }
                return false;
            }
            else if (isCallerRegisteredWithLocalUnique)
            {
                // Local callers are checked only against their own names.
                if (caller.IsNameIsUsed(id, name))
                {
         
                    nameAlreadyUsedErrorMessage = caller.GetNameIsUsedErrorMessage(false);
                    return true;
                }
                return false;
            }

            // Only the last segment of the type name is logged; for example "A.B.FooService" logs
            // "FooService".
            string[] className = caller.ToString().Split('.');
            ServerLogger.Instance.LogErrorMessage(string.Format("The Caller({0}) should register its instance for name validation First, using SqNameValidatorService.Instance.RegisterService", className[className.Length - 1]));

            // Unregistered callers are treated as using the name, so the check fails closed, with
            // the message left null.
            return true;
        }

        /// <summary>
        /// Determines whether [is numeric name] [the specified name].
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>
        ///   <c>true</c> if [is numeric name] [the specified name]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsNumericName(string name)
        {
            if (ConversionUtils.IsNumeric(name))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines whether [is valid name] [the specified name].
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="invalidNameErrorMessage">The invalid name error message.</param>
        /// <returns>
        ///   <c>true</c> if [is valid name] [the specified name]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsValidName(string name, out string invalidNameErrorMessage)
        {
            //check if the inserted name is string or numeric
            if (IsNumericName(name))
            {
                // ArabizingFormText takes a second integer argument alongside the text.
                invalidNameErrorMessage = TcTextTranslation.ArabizingFormText(@"Name can't be numeric", 6);
                return false;
            }

            List<string> lstSpecialChars;
            if (IsStringContainsSpecialCharacters(name, out lstSpecialChars))
            {
                // The offending characters are listed once each, joined by " , ".
                invalidNameErrorMessage = String.Format(TcTextTranslation.ArabizingFormText(@"Name can't include special characters ({0})", 5), String.Join(" , ", lstSpecialChars.ToArray()));
                return false;
            }

            invalidNameErrorMessage = null;
            return true;
        }


        /// <summary>
        /// Determines whether [is string contains special characters] [the specified temporary string].
        /// </summary>
        /// <param name="tmpString">The temporary string.</param>
        /// <param name="lstSpecialChars">The LST special chars.</param>
        /// <returns>
        ///   <c>true</c> if [is string contains special characters] [the specified temporary string]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsStringContainsSpecialCharacters(string tmpString, out List<string> lstSpecialChars)
        {
            lstSpecialChars = GetSpecialCharcters(tmpString);
            if (lstSpecialChars.Count > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Gets the special charcters.
        /// </summary>
        /// <param name="curString">The current string.</param>
        /// <returns></returns>
        private List<string> GetSpecialCharcters(string curString)
        {
            List<string> specialChars = new List<string>();

            // A null string throws here, and an empty string has no special characters.
            foreach (char c in curString)
            {
                // Letters and digits are always allowed, plus these symbols: . _ space % ( ) / - &
                // * $. Any other character, such as '#', is reported.
                if (!Char.IsLetterOrDigit(c) && c != '.' && c != '_' && c != ' ' && c != '%' &&
                    c != '(' && c != ')' && c != '/' && c != '-' && c != '&' && c != '*' && c != '$')
                {
                    string specialChar = ConversionUtils.ToString(c);
                    if (!specialChars.Contains(specialChar))
                    {
                        specialChars.Add(specialChar);
                    }
                }
            }
            return specialChars;
        }
        #endregion
    }
}
