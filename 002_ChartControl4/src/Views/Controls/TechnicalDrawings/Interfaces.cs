/*
 * Declares drawing background kinds and a tab page hook for width changes.
 */
namespace ChartControl4.Views.Controls.TechnicalDrawings
{
    public enum BackgroundType { OptionalBackground, Background, Transparency, OptionalPenBackground }

    public interface ITechnicalDrawingsTabPage
    {
        void HandleWidthChanged();
    }
}
