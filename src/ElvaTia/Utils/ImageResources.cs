namespace ElvaTia.Utils{
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Drops the last 12 characters of the executable path; name is appended directly after them.
/// </summary>
public class ImageResources 
{
	public  ImageResources()
	{
	}
	public static Image GetImage(string name){
		String dir = Application.ExecutablePath;
		dir = dir.Substring(0,(dir.Length-12));
		return Image.FromStream(new MemoryStream(File.ReadAllBytes(dir + name)));
	}
}}
