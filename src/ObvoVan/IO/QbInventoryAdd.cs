/*
 * Builds qbXML 3.0 requests that each add one inventory item. An item is named by a row's Style
 * and described by its Description. The three account references come from
 * CompanyCache.GetCompany, which is read again for every item.
 */
using System.Collections;
using System.Xml;
using ObvoVan.Model;
using ObvoVan.Utils;
using ObvoVan.Dto;
using ObvoVan.IO;

namespace ObvoVan.IO{
	public class QbInventoryAdd{
		/// <summary>
		/// Rows are not merged, so two rows with the same Style produce two separate add requests,
		/// in row order.
		/// </summary>
		public static IList BuildInventoryItems(InvoiceModel model){
			IList list = new ArrayList();
			foreach(InvoiceRow row in model)
				list.Add(BuildInventoryItem(row.Style, row.Description));
			
			return list;
		}
		
		public static XmlDocument BuildInventoryItem(string name, string desc){
			string itemName = XmlFormat.FormatForOutput(name);
			string salesDesc = XmlFormat.FormatForOutput(desc);
			// The sales price is always sent as 0.
			string salesPrice = "0";
			CompanyDto companyDto = CompanyCache.GetCompany();
			string incomeAccountRef = companyDto.IncomeAccountRef;
			string cogsAccountRef = companyDto.COGSAccountRef;
			string assetAccountRef = companyDto.AssetAccountRef;
		
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
			doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"3.0\""));
			XmlElement qbXmlElement = doc.CreateElement("QBXML");
			doc.AppendChild(qbXmlElement);
			XmlElement msg = doc.CreateElement("QBXMLMsgsRq");
			qbXmlElement.AppendChild(msg);
			msg.SetAttribute("onError", "continueOnError");
			XmlElement trans = doc.CreateElement("ItemInventoryAddRq");
			msg.AppendChild(trans);
			// Every document carries requestID 0, so the ID does not tell apart the requests built
			// here.
			trans.SetAttribute("requestID", "0");
			XmlElement inv = doc.CreateElement("ItemInventoryAdd");
			trans.AppendChild(inv);
			// Name and SalesDesc are assigned through InnerXml, so the formatted string is parsed
			// as markup. The account names below use InnerText and are stored as literal text.
			inv.AppendChild(doc.CreateElement("Name")).InnerXml = itemName;
			inv.AppendChild(doc.CreateElement("SalesDesc")).InnerXml = salesDesc;
			inv.AppendChild(doc.CreateElement("SalesPrice")).InnerText = salesPrice;
			XmlElement income = doc.CreateElement("IncomeAccountRef");
			income.AppendChild(doc.CreateElement("FullName")).InnerText = incomeAccountRef;
			inv.AppendChild(income);
			XmlElement cogAccount = doc.CreateElement("COGSAccountRef");
			cogAccount.AppendChild(doc.CreateElement("FullName")).InnerText = cogsAccountRef;
			inv.AppendChild(cogAccount);
			XmlElement assetAccount = doc.CreateElement("AssetAccountRef");
			assetAccount.AppendChild(doc.CreateElement("FullName")).InnerText = assetAccountRef;
			inv.AppendChild(assetAccount);

			return doc;
		}
	}
}
