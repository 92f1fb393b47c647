using Interop.QBXMLRP2;
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for QbSession.
	/// </summary>
	public class QbSession
	{

		/// <summary>
		/// The processor and ticket stay null until Connect succeeds; Disconnect relies on that.
		/// </summary>
		RequestProcessor2 rp = null;
		string ticket = null;
		string response = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public QbSession()
		{
		}

		/// <summary>
		/// Connect to QbXML and begin a session
		/// </summary>
		public bool Connect()
		{
			try
			{
				//create the COM object instance
				rp = new RequestProcessor2Class();
				//connect to QuickBooks and begin a session
				rp.OpenConnection("", "T-Boss");
				// Opens whatever company file is open in QuickBooks, in either file mode.
				ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);			
			}
			catch (COMException)
			{
				// Any COM failure in creating, connecting or beginning a session returns false,
				// and a partly opened connection is left for Disconnect.
				return false;
			}

			return true;
		}

		public XmlDocument ProcessRequest(XmlDocument inputXMLDoc) 
		{
			string rawInput = inputXMLDoc.OuterXml;
			
			try 
			{
				// Uses the ticket from Connect, so Connect must have succeeded first.
				response = rp.ProcessRequest(ticket, rawInput);
			}
			catch (COMException ex)
			{
				MessageBox.Show("COM Error Description = " + ex.Message, "COM error");
				// COM errors are shown to the user and turned into null, so callers must check for
				// null.
				return null;
			}

			XmlDocument outputXMLDoc = new XmlDocument();
			outputXMLDoc.LoadXml(response);
			
			return outputXMLDoc;
		}
		/// <summary>
		/// Process the xml returned from QbXML
		/// </summary>
		public string ProcessResponse(XmlDocument outputXMLDoc, string rs)
		{
			XmlNodeList nodeList = outputXMLDoc.GetElementsByTagName(rs);
			StringBuilder sb = new StringBuilder();

			// Status is read only when exactly one response element with the given tag exists;
			// otherwise the result is an empty string.
			if (nodeList.Count == 1)
			{
				XmlAttributeCollection rsAttributes = nodeList.Item(0).Attributes;
				// Throws if the status attributes are missing from the response element.
				string statusCode = rsAttributes.GetNamedItem("statusCode").Value;
				string statusSeverity = rsAttributes.GetNamedItem("statusSeverity").Value;
				string statusMessage = rsAttributes.GetNamedItem("statusMessage").Value;
				sb.AppendFormat("statusCode = {0}, statusSeverity = {1}, statusMessage = {2}",
					statusCode, statusSeverity, statusMessage);
				
				XmlNodeList subNodeList = nodeList.Item(0).ChildNodes;
				// Customer details are added only when the response holds a single CustomerRet
				// child.
				if (subNodeList.Count == 1 && subNodeList.Item(0).Name.Equals("CustomerRet"))
				{
					XmlNodeList custSubNodeList = subNodeList.Item(0).ChildNodes;
					foreach (XmlNode node in custSubNodeList)
					{
						if (node.Name.Equals("ListID"))
						{
							sb.AppendFormat("\r\nCustomer ListID = {0}", node.InnerText);
						}
						else if (node.Name.Equals("Name"))
						{
							sb.AppendFormat("\r\nCustomer Name = {0}", node.InnerText);
						}
						else if (node.Name.Equals("FullName"))
						{
							sb.AppendFormat("\r\nCustomer FullName = {0}", node.InnerText);
						}
					}
				}
			}
			return sb.ToString();
		}



		/// <summary>
		/// Close the session and disconnect to QBXML
		/// </summary>
		public void Disconnect()
		{
			// The session ends before the connection closes; it is skipped if BeginSession never
			// returned a ticket. The connection is closed and the fields cleared even when ending
			// the session fails.
			try
			{
				if (rp != null && ticket != null) 
				{
					rp.EndSession(ticket);
				}
			}
			finally
			{
				if (rp != null)
				{
					rp.CloseConnection();
				}
				rp = null;
				ticket = null;
			}

		}

	}
}
