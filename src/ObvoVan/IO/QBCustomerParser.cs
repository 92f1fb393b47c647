/*
 * Reads a tab-delimited .iif file and builds a CustomerDto for each line that starts with "CUST"
 * and a tab, mapping field positions to customer properties. Lines of any other kind are skipped.
 * Any exception, including a missing file, is printed to the console, and the customers parsed so
 * far are returned.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;

using ObvoVan.Dto;

namespace ObvoVan.IO
{
	public class QBCustomerParser
	{
		public QBCustomerParser()
		{
		}
		
		/* 
		 * Responsible for taking a *.iif file, parsing the 
		 * data and migrating it to an IList of customer dtos
		 */
		public static IList Parse(string file)
		{
			IList customers = new ArrayList();
			try 
			{   
				StreamReader sr = File.OpenText(file);
				string oneline = null;
				while ((oneline = sr.ReadLine()) != null) 
				{						
					char[] lineChars = oneline.ToCharArray();
					
					for(int i=0; i<lineChars.Length; i++) 
					{
						char ch = lineChars[i];
						// Only position 0 can match, so the rest of the loop does nothing; a line
						// starting with C but shorter than five characters throws here and ends
						// parsing through the catch.
						if(i == 0 && ch == 'C' && lineChars[i+1] == 'U' && lineChars[i+2] == 'S' && lineChars[i+3] == 'T' && lineChars[i+4] == '\t')
						{								
							string[] tabDelimitedLine = SplitLine(oneline);
							
							CustomerDto cust = new CustomerDto();
							// Field 0 is the CUST record tag, so mapping starts at 1; field 19
							// gives a single contact and a blank art entry, and fields not listed
							// are ignored.
							for(int j=1; j<tabDelimitedLine.Length; j++) 
							{
								switch(j)
								{
									case 1: cust.Code = tabDelimitedLine[j]; break;
									case 19: 
										ContactDto contact = new ContactDto();
										contact.Name = tabDelimitedLine[j];
										IList contacts = new ArrayList();
										contacts.Add(contact);
										cust.Contacts =contacts;
										ArtDto artDto = new ArtDto();
										IList arts = new ArrayList();
										arts.Add(artDto);
										cust.Art = arts;
										break;
									// Quotes become spaces and are trimmed, so "\"12 Main St\""
									// becomes "12 Main St".
									case 4: cust.Address = tabDelimitedLine[j].Replace('"', ' ').Trim(); break;
									case 5: cust.Address2 = tabDelimitedLine[j].Replace('"', ' ').Trim(); break;
									case 9: cust.ShipToCompany = tabDelimitedLine[j].Replace('"', ' ').Trim(); break;
									case 10: cust.ShipToAddress = tabDelimitedLine[j].Replace('"', ' ').Trim(); break;
									case 11: cust.ShipToAddress2 = tabDelimitedLine[j].Replace('"', ' ').Trim(); break;
									case 14: cust.Phone = tabDelimitedLine[j]; break;
									case 16: cust.Fax = tabDelimitedLine[j]; break;
									case 17: cust.DefaultEmail = tabDelimitedLine[j]; break;
									case 31: cust.Name = tabDelimitedLine[j]; break;
									case 2: break;
									case 3: break;
									case 6: break;
									case 7: break;
									case 8: break;
									case 12: break;
									case 13: break;
									case 15: break;
									case 18: break; 
								}
							}
							customers.Add(cust);	
						}	
					}
				}
				sr.Close();
			} 
			catch(Exception e) 
			{
				Console.WriteLine(e.ToString());
			}			
			
			return customers;
		}
	
		/// <summary>
		/// Splits on every tab, keeping empty fields: "CUST\tA\t\tB" has three tabs and gives
		/// "CUST", "A", "" and "B", and a trailing tab adds a final empty field.
		/// </summary>
		private static string[] SplitLine(string line) 
		{
			int countTabs = 0;
			char[] lineChars = line.ToCharArray();
			for(int j=0; j<lineChars.Length; j++) 
			{	// COUNT THE NUM TABS
				if(lineChars[j] == '\t')
					countTabs++;
			}
			int size = countTabs + 1; //ADD 1 TO COUNT OFFSET
			string[] fields = new string[size];// SO WE CAN FIT INTO ARRAY
			int charArrayLoc = 0;
			for(int j=0; j<size; j++)
			{
				StringBuilder sb = new StringBuilder();
				// The post-increment consumes the tab, so each append takes the character just
				// read at charArrayLoc-1.
				while(charArrayLoc < lineChars.Length && !(lineChars[charArrayLoc++] == '\t'))
				{
					sb.Append(lineChars[charArrayLoc-1]);
				}
				fields[j] = sb.ToString();
			}
			return fields;	
		}
	}
}
