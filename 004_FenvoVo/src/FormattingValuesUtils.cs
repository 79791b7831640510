/*
 * A lazily created single instance of FormattingValuesUtilsBase. The private constructor forces
 * callers through Instance, which creates the object on first call and returns it afterwards.
 */
using Common;

namespace FenvoVo
{
    class FormattingValuesUtils : FormattingValuesUtilsBase
    {
        #region  Singleton 
        public static FormattingValuesUtils instance = null;
        public static FormattingValuesUtils Instance()
        {
            if (instance == null)
            {
                instance = new FormattingValuesUtils();
            }
            return instance;
        }
        private FormattingValuesUtils() { }
        #endregion
    }
}
