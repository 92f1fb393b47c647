using System.IO;
using System.Collections;
using ObvoVan.Dto;
using ObvoVan.Utils;
namespace ObvoVan.IO {
	/// <summary>
	/// PoControlWriter is a class that 
	/// knows how to write all purchase orders
	/// from the Hashtable object.
	/// </summary>
	/// 
	public class PoControlWriter {
		
		public PoControlWriter() {
		}
		
		
		#region public method: void Write
		/// <summary>
		/// Writes all pos contained in the allPos Hashtable object.
		/// </summary>
		/// 
		public static bool Write(Hashtable allPos) {
			
			// po elements come out in Hashtable key order, which is neither insertion nor numeric
			// order.
			IList numbers = new ArrayList(allPos.Keys);
			
			FileInfo t = new FileInfo(
				@DirInfo.GetExePath()+"resources\\db\\po-control.xml"
			);

			// CreateText replaces any existing file.
			StreamWriter w = t.CreateText();
			w.WriteLine("<po-control>");
			// Keys must be strings and values lists of PoItemDto, or the casts throw
			// InvalidCastException.
			foreach (string number in numbers) {
				w.WriteLine("<po id=\""+number+"\">");	
						
				IList items = (IList)allPos[number];	
				foreach (PoItemDto dto in items) {
					// Style is stored in the ids attribute.
					w.WriteLine(
						"<inventory-item qty=\""+dto.Qty+
						"\" ids=\""+
						XmlFormat.FormatForOutput(dto.Style)+"\" description=\""+
						XmlFormat.FormatForOutput(dto.Description)+
						"\" color=\""+
						XmlFormat.FormatForOutput(dto.Color)+
						"\" specificColor=\""+
						XmlFormat.FormatForOutput(dto.SpecificColor)+
						"\" size=\""+
						XmlFormat.FormatForOutput(dto.Size)+
						"\" price=\""+dto.Price+
						"\" supplier=\""+
						XmlFormat.FormatForOutput(dto.Supplier)+
						"\" />"
					);   
				}	
				w.WriteLine("</po>");
			}
			w.WriteLine("</po-control>");							
			w.Close();
			return true;
		}
		#endregion				
	}
}
