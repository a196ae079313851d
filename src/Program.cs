using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace ImageViewer
{
	public static class Program
	{
		/// <summary>
		/// The folder that holds ImageViewer.exe, where config.xml, lang.xml, the palettes and
		/// error.bin live.
		/// </summary>
		public static string DefaultPath = AppDomain.CurrentDomain.BaseDirectory;
		public static Config Config = new Config();
		public static Language Language = new Language();
		
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.ThreadException += delegate (object sender, ThreadExceptionEventArgs e) { SaveError(e.Exception); };
			AppDomain.CurrentDomain.UnhandledException += delegate (object sender, UnhandledExceptionEventArgs e) { SaveError(e.ExceptionObject); };
			Config.Load();
			Language.Load();
			Application.Run(new MainForm());
		}
		
		/// <summary>
		/// Writes an exception that no handler took to error.bin; only when that fails is the user told.
		/// </summary>
		private static void SaveError(object exception)
		{
			try {
				File.WriteAllText(Path.Combine(DefaultPath, "error.bin"), exception.ToString());
			}
			catch (Exception) {
				MessageBox.Show(Language.ErrorText, Language.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
