/*
 * Pairs the text shown in the selector with the value of type T it stands for. Changing either one
 * later does not refresh a selector that already shows the item.
 */
namespace FenvoVo.CustomControls.RightLeftSelector
{
    public class RightLeftSelectorItem<T>
    {
        #region Properties

        private string _text;
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        private T _value;
        public T Value
        {
            get { return _value; }
            set { _value = value; }
        }

        #endregion

        #region Constructors

        public RightLeftSelectorItem(string text, T value)
        {
            Text = text;
            Value = value;
        }

        #endregion
    }
}
