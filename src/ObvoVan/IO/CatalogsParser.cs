using System;
using System.Collections;
using System.Xml;

namespace ObvoVan.IO
{
	/// <summary>
	/// This class parses catalogs from configuration file.
	/// </summary>
	public class CatalogsParser
	{
		public CatalogsParser() {}

		public static IList Parse(string filename) {
			XmlTextReader tr = null;
			IList list = new ArrayList();

			try {
				tr = new XmlTextReader(filename);
				tr.WhitespaceHandling = WhitespaceHandling.None;
				// MoveToContent positions on the first element, and the following Read steps past
				// it, so the outer element itself is never added to the list.
				tr.MoveToContent();
				bool foundRoot = false;

				while(tr.Read()) {
					if (tr.NodeType != XmlNodeType.Element) continue;

					//flag to see if the element we're currenetly parsing is our root element
					if (tr.Name.Equals("catalog")) foundRoot = true;

					//variable is used to obtain name attribute
					string name = null;

					while(tr.MoveToNextAttribute()) {
						if (tr.Name.Equals("id")) name = tr.Value.Trim();
					}//eof: attribute loop

					if (foundRoot) {
						// Elements without an id attribute add a null entry.
						list.Add(name);
					}
				}//eof: node element loop
			}
			finally {
				if (tr != null) tr.Close();
			}
			return list;
		}//eof func
	}
}
