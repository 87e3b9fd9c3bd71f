using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Configuration;

namespace NorroLin.Properties
{
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
	internal sealed class Settings : ApplicationSettingsBase
	{
        public Settings()
        {
        }

        private static Settings defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());
        private void SettingChangingEventHandler(object sender, SettingChangingEventArgs e)
		{
		}
		private void SettingsSavingEventHandler(object sender, CancelEventArgs e)
		{
		}

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
    }
}
