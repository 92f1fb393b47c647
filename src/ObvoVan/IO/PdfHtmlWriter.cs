/*
 * Writes a small HTML page to a fixed path under the executable's directory and returns that path.
 * The page shows the company image, the current date, the customer name and a link to the invoice
 * or quote PDF. Each call overwrites the previous page, and the model must already have a
 * customer.
 */
using System.IO;

using ObvoVan.Dto;
using ObvoVan.Model;
using ObvoVan.Utils;

namespace ObvoVan.IO
{
    /// <summary>
    /// Writes the html index page that links to the invoice pdf.
    /// </summary>
    public class PdfHtmlWriter
    {
        public PdfHtmlWriter() { }
        
        public static string Write(InvoiceModel model)
        {
            
            string indexFileFullPath = DirInfo.GetExePath() + "records\\pdf\\index.html";

            FileInfo f = new FileInfo(indexFileFullPath);

            StreamWriter sw = f.CreateText();

            string pdfFileName = "";
            // An INVOICE type gives the prefix "inv", and any other type gives "qte". For example,
            // invoice number 42 gives "inv42.pdf".
            if (model.TYPE == InvoiceModel.INVOICE)
            {
                pdfFileName = pdfFileName + "inv" + model.InvoiceNumber + ".pdf";
            }
            else
            {
                pdfFileName = pdfFileName + "qte" + model.InvoiceNumber + ".pdf";
            }

            sw.WriteLine("<html>");
            sw.WriteLine("<img src=\"");
            sw.WriteLine(CompanyCache.GetCompany().ImageName);
            sw.WriteLine("\">");
            sw.WriteLine("<table cellpadding=5 cellspcacing=5>");
            sw.WriteLine("<tr>");
            sw.WriteLine("<td>");
            sw.WriteLine("<b>" + DateUtil.GetNow() + "</b>");
            sw.WriteLine("</td>");
            sw.WriteLine("</td>");
            sw.WriteLine("<td>");
            sw.WriteLine("<b>" + model.Customer.Name + "</b>");
            sw.WriteLine("</td>");
            sw.WriteLine("<td>");
            sw.WriteLine("<a href=\"" + pdfFileName + "\" >");
            // Dropping the three-letter prefix makes the link text show "42.pdf" for "inv42.pdf".
            sw.WriteLine(pdfFileName.Substring(3));
            sw.WriteLine("</a>");
            sw.WriteLine("</td>");
            sw.WriteLine("</html>");
            sw.Close();
            return indexFileFullPath;
        }

    }
}
