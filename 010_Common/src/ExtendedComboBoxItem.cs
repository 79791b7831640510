/*
 * Pairs a stored value with a display text for one combo box entry. ToString returns the text, so
 * a list control shows it. Equality and hashing look only at the value, so two items with the same
 * value but different texts count as equal.
 */
using System.Collections.Generic;

namespace Common
{
    public class ExtendedComboBoxItem
    {
        private string _Value;
        private string _Text;

        public string ItemValue
        {
            get
            {
                return _Value;
            }

            set
            {
                _Value = value;
            }
        }

        public string ItemText
        {
            get
            {
                return _Text;
            }

            set
            {
                _Text = value;
            }
        }

        public ExtendedComboBoxItem(string value, string strText)
        {
            _Value = value;
            _Text = strText;
        }
        public override string ToString()
        {
            return _Text;
        }

        /// <summary>
        /// The exact type test means an instance of a subclass never equals a base item, even with
        /// the same value.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && typeof(ExtendedComboBoxItem) == obj.GetType() && ((ExtendedComboBoxItem)obj).ItemValue == ItemValue);
        }

        /// <summary>
        /// Hashes the value alone, matching Equals; a null value still hashes without throwing.
        /// </summary>
        public override int GetHashCode()
        {
            return EqualityComparer<string>.Default.GetHashCode(ItemValue);
        }
    }
}
