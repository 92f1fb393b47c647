/*
 * Loads the company settings into one static CompanyDto and hands them out through static getters.
 * Cache must run before any getter: until then GetCompany returns null, and the four default
 * getters dereference the field and throw NullReferenceException. Parse scans the file for details
 * elements and copies each known attribute into a new DTO, skipping unknown attributes. Calling
 * Cache again replaces the whole object.
 */
using System;
using System.Xml;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	/// <summary>
	/// The company settings, read from resources\company\company.xml as CompanyFileWriter
	/// writes them.
	/// </summary>
	public class CompanyCache
	{
		private static CompanyDto company;

		public CompanyCache()
		{
		}

		/// <summary>
		/// The path is GetExePath followed by a relative path with no separator added here, so
		/// GetExePath must end with one.
		/// </summary>
		public static void Cache()
		{
			company = Parse(DirInfo.GetExePath() + "resources\\company\\company.xml");
		}

		public static CompanyDto GetCompany()
		{
			return company;
		}

		public static string GetDefaultPrintMatrix()
		{
			return company.DefaultPrintMatrix;
		}

		public static string GetDefaultPrintPosition()
		{
			return company.DefaultPrintPosition;
		}

		public static string GetDefaultPrintSize()
		{
			return company.DefaultPrintSize;
		}

		public static string GetDefaultEmbMatrix()
		{
			return company.DefaultEmbMatrx;
		}

		/// <summary>
		/// Reads the details element. Flags are set only by the exact text "True", as the other
		/// parsers read them; a missing number is 0.
		/// </summary>
		private static CompanyDto Parse(string filename)
		{
			CompanyDto dto = new CompanyDto();
			XmlTextReader reader = new XmlTextReader(filename);
			try
			{
				// A null resolver stops the reader from fetching external entities or DTDs while
				// it parses.
				reader.XmlResolver = null;
				while(reader.Read())
				{
					// Every details element is read into the same DTO, so if the file has several,
					// a later attribute overwrites an earlier one with the same name.
					if(reader.NodeType != XmlNodeType.Element || !reader.Name.Equals("details"))
					{
						continue;
					}
					while(reader.MoveToNextAttribute())
					{
						// Values are trimmed first, so a padded flag such as " True " still
						// matches and a blank number becomes the empty case.
						string value = reader.Value.Trim();
						switch(reader.Name)
						{
							case "name": dto.Name = value; break;
							case "phone": dto.Phone = value; break;
							case "fax": dto.Fax = value; break;
							case "email": dto.Email = value; break;
							case "address": dto.Address = value; break;
							case "address2": dto.Address2 = value; break;
							// Empty text gives 0. Any other text goes to double.Parse under the
							// current culture, which throws FormatException on text it cannot
							// parse; the finally block still closes the reader.
							case "taxRate": dto.TaxRate = value.Equals("") ? 0 : double.Parse(value); break;
							case "imagePath": dto.ImagePath = value; break;
							case "imageName": dto.ImageName = value; break;
							case "defaultCatalog": dto.DefaultCatalog = value; break;
							case "defaultPrintMatrix": dto.DefaultPrintMatrix = value; break;
							case "defaultEmbMatrx": dto.DefaultEmbMatrx = value; break;
							case "defaultPrintPosition": dto.DefaultPrintPosition = value; break;
							case "defaultPrintSize": dto.DefaultPrintSize = value; break;
							case "smtp": dto.Smtp = value; break;
							case "userName": dto.UserName = value; break;
							case "password": dto.Password = value; break;
							// Only the exact text True sets a flag; "true", "1" or an empty value
							// all give false.
							case "winMax": dto.WinMax = value.Equals("True"); break;
							case "autoDeduct": dto.AutoDeduct = value.Equals("True"); break;
							case "notifyIfQty": dto.NotifyIfQty = value.Equals("True"); break;
							case "notifyQty": dto.NotifyQty = value.Equals("") ? 0 : int.Parse(value); break;
							case "includePhotos": dto.IncludePhotos = value.Equals("True"); break;
							case "agree": dto.Agree = value; break;
							case "printLayout": dto.PrintLayout = value; break;
							case "specFileName": dto.SpecFileName = value; break;
							case "networkUserName": dto.NetworkUserName = value; break;
							case "networkPassword": dto.NetworkPassword = value; break;
							case "ip": dto.Ip = value; break;
							case "port": dto.Port = value; break;
							case "incomeAccountRef": dto.IncomeAccountRef = value; break;
							case "cOGSAccountRef": dto.COGSAccountRef = value; break;
							case "assetAccountRef": dto.AssetAccountRef = value; break;
						}
					}
				}
			}
			finally
			{
				// Closing in finally releases the file even when parsing throws. The exception
				// still propagates, so the assignment in Cache never happens and the previous
				// company object stays in place.
				reader.Close();
			}
			return dto;
		}
	}
}
