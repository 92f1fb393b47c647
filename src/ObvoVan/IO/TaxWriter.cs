/*
 * Overwrites tax.xml with one rate element per TaxDto in list order; the finally closes the writer
 * even when a write throws, which leaves a partial file.
 */
using System.Collections;
using System.IO;

using ObvoVan.Dto;
using ObvoVan.IO;

namespace ObvoVan.IO
{
	public class TaxWriter
	{

		public TaxWriter()
		{
		}

		public static void Write(IList taxDtos)
		{
			string path = ObvoVan.IO.DirInfo.GetExePath()+"resources\\company\\tax.xml";
			FileInfo fileInfo = null;
			StreamWriter sw = null;

			try
			{
				fileInfo = new FileInfo(path);
				sw = fileInfo.CreateText();
				sw.WriteLine("<tax>");
				foreach(TaxDto td in taxDtos)
				{
					// Only the code is escaped; the default flag and the value use their default
					// string forms.
					sw.WriteLine("<rate default=\""+td.IsDefault+"\" code=\""+ObvoVan.Utils.XmlFormat.FormatForOutput(td.Code)+"\" val=\""+td.Val+"\" />");
				}
				sw.WriteLine("</tax>");
				
				
			} 
			finally
			{
				if(sw != null) sw.Close();
			}			
			
		}
	}
}
