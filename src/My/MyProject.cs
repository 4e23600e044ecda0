/*
 * Starts the program through the Visual Basic application framework. Main lazily creates the one
 * MyApplication and runs it, and OnCreateMainForm takes its main form from Forms.Form1.
 */
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;
using System;

namespace kta323tester.My
{
	[StandardModule]
	internal sealed class MyProject
	{
		private static MyApplication application;

		internal static MyApplication Application
		{
			get
			{
				if (application == null)
				{
					application = new MyApplication();
				}
				return application;
			}
		}

		internal static class Forms
		{
			private static Form1 form1;

			internal static Form1 Form1
			{
				get
				{
					// A disposed form is replaced, so callers never get a closed one back.
					if (form1 == null || form1.IsDisposed)
					{
						form1 = new Form1();
					}
					return form1;
				}
			}
		}
	}

	internal sealed class MyApplication : WindowsFormsApplicationBase
	{
		[STAThread]
		internal static void Main(string[] args)
		{
			MyProject.Application.Run(args);
		}

		protected override void OnCreateMainForm()
		{
			MainForm = MyProject.Forms.Form1;
		}
	}
}
