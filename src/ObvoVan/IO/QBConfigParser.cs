/*
 * Reads resources\db\qbconfig.xml and returns a QBConfigDto that holds the sales, receivable and
 * sales-tax account names and numbers taken from element attributes. It returns null if no config
 * element was read. The reader is closed in the finally block even when parsing throws.
 */
namespace ObvoVan.IO
{
    using System;
    using System.Data.SqlClient;
    using ObvoVan.Dto;
    using System.Xml;
	using System.Windows.Forms;

	public class QBConfigParser
	{
		public static QBConfigDto Parse()
		{
			XmlTextReader r = null;
			QBConfigDto dto = null;
		
			try 
			{
				String file = DirInfo.GetExePath() +"resources\\db\\qbconfig.xml";
				r = new XmlTextReader(file);
				r.XmlResolver = null;
				r.WhitespaceHandling = WhitespaceHandling.None;
				r.MoveToContent();
        
				bool config = false;
			while(r.Read())
				{
					 if(r.NodeType == XmlNodeType.Element)
					  {	
						if (r.Name.Equals("config")) 
						{
							config = true;
						}
						
						// These are reset for every element, so an attribute missing from the
						// element that builds the DTO stays null.
						String salesAcctName = null;
						String salesAcctNum = null;
						String recAcctName = null;
						String recAcctNum = null;
						String taxAcctName = null;
						String taxAcctNum = null;
					
						
						
						while (r.MoveToNextAttribute()) 
						{
							if (r.Name.Equals("slsAcctNme")) 
							{
								salesAcctName = r.Value.Trim();
							}
							if (r.Name.Equals("slsAcctNum")) 
							{
								salesAcctNum = r.Value.Trim();
							}
							if (r.Name.Equals("acctRecAcctNme"))
							{
								recAcctName = r.Value.Trim();
							}
							if (r.Name.Equals("acctRecAcctNum"))
							{
								recAcctNum = r.Value.Trim();
							}
							if(r.Name.Equals("slsTxAcctNme"))
							{
								taxAcctName = r.Value.Trim();
							}
							if(r.Name.Equals("slsTxAcctNum"))
							{
								taxAcctNum = r.Value.Trim();
							}
						}
						// The config flag stays set once it is met, so every element read after
						// that builds a fresh DTO, and the last one read is returned.
						if (config)
						{
							dto = new QBConfigDto();
							dto.SalesAcctName = salesAcctName;
							dto.SalesAcctNumber = salesAcctNum;
							dto.AcctRecAcctName = recAcctName;
							dto.AcctRecAccNumber = recAcctNum;
							dto.SalesTaxAcctName = taxAcctName;
							dto.SalesTaxAcctNumber = taxAcctNum;
						}
					}
				}
			}
			finally 
			{
				if (r != null) r.Close();
			}
			return dto;
		}
	}
}
