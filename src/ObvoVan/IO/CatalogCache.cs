using System;
using System.Collections;
using System.Drawing;
using ElvaTia.Utils;

namespace ObvoVan.IO {
	/// <summary>
	/// Summary description for CatalogCache.
	/// </summary>
	public class CatalogCache {
		# region member constants
		private const String GIF = ".gif";
		private const String JPG = ".jpg";
		private const String CATALOG_IMAGE_PATH = "resources\\catalog\\images\\";
		# endregion
		# region member variables
		/// the key is the catalog name, the value is the catalog, 
		/// a catalog is an array with two hashtables
		/// the first is the inactive catalog, the second is the active catalog
		private static Hashtable catalogs;
		/// key=vendor, hashtable key=id:color:size, value=CatalogDetailDto
		private static Hashtable detailsById;
		/// all available vendors
		private static IList vendors;
		# endregion
		public CatalogCache(){}
		/// <summary>
		/// caches the catalogs
		/// </summary>
		public static void Cache(){
			//reset the hashtables
			catalogs = new Hashtable();
			detailsById = new Hashtable();
			vendors = new ArrayList();
			//parse catalogs
			IList names = CatalogsParser.Parse(DirInfo.GetExePath()+"resources\\catalog\\catalogs.xml");
			IList catalog;
			foreach (String name in names){
				//parse a catalog
				catalog = CatalogParser.Parse(DirInfo.GetExePath()+"resources\\catalog\\"+name+".xml");
				//put the catalog in the hash
				catalogs.Add(name, catalog);
				//the array has a hashtable with all the details by id
				ConfigureDetailsMap(name, catalog);
				vendors.Add(name);
			}
		}

		/// <summary>
		/// adds an empty catalog to the two maps, simulating a new catalog
		/// </summary>
		/// <param name="vendor"></param>
		public static void AddNewVendor(String vendor){
			// A vendor added here has no detailsById entry, so getDetailById for it hits the catch
			// and returns an empty dto.
			if (vendors.Contains(vendor))
				return;
			IList list = new ArrayList();
			// Two empty tables keep the [inactive, active] layout that the lookups expect.
			list.Insert(0,new Hashtable());
			list.Insert(1,new Hashtable());
			catalogs.Add(vendor, list);
			vendors.Add(vendor);
		}

		public static Hashtable GetCatalogs(){
			return catalogs;
		}
		
		/// <summary>
		/// maps the details of all catalog items by style, color and size
		/// </summary>
		/// <param name="maps"></param>
		public static void ConfigureDetailsMap(String name, IList maps){
			Hashtable details = new Hashtable();
			for (int i=0;i<maps.Count;i++){
				IList catalogDetails = null;
				Hashtable hash = (Hashtable) maps[i];
				IList keys = new ArrayList(hash.Keys);
				for (int j=0;j<keys.Count;j++){
					String key = (String) keys[j];
					ObvoVan.Dto.CatalogItemDto item = (ObvoVan.Dto.CatalogItemDto) hash[key];
					catalogDetails = item.CatalogDetails;
					for (int k=0;k<catalogDetails.Count;k++){
						ObvoVan.Dto.CatalogDetailDto detail = (ObvoVan.Dto.CatalogDetailDto) catalogDetails[k];
						String detailsKey = item.Style+":"+detail.Color+":"+detail.Size;
						// Inactive is read before active, so when both hold the same style, color
						// and size the inactive detail wins.
						if (!details.ContainsKey(detailsKey))
							details.Add(detailsKey, detail);
					}
				}
			}
			// Throws when the same catalog name is configured twice.
			detailsById.Add(name, details);
		}
		/// <summary>
		/// gets a details dto by key in the catalog
		/// </summary>
		/// <param name="catalogName"></param>
		/// <param name="style"></param>
		/// <param name="color"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		public static ObvoVan.Dto.CatalogDetailDto getDetailById(String catalogName, String style, String color, String size){
			try{
				Hashtable details = (Hashtable) detailsById [catalogName];
				// An unknown vendor throws on the null table and returns a blank dto, while a
				// known vendor with an unknown key returns null; callers must handle both.
				return (ObvoVan.Dto.CatalogDetailDto) details[style+":"+color+":"+size];
			}catch(Exception e){
				Console.WriteLine(e.ToString());
				return new ObvoVan.Dto.CatalogDetailDto("","",0,0,0);
			}
		}

		/// <summary>
		/// gets the active catalog 
		/// </summary>
		/// <param name="catalog"></param>
		/// <returns></returns>
		public static Hashtable getActiveCatalog(String catalog){
			IList list = (IList) catalogs[catalog];
			try{
				// Throws for an unknown catalog before the try is reached, since list is null
				// outside it.
				return (Hashtable) list[1];
			}catch(Exception){
				return null;
			}
		}

		/// <summary>
		/// gets the active catalog by category
		/// </summary>
		/// <param name="category"></param>
		/// <returns></returns>
		public static Hashtable getActiveCatalog(String catalog, int category){
			//get all dtos
			Hashtable activeCatalog = getActiveCatalog(catalog);
			IList values = new ArrayList(activeCatalog.Values);
			//map to only dtos with category
			Hashtable map = new Hashtable();
			foreach (ObvoVan.Dto.CatalogItemDto dto in values){
				if (dto.Category.Id == category){
					// Add throws if two items in the category share a style.
					map.Add(dto.Style, dto);
				}
			}
			return map;
		}

		/// <summary>
		/// gets the active catalog descriptions
		/// </summary>
		/// <param name="category"></param>
		/// <returns></returns>
		public static Hashtable GetActiveCatalogDescriptions(String catalog, int category){
			Hashtable map = new Hashtable();
			// The leading empty entry gives lists bound to this map a blank first choice.
			map.Add("", "");
			//get all dtos
			Hashtable lookUp = getActiveCatalog(catalog, category);
			IList values = new ArrayList(lookUp.Values);
			//map to only dtos with category
			foreach (ObvoVan.Dto.CatalogItemDto dto in values){
				// The first style seen for a description wins; order follows the hashtable, so
				// which one is not fixed.
				if (!map.Contains(dto.Description))
					map.Add(dto.Description, dto.Style);
			}
			return map;
		}

		/// <summary>
		/// gets the active catalog descriptions
		/// </summary>
		/// <param name="catalog"></param>
		/// <returns></returns>
		public static Hashtable GetActiveCatalogDescriptions(String catalog){
			Hashtable map = new Hashtable();
			map.Add("", "");
			//get all dtos
			Hashtable lookUp = getActiveCatalog(catalog);
			IList values = new ArrayList(lookUp.Values);
			//map descriptions to styles
			foreach (ObvoVan.Dto.CatalogItemDto dto in values){
				if (!map.Contains(dto.Description))
					map.Add(dto.Description, dto.Style);
			}
			return map;
		}

		/// <summary>
		/// gets the inactive catalog 
		/// </summary>
		/// <param name="catalog"></param>
		/// <returns></returns>
		public static Hashtable getInActiveCatalog(String catalog){
			IList list = (IList) catalogs[catalog];
			return (Hashtable) list[0];
		}

		public static IList getVendors(){
			return vendors;
		}

		public static Image getCatalogImage(String id){
			Image image = null;
			try{
				// Only the .jpg name is tried; any failure yields null.
				image = ImageResources.GetImage(CATALOG_IMAGE_PATH+id+JPG);
			}catch(Exception){}
			return image;
		}

		/// <summary>
		/// Finds the best rate
		/// </summary>
		/// <param name="style"></param>
		/// <returns>hashtable with vendor as key, catalog dto as value</returns>
		public static Hashtable FindBestRate(String style){
			Hashtable map = new Hashtable();
			//go through all the catalogs
			foreach (String vendor in vendors){
				IList vendorCatalog = (IList) catalogs[vendor];
				//get the hashtable of active items
				Hashtable active = (Hashtable) vendorCatalog[1];
				//get the hashtable of inactive items
				Hashtable inactive = (Hashtable) vendorCatalog[0];
				if (active.Contains(style)){
					map.Add(vendor, active[style]);
				}
				// A style present in both of one vendor's catalogs is taken from the active one.
				else if (inactive.Contains(style)){
					map.Add(vendor, inactive[style]);
				}
			}
			return map;
		}
	}
}
