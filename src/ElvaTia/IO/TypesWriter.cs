/*
 * Writes a list of type entries to db\\<fileName>.xml under the executable's directory, replacing
 * any existing file. The output is a types element holding one type element per entry.
 */
using System;
using System.IO;

namespace ElvaTia.IO
{
	/// <summary>
	/// Summary description for TypesWriter.
	/// </summary>
	public class TypesWriter
	{
		public static string dir = ObvoVan.IO.DirInfo.GetExePath();

		public TypesWriter()
		{
		}

		public static bool Write(String fileName, System.Collections.IList types) {
			FileInfo f = new FileInfo(dir + "db\\" + fileName + ".xml");
			StreamWriter sw = f.CreateText();

			sw.WriteLine("<types>");

			// Each item is cast to TypeBean. Its AddDiscount value is written as the discount
			// attribute.
			foreach(Bean.TypeBean t in types) {
				sw.WriteLine("<type id=\"" + 
						Utils.XMLFormat.FormatForOutput(t.Type) + 
						"\" price=\"" + t.Price + 
						"\" marketPrice=\"" + t.MarketPrice + "\" markup=\"" + t.Markup +
						"\" width=\"" + t.Width + "\" height=\"" + t.Height +
						"\" usersPrice=\"" + t.UsersPrice +
						"\" discount=\"" + t.AddDiscount + "\" />");
			}

			sw.WriteLine("</types>");
			sw.Close();
			return true;
		}
	}
}
