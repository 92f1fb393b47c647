/*
 * Turns an invoice model's saved XML file into a new XmlDocument by applying the qb-invoice.xsl
 * stylesheet. Both files are found relative to the executable directory.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Windows.Forms;
using ObvoVan.Utils;
using ObvoVan.Model;
using ObvoVan.Dto;

namespace ObvoVan.IO {
	internal class QbInvoiceAdd {
		public QbInvoiceAdd()
		{

		}

		public XmlDocument BuildInvoice(InvoiceModel model) 
		{
			XmlDocument xdoc = null;

			StringWriter sw = new StringWriter();
			sw.WriteLine("<?xml version=\"1.0\" ?>");

			// Any failure while loading or transforming returns null. If only parsing the output
			// fails, the empty XmlDocument already created is returned.
			try
			{
				XslTransform xslt = new XslTransform();
				xslt.Load(DirInfo.GetExePath() + "resources\\style\\qb-invoice.xsl");
			
				XPathDocument invoiceDoc = new XPathDocument(DirInfo.GetExePath() + model.FileName);
				XmlTextWriter writer = new XmlTextWriter(sw);
			
				xslt.Transform(invoiceDoc, null, writer, null);

				xdoc = new XmlDocument();
				xdoc.LoadXml(sw.ToString());
			}
			catch (Exception)
			{
			}

			return xdoc;
		}
	}
}
