/*
 * Builds a qbXML 3.0 customer-add request from a CustomerDto. The document holds the XML
 * declaration and the qbxml version instruction, then a QBXML root with QBXMLMsgsRq set to
 * continueOnError. Under that are one CustomerAddRq with requestID 0 and a CustomerAdd element.
 * CustomerAdd holds the name, company name, bill and ship addresses, phone, fax and email,
 * appended in that order. Each value is set through InnerText, so markup characters in the data
 * are escaped.
 */
using System.Xml;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for QbCustomerAdd.
	/// </summary>
	public class QbCustomerAdd
	{
		public static XmlDocument BuildCustomer(CustomerDto customerDto)
		{
			string name = customerDto.Name;
			// Name supplies both Name and CompanyName, and also the first bill address line.
			string businessName = customerDto.Name;
			string businessStreet = customerDto.Address;
			string businessCity = customerDto.Address2;
			string shipToName = customerDto.ShipToCompany;
			string shipToStreet = customerDto.ShipToAddress;
			string shipToCity = customerDto.ShipToAddress2;
			string phone = customerDto.Phone;
			string fax = customerDto.Fax;
			string email = customerDto.DefaultEmail;

			XmlDocument xmlDoc = new XmlDocument();  
			
			// The declaration has to be the first node, and the version instruction has to come
			// before the QBXML root, so both are appended before it.
			xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", null, null));
			xmlDoc.AppendChild(xmlDoc.CreateProcessingInstruction("qbxml", "version=\"3.0\""));

			XmlElement qbXML = xmlDoc.CreateElement("QBXML"); 
			xmlDoc.AppendChild(qbXML);

			XmlElement qbXMLMsgsRq = xmlDoc.CreateElement("QBXMLMsgsRq"); 
			qbXML.AppendChild (qbXMLMsgsRq);	

			qbXMLMsgsRq.SetAttribute("onError", "continueOnError"); 		

			XmlElement custAddRq = xmlDoc.CreateElement("CustomerAddRq"); 
			qbXMLMsgsRq.AppendChild (custAddRq);	
			custAddRq.SetAttribute("requestID", "0"); 		

			XmlElement custAdd = xmlDoc.CreateElement("CustomerAdd"); 
			custAddRq.AppendChild (custAdd);

			XmlElement custName = xmlDoc.CreateElement("Name"); 
			custAdd.AppendChild (custName);	
			custName.InnerText = name;

			XmlElement companyName = xmlDoc.CreateElement("CompanyName"); 
			custAdd.AppendChild (companyName);	
			companyName.InnerText = businessName;

			XmlElement billAddress = xmlDoc.CreateElement("BillAddress");
			custAdd.AppendChild (billAddress);	
			
			XmlElement billAddress1 = xmlDoc.CreateElement("Addr1"); 
			billAddress.AppendChild (billAddress1);	
			// The bill address puts the company name in Addr1, Address in Addr2 and Address2 in
			// Addr3. The ship address below uses the same layout with the ship-to fields.
			billAddress1.InnerText = businessName;

			XmlElement billAddress2 = xmlDoc.CreateElement("Addr2"); 
			billAddress.AppendChild (billAddress2);	
			billAddress2.InnerText = businessStreet;

			XmlElement billAddress3 = xmlDoc.CreateElement("Addr3"); 
			billAddress.AppendChild (billAddress3);	
			billAddress3.InnerText = businessCity;

			XmlElement shipAddress = xmlDoc.CreateElement("ShipAddress");
			custAdd.AppendChild (shipAddress);	

			XmlElement shipAddress1 = xmlDoc.CreateElement("Addr1"); 
			shipAddress.AppendChild (shipAddress1);	
			shipAddress1.InnerText = shipToName;

			XmlElement shipAddress2 = xmlDoc.CreateElement("Addr2"); 
			shipAddress.AppendChild (shipAddress2);	
			shipAddress2.InnerText = shipToStreet;

			XmlElement shipAddress3 = xmlDoc.CreateElement("Addr3"); 
			shipAddress.AppendChild (shipAddress3);	
			shipAddress3.InnerText = shipToCity;

			// Phone, Fax and Email follow the two addresses. qbXML checks element order inside
			// CustomerAdd, so reordering these blocks can cause the request to be rejected.
			XmlElement phone1 = xmlDoc.CreateElement("Phone"); 
			custAdd.AppendChild (phone1);
			phone1.InnerText = phone;

			XmlElement fax1 = xmlDoc.CreateElement("Fax"); 
			custAdd.AppendChild (fax1);
			fax1.InnerText = fax;

			XmlElement email1 = xmlDoc.CreateElement("Email"); 
			custAdd.AppendChild (email1);
			email1.InnerText = email;

			return xmlDoc;
		}
	}
}
