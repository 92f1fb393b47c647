/*
 * Mutable holder for the company settings that CompanyCache.Parse fills attribute by attribute.
 * Every field has a plain get/set property with no checks. AvgPrintLayout is the only derived
 * member. Any field that no attribute sets keeps its default: null for strings, 0 for numbers and
 * false for flags.
 */
namespace ObvoVan.Dto
{
	/// <summary>
	/// The company settings kept in resources\company\company.xml.
	/// </summary>
	public class CompanyDto
	{
		private string name;
		private string phone;
		private string fax;
		private string email;
		private string address;
		private string address2;
		/// <summary>
		/// CompanyCache reads this with double.Parse, and an empty attribute gives 0.
		/// </summary>
		private double taxRate;
		private string imagePath;
		private string imageName;
		/// <summary>
		/// DefaultCatalog through DefaultPrintSize hold default names. CompanyCache exposes every
		/// one of them except DefaultCatalog through its own static getters.
		/// </summary>
		private string defaultCatalog;
		private string defaultPrintMatrix;
		/// <summary>
		/// The name defaultEmbMatrx is kept as it stands because CompanyCache matches the attribute
		/// of the same spelling; renaming one side alone would leave this field null.
		/// </summary>
		private string defaultEmbMatrx;
		private string defaultPrintPosition;
		private string defaultPrintSize;
		private string smtp;
		private string userName;
		private string password;
		private bool winMax;
		private bool autoDeduct;
		/// <summary>
		/// NotifyQty is a separate number from the NotifyIfQty flag; nothing here ties them
		/// together, and an empty notifyQty attribute parses to 0.
		/// </summary>
		private bool notifyIfQty;
		private int notifyQty;
		private bool includePhotos;
		private string agree;
		private string printLayout;
		private string specFileName;
		private string networkUserName;
		private string networkPassword;
		private string ip;
		private string port;
		private string incomeAccountRef;
		/// <summary>
		/// The lower-case leading c matches the cOGSAccountRef attribute name that CompanyCache
		/// reads.
		/// </summary>
		private string cOGSAccountRef;
		private string assetAccountRef;

		public CompanyDto()
		{
		}

		public string Name { get { return name; } set { name = value; } }
		public string Phone { get { return phone; } set { phone = value; } }
		public string Fax { get { return fax; } set { fax = value; } }
		public string Email { get { return email; } set { email = value; } }
		public string Address { get { return address; } set { address = value; } }
		public string Address2 { get { return address2; } set { address2 = value; } }
		public double TaxRate { get { return taxRate; } set { taxRate = value; } }
		public string ImagePath { get { return imagePath; } set { imagePath = value; } }
		public string ImageName { get { return imageName; } set { imageName = value; } }
		public string DefaultCatalog { get { return defaultCatalog; } set { defaultCatalog = value; } }
		public string DefaultPrintMatrix { get { return defaultPrintMatrix; } set { defaultPrintMatrix = value; } }
		public string DefaultEmbMatrx { get { return defaultEmbMatrx; } set { defaultEmbMatrx = value; } }
		public string DefaultPrintPosition { get { return defaultPrintPosition; } set { defaultPrintPosition = value; } }
		public string DefaultPrintSize { get { return defaultPrintSize; } set { defaultPrintSize = value; } }
		public string Smtp { get { return smtp; } set { smtp = value; } }
		public string UserName { get { return userName; } set { userName = value; } }
		public string Password { get { return password; } set { password = value; } }
		public bool WinMax { get { return winMax; } set { winMax = value; } }
		public bool AutoDeduct { get { return autoDeduct; } set { autoDeduct = value; } }
		public bool NotifyIfQty { get { return notifyIfQty; } set { notifyIfQty = value; } }
		public int NotifyQty { get { return notifyQty; } set { notifyQty = value; } }
		public bool IncludePhotos { get { return includePhotos; } set { includePhotos = value; } }
		public string Agree { get { return agree; } set { agree = value; } }
		public string PrintLayout { get { return printLayout; } set { printLayout = value; } }
		public string SpecFileName { get { return specFileName; } set { specFileName = value; } }
		public string NetworkUserName { get { return networkUserName; } set { networkUserName = value; } }
		public string NetworkPassword { get { return networkPassword; } set { networkPassword = value; } }
		public string Ip { get { return ip; } set { ip = value; } }
		public string Port { get { return port; } set { port = value; } }
		public string IncomeAccountRef { get { return incomeAccountRef; } set { incomeAccountRef = value; } }
		public string COGSAccountRef { get { return cOGSAccountRef; } set { cOGSAccountRef = value; } }
		public string AssetAccountRef { get { return assetAccountRef; } set { assetAccountRef = value; } }

		/// <summary>
		/// True when invoices print with the avg layout (resources\styles\avg.xsl), i.e. when
		/// PrintLayout is "avg".
		/// </summary>
		public bool AvgPrintLayout()
		{
			// Calling Equals on the literal means a null PrintLayout gives false instead of
			// throwing. The comparison is ordinal and case-sensitive, so "AVG" or " avg" also give
			// false.
			return "avg".Equals(printLayout);
		}
	}
}
