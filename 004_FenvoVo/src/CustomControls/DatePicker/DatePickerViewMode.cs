/*
 * Three view levels numbered 0 to 2, with ViewDays as 0.
 */
namespace FenvoVo.CustomControls.DatePicker
{
    public enum DatePickerViewMode
    {
        ViewDays = 0,
        ViewMonths,
        ViewYears,
    }
}
