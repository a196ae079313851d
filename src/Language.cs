/*
 * Holds every user-visible interface string, with English defaults set by the field initializers,
 * and Load swaps Program.Language for a version read from lang.xml in which each string is an
 * attribute of the root element. XmlSerializer runs the constructor and initializers before
 * applying attributes, so any attribute missing from the file keeps its English default. When the
 * file does not exist, Program.Language is left unchanged. No method here writes the file back
 * out.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace ImageViewer
{
	public class Language
	{
		public static string LanguagePath = Path.Combine(Program.DefaultPath, "lang.xml");
		
		/// <summary>
		/// Serialized under the attribute name "Language" rather than the field name, so a
		/// translation file must use that name.
		/// </summary>
		[XmlAttribute("Language")]
		public string Lang = "English";
		[XmlAttribute]
		public string ErrorCaption = "Error";
		[XmlAttribute]
		public string ErrorText = "Can't create error.bin!";
		[XmlAttribute]
		public string File = "File";
		[XmlAttribute]
		public string Open = "Open";
		[XmlAttribute]
		public string SaveXLD = "Save XLD";
		[XmlAttribute]
		public string SaveXLDas = "Save XLD as...";
		[XmlAttribute]
		public string ExportAllEntries = "Export all entries";
		[XmlAttribute]
		public string Exit = "Exit";
		[XmlAttribute]
		public string Help = "Help";
		[XmlAttribute]
		public string About = "About...";
		[XmlAttribute]
		public string FolderBrowserDescription = "Select a folder where you want to extract files.";
		/// <summary>
		/// Dialog filters alternate description and pattern, separated by "|". A translation must
		/// keep the pair structure intact, or assigning the filter to a file dialog throws. The
		/// final pair, "Raw images (*) |*", matches any file.
		/// </summary>
		[XmlAttribute]
		public string OpenFileFilter = "XLD Archives (*.xld)|*.xld|ILBM Images (*.iff)|*.iff|Raw PCM sounds (*.pcm)|*.pcm|Palette files (*.pal)|*.pal|Raw images (*) |*";
		[XmlAttribute]
		public string SaveFileFilter = "XLD Archives (*.xld)|*.xld";
		[XmlAttribute]
		public string ChooseContentType = "Choose content type";
		[XmlAttribute]
		public string RawImage = "Raw image";
		[XmlAttribute]
		public string ImageWithHeader = "Image with header";
		[XmlAttribute]
		public string ILBMImage = "ILBM image";
		[XmlAttribute]
		public string MIDIMusic = "MIDI music";
		[XmlAttribute]
		public string RawPCMSound = "Raw PCM sound";
		[XmlAttribute]
		public string ColorPalette = "Color palette";
		[XmlAttribute]
		public string ImageWidth = "Image width";
		[XmlAttribute]
		public string ImagePalette = "Image palette";
		[XmlAttribute]
		public string OK = "OK";
		[XmlAttribute]
		public string Cancel = "Cancel";
		[XmlAttribute]
		public string ChooseXLDFile = "Choose XLD file";
		[XmlAttribute]
		public string PaletteID = "Palette id:";
		[XmlAttribute]
		public string Transparent = "Transparent:";
		[XmlAttribute]
		public string Width = "Width:";
		[XmlAttribute]
		public string Height = "Height:";
		[XmlAttribute]
		public string Header = "Header";
		[XmlAttribute]
		public string ILBMHeader = "ILBM header";
		[XmlAttribute]
		public string Zoom = "Zoom:";
		[XmlAttribute]
		public string Redraw = "Redraw";
		[XmlAttribute]
		public string Animate = "Animate";
		[XmlAttribute]
		public string Export = "Export";
		[XmlAttribute]
		public string Import = "Import";
		[XmlAttribute]
		public string ImageControlFileFilter = "PNG Images (*.png)|*.png|Raw images (*.raw)|*.raw";
		[XmlAttribute]
		public string AnimateImage = "Animate image";
		[XmlAttribute]
		public string FrameHeight = "Frame height:";
		[XmlAttribute]
		public string FramesCount = "Frames count:";
		[XmlAttribute]
		public string IntervalInMs = "Interval in ms:";
		[XmlAttribute]
		public string Reversion = "Reversion";
		[XmlAttribute]
		public string Stop = "Stop";
		[XmlAttribute]
		public string PaletteControlFileFilter = "Palette files (*.pal)|*.pal";
		[XmlAttribute]
		public string Play = "Play";
		[XmlAttribute]
		public string PlayLooping = "Play looping";
		[XmlAttribute]
		public string SampleRate = "Sample rate:";
		[XmlAttribute]
		public string Resample = "Resample";
		[XmlAttribute]
		public string SoundControlFileFilter = "Wave Sound (*.wav)|*.wav|Raw PCM sound (*.pcm)|*.pcm";
		/// <summary>
		/// Contains String.Format placeholders {0} and {1} that the caller fills in, so a
		/// translation must keep both or formatting throws or drops text.
		/// </summary>
		[XmlAttribute]
		public string AboutText = "Albion Format Factory by Jane Doe (tools.example){0}Version: {1}";
		[XmlAttribute]
		public string EnterMaskCaption = "Enter file mask";
		/// <summary>
		/// Single {0} is replaced by the argument on one String.Format call, while each doubled
		/// {{n}} turns into the literal text {n}. The user therefore sees the mask placeholders {0}
		/// to {3} spelled out exactly as they must type them.
		/// </summary>
		[XmlAttribute]
		public string EnterMaskText = "Enter the file name mask:{0} {{0}} - entry index{0} {{1}} - Source file with extension{0} {{2}} - Source file without extension{0} {{3}} - Default extension (.png, .wav or .pal)";
		[XmlAttribute]
		public string EnterFileCaption = "Export all entries";
		[XmlAttribute]
		public string EnterFileText = "You have to enter a file name!";
		/// <summary>
		/// {0} receives a number from the caller, and translations of both Exceed strings must keep
		/// that placeholder.
		/// </summary>
		[XmlAttribute]
		public string Exceed1 = "Image dimension can't exceed {0}. However, you can still save the image.";
		[XmlAttribute]
		public string Exceed2 = "Image dimension can't exceed {0}. Zoomed image won't be saved.";
		[XmlAttribute]
		public string ImportImageCaption = "Import image";
		[XmlAttribute]
		public string ILBMConvert = "Converting images to ILBM is not yet supported. Try loading IFF image as raw data.";
		[XmlAttribute]
		public string ImageIsTooBig = "Image is too big.";
		[XmlAttribute]
		public string SizeNotMatch = "Size of new image does not match original image size, are you sure you want to import this image?";
		
		/// <summary>
		/// Deserialize throws on malformed XML or a wrong root element, and nothing here catches
		/// it, so the exception reaches the caller.
		/// </summary>
		public static void Load()
		{
			// Fully qualified because the File field of this class hides System.IO.File inside it.
			if (System.IO.File.Exists(LanguagePath)) {
				XmlSerializer xsr = new XmlSerializer(typeof(Language));
				using (TextReader r = new StreamReader(LanguagePath))
					Program.Language = xsr.Deserialize(r) as Language;
			}
		}
	}
}
