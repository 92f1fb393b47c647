/*
 * Reads an invoice XML file with a forward-only XmlTextReader and fills a new InvoiceModel from
 * element attributes. Each recognised element name switches the reader into one section (details,
 * art, dates, totals, customer or row). The attributes of that element, and of later elements with
 * other names, are read by that section's rules. Every element read while in the row section
 * yields one InvoiceBean, and these are collected in a list that becomes model.Rows once the whole
 * file has been read. The customer is not built from attributes but looked up by name through
 * CustomerCache.
 */
namespace ElvaTia.IO{

using System;
using System.Collections;
using ElvaTia.Bean;
using ElvaTia.Model;
using System.Xml;

public class InvoiceModelParser 
{
	public static String dir = ObvoVan.IO.DirInfo.GetExePath();
	public  InvoiceModelParser()
	{
	}	
	/// <summary>
	/// Opens filename as given and reads it to the end; a malformed number or XML error throws out
	/// of this method after the reader is closed, and no partial model is returned.
	/// </summary>
	public static InvoiceModel Parse(String filename){
		XmlTextReader reader = null;
		InvoiceModel model = new InvoiceModel();
		ArrayList rows = new ArrayList();
		try{
			reader = new XmlTextReader(filename);
			// With no resolver, external DTDs and entities referenced by the file are not fetched.
			reader.XmlResolver = null;
			reader.WhitespaceHandling = WhitespaceHandling.None;
			// This positions the reader on the root element; the first Read in the loop then moves
			// past it, so the root element's own attributes are never examined.
			reader.MoveToContent();
			// Section flags: each recognised element sets exactly one to true and clears the rest,
			// and they stay as they are across elements with any other name. Before the first
			// recognised element all are false, so attributes are ignored.
			bool foundDetails = false;
			bool foundRow = false;
			bool foundArt = false;
			bool foundDates = false;
			bool foundTotals = false;
			bool foundCustomer = false;
			while (reader.Read()){
				switch (reader.NodeType){
					case XmlNodeType.Element:
						// Row values are reset to these defaults at every element, so an attribute
						// missing from a row keeps its default: 0, null or false, except markup
						// and discount "0" and isSign true.
						int qty = 0;
						String category = null;
						String type =  null;
						double width = 0;
						double height = 0;
						String totalInches = null;
						String misc = null;
						String markup = "0";
						String discount = "0";
						double additional = 0;
						String description = null;
						double unit = 0;
						double total = 0;
						int colors = 0;
						double marketPrice = 0;
						bool twoSides = false;
						bool addDiscount = false;
						bool customDiscount = false;
						double miscPrice = 0;
						bool isSign = true;
						if(reader.Name.Equals("details")){
							foundDetails = true;
							foundRow = false;
							foundDates = false;
							foundTotals = false;
							foundArt = false;
							foundCustomer = false;
						}
						if(reader.Name.Equals("art")){
							foundDetails = false;
							foundRow = false;
							foundDates = false;
							foundTotals = false;
							foundArt = true;
							foundCustomer = false;
						}
						if(reader.Name.Equals("dates")){
							foundDetails = false;
							foundRow = false;
							foundDates = true;
							foundTotals = false;
							foundArt = false;
							foundCustomer = false;
						}
						if(reader.Name.Equals("totals")){
							foundDetails = false;
							foundRow = false;
							foundDates = false;
							foundTotals = true;
							foundArt = false;
							foundCustomer = false;
						}
						if(reader.Name.Equals("customer")){
							foundDetails = false;
							foundRow = false;
							foundDates = false;
							foundTotals = false;
							foundArt = false;
							foundCustomer = true;
						}
						if(reader.Name.Equals("row")){
							foundDetails = false;
							foundRow = true;
							foundDates = false;
							foundTotals = false;
							foundArt = false;
							foundCustomer = false;
						}
						// Walks every attribute of the current element; names are matched
						// case-sensitively and values are trimmed before use. An element without
						// attributes skips the loop.
						while ( reader.MoveToNextAttribute() ){
							if(foundDetails){
								if(reader.Name.Equals("orderNumber")){
									model.OrderNumber = reader.Value.Trim();
								}								
								if(reader.Name.Equals("orderType")){
									// Int32.Parse throws FormatException on a non-numeric value
									// and OverflowException past the Int32 range; neither is
									// caught here.
									model.OrderType = Int32.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("fileName")){
									model.FileName = reader.Value.Trim();	
								}
								if(reader.Name.Equals("notes")){
									model.Notes = reader.Value.Trim();
								}
								if(reader.Name.Equals("A")){
									model.A = Int32.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("C")){
									model.C = Int32.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("G")){
									model.G = Int32.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("P")){
									model.P = Int32.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("complexityValue")){
									model.ComplexityValue = Int32.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("complexity")){
									// Double.Parse uses the current culture, so decimal separators
									// in the file must match the culture the program runs under.
									model.Complexity = Double.Parse(reader.Value.Trim());
								}
							}
							if(foundArt){
								if(reader.Name.Equals("artImagePath")){
									model.ArtImagePath = reader.Value.Trim();
								}
								if(reader.Name.Equals("artNotes")){
									model.ArtNotes = reader.Value.Trim();
								}
							}
							if(foundDates){
								// The J, D and S groups are kept as separate day, month and year
								// integers; no date object is built here.
								if(reader.Name.Equals("Jday")){
									model.Jday = Int32.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("Jmonth")){
									model.Jmonth = Int32.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("Jyear")){
									model.Jyear = Int32.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("Dday")){
									model.Dday = Int32.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("Dmonth")){
									model.Dmonth = Int32.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("Dyear")){
									model.Dyear = Int32.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("Sday")){
									model.Sday = Int32.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("Smonth")){
									model.Smonth = Int32.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("Syear")){
									model.Syear = Int32.Parse(reader.Value.Trim());
								}
							}
							if(foundTotals){
								if(reader.Name.Equals("isDiscountPercent")){
									String strisDiscountPercent = reader.Value.Trim();
									// Only the exact text "True" after trimming sets the flag;
									// "true", "1" or any other value gives false.
									if(strisDiscountPercent != null && strisDiscountPercent.Trim().Equals("True")){
										model.IsDiscountPercent = true;
									}
									else{
										model.IsDiscountPercent = false;
									}
								}
								// This discount is a number on the model, while a row's discount
								// attribute is kept as text; the active section flag decides which
								// one an attribute named discount fills.
								if(reader.Name.Equals("discount")){
									model.Discount = Double.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("deposit")){
									model.Deposit = Double.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("shipping")){
									model.Shipping = Double.Parse(reader.Value.Trim());
								}
								
							}
							if(foundCustomer){
								if(reader.Name.Equals("name")){
									// The model holds whatever CustomerCache returns for the
									// trimmed name; no other customer attribute is read.
									model.Customer = ObvoVan.IO.CustomerCache.GetCustomer(reader.Value.Trim());
								}
							}
							if(foundRow){
								if(reader.Name.Equals("qty")){
									// Row attributes go into the local variables first; the bean
									// is built only after all attributes of the element are read.
									qty = Int32.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("category")){
									category = reader.Value.Trim();
								}
								if(reader.Name.Equals("type")){
									type = reader.Value.Trim();
								}
								if(reader.Name.Equals("width")){
									width = Double.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("height")){
									height = Double.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("totalInches")){
									totalInches = reader.Value.Trim();
								}
								if(reader.Name.Equals("misc")){
									misc = reader.Value.Trim();
								}
								if(reader.Name.Equals("markup")){
									// Markup and discount stay as strings, keeping their "0"
									// defaults when absent.
									markup = reader.Value.Trim();
								}
								if(reader.Name.Equals("discount")){
									discount = reader.Value.Trim();
								}
								if(reader.Name.Equals("additional")){
									additional = Double.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("description")){
									description = reader.Value.Trim();
								}
								if(reader.Name.Equals("unit")){
									unit = Double.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("total")){
									total = Double.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("colors")){
									colors = Int32.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("marketPrice")){
									marketPrice = Double.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("twoSides")){
									String tag = reader.Value.Trim();
									if(tag.Equals("True")){
										twoSides = true;
									}
									else{
										twoSides = false;
									}
								}
								if(reader.Name.Equals("addDiscount")){
									String tag = reader.Value.Trim();
									if(tag.Equals("True")){
										addDiscount = true;
									}
									else{
										addDiscount = false;
									}
								}
								if(reader.Name.Equals("customDiscount")){
									String tag = reader.Value.Trim();
									if(tag.Equals("True")){
										customDiscount = true;
									}
									else{
										customDiscount = false;
									}
								}
								if(reader.Name.Equals("miscPrice")){
									miscPrice = Double.Parse(reader.Value.Trim());
								}
								if(reader.Name.Equals("isSign")){
									String tag = reader.Value.Trim();
									if(tag.Equals("True")){
										isSign = true;
									}
									else{
										isSign = false;
									}
								}
							}
						}
						// A bean is added for every element seen while the row flag is on,
						// including later elements with unrecognised names. For example, <row
						// qty="2" width="3.5"/> gives Qty 2, Width 3.5, Height 0, Markup "0" and
						// IsSign true.
						if (foundRow){
							InvoiceBean bean = new InvoiceBean();
							bean.Qty = qty;
							bean.Category = category;
							bean.Type = type;
							bean.Width = width;
							bean.Height = height;
							bean.TotalInches = totalInches;
							bean.Misc = misc;
							bean.Markup = markup;
							bean.Discount = discount;
							bean.Additional = additional;
							bean.Description = description;
							bean.Unit = unit;
							bean.Total = total;
							bean.Colors = colors;
							bean.MarketPrice = marketPrice;
							bean.TwoSides = twoSides;
							bean.AddDiscount = addDiscount;
							bean.CustomDiscount = customDiscount;
							bean.MiscPrice = miscPrice;
							bean.IsSign = isSign;
							rows.Add(bean);
						}
						break;
				}
			}	
		}
		finally{
			// Runs on success and on any exception, so the file handle is released before an error
			// propagates.
			if (reader != null) reader .Close(); 
		}
		// Rows is set only after the whole file has been read; a file with no row elements yields
		// an empty list.
		model.Rows = rows;
		return model;
	}
}}
