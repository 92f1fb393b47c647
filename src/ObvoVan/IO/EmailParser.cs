/*
 * Produces HTML pages for an invoice or a quote under resources\tmp, in an invoice or quote folder
 * chosen by the type argument. Parse runs an XML file through the email-invoice.xsl stylesheet and
 * saves the result as invoice.html or quote.html. WriteImagePage writes garments.html, which lists
 * the Inventory rows, and calls CopyImage for each of them so the catalog picture ends up in the
 * images folder that the page's img tags point at. All paths are built from DirInfo.GetExePath().
 */
using System;
using System.IO;
using System.Collections;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Text;
using ObvoVan.Model;

namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for EmailParser.
	/// </summary>
	public class EmailParser
	{
		private const String TR = "<tr>";
		private const String TD = "<td class=\"atoneText\">";
		private const String CTR = "</tr>";
		private const String CTD = "</td>";
        
		public EmailParser()
		{
		}

		/// <summary>
		/// A type other than InvoiceModel.INVOICE or InvoiceModel.QUOTE still runs the transform
		/// but writes no file. Any exception, such as a missing stylesheet or input file, is
		/// printed to the console and not rethrown.
		/// </summary>
		public static void Parse(String file, int type)
		{
			StringBuilder sb = new StringBuilder();

			try
			{
				XslTransform xsl = new XslTransform();
				xsl.Load(DirInfo.GetExePath() + "resources\\styles\\email-invoice.xsl");

				XPathDocument xpDoc = new XPathDocument(file);

				StringWriter swrt = new StringWriter(sb);
				XmlWriter xmlw = new XmlTextWriter(swrt);
				xsl.Transform(xpDoc, null, xmlw, null);

                switch (type)
				{
					case InvoiceModel.INVOICE:
						// invoice.
			
						FileInfo infoFile = new FileInfo(DirInfo.GetExePath() + "resources\\tmp\\invoice\\invoice.html");
						StreamWriter sr = infoFile.CreateText();

						sr.WriteLine(sb.ToString());

						sr.Close();			
						break;
					case InvoiceModel.QUOTE:
						// quote.
						infoFile = new FileInfo(DirInfo.GetExePath() + "resources\\tmp\\quote\\quote.html");
						sr = infoFile.CreateText();

						sr.WriteLine(sb.ToString());

						sr.Close();
						break;
				}
			}
			catch (System.Exception e)
			{
				System.Console.WriteLine(e.ToString());
			}					
		}

		// Write out garment image page.
		public static void WriteImagePage(IList invoiceRows, int type)
		{
			String path = null;
			// Only the two known types set a path. For any other type, path stays null and the
			// FileInfo constructor throws.
			switch (type)
			{
				case InvoiceModel.INVOICE:
					path = DirInfo.GetExePath() + "resources\\tmp\\invoice\\garments.html";
					break;
				case InvoiceModel.QUOTE:
					path = DirInfo.GetExePath() + "resources\\tmp\\quote\\garments.html";
					break;
			}

			FileInfo infoFile = new FileInfo(path);
			StreamWriter sr = infoFile.CreateText();

			sr.WriteLine("<html>");
			sr.WriteLine("<link href=\"style/style.css\" rel=\"stylesheet\" type=\"text/css\">");

			// logo.
			String image = CompanyCache.GetCompany().ImageName;
			// The logo tag is written only when the company has a non-empty image name.
			if (null != image && !image.Equals(""))
			{
				sr.WriteLine("<img src=\"images/" + image + "\" />");
			}

			// table.
			sr.WriteLine("<br><br><table border=1 cellpadding=5 cellspacing=10>");
        
			foreach (ObvoVan.Model.InvoiceRow row in invoiceRows)
			{
				// Rows of any other type are left out of the table.
				if (row.Type.Equals("Inventory"))
				{
					sr.WriteLine(TR);

					// The picture is shown when CopyImage returns true: it is in the tmp folder,
					// copied now or on an earlier run.
					if (CopyImage(row.Style, type))
					{
						sr.WriteLine(TD);
						sr.WriteLine("<img src=\"images/" + row.Style + ".jpg\" />");
						sr.WriteLine(CTD);
					}
					else
					{
						sr.WriteLine(TD);
						sr.WriteLine("&nbsp;");
						sr.WriteLine(CTD);
					}

					sr.WriteLine(TD);
					sr.WriteLine(row.Style);
					sr.WriteLine(CTD);
			
					sr.WriteLine(TD);
					sr.WriteLine(row.Description);
					sr.WriteLine(CTD);

					sr.WriteLine(CTR);
				}
			}

			sr.WriteLine("</table>");

			sr.WriteLine("</html>");

			sr.Close();			
		}

		//Copy catalog image to tmp directory.
		private static bool CopyImage(String imageName, int type) 
		{
			// Returns true when the picture is in the tmp images folder afterwards, either because
			// it was just copied from resources\catalog\images or because a file of that name was
			// already there. An existing file is never overwritten.
			bool successful = false;

			String fromFolder = DirInfo.GetExePath() + "resources\\catalog\\images\\";

			String toFolder = null;
			switch (type)
			{
				case InvoiceModel.INVOICE:
					toFolder = DirInfo.GetExePath() + "resources\\tmp\\invoice\\images\\";				
					break;
				case InvoiceModel.QUOTE:
					toFolder = DirInfo.GetExePath() + "resources\\tmp\\quote\\images\\";				
					break;
			}

			String from = imageName + ".jpg";
			String to = from;

			if (System.IO.File.Exists(fromFolder + from))
			{
				if (!System.IO.File.Exists(toFolder + to))
				{
					System.IO.File.Copy(fromFolder + from, toFolder + to);

					successful = true;
				}
			}

			return successful || System.IO.File.Exists(toFolder + to);
		}
	}
}
