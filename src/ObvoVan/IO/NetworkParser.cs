/*
 * Reads a network settings XML file into a NetworkDto, or returns null when no element named "net"
 * appears below the root. Parse streams the file with XmlTextReader and collects the client,
 * hasClients and remotePath attributes from each element. Once a net element has been seen, it
 * copies those values into a new dto. The reader is closed in finally even when parsing throws.
 */
using System;
using System.Xml;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	public class NetworkParser
	{
		public NetworkParser()
		{
		}

		public static NetworkDto Parse(string filename)
		{
			XmlTextReader reader = null;
			NetworkDto dto = null;

			bool _client = false;
			bool _hasClients = false;
			string _remotePath = null;
			try
			{
				reader = new XmlTextReader(filename);
				// With XmlResolver set to null, external entities and DTDs referenced by the file
				// are not resolved.
				reader.XmlResolver = null;
				reader.WhitespaceHandling = WhitespaceHandling.None;
				reader.MoveToContent();

				bool isValid = false;

				// MoveToContent stops on the root element and the first Read moves past it, so the
				// root's own name and attributes never reach this loop.
				while(reader.Read())
				{
					switch(reader.NodeType)
					{
						case XmlNodeType.Element:
							if(reader.Name.Equals("net"))
							{
								isValid = true;
							}

							while(reader.MoveToNextAttribute())
							{
								if(reader.Name.Equals("client"))
								{
									string temp = reader.Value.Trim();
									// Only the exact trimmed text "True" sets the flag; "true",
									// "1" or "yes" all leave it false.
									if(temp.Equals("True"))
									{
										_client = true;
									}
									else
									{
										_client = false;
									}
								}

								if(reader.Name.Equals("hasClients"))
								{
									string temp = reader.Value.Trim();
									if(temp.Equals("True"))
									{
										_hasClients = true;
									}
									else
									{
										_hasClients = false;
									}
								}

								if(reader.Name.Equals("remotePath"))
								{
									_remotePath = reader.Value.Trim();
								}
							}

							// isValid is never cleared, so after a net element every later element
							// rebuilds the dto from the values gathered so far, and the last one
							// wins.
							if(isValid)
							{
								dto = new NetworkDto();
								dto.Client = _client;
								dto.HasClients = _hasClients;
								dto.RemotePath = _remotePath;
							}
							break;
					}
				}
			}
			finally
			{
				if (reader != null)
					reader.Close();
			}

			return dto;
		}
	}
}
