// Stand-in for the QuickBooks SDK's request processor, Interop.QBXMLRP2 (served by no registry), as
// src/ObvoVan/IO/QbSession.cs calls it. QuickBooks is a host program and is not rebuilt here: this plain
// stand-in for the host answers each request with a status OK response.
using System;
using System.Runtime.InteropServices;
using System.Xml;

namespace Interop.QBXMLRP2
{
	public enum QBFileMode
	{
		qbFileOpenDoNotCare
	}

	/// <summary>
	/// A connection to QuickBooks: open it, begin a session, send qbXML requests, end it and close.
	/// </summary>
	public interface RequestProcessor2
	{
		void OpenConnection(string appID, string appName);
		string BeginSession(string qbFileName, QBFileMode reqFileMode);
		string ProcessRequest(string ticket, string inputRequest);
		void EndSession(string ticket);
		void CloseConnection();
	}

	/// <summary>
	/// Answers every ...Rq element of a request with its ...Rs element, status OK; a CustomerAddRq also
	/// gets a CustomerRet with a new ListID. A call out of order throws COMException, as the host does.
	/// </summary>
	public class RequestProcessor2Class : RequestProcessor2
	{
		private bool connected = false;
		private string ticket = null;

		public void OpenConnection(string appID, string appName)
		{
			this.connected = true;
		}

		public string BeginSession(string qbFileName, QBFileMode reqFileMode)
		{
			if (!this.connected || null != this.ticket)
				throw new COMException("BeginSession: no connection is open, or a session is already begun");
			this.ticket = Guid.NewGuid().ToString("B").ToUpper();
			return this.ticket;
		}

		public string ProcessRequest(string ticket, string inputRequest)
		{
			this.CheckTicket(ticket);
			XmlDocument request = new XmlDocument();
			try
			{
				request.LoadXml(inputRequest);
			}
			catch (XmlException e)
			{
				throw new COMException("The request is not well-formed XML: " + e.Message);
			}

			XmlDocument response = new XmlDocument();
			response.AppendChild(response.CreateXmlDeclaration("1.0", null, null));
			XmlNode messages = response.AppendChild(response.CreateElement("QBXML")).AppendChild(response.CreateElement("QBXMLMsgsRs"));
			foreach (XmlElement rq in request.GetElementsByTagName("*"))
			{
				string name = rq.Name;
				if (!name.EndsWith("Rq") || "QBXMLMsgsRq" == name)
					continue;
				XmlElement rs = response.CreateElement(name.Substring(0, name.Length - 2) + "Rs");
				if (rq.HasAttribute("requestID"))
					rs.SetAttribute("requestID", rq.GetAttribute("requestID"));
				rs.SetAttribute("statusCode", "0");
				rs.SetAttribute("statusSeverity", "Info");
				rs.SetAttribute("statusMessage", "Status OK");
				if ("CustomerAddRq" == name)
					rs.AppendChild(CustomerRet(response, rq));
				messages.AppendChild(rs);
			}
			return response.OuterXml;
		}

		public void EndSession(string ticket)
		{
			this.CheckTicket(ticket);
			this.ticket = null;
		}

		public void CloseConnection()
		{
			if (!this.connected)
				throw new COMException("CloseConnection: no connection is open");
			this.connected = false;
			this.ticket = null;
		}

		private void CheckTicket(string ticket)
		{
			if (null == this.ticket || ticket != this.ticket)
				throw new COMException("The ticket is not that of a session begun on this connection");
		}

		/// <summary>
		/// The customer added: a new ListID, and the request's CustomerAdd/Name as Name and FullName.
		/// </summary>
		private static XmlElement CustomerRet(XmlDocument response, XmlElement rq)
		{
			XmlNode nameNode = rq.SelectSingleNode("CustomerAdd/Name");
			string name = (null == nameNode) ? "" : nameNode.InnerText;
			XmlElement ret = response.CreateElement("CustomerRet");
			ret.AppendChild(response.CreateElement("ListID")).InnerText = Guid.NewGuid().ToString().ToUpper();
			ret.AppendChild(response.CreateElement("Name")).InnerText = name;
			ret.AppendChild(response.CreateElement("FullName")).InnerText = name;
			return ret;
		}
	}
}
