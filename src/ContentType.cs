using System;

namespace ImageViewer
{
	/// <summary>
	/// What the entries of an opened file hold. None is a single file's type before the user picks one.
	/// </summary>
	public enum ContentType
	{
		None,
		RawImage,
		HeaderImage,
		ILBMImage,
		RawPCMSound,
		Palette
	}
}
