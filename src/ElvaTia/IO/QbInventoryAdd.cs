using System;
using System.Collections;
using ElvaTia.Bean;
using ElvaTia.Model;
using ElvaTia.Utils;
using System.Xml;
namespace ElvaTia.IO {

	/// <summary>
	/// This class contains methods that build and return 
	/// Quickbooks API constructs.
	/// </summary>	
	public class QbInventoryAdd {
		
		#region public method: BuildInventoryItems
		/// <summary>
		/// Builds inventory items corresponding to the invoice
		/// model and returns them as a collection.
		/// </summary>
		/// <param name="model">
		/// An InvoiceModel instance.
		/// </param>
		/// <returns>
		/// A collection of inventory item constructs.
		/// </returns>
		/// 
		public static IList BuildInventoryItems(InvoiceModel model) {
			// Each invoice row yields its own request document, in row order; an empty Rows gives
			// an empty list and repeated rows give repeated requests.
			IList list = new ArrayList();
			foreach (InvoiceBean bean in model.Rows) {
				list.Add(
					QbInventoryAdd.BuildInventoryItem(
						bean.Type,bean.Description
					)
				);
			}
			return list;
		}
		#endregion 
		#region public method: BuildInventoryItem
		/// <summary>
		/// Builds a single inventory item construct to add 
		/// to Quickbooks.
		/// </summary>
		/// <param name="name">
		/// Name of the inventory item.
		/// </param>
		/// <param name="desc">
		/// Description of the inventory item.
		/// </param>
		/// <returns>
		/// QBXML, a Quickbooks API XML Document/construct.
		/// </returns>
		public static XmlDocument BuildInventoryItem(
			string name, string desc) {		
					
			string fixedName = XMLFormat.FormatForOutput(name);
			string fixedDesc = XMLFormat.FormatForOutput(desc);
			// Every item is added with a zero sales price and the same account name for income,
			// cost of goods sold and asset.
			string price = "0";
			string incomeRef = "Other Income";
			string cogsRef = "Other Income";
			string assetRef = "Other Income";
			
			XmlDocument qbxmlDoc = new XmlDocument();
			// Nodes are appended in document order, so the declaration must go first and the qbxml
			// instruction, which names the request version, must come before the root element.
			qbxmlDoc.AppendChild(qbxmlDoc.CreateXmlDeclaration("1.0",null,null));

			XmlProcessingInstruction pi = qbxmlDoc.CreateProcessingInstruction(
				"qbxml",
				"version=\"3.0\""
			);
			qbxmlDoc.AppendChild(pi);

			// create the root element
			XmlElement QBXML = qbxmlDoc.CreateElement("QBXML");
			qbxmlDoc.AppendChild(QBXML);

			XmlElement QBXMLMsgsRq = qbxmlDoc.CreateElement("QBXMLMsgsRq");
			QBXML.AppendChild(QBXMLMsgsRq);
			
			// With continueOnError, QuickBooks carries on with later requests in the message set
			// if one fails.
			QBXMLMsgsRq.SetAttribute("onError","continueOnError");

			XmlElement ItemInventoryAddRq = qbxmlDoc.CreateElement("ItemInventoryAddRq");
			QBXMLMsgsRq.AppendChild(ItemInventoryAddRq);
			ItemInventoryAddRq.SetAttribute("requestID","0");	
				
			XmlElement ItemInventoryAdd = qbxmlDoc.CreateElement("ItemInventoryAdd");
			ItemInventoryAddRq.AppendChild(ItemInventoryAdd);						
				
			// qbXML checks child elements against its schema in order, so these appends must stay
			// in the order Name, SalesDesc, SalesPrice, then the account references.
			XmlElement Name = qbxmlDoc.CreateElement("Name");
			Name.InnerXml = fixedName;
			ItemInventoryAdd.AppendChild(Name);

			XmlElement SalesDesc = qbxmlDoc.CreateElement("SalesDesc");
			SalesDesc.InnerXml = fixedDesc;
			ItemInventoryAdd.AppendChild(SalesDesc);

			XmlElement SalesPrice = qbxmlDoc.CreateElement("SalesPrice");
			SalesPrice.InnerText = price;
			ItemInventoryAdd.AppendChild(SalesPrice);					

			// insert extra information so Quickbooks new item will 
			// require setup

			XmlElement IncomeAccountRef = qbxmlDoc.CreateElement("IncomeAccountRef");			
			// Each reference needs its own FullName element, since appending one node to a second
			// parent would move it.
			XmlElement IncomeFullName = qbxmlDoc.CreateElement("FullName");
			IncomeFullName.InnerText = incomeRef;
			IncomeAccountRef.AppendChild(IncomeFullName);			
			ItemInventoryAdd.AppendChild(IncomeAccountRef);


			XmlElement COGSAccountRef = qbxmlDoc.CreateElement("COGSAccountRef");			
			XmlElement COGSFullName = qbxmlDoc.CreateElement("FullName");
			COGSFullName.InnerText = cogsRef;
			COGSAccountRef.AppendChild(COGSFullName);			
			ItemInventoryAdd.AppendChild(COGSAccountRef);


			XmlElement AssetAccountRef = qbxmlDoc.CreateElement("AssetAccountRef");			
			XmlElement AssetFullName = qbxmlDoc.CreateElement("FullName");
			AssetFullName.InnerText = assetRef;
			AssetAccountRef.AppendChild(AssetFullName);			
			ItemInventoryAdd.AppendChild(AssetAccountRef);
		
				
			return qbxmlDoc;
			}
		#endregion
	}
}
