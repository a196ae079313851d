/*
 * Persists the main window's size and state as XML at a fixed path. Save writes whatever
 * Program.Config holds. Load replaces Program.Config only when the file exists, so a missing file
 * leaves the current instance untouched.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace ImageViewer
{
	[Serializable]
	public class Config
	{
		/// <summary>
		/// Computed once, on first use of the class, from Program.DefaultPath.
		/// </summary>
		public static string ConfigPath = Path.Combine(Program.DefaultPath, "config.xml");
		
		[XmlElement("Size")]
		public System.Drawing.Size? MainFormSize { get; set; }
		[XmlAttribute("State")]
		public FormWindowState MainFormState {get; set;}
		
		public Config()
		{
			MainFormSize = null;
		}
		
		public static void Save()
		{
			XmlSerializer xsr = new XmlSerializer(typeof(Config));
			using (TextWriter w = new StreamWriter(ConfigPath))
				xsr.Serialize(w, Program.Config);
		}
		
		public static void Load()
		{
			if (File.Exists(ConfigPath)) {
				XmlSerializer xsr = new XmlSerializer(typeof(Config));
				using (TextReader r = new StreamReader(ConfigPath))
					Program.Config = xsr.Deserialize(r) as Config;
			}
		}
	}
}
