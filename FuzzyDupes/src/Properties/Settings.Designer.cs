using System.Configuration;

namespace FuzzyDupes.Properties
{
    /// <summary>
    /// Symbolisiert Zugriff und Änderung der im Designer als <see cref="Settings"/> markierten Programmeinstellungen. 
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGenerated()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Ruft das Instanzobjekt der Inskriptionsklasse ab.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
