/*
 * Rewrites resources\db\invoice.xml from the values of a hashtable of InvoiceDetailDto objects.
 * Each invoice becomes one element whose fields are attributes, with a nested payment element for
 * each payment. Customer, path, remote path, memo and the payment text fields go through
 * XmlFormat.FormatForOutput; the other values are concatenated in their default string form. The
 * writer is closed in a finally block, and the method returns true unless an exception escapes.
 */
using System.Collections;
using System.IO;
using ObvoVan.Dto;
using ObvoVan.Utils;

namespace ObvoVan.IO
{
    public class InvoiceDetailWriter
    {
        public InvoiceDetailWriter()
        {
        }

        public static bool Write(Hashtable invoiceDetails)
        {
            FileInfo fileInfo = new FileInfo(DirInfo.GetExePath() + "resources\\db\\invoice.xml");

            // CreateText truncates the existing file at once, so its old contents are gone before
            // any invoice is written.
            StreamWriter sw = fileInfo.CreateText();
            try
            {
                // Only the values are used, and the keys are dropped. Hashtable enumeration order
                // is unspecified, so invoice order in the file can vary between runs.
                IList invoices = new ArrayList(invoiceDetails.Values);
                sw.WriteLine("<details>");
                foreach (InvoiceDetailDto dto in invoices)
                {
                    sw.WriteLine("<invoice date=\"" + dto.Date + "\" number=\"" + dto.Number +
                        "\" customer=\"" + XmlFormat.FormatForOutput(dto.Customer) +
                        "\" jobDate=\"" + dto.JobDate + "\" dueDate=\"" + dto.DueDate +
                        "\" path=\"" + XmlFormat.FormatForOutput(dto.Path) + "\" remotePath=\"" + XmlFormat.FormatForOutput(dto.RemotePath) +
                        "\" netTotal=\"" + dto.NetTotal + "\" status=\"" + dto.Status +
                        "\" export=\"" + dto.Export + "\" paid=\"" + dto.Paid +
                        "\" paidAmount=\"" + dto.PaidAmount + "\" tax=\"" + dto.Tax +
                        "\" memo=\"" + XmlFormat.FormatForOutput(dto.Memo) + "\" grandTotal=\"" + dto.GrandTotal +
                        "\" artWork=\"" + dto.ArtWork + "\" design=\"" + dto.Design +
                        "\" goods=\"" + dto.Goods + "\" production=\"" + dto.Production +
                        "\" >");
                    IList payments = dto.Payments;
                    // An invoice with null Payments still gets its closing tag, just with no
                    // payment children.
                    if (payments != null)
                    {
                        foreach (PaymentDto pdto in payments)
                        {
                            sw.WriteLine("<payment amount=\"" +
                                pdto.Amount + "\" method=\"" + XmlFormat.FormatForOutput(pdto.Method) +
                                 "\" date=\"" + XmlFormat.FormatForOutput(pdto.Date) + "\" memo=\"" + XmlFormat.FormatForOutput(pdto.Memo) + "\"/>");
                        }
                    }
                    sw.WriteLine("</invoice>");
                }
                sw.WriteLine("</details>");
            }
            finally
            {
                sw.Close();
            }
            // Failures never produce false here; they surface as exceptions after the writer is
            // closed.
            return true;
        }
        
    }
}
