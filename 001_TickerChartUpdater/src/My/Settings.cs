/*
 * Declares an empty application settings class based on ApplicationSettingsBase and an empty
 * companion class, so no settings values are defined in this code.
 */
namespace TickerChartUpdater.My {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.8.0.0")]
    internal sealed partial class MySettings : global::System.Configuration.ApplicationSettingsBase {
    }
}

namespace TickerChartUpdater.My {
    /// <summary>
    /// Has no members; the attributes only mark it as tool-generated.
    /// </summary>
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualBasic.HostIdentifier.VbCoreHostIdentifier", "1.0.0.0")]
    internal sealed class MySettingsProperty {
    }
}
