/*
 * Mutable holder for a contact's name, title, department, phone, email and notes. Each property
 * reads and writes its own field with no checks, and unset values stay null.
 */
namespace ObvoVan.Dto
{
	/// <summary>
	/// One contact person of a customer.
	/// </summary>
	public class ContactDto
	{
		private string name;
		private string title;
		private string department;
		private string phone;
		private string email;
		private string notes;

		public ContactDto()
		{
		}

		public string Name { get { return name; } set { name = value; } }
		public string Title { get { return title; } set { title = value; } }
		public string Department { get { return department; } set { department = value; } }
		public string Phone { get { return phone; } set { phone = value; } }
		public string Email { get { return email; } set { email = value; } }
		public string Notes { get { return notes; } set { notes = value; } }
	}
}
