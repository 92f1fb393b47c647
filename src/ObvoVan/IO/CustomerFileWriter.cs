/*
 * Writes a table of customer records as XML to resources\customer\customers.xml beside the
 * executable, replacing the earlier contents. The text is built by hand: one customer element per
 * table entry, holding its contacts and then its art entries. Each art entry holds chooser items
 * from two row lists, paired with two colour lists. Text values go through
 * XmlFormat.FormatForOutput before they are put in attributes, while a few values are concatenated
 * straight in as their ToString text.
 */
using System.Collections;
using System.Windows.Forms;
using System.IO;
using ObvoVan.Utils;
using ObvoVan.Model;
using ObvoVan.Dto;

namespace ObvoVan.IO 
{
	public class CustomerFileWriter
	{
		public CustomerFileWriter()
		{
		}

		/// <summary>
		/// Returns true whenever it reaches the end, and file or cast errors come out as exceptions
		/// rather than false. Every value in the table must be a CustomerDto.
		/// </summary>
		public static bool Write(Hashtable customers)
		{	
			FileInfo f = new FileInfo(DirInfo.GetExePath() + @"resources\customer\customers.xml");
			// CreateText creates the file or truncates an existing one, so the whole set is
			// rewritten on each call.
			StreamWriter w = f.CreateText();
			w.WriteLine("<customers>");
			// Keys are copied to a list so entries can be indexed, and the output follows the
			// Hashtable's enumeration order rather than any sorted order.
			IList keys = new ArrayList(customers.Keys);
			for(int i = 0; i < keys.Count; i++)
			{
				CustomerDto c = (CustomerDto) customers[keys[i]];				
				string code = c.Code;
				// A customer with no code is written with its name as the code: Code null and Name
				// "A1" gives code="A1".
				if(null == code)
				{
					code = c.Name;
				}
				w.WriteLine("<customer name=\""	
					+ XmlFormat.FormatForOutput(c.Name)
							+ "\" phone=\"" + XmlFormat.FormatForOutput(c.Phone)
					        + "\" fax=\"" + XmlFormat.FormatForOutput(c.Fax)
					        + "\" address=\"" +  XmlFormat.FormatForOutput(c.Address)
					        + "\" address2=\"" + XmlFormat.FormatForOutput(c.Address2)
					        + "\" shipToCompany=\"" + XmlFormat.FormatForOutput(c.ShipToCompany)
					        + "\" shipToAddress=\"" + XmlFormat.FormatForOutput(c.ShipToAddress)
					        + "\" shipToAddress2=\"" + XmlFormat.FormatForOutput(c.ShipToAddress2)
					        + "\" code=\"" + XmlFormat.FormatForOutput(code)
							+ "\" prospect=\"" + c.Prospect
							+ "\" taxExempt=\"" + c.TaxExempt
							+ "\" companyType=\"" + XmlFormat.FormatForOutput(c.CompanyType)
							+ "\" employees=\"" + XmlFormat.FormatForOutput(c.Employees)
							+ "\" bulkEmail=\"" + c.BulkEmail
							+ "\" defaultEmail=\"" + XmlFormat.FormatForOutput(c.DefaultEmail)
							+ "\" ref1=\"" + XmlFormat.FormatForOutput(c.Ref1)
							+ "\" ref2=\"" + XmlFormat.FormatForOutput(c.Ref2)
							+ "\" ref3=\"" + XmlFormat.FormatForOutput(c.Ref3) 
							+ "\" >");
				// Contacts and Art are used without null checks, so both lists must be present,
				// even if empty.
				IList contacts = c.Contacts;
				for(int j = 0; j < contacts.Count; j++)
				{
					ContactDto cd = (ContactDto) contacts[j];
					w.WriteLine("<contact contactName=\"" + XmlFormat.FormatForOutput(cd.Name)
								+ "\" title=\"" + XmlFormat.FormatForOutput(cd.Title)
								+ "\" department=\"" + XmlFormat.FormatForOutput(cd.Department)
								+ "\" contactPhone=\"" + XmlFormat.FormatForOutput(cd.Phone)
								+ "\" email=\"" + XmlFormat.FormatForOutput(cd.Email)
								+ "\" notes=\"" + XmlFormat.FormatForOutput(cd.Notes) + "\" />");
				}
				
				IList art = c.Art;
				for(int j = 0; j < art.Count; j++)
				{
					ArtDto ad = (ArtDto) art[j];
					w.WriteLine("<art description=\"" + XmlFormat.FormatForOutput(ad.Description)
								+ "\" date=\"" + XmlFormat.FormatForOutput(ad.Date)
								+ "\" comments=\"" + XmlFormat.FormatForOutput(ad.Comments)
								+ "\" printColors=\"" + XmlFormat.FormatForOutput(ad.PrintColors)
								+ "\" printSize=\"" + XmlFormat.FormatForOutput(ad.PrintSize)
								+ "\" printColors2=\"" + XmlFormat.FormatForOutput(ad.PrintColors2)
								+ "\" printSize2=\"" + XmlFormat.FormatForOutput(ad.PrintSize2)
								+ "\" path=\"" + XmlFormat.FormatForOutput(ad.Path) + "\" >");
					// Chooser rows are paired with CustomColor by position, so row 0 uses
					// CustomColor[0] and row 1 uses CustomColor[1]. CustomColor therefore needs at
					// least as many entries as ChooserModel has rows.
					if(ad.ChooserModel != null)	
					{
						int count = 0;
						foreach(object o in ad.ChooserModel)
						{
							ChooserRow cr = (ChooserRow) o;
							w.WriteLine("<p-chooser-item chooser=\"" + cr.Chooser
									+ "\" A=\"" + ad.CustomColor[count].A
									+ "\" R=\"" + ad.CustomColor[count].R
									+ "\" G=\"" + ad.CustomColor[count].G
									+ "\" B=\"" + ad.CustomColor[count].B
									+ "\" ink=\"" + XmlFormat.FormatForOutput(cr.Ink)
									+ "\" inkType=\"" + XmlFormat.FormatForOutput(cr.InkType)
									+ "\" screenNumber=\"" + XmlFormat.FormatForOutput(cr.ScreenNumber)
									+ "\" meshCount=\"" + XmlFormat.FormatForOutput(cr.MeshCount)
									+ "\" flash=\"" + cr.Flash
									+ "\" comments=\"" + XmlFormat.FormatForOutput(cr.Comments)
									+ "\" ");
							// The closing /> is written without a newline, so it starts the next
							// line of text; a line break inside a tag is only whitespace to an XML
							// reader.
							w.Write("/>");
							count++;
						}
					}
					// The second list is written as e-chooser-item elements, taking its colours by
					// position from CustomColor2 under the same pairing rule.
					if(ad.ChooserModel2 != null)	
					{
						int count = 0;
						foreach(object o in ad.ChooserModel2)
						{
							ChooserRow cr = (ChooserRow) o;
							w.WriteLine("<e-chooser-item chooser=\"" + cr.Chooser
									+ "\" A=\"" + ad.CustomColor2[count].A
									+ "\" R=\"" + ad.CustomColor2[count].R
									+ "\" G=\"" + ad.CustomColor2[count].G
									+ "\" B=\"" + ad.CustomColor2[count].B  
									+ "\" ink=\"" + XmlFormat.FormatForOutput(cr.Ink)
									+ "\" inkType=\"" + XmlFormat.FormatForOutput(cr.InkType)
									+ "\" screenNumber=\"" + XmlFormat.FormatForOutput(cr.ScreenNumber)
									+ "\" meshCount=\"" + XmlFormat.FormatForOutput(cr.MeshCount)
									+ "\" flash=\"" + cr.Flash
									+ "\" comments=\"" + XmlFormat.FormatForOutput(cr.Comments)
									+ "\" ");
							w.Write("/>");
							count++;
						}
					}
					w.WriteLine("</art>");
				}
					
				w.WriteLine("</customer>");
			}
			w.WriteLine("</customers>");
			w.Close();		
			return true;
		}
	}
}
