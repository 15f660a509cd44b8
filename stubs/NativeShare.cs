// Stand-in for the NativeShare plugin: prints what it would hand to Android's share sheet.
// Android is not to be had here.
using System;

public static class NativeShare
{
	public static void Share (string filePath, string subject, string text, bool chooser, string packageName)
	{
		Console.WriteLine ("[share] " + filePath + " | " + subject + " | " + text.Replace ("\n", " "));
	}
}
