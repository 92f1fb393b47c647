/*
 * Writes a tab-separated text file with a header row, then one row for each InvoiceDetailDto whose
 * Export flag is set. Each value is written in its default string form.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
    public class InvoiceDetailExport
    {
        private const String TAB = "\t";

        private static string[] header = {"Invoice Number", "Customer", "Net Total", "Balance Due", "Amount Paid", "Tax", "Invoice Date", "Job Date", "Due Date"};
        public InvoiceDetailExport()
        {
        }

        public static void Export(String fileName, IList invoiceDetails)
        {
            FileInfo fileInfo = new FileInfo(fileName);
            // CreateText creates the file or truncates an existing one.
            StreamWriter sw = fileInfo.CreateText();
            String head = "";
            for (int i = 0; i < header.Length; i++)
            {
                // Each name is followed by a tab, so the header line ends with a trailing tab
                // while data rows do not.
                head += header[i] + TAB;
            }
            sw.WriteLine(head);
            // foreach casts each element, so any non-InvoiceDetailDto item throws
            // InvalidCastException.
            foreach (InvoiceDetailDto dto in invoiceDetails)
            {
                if (dto.Export)
                {
                    sw.WriteLine(dto.Number + TAB + dto.Customer + TAB + dto.GrandTotal +
                        TAB + dto.NetTotal + TAB + dto.PaidAmount + TAB + dto.Tax + TAB +
                        dto.Date + TAB + dto.JobDateString + TAB + dto.DueDateString);
                }

            }
            sw.Close();
        }
    }
}
