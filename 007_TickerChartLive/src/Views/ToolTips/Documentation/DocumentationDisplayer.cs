using System.Collections.Generic;
using System.Windows.Forms;

namespace TickerChartLive.Views.ToolTips.Documentation
{
    /// <summary>
    /// Keeps the forms over which the documentation tips may be shown; a form leaves the list
    /// when it closes.
    /// </summary>
    public sealed class DocumentationDisplayer
    {
        private static readonly DocumentationDisplayer instance = new DocumentationDisplayer();
        private readonly List<Form> registeredForms = new List<Form>();

        public static DocumentationDisplayer Instance
        {
            get { return instance; }
        }

        public void RegisterForm(Form form)
        {
            if (registeredForms.Contains(form))
                return;
            registeredForms.Add(form);
            form.FormClosed += (sender, e) => registeredForms.Remove(form);
        }
    }
}
