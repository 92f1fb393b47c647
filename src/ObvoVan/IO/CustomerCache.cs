/*
 * Holds customer data in three static Hashtables: all customers by name as returned by
 * CustomerParser, non-prospect customers by name, and non-prospect customers by phone. Cache must
 * run first, and it rebuilds all three tables; until then the getters dereference a null table.
 * Lookups by a null or unknown key return null, while the name and phone lists are copies of the
 * keys taken at call time.
 */
using System;
using System.Collections;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	public class CustomerCache
	{
		private static Hashtable customerDtos;
		private static Hashtable nonProspectCustomers;
		private static Hashtable customerPhones;

		public CustomerCache()
		{
		}

		public static void Cache()
		{
			customerDtos = new Hashtable();
			customerPhones = new Hashtable();
			nonProspectCustomers = new Hashtable();
			// The parser's table replaces the empty one created above, and both Load calls read
			// from it, so they must come after this line.
			customerDtos = CustomerParser.Parse(DirInfo.GetExePath() + @"resources\customer\customers.xml");		
			LoadNonProspectCustomers();
			LoadNonProspectCustomersPhones();
		}

		public static CustomerDto GetCustomer(string name)
		{
			if(name==null) return null;
			return (CustomerDto)customerDtos[name];
		}

		public static IList GetCustomerNames()
		{
			return new ArrayList(customerDtos.Keys);
		}

		public static IList GetCustomerPhones()
		{
			return new ArrayList(customerPhones.Keys);
		}

		public static CustomerDto GetCustomerByPhone(string phone)
		{
			if(phone==null)return null;
			return (CustomerDto)customerPhones[phone];		
		}

		public static Hashtable GetAllCustomers()
		{
			return customerDtos;
		}
	
		public static IList GetContacts(string name)
		{
			// An unknown name gives a null dto here, and the property access then throws
			// NullReferenceException.
			CustomerDto dto = (CustomerDto)customerDtos[name];
			return dto.Contacts;
		}

		public static IList GetArt(string name)
		{
			CustomerDto dto = (CustomerDto)customerDtos[name];			
			return dto.Art;
		}

		public static void LoadNonProspectCustomers()
		{			
			IList list = new ArrayList(GetAllCustomers().Values);
			
			foreach(CustomerDto dto in list)
			{
				if(dto.Prospect==false)
				{
					nonProspectCustomers.Add(dto.Name, dto);
				}
			}
		}

		public static void LoadNonProspectCustomersPhones()
		{			
			IList list = new ArrayList(GetAllCustomers().Values);
			
			foreach(CustomerDto dto in list)
			{
				if(dto.Prospect==false)
				{
					// Where several non-prospect customers share a phone, the first one enumerated
					// keeps it, and a Hashtable gives no defined enumeration order.
					if(!customerPhones.ContainsKey(dto.Phone))
						customerPhones.Add(dto.Phone, dto);
				}
			}
		}


		public static IList GetNonProspectCustomerNames()
		{
			return new ArrayList(nonProspectCustomers.Keys);
		}

		public static ArtDto LookupArtConfig(string customer, string fileName)
		{
			CustomerDto dto = GetCustomer(customer);

			if(dto==null)
			{
				return null;
			}

			foreach(ArtDto adto in dto.Art)
			{
				// Matching is exact and case-sensitive, and the first matching art entry is
				// returned.
				if(adto.GetName().Equals(fileName)) return adto;
			}
			return null;
		}

	}
}
