/*
 * Selector item that keeps the base text and value and adds a settable NeedsValidityDatePicker
 * flag, which is false unless the constructor is given true.
 */
namespace FenvoVo.CustomControls.RightLeftSelector
{
    public class ValidityRightLeftSelectorItem<T>: RightLeftSelectorItem<T>
    {
        public bool NeedsValidityDatePicker { get; set; }

        public ValidityRightLeftSelectorItem
            (
            string text,
            T value,
            bool needsValidityDatePicker = false) : base(text, value)
        {
            this.NeedsValidityDatePicker = needsValidityDatePicker;
        }
    }
}
