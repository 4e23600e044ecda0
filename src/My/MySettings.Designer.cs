using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;

namespace kta323tester.My
{
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
	internal sealed class MySettings : ApplicationSettingsBase
	{
		private static bool addedHandler;
		private static MySettings defaultInstance = (MySettings)SettingsBase.Synchronized(new MySettings());
		private static object addedHandlerLockObject = new object();
		[DebuggerNonUserCode]
		public MySettings()
		{
		}
		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		private static void AutoSaveSettings(object sender, EventArgs e)
		{
			if (MyProject.Application.SaveMySettingsOnExit)
			{
				MySettingsProperty.Settings.Save();
			}
		}
		public static MySettings Default
		{
			get
			{
				if (!MySettings.addedHandler)
				{
					lock (MySettings.addedHandlerLockObject)
					{
						if (!MySettings.addedHandler)
						{
							MyProject.Application.Shutdown += MySettings.AutoSaveSettings;
							MySettings.addedHandler = true;
						}
					}
				}
				return MySettings.defaultInstance;
			}
		}
	}
}
