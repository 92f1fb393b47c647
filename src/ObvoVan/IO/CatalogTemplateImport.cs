/*
 * Parses a tab-separated catalog template into a Hashtable of CatalogItemDto keyed by style.
 * Import skips the header line and passes every other line to ToObject, which fills the static
 * catalog table the two share. The first row for a style creates its item, and each row adds one
 * CatalogDetailDto to that item. A later row for the same style overwrites the item's description.
 */
using System;
using System.Collections;
using System.IO;
using ObvoVan.Dto;

namespace ObvoVan.IO{
	public class CatalogTemplateImport{
		private const int STYLE = 0;
		private const int DESCRIPTION = 1;
		private const int COLOR = 2;
		private const int SIZE = 3;
		private const int PIECE = 4;
		private const int DOZEN = 5;
		private const int CASE = 6;

		private static Hashtable catalog;

		public static Hashtable Import(StreamReader reader){
			if(reader == null){
				return null;
			}

			catalog = new Hashtable();
			string line=null;
			int rowCounter = 0;

			while((line=reader.ReadLine())!=null){
				if(rowCounter==0){
					rowCounter++;
					continue;
				}
				// The appended tab ends the seventh field, so the case price gets parsed. The
				// trailing text gives the loop one more character, which is when the detail is
				// stored. A row with fewer than seven fields adds no detail.
				ToObject(line+"\t MARKER");
				rowCounter++;
			}

			reader.Close();

			return catalog;
		}

		private static void Print(){
			IList a = new ArrayList(catalog.Keys);
			foreach (string key in a){
				CatalogItemDto item = (CatalogItemDto)catalog[key];
				foreach(CatalogDetailDto dto in item.CatalogDetails){
				}
				Console.WriteLine();
			}			
		}
		
		private static void ToObject(string str){
			CatalogItemDto item=null;
			
			string style="";
			string description = "";
			CatalogDetailDto detail = new CatalogDetailDto();
			int field = 0;
			for(int i=0;i<str.Length;i++){
				char c = str[i];
				string s = null;
				bool eval = false;
				if(c=='\t'){
					s = str.Substring(0,i).Trim();
					str = str.Substring(i+1);
					eval = true;
				}

				if(eval){
					switch(field){
						case STYLE:
							style = s;
							if(!catalog.ContainsKey(style)){
								item = new CatalogItemDto(style,description,new ArrayList(),new CategoryDto(0,"All"),0,0.0);
								item.Active = true;
								catalog.Add(style,item);
							}
							break;
						case DESCRIPTION:
							item = (CatalogItemDto)catalog[style];
							if(IsBlankString(s))
								s = "Not Specified";
							item.Description = s;
							break;
						case COLOR:
							if(IsBlankString(s))
								s = "All";
							detail.Color = s;
							break;
						case SIZE:
							if(IsBlankString(s))
								s = "All";
							detail.Size = s;
							break;
						case PIECE:
							double p = 0;
							try{
								// A blank or unparsable price, parsed with the current culture,
								// becomes 0.
								p = Double.Parse(s);
							}catch(Exception e){
								//empty
							}
							detail.PiecePrice = p;
							break;
						case DOZEN:
							double d = 0;
							try{
								d = Double.Parse(s);
							}catch(Exception e){
								//empty
							}
							detail.DozenPrice = d;
							break;
						case CASE:
							double cp = 0;
							try{
								cp = Double.Parse(s);
							}catch(Exception e){
								//empty
							}
							detail.CasePrice = cp;
							break;
					}
				}

				// This is reached only after the seventh tab, so any columns beyond the case price
				// are ignored.
				if(field>CASE){				
					item = (CatalogItemDto)catalog[style];

					item.CatalogDetails.Add(detail);
					return;
				}
				if(c=='\t'){
					field++;
					// Setting i to -1, followed by the loop increment, restarts the scan at index
					// 0 of the shortened str.
					i = -1;
				}
			}
		}

		private static bool IsBlankString(string str){
			if(null==str||str.Trim().Equals("")||str.Trim().Equals("\t")){
				return true;
			}
			return false;
		}
	}
}
