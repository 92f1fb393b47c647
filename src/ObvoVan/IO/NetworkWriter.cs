/*
 * Overwrites the file at path with a small XML document holding one net element, built from the
 * DTO's client, hasClients and formatted remotePath, then returns true.
 */
using System.IO;

using ObvoVan.Dto;
using ObvoVan.Model;
using ObvoVan.Utils;

namespace ObvoVan.IO
{
	public class NetworkWriter
	{

		public static bool Write(string path, NetworkDto dto) 
		{
			FileInfo fi = new FileInfo(path);
			StreamWriter w = fi.CreateText();

			w.WriteLine("<central>");
			w.WriteLine("<net client=\"" +dto.Client+ "\" hasClients=\""
				+dto.HasClients+ "\" remotePath=\""+ XmlFormat.FormatForOutput(dto.RemotePath) + "\" />");

			w.WriteLine("</central>");
			w.Close();

			return true;
		}



	}
}
