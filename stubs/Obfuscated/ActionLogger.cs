// Stand-in for a call of the program that is not in the first commit: App.ActionLogger.LogBegin(),
// which the application settings dialog and its settings class (007 ApplicationMainSettingsDialog)
// make first in their constructors, like the integrity call bw.ajz.adtl(), and whose result
// nothing reads. It does nothing.
namespace App
{
    public static class ActionLogger
    {
        public static void LogBegin()
        {
        }
    }
}
