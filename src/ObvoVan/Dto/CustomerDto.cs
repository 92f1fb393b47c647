/*
 * Carries one customer's contact, billing and shipping details, flags and reference fields, plus
 * untyped lists of contacts and art. GetContactEmails reads the contacts list and the default
 * email to build display strings, so Contacts must be assigned before it is called.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace ObvoVan.Dto
{
	/// <summary>
	/// Summary description for CustomerDto.
	/// </summary>
	public class CustomerDto
	{
	
		public CustomerDto()
		{
		
		}

        /// <summary>
        /// String fields start null, and GetContactEmails null-checks only the email values.
        /// </summary>
        private string code;
        private string name;
        private string phone;
        private string fax;
        private string address;
        private string address2;
        private string shipToAddress;
        private string shipToAddress2;
        private string shipToCompany;
        /// <summary>
        /// GetContactEmails casts each contacts entry to ContactDto, so an element of any other
        /// type throws there.
        /// </summary>
        private IList contacts;
        private IList art;
        private string defaultEmail;
        private string companyType;
        private string employees;
        /// <summary>
        /// These bool flags stay false until they are set.
        /// </summary>
        private bool bulkEmail;
        private string ref1;
        private string ref2;
        private string ref3;
        private bool prospect;
        private bool taxExempt;

        public bool TaxExempt { get => taxExempt; set => taxExempt = value; }
        public string CompanyType { get => companyType; set => companyType = value; }
        public string Employees { get => employees; set => employees = value; }
        public bool BulkEmail { get => bulkEmail; set => bulkEmail = value; }
        public string Ref1 { get => ref1; set => ref1 = value; }
        public string Ref2 { get => ref2; set => ref2 = value; }
        public string Ref3 { get => ref3; set => ref3 = value; }
        public bool Prospect { get => prospect; set => prospect = value; }


        public System.Collections.IList Contacts
        {
            get { return contacts; }
            set { contacts = value; }
        }

        public System.Collections.IList Art
        {
            get { return art; }
            set { art = value; }
        }

        public string DefaultEmail
        {
            get { return defaultEmail; }
            set { defaultEmail = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }

        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }

        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        public string Address2
        {
            get { return address2; }
            set { address2 = value; }
        }


        public string ShipToCompany
        {
            get { return shipToCompany; }
            set { shipToCompany = value; }
        }


        public string ShipToAddress
        {
            get { return shipToAddress; }
            set { shipToAddress = value; }
        }


        public string ShipToAddress2
        {
            get { return shipToAddress2; }
            set { shipToAddress2 = value; }
        }



        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>
        /// Adds one entry for each contact with a non-empty email: email E and name N give "E : N".
        /// The default email is added last, on its own, when it is non-empty.
        /// </summary>
        public IList GetContactEmails()
        {
            IList list = new ArrayList();
            // A null contacts list throws here, while an empty list just skips the loop.
            foreach (ContactDto contact in contacts)
            {
                // Null and empty emails are skipped so that no entry starts with a bare separator.
                if ((contact.Email != null) && !(contact.Email.Equals("")))
                {
                    list.Add(contact.Email + " : " + contact.Name);
                }
            }
            // There is no duplicate check, so the default email is added even when a contact
            // already lists it, in a different format.
            if ((defaultEmail != null) && !(defaultEmail.Equals("")))
            {
                list.Add(defaultEmail);
            }
            return list;
        }
	}
}
