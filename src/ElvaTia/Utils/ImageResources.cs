namespace ElvaTia.Utils{
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Drops the file name from the executable path; name is appended directly after the folder.
/// </summary>
public class ImageResources 
{
	public  ImageResources()
	{
	}
	public static Image GetImage(string name){
		String dir = Application.ExecutablePath;
		dir = dir.Substring(0,(dir.Length-Path.GetFileName(dir).Length));
		return Image.FromStream(new MemoryStream(File.ReadAllBytes(dir + name)));
	}
}}
