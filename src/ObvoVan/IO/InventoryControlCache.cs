using System;
using System.Collections;

namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for InventoryControlCache.
	/// </summary>
	public class InventoryControlCache
	{
		/// <summary>
		/// All state is static and shared by the whole program; Cache() replaces the list and
		/// Sort() rebuilds the other three from it, so they are only consistent right after one of
		/// those calls.
		/// </summary>
		static IList inventory;
		static IList sortedInventory;
		/// <summary>
		/// Key is the style id, value is an ArrayList of every dto with that id, in parse order.
		/// </summary>
		static Hashtable inventoryMap;
		/// <summary>
		/// Key is "id:color:size:SPECIFICCOLOR:supplier" with the specific color upper-cased, so
		/// "Red" and "red" land on one entry.
		/// </summary>
		static Hashtable inventoryDetailMap;
		public InventoryControlCache()
		{
		}

		/// <summary>
		/// Reloads from disk and discards any unsaved in-memory changes, including quantities
		/// changed on dtos already handed out.
		/// </summary>
		public static void Cache(){
			inventory = InventoryControlParser.Parse();
			Sort();
		}

		/// <summary>
		/// gets the whole inventory
		/// </summary>
		/// <returns></returns>
		public static IList GetInventory(){
			// Returns the live list, not a copy; adding to it without calling Sort() leaves the
			// maps and sorted list stale.
			return inventory;
		}

		public static void AddToInventory(ObvoVan.Dto.InventoryControlDto dto){
			inventory.Add(dto);
			Sort();
		}

		public static IList GetSortedInventory(){
			return sortedInventory;
		}
		/// <summary>
		/// gets the inventory associated with the security id
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public static IList GetInventory(String id){
			// Returns null when the id is unknown, and the live list from the map rather than a
			// copy.
			return (IList)inventoryMap[id];
		}

		/// <summary>
		/// sorts the inventory by security id, color, size, 
		/// puts entries into the sorted list and the map
		/// </summary>
		private static void Sort(){
			//reset the maps
			inventoryMap = new Hashtable();
			sortedInventory = new ArrayList();
			inventoryDetailMap = new Hashtable();

			ObvoVan.Dto.InventoryControlDto dto;
			String id;
			IList list;

			//put all the entries into the inventory detail map
			foreach (Object o in inventory){
				dto = (ObvoVan.Dto.InventoryControlDto) o;
				// Hashtable.Add throws on a duplicate key, so two parsed rows with the same style,
				// color, size, specific color (ignoring case) and supplier abort the rebuild
				// partway. A null SpecificColor also throws here.
				inventoryDetailMap.Add(dto.Id+":"+dto.Color+":"+dto.Size+":"+dto.SpecificColor.ToUpper()+":"+dto.Supplier, dto);

				//put them in the inventory map
				id = dto.Id;
				// Builds the per-style groups; order inside a group is the order in the inventory
				// list.
				if (inventoryMap.Contains(id)){
					//already there
					list = (IList) inventoryMap[id];
					list.Add(dto);
				}
				else{
					//new item
					list = new ArrayList();
					list.Add(dto);
					inventoryMap.Add(id, list);
				}
			}

			//sorted id inventory list
			ArrayList keys = new ArrayList(inventoryMap.Keys);
			//sort the list
			keys.Sort();
			// Keys are strings, so the sort is by string order: "10" comes before "9".
			foreach (Object o in keys){
				//sort by id
				id = (String) o;
				//build a sorted list
				IList idList = (IList) inventoryMap[id];

				// Only the style ids are sorted; within one style, entries keep their inventory
				// order rather than color or size order.
				foreach (Object o2 in idList){
					//get the dto
					dto = (ObvoVan.Dto.InventoryControlDto) o2;
					//place in the sorted list
					sortedInventory.Add(dto);					
				}
			}
		}

		/// <summary>
		/// finds the entries with a qty less than the given qty
		/// </summary>
		/// <returns></returns>
		public static IList GetInventoryLessThan(int qty){
			IList list = new ArrayList();
			foreach (ObvoVan.Dto.InventoryControlDto dto in sortedInventory){
				// Strictly less than: with qty 5, an entry holding 5 is not returned.
				if (dto.Qty < qty){
					list.Add(dto);
				}
			}
			return list;
		}

		/// <summary>
		/// just finds by style
		/// </summary>
		/// <param name="style"></param>
		/// <returns></returns>
		public static IList GetInventoryByStyle(String style){
			IList list = new ArrayList();
			foreach (ObvoVan.Dto.InventoryControlDto dto in sortedInventory){
				if (dto.Id.Equals(style)){
					list.Add(dto);
				}
			}
			return list;
		}

		/// <summary>
		/// Distinct styles in sorted order; Contains makes this quadratic in the number of entries.
		/// </summary>
		public static IList GetAllStyles(){
			IList styles = new ArrayList();
			foreach (ObvoVan.Dto.InventoryControlDto dto in sortedInventory){
				if (!styles.Contains(dto.Id))
					styles.Add(dto.Id);
			}
			return styles;
		}

		/// <summary>
		/// just finds by description
		/// </summary>
		/// <param name="description"></param>
		/// <returns></returns>
		public static IList GetInventoryByDescription(String description){
			IList list = new ArrayList();
			foreach (ObvoVan.Dto.InventoryControlDto dto in sortedInventory){
				if (dto.Description.Equals(description)){
					list.Add(dto);
				}
			}
			return list;
		}

		/// <summary>
		/// returns all descriptions in the sorted inventory
		/// </summary>
		/// <returns></returns>
		public static IList GetAllDescriptions(){
			IList descriptions = new ArrayList();
			foreach (ObvoVan.Dto.InventoryControlDto dto in sortedInventory){
				if (!descriptions.Contains(dto.Description))
					descriptions.Add(dto.Description);
			}
			return descriptions;
		}

		/// <summary>
		/// finds all memo1
		/// </summary>
		/// <returns></returns>
		public static IList GetAllMemo1(){
			IList memo1 = new ArrayList();
			foreach (ObvoVan.Dto.InventoryControlDto dto in sortedInventory){
				if (!memo1.Contains(dto.Memo1))
					memo1.Add(dto.Memo1);
			}
			return memo1;
		}

		/// <summary>
		/// just finds by memo1
		/// </summary>
		/// <param name="memo1"></param>
		/// <returns></returns>
		public static IList GetByMemo1(String memo1){
			IList list = new ArrayList();
			foreach (ObvoVan.Dto.InventoryControlDto dto in sortedInventory){
				if (dto.Memo1.Equals(memo1)){
					list.Add(dto);
				}
			}
			return list;
		}

		/// <summary>
		/// just finds by specific color
		/// </summary>
		/// <param name="sc"></param>
		/// <returns></returns>
		public static IList GetInventoryBySpecificColor(String sc){
			IList list = new ArrayList();
			foreach (ObvoVan.Dto.InventoryControlDto dto in sortedInventory){
				if (dto.SpecificColor.Equals(sc)){
					list.Add(dto);
				}
			}
			return list;
		}

		/// <summary>
		/// returns all specific colors in the sorted inventory
		/// </summary>
		/// <returns></returns>
		public static IList GetAllSpecificColors(){
			IList colors = new ArrayList();
			foreach (ObvoVan.Dto.InventoryControlDto dto in sortedInventory){
				// Empty specific colors are left out here, but GetAllSuppliers and GetAllSizes
				// keep empty values.
				if (!colors.Contains(dto.SpecificColor) && !dto.SpecificColor.Equals(""))
					colors.Add(dto.SpecificColor);
			}
			return colors;
		}

		/// <summary>
		/// just finds by color
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		public static IList GetInventoryByColor(String c){
			IList list = new ArrayList();
			foreach (ObvoVan.Dto.InventoryControlDto dto in sortedInventory){
				if (dto.Color.Equals(c)){
					list.Add(dto);
				}
			}
			return list;
		}

		/// <summary>
		/// returns all colors in the sorted inventory
		/// </summary>
		/// <returns></returns>
		public static IList GetAllColors(){
			IList colors = new ArrayList();
			foreach (ObvoVan.Dto.InventoryControlDto dto in sortedInventory){
				// Empty colors are skipped, matching GetAllSpecificColors.
				if (!colors.Contains(dto.Color) && !dto.Color.Equals(""))
					colors.Add(dto.Color);
			}
			return colors;
		}


		/// <summary>
		/// just finds by supplier
		/// </summary>
		/// <param name="supplier"></param>
		/// <returns></returns>
		public static IList GetInventoryBySupplier(String supplier){
			IList list = new ArrayList();
			foreach (ObvoVan.Dto.InventoryControlDto dto in sortedInventory){
				if (dto.Supplier.Equals(supplier)){
					list.Add(dto);
				}
			}
			return list;
		}

		/// <summary>
		/// returns all suppliers in the sorted inventory
		/// </summary>
		/// <returns></returns>
		public static IList GetAllSuppliers(){
			IList suppliers = new ArrayList();
			foreach (ObvoVan.Dto.InventoryControlDto dto in sortedInventory){
				if (!suppliers.Contains(dto.Supplier))
					suppliers.Add(dto.Supplier);
			}
			return suppliers;
		}

		/// <summary>
		/// just finds by size
		/// </summary>
		/// <param name="size"></param>
		/// <returns></returns>
		public static IList GetInventoryBySize(String size){
			IList list = new ArrayList();
			foreach (ObvoVan.Dto.InventoryControlDto dto in sortedInventory){
				if (dto.Size.Equals(size)){
					list.Add(dto);
				}
			}
			return list;
		}

		/// <summary>
		/// returns all sizes in the inventory
		/// </summary>
		/// <returns></returns>
		public static IList GetAllSizes(){
			IList sizes = new ArrayList();
			foreach (ObvoVan.Dto.InventoryControlDto dto in sortedInventory){
				if (!sizes.Contains(dto.Size))
					sizes.Add(dto.Size);
			}
			return sizes;
		}

		/// <summary>
		/// updates inventory and 
		/// returns the dtos for the notifications
		/// </summary>
		/// <param name="invoiceRows"></param>
		/// <returns></returns>
		public static IList Update(IList invoiceRows){
			IList notes = new ArrayList();
			Hashtable sizes;
			IList sizeNames;
			int qty;
			ObvoVan.Dto.InventoryControlDto dto;

			foreach (ObvoVan.Model.InvoiceRow ir in invoiceRows){
				if (ir.Type != null && ir.Type.Equals("Inventory")){//nothing happens if it's not inventory
					sizes = ir.GetControlQty();
					sizeNames = new ArrayList(sizes.Keys);
			
					//deduct or add all sizes to inventory control
					foreach (String size in sizeNames){
						// The lookup key upper-cases the specific color, so the row's case does
						// not matter for matching.
						if (InventoryControlCache.ContainsDto(ir.Style, ir.Color, size, ir.SpecificColor, ir.Supplier)){
							//deduct from inventory dto
							qty = (int) sizes[size];
							dto = InventoryControlCache.GetInventoryControlDto(ir.Style, ir.Color, size, ir.SpecificColor, ir.Supplier);
							// The dto is the cached instance, so this change is visible everywhere
							// before the file is written.
							if (CompanyCache.GetCompany().AutoDeduct){
								//subtract from autodeduct
								dto.Qty = dto.Qty - qty;
							}
							//see if should notify
							if (InventoryControlCache.ShouldNotify(ir.Style, ir.Color, size, ir.SpecificColor, ir.Supplier)){
								//if we should notify, take the qty from the dto
								ObvoVan.Dto.InventoryControlDto newDto = new ObvoVan.Dto.InventoryControlDto();
								// A copy is reported so later changes to the cached dto do not
								// alter the notification.
								newDto.Qty = dto.Qty;
								newDto.Id = ir.Style;
								newDto.Color = ir.Color;
								newDto.Size = size;
								newDto.Description = dto.Description;
								newDto.SpecificColor = ir.SpecificColor;
								newDto.Supplier = ir.Supplier;
								notes.Add(newDto);
							}
						}
						else{
							//deduct from inventory dto
							qty = (int) sizes[size];
							// An unknown item is recorded with a negative quantity, e.g. selling 3
							// of an unstocked size gives Qty -3.
							dto = new ObvoVan.Dto.InventoryControlDto();
							dto.Qty = -qty;
							dto.Id = ir.Style;
							dto.Color = ir.Color;
							dto.Size = size;
							dto.Description = ir.Description;
							dto.SpecificColor = ir.SpecificColor;
							dto.Supplier = ir.Supplier;
							// The catalog lookup can return null when the style is missing from
							// that supplier's map, leaving Price unset.
							ObvoVan.Dto.CatalogDetailDto detailDto = CatalogCache.getDetailById(ir.Supplier, ir.Style, ir.Color, size);
							if (detailDto != null)
								dto.Price = detailDto.GetPrice(ir.Pricing);
							if (CompanyCache.GetCompany().AutoDeduct){
								//add the negative qty to the inventory
								InventoryControlCache.inventory.Add(dto);
								InventoryControlWriter.Write(GetInventory());
								InventoryControlCache.Cache();
							}
							//always notify if the item is unexpected
							if (CompanyCache.GetCompany().NotifyIfQty)
								notes.Add(dto);
						}
					}
				}
			}
			//write out the file
			InventoryControlWriter.Write(GetInventory());
			// Persists the in-place quantity changes, then reloads from the written file so memory
			// matches disk.
			InventoryControlCache.Cache();

			return notes;
		}

		/// <summary>
		/// when po items arrive and inventory is set to auto deduct, the po items are automatically added to the inventory
		/// </summary>
		/// <param name="poItems"></param>
		public static void AutoAddTo(IList poItems){
			ObvoVan.Dto.InventoryControlDto dto;

			// Arriving items raise stock; unknown combinations become new entries with the PO
			// price and quantity.
			foreach (ObvoVan.Dto.PoItemDto poItem in poItems){
				if (InventoryControlCache.ContainsDto(poItem.Style, poItem.Color, poItem.Size, poItem.SpecificColor, poItem.Supplier)){
					//add to inventory dto
					dto = InventoryControlCache.GetInventoryControlDto(poItem.Style, poItem.Color, poItem.Size, poItem.SpecificColor, poItem.Supplier);
					dto.Qty += poItem.Qty;
				}
				else{
					//new inventory dto
					dto = new ObvoVan.Dto.InventoryControlDto();
					dto.Color = poItem.Color;
					dto.Size = poItem.Size;
					dto.Id = poItem.Style;
					dto.Description = poItem.Description;
					dto.Price = poItem.Price;
					dto.Supplier = poItem.Supplier;
					dto.SpecificColor = poItem.SpecificColor;
					dto.Qty = poItem.Qty;
					// Written and reloaded at once, as Update does, so a second PO item with the
					// same key in this list finds this entry and adds to its quantity.
					InventoryControlCache.inventory.Add(dto);					
					InventoryControlWriter.Write(GetInventory());
					InventoryControlCache.Cache();
				}
			}
			//write out the file
			InventoryControlWriter.Write(GetInventory());
			// Writing before reloading is required; Cache() alone would lose the additions.
			InventoryControlCache.Cache();
		}

		/// <summary>
		/// adds the quantities of the invoice rows to the inventory
		/// </summary>
		/// <param name="invoiceRows"></param>
		public static void AddTo(IList invoiceRows){
			Hashtable sizes;
			IList sizeNames;
			int qty;
			ObvoVan.Dto.InventoryControlDto dto, toAdd;

			// Unlike Update, rows of every type are counted here.
			foreach (ObvoVan.Model.InvoiceRow ir in invoiceRows){
				sizes = ir.GetControlQty();
				sizeNames = new ArrayList(sizes.Keys);
			
				//add all sizes to inventory control
				foreach (String size in sizeNames){
					qty = (int) sizes[size];
					if (InventoryControlCache.ContainsDto(ir.Style, ir.Color, size, ir.SpecificColor, ir.Supplier)){
						//add to inventory dto
						dto = InventoryControlCache.GetInventoryControlDto(ir.Style, ir.Color, size, ir.SpecificColor, ir.Supplier);
						dto.Qty += qty;
					}
					else{
						// Rows with an empty style are not added as new entries; a null Style
						// throws instead.
						if (!ir.Style.Equals("")){
							//add to inventory dto
							toAdd = new ObvoVan.Dto.InventoryControlDto();
							toAdd.Color = ir.Color;
							toAdd.Size = size;
							toAdd.Id = ir.Style;
							toAdd.Description = ir.Description;
							toAdd.Price = ir.PiecePrice;
							toAdd.Supplier = ir.Supplier;
							toAdd.SpecificColor = ir.SpecificColor;
							toAdd.Qty = qty;
							// As in AutoAddTo, a new entry is written and reloaded at once, so a
							// repeat of its key in this call adds to its quantity.
							InventoryControlCache.inventory.Add(toAdd);
							InventoryControlWriter.Write(GetInventory());
							InventoryControlCache.Cache();
						}
					}
				}
			}
			//write out the file
			InventoryControlWriter.Write(GetInventory());
			InventoryControlCache.Cache();
		}


		/// <summary>
		/// Throws if the combination is not in the detail map, because dto would be null; callers
		/// check ContainsDto first.
		/// </summary>
		public static bool ShouldNotify(String id, String color, String size, String sc, String supplier){
			if (!CompanyCache.GetCompany().NotifyIfQty)
				return false;

			int qty = CompanyCache.GetCompany().NotifyQty;

			ObvoVan.Dto.InventoryControlDto dto = InventoryControlCache.GetInventoryControlDto(id, color, size, sc, supplier);

			// Strictly below the company threshold: with NotifyQty 5, 4 notifies and 5 does not.
			return dto.Qty < qty;
		}

		public static bool ContainsDto(String id, String color, String size, String sc, String supplier){
			// A null specific color never matches, since parsed entries always have one (Sort
			// upper-cases it).
			if (sc == null)
				return false;
			sc = sc.ToUpper();
			return inventoryDetailMap.Contains(id+":"+color+":"+size+":"+sc+":"+supplier);
		}

		public static bool ContainsDto(String id){
			return inventoryMap.Contains(id);
		}

		public static ObvoVan.Dto.InventoryControlDto GetInventoryControlDto(String id, String color, String size, String sc, String supplier){
			// A null specific color is left as is, and the lookup then simply returns null.
			try{
				sc = sc.ToUpper();
			}catch(Exception){}
			return (ObvoVan.Dto.InventoryControlDto)inventoryDetailMap[id+":"+color+":"+size+":"+sc+":"+supplier];
		}

		/// <summary>
		/// removes the dto from the inventory and rewrites the file
		/// </summary>
		public static void RemoveInventoryControlDto(String id, String color, String size, String sc, String supplier){
			// Any failure, including a null specific color or a write error, is swallowed, so the
			// caller cannot tell whether the entry was removed.
			try{
				sc = sc.ToUpper();
				inventoryDetailMap.Remove(id+":"+color+":"+size+":"+sc+":"+supplier);
				// Rewrites from the detail map's values, whose order is the hashtable's, not the
				// sorted order; Cache() then reloads and re-sorts.
				InventoryControlWriter.Write(new ArrayList(inventoryDetailMap.Values));
				Cache();
			}catch(Exception){}
		}
	}
}
