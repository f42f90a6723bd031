/*
 * Starts the application on the switcher window and turns any exception that escapes the message
 * loop into an error box showing its message and stack trace.
 */
using System;
using System.Windows.Forms;

namespace SL_Switcher
{
	static class MainClass
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			try
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				Application.Run(new SwitcherUI());
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "Fatal error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}		
	}
}
