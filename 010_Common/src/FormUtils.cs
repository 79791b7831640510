/*
 * Reports whether any open form of the application is shown modally, scanning
 * Application.OpenForms and stopping at the first one that is.
 */
using System.Windows.Forms;

namespace Common {
    public static class FormUtils {
        public static bool ApplicationHasAnOpenModal() {
            foreach (Form form in Application.OpenForms) {
                if (form.Modal) {
                    return true;
                }
            }
            return false;
        }
    }
}
