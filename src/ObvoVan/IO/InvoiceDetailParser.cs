/*
 * Reads an invoice XML file in one forward pass and returns a Hashtable of invoice DTOs keyed by
 * their number as an int. Parse keeps the invoice being built, the current payment and its payment
 * list in locals that last across loop turns. An invoice start tag begins a new DTO and list, a
 * payment tag begins a new payment, and the invoice end tag attaches the payments and stores the
 * DTO. Attributes are copied onto whichever object the invoice or payment flag selects.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections;

using ObvoVan.Dto;


namespace ObvoVan.IO
{
	public class InvoiceDetailParser
	{
		public InvoiceDetailParser()
		{

		}
		public static Hashtable Parse(string filename)
		{
			XmlTextReader tr = null;
			Hashtable invoices = new Hashtable();

			try {

				tr = new XmlTextReader(filename);
				// With no resolver, DTD and external entity references in the file are not
				// fetched.
				tr.XmlResolver = null;

				tr.WhitespaceHandling = WhitespaceHandling.None;
				// MoveToContent stops on the root element and the first Read moves past it, so the
				// root's own name and attributes never reach the switch.
				tr.MoveToContent();
		
		
				// The flags persist over other elements: until the next invoice or payment tag,
				// the attributes of any element are applied to the object the set flag selects.
				bool invoice = false;
				bool payment = false;
				InvoiceDetailDto dto = null;
				PaymentDto pdto = null;
				IList payments = null;
				while (tr.Read()) {
		
					switch (tr.NodeType) {
		
						// Handle element
						case XmlNodeType.Element:
						{
							if (tr.Name.Equals("invoice")) {
								dto = new InvoiceDetailDto();
								invoice = true;
								payment = false;
								payments = new ArrayList();
							} if (tr.Name.Equals("payment")) {
								pdto = new PaymentDto();
								invoice = false;
								payment = true;
							}
		
							int date =0; string customer=null, number=null, 
								path="", remotePath="", status="0";
							int jobDate = 0, dueDate = 0;
							double netTotal=0, grandTotal=0, paidAmount=0, tax=0;
		
							bool export = false, paid = false;
		
		
							int artWork = 0;
							int design = 0;
							int goods =0;
							int production = 0;
							double amount =0;
							while (tr.MoveToNextAttribute()) {
								if (invoice) {
									if (tr.Name.Equals("date")) {
										// Unlike the numeric fields below, the three date
										// attributes are parsed without a catch, so a non-integer
										// value ends the whole parse with a FormatException.
										date = int.Parse(tr.Value.Trim());
										dto.Date = date;
									}
									if (tr.Name.Equals("jobDate")) {
										jobDate = int.Parse(tr.Value.Trim());
										dto.JobDate = jobDate;
									}
									if (tr.Name.Equals("dueDate")) {
										dueDate = int.Parse(tr.Value.Trim());
										dto.DueDate = dueDate;
									}
									if (tr.Name.Equals("number")) {
										number = tr.Value.Trim();
										dto.Number = number;
									}
									if (tr.Name.Equals("customer")) {
										customer = tr.Value.Trim();
										dto.Customer = customer;
									}
									if (tr.Name.Equals("path")) {
										path = tr.Value.Trim();
										dto.Path = path;
									}
									if (tr.Name.Equals("remotePath")) {
										remotePath = tr.Value.Trim();
										dto.RemotePath = remotePath;
									}
									if (tr.Name.Equals("netTotal")) {
										try {
											// double.Parse uses the current culture, so the same
											// text may be read differently under another culture's
											// separators; a value that fails to parse leaves 0.
											netTotal = double.Parse(tr.Value.Trim());
										} catch (Exception e) {}
										dto.NetTotal = netTotal;
									}
									if (tr.Name.Equals("status")) {
										status = tr.Value.Trim();
										dto.Status = status;
									}
									if (tr.Name.Equals("export")) {
										string temp = tr.Value.Trim();
										// Only the exact, case-sensitive text "True" sets the
										// flag; "true" or "1" leave it false.
										if (temp.Equals("True")) {
											export = true;
										}
										dto.Export = export;
									}
									if (tr.Name.Equals("paid")) {
										string temp = tr.Value.Trim();
										if (temp.Equals("True")) {
											paid = true;
										}
										dto.Paid = paid;
									}
									if (tr.Name.Equals("paidAmount")) {
										try {
											paidAmount = double.Parse(tr.Value.Trim());
										} catch (Exception e) {}
										dto.PaidAmount = paidAmount;
									}
									if (tr.Name.Equals("tax")) {
										try {
											tax = double.Parse(tr.Value.Trim());
										} catch (Exception e) {}
										dto.Tax = tax;
									}
									if (tr.Name.Equals("memo")) {
										string memo = tr.Value.Trim();
										dto.Memo = memo;
									}
									if (tr.Name.Equals("grandTotal")) {
										try {
											grandTotal = double.Parse(tr.Value.Trim());
										} catch (Exception e) {}
										dto.GrandTotal = grandTotal;
									}			
									if (tr.Name.Equals("artWork")) {
										try {
											artWork = int.Parse(tr.Value.Trim());
										} catch (Exception e) {}
										dto.ArtWork = artWork;
									}	
									if (tr.Name.Equals("design")) {
										try {
											design = int.Parse(tr.Value.Trim());
										} catch (Exception e) {}
										dto.Design = design;
									}
									if (tr.Name.Equals("goods")) {
										try {
											goods = int.Parse(tr.Value.Trim());
										} catch (Exception e) {}
										dto.Goods = goods;
									}	
									if (tr.Name.Equals("production")) {
										try {
											production = int.Parse(tr.Value.Trim());
										} catch (Exception e) {}
										dto.Production = production;
									}	
								}
								if (payment) {
									if (tr.Name.Equals("amount")) {
										try {
											amount = double.Parse(tr.Value.Trim());
										} catch (Exception e) {}
										pdto.Amount = amount;
									}
									if (tr.Name.Equals("method")) {
										string method = tr.Value.Trim();
										pdto.Method = method;
									}
									if (tr.Name.Equals("memo")) {
										string memo = tr.Value.Trim();
										pdto.Memo = memo;
									}	
									if (tr.Name.Equals("date")) {
										string temp = tr.Value.Trim();
										pdto.Date = temp;
									}	

								}
		
							}
				if (payment) {
					payments.Add(pdto);
				}
				break;
						}
						// XmlTextReader reports no EndElement for an empty element such as
						// <invoice .../>, so only invoices written with a closing tag are stored.
						case XmlNodeType.EndElement: {
		
							if (tr.Name.Equals("invoice")) {
								// An invoice with no payment children gets one default cash
								// payment dated now, so every stored invoice has at least one
								// payment.
								if (payments.Count ==0) {
									PaymentDto p = new PaymentDto();
									p.Method = "Cash";
									p.Date = ObvoVan.Utils.DateUtil.GetNow();
									payments.Add(p);
								} 
								dto.Payments = payments;
								// The number text becomes the key, so "0042" is stored under 42. A
								// missing or non-integer number throws, and a number already
								// stored makes Hashtable.Add throw ArgumentException.
								int num = int.Parse(dto.Number);
								invoices.Add(num,dto);
							}
							break;
						}
					}
		
				} //end of while
			} finally {
				// This also runs when parsing throws, so the file is released before the exception
				// leaves Parse.
				if (tr != null)
				tr.Close();
			}
			return invoices;
		} //end of parse



	}
}
