/*
 * Reads an invoice XML file in one forward pass and fills an InvoiceModel. The details, customer,
 * date, workflow and file elements set model-level fields. Each invoice-item element adds a row,
 * and that row collects the print styles, chooser rows and custom colors read from the elements
 * after it until its end tag. Flags record which kind of element was opened last; each element's
 * attributes go into fresh locals and are copied out according to those flags. Header totals are
 * also kept in a static table that GetTotals returns.
 */
using System;
using System.Xml;
using System.Collections;
using System.IO;
using ObvoVan.Dto;


using ObvoVan.Model;
using ObvoVan.Utils;


namespace ObvoVan.IO
{
	/// <summary>
    /// Parses the whole invoice
	/// </summary>
	public class InvoiceModelParser
	{
        /// <summary>
        /// Static and replaced on every Parse, so it holds only the most recent file's totals and
        /// all callers share it; it is null before the first Parse.
        /// </summary>
        private static Hashtable totals;

		public InvoiceModelParser()
		{
		}
        
        /// <summary>
        /// Parses out the invoice model into an InvoiceModel class.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static InvoiceModel Parse(string filename)
        {
			// Declared outside the try so that the finally block can close the reader even when
			// opening or reading throws.
			XmlTextReader reader = null;
            InvoiceModel model = new InvoiceModel();
            
            // add the data sets to the model so we can fill them in below
            model.AddTables();

            // Recreated for each file so the header's Add calls do not collide with keys left from
            // an earlier parse.
            totals = new Hashtable();

			try
			{
				reader = new XmlTextReader(filename);
				// Whitespace nodes are dropped, so the loop sees only elements, end tags and other
				// markup.
				reader.WhitespaceHandling = WhitespaceHandling.None;
				// With a null resolver, external resources such as DTDs are not fetched while
				// reading.
				reader.XmlResolver = null;
				// This stops on the root element, and the first Read moves past it, so the root
				// element's own attributes are never visited.
				reader.MoveToContent();
				
				/* flags to keep track of element position in the xml */
				bool isHeader = false;
				bool isItem = false;
				bool isStyle = false;
				bool isChooser = false;
				bool isCustomer = false;
				bool isJobDate = false;
				bool isDueDate = false;
				bool isScheduleDate = false;
				bool isWorkflow = false;
                bool isFile = false;

                // lists to hold temp data of items, styles and custom colors
				IList styleList = null;
				// Filled in step with the chooser rows: each chooser-item adds one chooser row and
				// one CustomColor, so index i in both refers to the same chooser.
				IList customColors = null;
				ColorChooserModel chooserModel = null;
				InvoiceRow row = null;
				// One list for the whole document, not per item: every file element adds to it,
				// and it reaches the model only at the invoice end tag.
				IList fileList = new ArrayList();

				/* style and type of invoice */
				int invoiceType = 0;
				// Unlike the locals declared inside the loop, these keep their values across
				// iterations; only a details element writes them, and they are copied to the model
				// in that same iteration.
				string invoiceNumber = null;
				string notes = null;
				string po = null;
				string taxCode = null;
				string salesRep = null;
				double complexity = 0.0;
				int complexityValue = 0;

				// Each node is handled in this order: end tags that close an item or the invoice,
				// then a skip for anything that is not a start tag, then flag setting, attribute
				// reading and object building.
				while(reader.Read())
				{
					// When an item closes, its styles and chooser colours collected since the
					// opening tag are attached to that item's row. A closing tag without an
					// opening one leaves row null and throws.
					if(reader.NodeType == XmlNodeType.EndElement && reader.Name.Equals("invoice-item"))
					{
						// set the style array and color array
						row.SelectedStyles = styleList;
						// The chooser model and color list built since the item's start tag now
						// belong to this row; the next invoice-item creates new ones, so rows
						// never share them.
						row.ChooserModel = chooserModel;
						// The untyped list is copied into a typed array; an item with no
						// chooser-item elements gets an empty array.
						CustomColor[] custom = new CustomColor[customColors.Count];
						for(int i = 0; i < customColors.Count; i++)
						{
							custom[i] = (CustomColor)customColors[i];
						}
						row.CustomColor = custom;
					}

					// Invoice Files
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name.Equals("invoice"))
					{
						// this must set it to the model.  don't remove it
						model.Files = fileList;
					}

					// End tags must be checked before this line, because only start tags get past
					// it; text, comments and processing instructions carry nothing this parser
					// reads.
					if (reader.NodeType != XmlNodeType.Element)
						continue;

                    // page level data.  ie the notes, customer, job dates
					if(reader.NodeType == XmlNodeType.Element && reader.Name.Equals("invoice-item"))
					{
						isItem = true;
						isStyle = false;
						isChooser = false;
						isCustomer = false;
						isHeader = false;
						isJobDate = false;
						isDueDate = false;
						isScheduleDate = false;
						isWorkflow = false;
                        isFile = false;
						styleList = new ArrayList();
						customColors = new ArrayList();
						chooserModel = new ColorChooserModel();
						chooserModel.AddTables();
						// The row is added to the table at once and filled at the end of this same
						// iteration, after its attributes have been read.
						row = (InvoiceRow)model.Invoice.NewRow();
						model.Invoice.AddInvoiceRow(row);
					}
					
					// Each recognised element sets exactly one flag and clears the rest. An
					// element with any other name keeps the previous flags, so it is read and
					// built as that same kind again.
					if(reader.NodeType == XmlNodeType.Element && reader.Name.Equals("print-style"))
					{
						isStyle = true;
						isItem = false;
						isChooser = false;
						isCustomer = false;
						isHeader = false;
						isJobDate = false;
						isDueDate = false;
						isScheduleDate = false;
						isWorkflow = false;
                        isFile = false;
					}
					
					// Chooser items belong to the item opened most recently.
					if(reader.NodeType == XmlNodeType.Element && reader.Name.Equals("chooser-item"))
					{
						isChooser = true;
						isStyle = false;
						isItem = false;
						isCustomer = false;
						isHeader = false;
						isJobDate = false;
						isDueDate = false;
						isScheduleDate = false;
						isWorkflow = false;
                        isFile = false;
					}
				
					if(reader.NodeType == XmlNodeType.Element && reader.Name.Equals("customer"))
					{
						isCustomer = true;
						isChooser = false;
						isStyle = false;
						isItem = false;
						isHeader = false;
						isJobDate = false;
						isDueDate = false;
						isScheduleDate = false;
						isWorkflow = false;
                        isFile = false;
					}
					
					// The details element carries the invoice number, type, totals, notes and file
					// names.
					if(reader.NodeType == XmlNodeType.Element && reader.Name.Equals("details"))
					{
						isCustomer = false;
						isChooser = false;
						isStyle = false;
						isItem = false;
						isJobDate = false;
						isDueDate = false;
						isScheduleDate = false;
						isHeader = true;
						isWorkflow = false;
                        isFile = false;
					}
					
					if(reader.NodeType == XmlNodeType.Element && reader.Name.Equals("job-date"))
					{
						isCustomer = false;
						isChooser = false;
						isStyle = false;
						isItem = false;
						isJobDate = true;
						isDueDate = false;
						isScheduleDate = false;
						isHeader = false;
						isWorkflow = false;
                        isFile = false;
					}
					
					if(reader.NodeType == XmlNodeType.Element && reader.Name.Equals("due-date"))
					{
						isCustomer = false;
						isChooser = false;
						isStyle = false;
						isItem = false;
						isJobDate = false;
						isDueDate = true;
						isScheduleDate = false;
						isHeader = false;
						isWorkflow = false;
                        isFile = false;
					}
					
					if(reader.NodeType == XmlNodeType.Element && reader.Name.Equals("schedule-date"))
					{
						isCustomer = false;
						isChooser = false;
						isStyle = false;
						isItem = false;
						isJobDate = false;
						isDueDate = false;
						isScheduleDate = true;
						isHeader = false;
						isWorkflow = false;
                        isFile = false;
					}
					
					if(reader.NodeType == XmlNodeType.Element && reader.Name.Equals("workflow"))
					{
						isCustomer = false;
						isChooser = false;
						isStyle = false;
						isItem = false;
						isJobDate = false;
						isDueDate = false;
						isScheduleDate = false;
						isHeader = false;
						isWorkflow = true;
                        isFile = false;
					}

                    // A file element contributes one FileDto for each path attribute it carries.
                    if (reader.NodeType == XmlNodeType.Element && reader.Name.Equals("file"))
                    {
                        isCustomer = false;
                        isChooser = false;
                        isStyle = false;
                        isItem = false;
                        isJobDate = false;
                        isDueDate = false;
                        isScheduleDate = false;
                        isHeader = false;
                        isWorkflow = false;
                        isFile = true;
                    }

					// These are redeclared on every iteration, so no value carries over from one
					// element to the next. An attribute missing from an element leaves null, 0 or
					// false.
					string name = null, phone = null, fax = null, contact = null, email = null,
						   address = null, address2 = null, shiptoCompany = null, 
						   shiptoAddress = null, shiptoAddress2 = null;
					int id = 0;
					string link = null;
					string type = null;
					string style = null;
					string description = null;
					string color = null;
					string specificColor = null;
					string supplier = null;
					string position = null;
					string printSize = null;
					string imagePath = null;
					int imagePosition = 0;
					string xs = null;
					string s = null;
					string m = null;
					string l = null;
					string xl = null;
					string xxl = null;
					string xxxl = null;
					string xxxxl = null;
					string xxxxxl = null;
					string other = null;
					string otherQty = null;
					string totalQty = null;
					string markup = null;
					string piecePrice = null;
					string extPrice = null;
					string pricing = null;
					bool customMarkup = false;
					bool customPiecePrice = false;
					bool customPrintPrice = false;
					bool customEmbPrice = false;
					bool customQty = false;
					bool customConfigQty = false;
					bool isSpecial = false;
					bool addToInventory = false;
					bool addedToInv = false;
					bool print = false;
					string catalogColor = null;
					int qty = 0;
					string comments = null;
					int alpha = 0;
					int red = 0;
					int green = 0;
					int blue = 0;
					string ink = null;
					string inkType = null;
					string screenNumber = null;
					string meshCount = null;
					bool flash = false;
					int day = 0;
					int month = 0;
					int year = 0;
					int dueDay = 0;
					int dueMonth = 0;
					int dueYear = 0;
					int scheduleDay = 0;
					int scheduleMonth = 0;
					int scheduleYear = 0;
					string wfOrder = null;
					string wfPurchase = null;
					string wfArtwork = null;
					string wfArtworkAppr = null;
					string wfStock = null;
					string wfOrderCmpl = null;
					string wfContact = null;
                    string fileName = null;
                    string remoteFileName = null;
					double subTotal = 0.0;
					double discount = 0.0;
					int discountSelection = 0;
					bool customTax = false;
					bool totalInvCount = false;
					double tax = 0.0;
					double deposit = 0.0;
					double shipping = 0.0;
					double netTotal = 0.0;

					// Walks every attribute of the current element. The active flag decides which
					// names are read, and unknown names are ignored. The Int32.Parse and
					// Double.Parse calls use the current culture and throw on non-numeric text;
					// that exception leaves Parse after the reader is closed.
					while(reader.MoveToNextAttribute())
					{  
						// build the header data object
                        if (isHeader)
                        {
                            // Under details, id is kept as the invoice number string; under
                            // invoice-item and print-style, the same attribute name is parsed as
                            // an integer.
                            if (reader.Name.Equals("id"))
                                invoiceNumber = reader.Value.Trim();
                            if (reader.Name.Equals("type"))
                                invoiceType = Int32.Parse(reader.Value.Trim());
                            if (reader.Name.Equals("fileName"))
                                fileName = reader.Value.Trim();
                            if (reader.Name.Equals("remoteFileName"))
                                remoteFileName = reader.Value.Trim();
                            if (reader.Name.Equals("subTotal"))
                                subTotal = Double.Parse(reader.Value.Trim());
                            if (reader.Name.Equals("discount"))
                                discount = Double.Parse(reader.Value.Trim());
                            if (reader.Name.Equals("discountSelection"))
                                discountSelection = Int32.Parse(reader.Value.Trim());
                            if (reader.Name.Equals("customTax"))
                            {
                                string tmp = reader.Value.Trim();
                                // A flag attribute counts as true only when its trimmed text is
                                // exactly "True"; "true" or "1" leave it false. The same rule
                                // applies to every boolean attribute below.
                                if (tmp.Equals("True"))
                                    customTax = true;
                            }
                            if (reader.Name.Equals("ttlQty"))
                            {
                                string tmp = reader.Value.Trim();
                                if (tmp.Equals("True"))
                                    totalInvCount = true;
                            }
                            if (reader.Name.Equals("tax"))
                                tax = Double.Parse(reader.Value.Trim());
                            if (reader.Name.Equals("deposit"))
                                deposit = Double.Parse(reader.Value.Trim());
                            if (reader.Name.Equals("shipping"))
                                shipping = Double.Parse(reader.Value.Trim());
                            if (reader.Name.Equals("netTotal"))
                                netTotal = Double.Parse(reader.Value.Trim());
                            if (reader.Name.Equals("notes"))
                                notes = reader.Value.Trim();
                            if (reader.Name.Equals("poNumber"))
                                po = reader.Value.Trim();
                            if (reader.Name.Equals("taxCode"))
                                taxCode = reader.Value.Trim();
                            if (reader.Name.Equals("salesRep"))
                                salesRep = reader.Value.Trim();
                            if (reader.Name.Equals("complexityValue"))
                                complexityValue = Int32.Parse(reader.Value.Trim());
                            if (reader.Name.Equals("complexity"))
                                complexity = Double.Parse(reader.Value.Trim());
                        }

						// build the customer data object
						if(isCustomer)
						{
							// Customer attributes fill the locals that are copied into a
							// CustomerDto after the loop.
							if(reader.Name.Equals("name"))
								name = reader.Value.Trim();
							if(reader.Name.Equals("phone"))
								phone = reader.Value.Trim();
							if(reader.Name.Equals("fax"))
								fax = reader.Value.Trim();
							if(reader.Name.Equals("contact"))
								contact = reader.Value.Trim();
							if(reader.Name.Equals("email"))
								email = reader.Value.Trim();
							if(reader.Name.Equals("address"))
								address = reader.Value.Trim();
							if(reader.Name.Equals("address2"))
								address2 = reader.Value.Trim();
							if(reader.Name.Equals("shipToCompany"))
								shiptoCompany = reader.Value.Trim();
							if(reader.Name.Equals("shipToAddress"))
								shiptoAddress = reader.Value.Trim();
							if(reader.Name.Equals("shipToAddress2"))
								shiptoAddress2 = reader.Value.Trim();
						}

						// build the item data objects
						if(isItem)
						{
							// Item attributes are copied onto the row created for this element;
							// size quantities stay strings, and later a blank check decides which
							// sizes get a price lookup.
							if(reader.Name.Equals("id"))
                                id = Int32.Parse(reader.Value.Trim());
							if(reader.Name.Equals("link"))
								link = reader.Value.Trim();
							if(reader.Name.Equals("type"))
								type = reader.Value.Trim();
							if(reader.Name.Equals("style"))
								style = reader.Value.Trim();
							if(reader.Name.Equals("description"))
								description = reader.Value.Trim();
							if(reader.Name.Equals("color"))
								color = reader.Value.Trim();
							if(reader.Name.Equals("specificColor"))
								specificColor = reader.Value.Trim();
							if(reader.Name.Equals("supplier"))
								supplier = reader.Value.Trim();
							if(reader.Name.Equals("position"))
								position = reader.Value.Trim();
							if(reader.Name.Equals("xs"))
								xs = reader.Value.Trim();
							if(reader.Name.Equals("s"))
								s = reader.Value.Trim();
							if(reader.Name.Equals("m"))
								m = reader.Value.Trim();
							if(reader.Name.Equals("l"))
								l = reader.Value.Trim();
							if(reader.Name.Equals("xl"))
								xl = reader.Value.Trim();
							if(reader.Name.Equals("xxl"))
								xxl = reader.Value.Trim();
							if(reader.Name.Equals("xxxl"))
								xxxl = reader.Value.Trim();
							if(reader.Name.Equals("xxxxl"))
								xxxxl = reader.Value.Trim();
							if(reader.Name.Equals("xxxxxl"))
								xxxxxl = reader.Value.Trim();
							if(reader.Name.Equals("other"))
								other = reader.Value.Trim();
							if(reader.Name.Equals("otherQty"))
								otherQty = reader.Value.Trim();
							if(reader.Name.Equals("totalQty"))
								totalQty = reader.Value.Trim();
							if(reader.Name.Equals("markup"))
								markup = reader.Value.Trim();
							if(reader.Name.Equals("piecePrice"))
								piecePrice = reader.Value.Trim();
							if(reader.Name.Equals("extPrice"))
								extPrice = reader.Value.Trim();
							if(reader.Name.Equals("pricing"))
								pricing = reader.Value.Trim();
							if(reader.Name.Equals("customMarkup"))
							{
								string tmp = reader.Value.Trim();
								if(tmp.Equals("True"))
									customMarkup = true;
							}
							if(reader.Name.Equals("customPiecePrice"))
							{
								string tmp = reader.Value.Trim();
								if(tmp.Equals("True"))
									customPiecePrice = true;
							}
							if(reader.Name.Equals("customPrintPrice"))
							{
								string tmp = reader.Value.Trim();
								if(tmp.Equals("True"))
									customPrintPrice = true;
							}
							if(reader.Name.Equals("customEmbPrice"))
							{
								string tmp = reader.Value.Trim();
								if(tmp.Equals("True"))
									customEmbPrice = true;
							}
							if(reader.Name.Equals("customConfigQty"))
							{
								string tmp = reader.Value.Trim();
								if(tmp.Equals("True"))
									customConfigQty = true;
							}
							if(reader.Name.Equals("isSpecial"))
							{
								string tmp = reader.Value.Trim();
								if(tmp.Equals("True"))
									isSpecial = true;
							}
							if(reader.Name.Equals("addToInventory"))
							{
								string tmp = reader.Value.Trim();
								if(tmp.Equals("True"))
									addToInventory = true;
							}
							if(reader.Name.Equals("addedToInv"))
							{
								string tmp = reader.Value.Trim();
								if(tmp.Equals("True"))
									addedToInv = true;
							}
							if(reader.Name.Equals("printSize"))
								printSize = reader.Value.Trim();
							if(reader.Name.Equals("imagePath"))
								imagePath = reader.Value.Trim();
							if(reader.Name.Equals("imagePosition"))
								imagePosition = Int32.Parse(reader.Value.Trim());
						}
						
						// build the print style data object
						if(isStyle)
						{
							// A print style's id and style reuse the same locals that items use;
							// only one flag is active per element, so they never mix.
							if(reader.Name.Equals("id"))
                                id = Int32.Parse(reader.Value.Trim());
							if(reader.Name.Equals("style"))
								style = reader.Value.Trim();
							if(reader.Name.Equals("print"))
							{
								string tmp = reader.Value.Trim();
								if(tmp.Equals("True"))
									print = true;
							}
							if(reader.Name.Equals("qty"))
								qty = Int32.Parse(reader.Value.Trim());
							if(reader.Name.Equals("comments"))
								comments = reader.Value.Trim();
							if(reader.Name.Equals("customQty"))
							{
								string tmp = reader.Value.Trim();
								if(tmp.Equals("True"))
									customQty = true;
							}
							if(reader.Name.Equals("catalogColor"))
								catalogColor = reader.Value.Trim();
						}
						
						// build the color chooser data object
						if(isChooser)
						{
							// The chooser name is stored in link, and comments is shared with
							// print styles, because only one element kind is read per iteration.
							if(reader.Name.Equals("chooser"))
								link = reader.Value.Trim();
							// The A, R, G and B values are kept as plain integers and are combined
							// into a CustomColor after the loop, with no range check.
							if(reader.Name.Equals("A"))
								alpha = Int32.Parse(reader.Value.Trim());
							if(reader.Name.Equals("R"))
                                red = Int32.Parse(reader.Value.Trim());
							if(reader.Name.Equals("G"))
                                green = Int32.Parse(reader.Value.Trim());
							if(reader.Name.Equals("B"))
                                blue = Int32.Parse(reader.Value.Trim());
							if(reader.Name.Equals("ink"))
								ink = reader.Value.Trim();
							if(reader.Name.Equals("inkType"))
								inkType = reader.Value.Trim();
							if(reader.Name.Equals("screenNumber"))
								screenNumber = reader.Value.Trim();
							if(reader.Name.Equals("meshCount"))
								meshCount = reader.Value.Trim();
							if(reader.Name.Equals("flash"))
							{
								string tmp = reader.Value.Trim();
								if(tmp.Equals("True"))
									flash = true;
							}
							if(reader.Name.Equals("comments"))
								comments = reader.Value.Trim();
						}
						
						// build the job date data object
						if(isJobDate)
						{
							// Date parts are read as separate integers with no validation; a
							// missing part stays 0.
							if(reader.Name.Equals("day"))
								day = Int32.Parse(reader.Value.Trim());
							if(reader.Name.Equals("month"))
								month = Int32.Parse(reader.Value.Trim());
							if(reader.Name.Equals("year"))
								year = Int32.Parse(reader.Value.Trim());
						}
					
						// build the due date data object
						if(isDueDate)
						{
							if(reader.Name.Equals("day"))
								dueDay = Int32.Parse(reader.Value.Trim());
							if(reader.Name.Equals("month"))
								dueMonth = Int32.Parse(reader.Value.Trim());
							if(reader.Name.Equals("year"))
								dueYear = Int32.Parse(reader.Value.Trim());
						}
						
						// build the schedule date data object
						if(isScheduleDate)
						{
							if(reader.Name.Equals("day"))
								scheduleDay = Int32.Parse(reader.Value.Trim());
							if(reader.Name.Equals("month"))
								scheduleMonth = Int32.Parse(reader.Value.Trim());
							if(reader.Name.Equals("year"))
								scheduleYear = Int32.Parse(reader.Value.Trim());
						}
						 
						// build the work flow data object
						if(isWorkflow)
						{
							if(reader.Name.Equals("wfOrder"))
								wfOrder = reader.Value.Trim();
							if(reader.Name.Equals("wfPurchase"))
								wfPurchase = reader.Value.Trim();
							if(reader.Name.Equals("wfArtwork"))
								wfArtwork = reader.Value.Trim();
							if(reader.Name.Equals("wfArtworkAppr"))
								wfArtworkAppr = reader.Value.Trim();
							if(reader.Name.Equals("wfStock"))
								wfStock = reader.Value.Trim();
							if(reader.Name.Equals("wfOrderCmpl"))
								wfOrderCmpl = reader.Value.Trim();
							if(reader.Name.Equals("wfContact"))
								wfContact = reader.Value.Trim();
						}

                        if (isFile)
                        {
                            // Every path becomes a FileDto whose View is fixed to "view"; other
                            // attributes on the element are ignored.
                            if (reader.Name.Equals("path"))
                            {
                                string tmpFileName = reader.Value.Trim();
                                FileDto newFileDto = new FileDto();
                                newFileDto.View = "view";
                                newFileDto.Path = tmpFileName;
                                fileList.Add(newFileDto);
                            }
                        }

					}
					
                    // finally build the data objects

                    // InvoiceItemDataObject
                    if (isItem)
                    {
                        // The row created at this element's start tag receives all attributes read
                        // above.
                        row.Id = id;
                        row.Link = link;
                        row.Type = type;
                        row.Style = style;
                        row.Description = description;
                        row.Color = color;
                        row.SpecificColor = specificColor;
                        row.Supplier = supplier;
                        row.Position = position;
                        row.PrintSize = printSize;
                        row.ImagePath = imagePath;
                        row.ImagePosition = imagePosition;
                        row.XS = xs;
                        row.S = s;
                        row.M = m;
                        row.L = l;
                        row.XL = xl;
                        row.XXL = xxl;
                        row.XXXL = xxxl;
                        row.XXXXL = xxxxl;
                        row.XXXXXL = xxxxxl;

                        // A catalog item is attached only when the supplier is not blank and an
                        // active catalog exists for it. The style looks the item up in that
                        // catalog, and a style missing from it stores null.
                        if (!IsBlank(supplier))
                        {
                            Hashtable catalog = CatalogCache.getActiveCatalog(supplier);
                            if (catalog != null)
                            {
                                CatalogItemDto c = (CatalogItemDto)catalog[style];
                                row.SetCatalogItemDto(c);
                            }
                        }

                        // Each size with a non-blank quantity gets its price detail from supplier,
                        // style, color and a size label; a blank size gets a zeroed detail, so
                        // every price property is always set. For example xs="12" and m=null give
                        // an "XS" lookup and a zeroed MedPrice.
                        if (!IsBlank(xs))
                        {
                            row.XsPrice = GetCatalogDetailDto(supplier, style, color, "XS");
                        }
                        else
                        {
                            row.XsPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
                        }
                        if (!IsBlank(s))
                        {
                            row.SmPrice = GetCatalogDetailDto(supplier, style, color, "S");
                        }
                        else
                        {
                            row.SmPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
                        }
                        if (!IsBlank(m))
                        {
                            row.MedPrice = GetCatalogDetailDto(supplier, style, color, "M");
                        }
                        else
                        {
                            row.MedPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
                        }
                        if (!IsBlank(l))
                        {
                            row.LrgPrice = GetCatalogDetailDto(supplier, style, color, "L");
                        }
                        else
                        {
                            row.LrgPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
                        }
                        if (!IsBlank(xl))
                        {
                            row.XLPrice = GetCatalogDetailDto(supplier, style, color, "XL");
                        }
                        else
                        {
                            row.XLPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
                        }
                        if (!IsBlank(xxl))
                        {
                            // From XXL up, the lookup labels are "2XL" to "5XL" rather than the
                            // attribute names.
                            row.XXLPrice = GetCatalogDetailDto(supplier, style, color, "2XL");
                        }
                        else
                        {
                            row.XXLPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
                        }
                        if (!IsBlank(xxxl))
                        {
                            row.XXXLPrice = GetCatalogDetailDto(supplier, style, color, "3XL");
                        }
                        else
                        {
                            row.XXXLPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
                        }
                        if (!IsBlank(xxxxl))
                        {
                            row.XXXXLPrice = GetCatalogDetailDto(supplier, style, color, "4XL");
                        }
                        else
                        {
                            row.XXXXLPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
                        }
                        if (!IsBlank(xxxxxl))
                        {
                            row.XXXXXLPrice = GetCatalogDetailDto(supplier, style, color, "5XL");
                        }
                        else
                        {
                            row.XXXXXLPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
                        }
                        if (!IsBlank(other))
                        {
                            // For the other size, the lookup label is the other attribute's own
                            // value.
                            row.OtherPrice = GetCatalogDetailDto(supplier, style, color, other);
                        }
                        else
                        {
                            row.OtherPrice = new CatalogDetailDto("", "", 0.0, 0.0, 0.0);
                        }
                        row.Other = other;
                        row.OtherQty = otherQty;
                        row.TotalQty = totalQty;
                        row.Markup = markup;
                        // Blank prices become 0.0; any other text must parse as a double under the
                        // current culture, or the whole parse fails.
                        if (!IsBlank(piecePrice))
                        {
                            row.PiecePrice = Double.Parse(piecePrice);
                        }
                        else
                        {
                            row.PiecePrice = 0.0;
                        }
                        if (!IsBlank(extPrice))
                        {
                            row.ExtendedPrice = Double.Parse(extPrice);
                        }
                        else
                        {
                            row.ExtendedPrice = 0.0;
                        }
                        row.Pricing = pricing;
                        row.CustomMarkup = customMarkup;
                        row.CustomPiecePrice = customPiecePrice;
                        row.CustomPrintPrice = customPrintPrice;
                        row.CustomEmbPrice = customEmbPrice;
                        row.CustomConfigQty = customConfigQty;
                        row.IsSpecial = isSpecial;
                        row.AddToInventory = addToInventory;
                        row.AddedToInv = addedToInv;
                    }

                    // PrintStyleDataObject
                    if (isStyle)
                    {
                        // Each print-style element adds one PrintStyle to the current item's list,
                        // which reaches the row only when the item's end tag is read.
                        PrintStyle styleDto = new PrintStyle(id, style, print, qty, catalogColor);
                        styleDto.Comments = comments;
                        styleDto.CustomQty = customQty;
                        styleList.Add(styleDto);
                    }
                    // ColorChooserDataObject
                    if (isChooser)
                    {
                        // The chooser row leaves Color empty; the actual color is stored as the
                        // CustomColor at the same index in customColors.
                        ChooserRow chooser = (ChooserRow)chooserModel.Chooser.NewRow();
                        chooser.Chooser = link;
                        chooser.Color = "";
                        chooser.Ink = ink;
                        chooser.InkType = inkType;
                        chooser.ScreenNumber = screenNumber;
                        chooser.MeshCount = meshCount;
                        chooser.Flash = flash;
                        chooser.Comments = comments;
                        chooserModel.Chooser.AddChooserRow(chooser);
                        CustomColor customColor = new CustomColor(alpha, red, green, blue);
                        customColors.Add(customColor);
                    }
                    // CustomerDataObject
                    if (isCustomer)
                    {
                        // Only the name, phone, fax and address fields are copied; a later
                        // customer element replaces an earlier one.
                        CustomerDto customer = new CustomerDto();
                        customer.Name = name;
                        customer.Phone = phone;
                        customer.Fax = fax;
                        customer.Address = address;
                        customer.Address2 = address2;
                        customer.ShipToCompany = shiptoCompany;
                        customer.ShipToAddress = shiptoAddress;
                        customer.ShipToAddress2 = shiptoAddress2;
                        model.Customer = customer;
                    }

                    // InvoiceHeaderDataObject
                    if (isHeader)
                    {
                        // Header values are copied into the model once the details element's
                        // attributes have been read.
                        model.TYPE = invoiceType;
                        model.InvoiceNumber = invoiceNumber;
                        model.SubTotal = subTotal;
                        model.Discount = discount;
                        model.DiscountSelection = discountSelection;
                        model.CustomTax = customTax;
                        model.TotalInvCount = totalInvCount;
                        model.Tax = tax;
                        model.Deposit = deposit;
                        model.Shipping = shipping;
                        model.NetTotal = netTotal;
                        model.Notes = notes;
                        model.PoNumber = po;
                        model.TaxCode = taxCode;
                        model.SalesRep = salesRep;
                        model.ComplexityValue = complexityValue;
                        model.Complexity = complexity;

                        // Hashtable.Add throws on a repeated key, so a second details element in
                        // the same file fails here.
                        totals.Add("subTotal", subTotal);
                        totals.Add("discount", discount);
                        totals.Add("discountSelection", discountSelection);
                        totals.Add("customTax", customTax);
                        totals.Add("tax", tax);
                        totals.Add("deposit", deposit);
                        totals.Add("shipping", shipping);
                        totals.Add("netTotal", netTotal);

                        model.FileName = fileName;
                        model.RemoteFileName = remoteFileName;
                    }
                    // JobDateDataObject
                    if (isJobDate)
                    {
                        // Each date is stored as three separate integers, exactly as they were
                        // read.
                        model.JobDateDay = day;
                        model.JobDateMonth = month;
                        model.JobDateYear = year;
                    }

                    // DueDateDataObject
                    if (isDueDate)
                    {
                        model.DueDateDay = dueDay;
                        model.DueDateMonth = dueMonth;
                        model.DueDateYear = dueYear;
                    }

                    // ScheduleDateDataObject
                    if (isScheduleDate)
                    {
                        model.ScheduleDay = scheduleDay;
                        model.ScheduleMonth = scheduleMonth;
                        model.ScheduleYear = scheduleYear;
                    }
                    // Workflow Data Object
                    if (isWorkflow)
                    {
                        model.WfOrder = wfOrder;
                        model.WfPurchase = wfPurchase;
                        model.WfArtwork = wfArtwork;
                        model.WfArtworkAppr = wfArtworkAppr;
                        model.WfStock = wfStock;
                        model.WfOrderCmpl = wfOrderCmpl;
                        model.WfContact = wfContact;
                    }
				}
			}
			finally
			{
				// The reader is closed on success and on failure. An exception still reaches the
				// caller, and no model is returned in that case.
				if(reader != null)
					reader.Close();
			}
			return model;
        }

        /// <summary>
        /// Returns the table from the last Parse, or null if Parse has never run. Its values are
        /// boxed doubles, plus an int for discountSelection and a bool for customTax.
        /// </summary>
        public static Hashtable GetTotals()
        {
            return totals;
        }

        private static bool IsBlank(string s)
        {
            // Values were trimmed when read, so in practice only null and "" count as blank here.
            if (s == null || s.Equals("") || s.Equals(" "))
            {
                return true;
            }
            return false;
        }
        
        private static CatalogDetailDto GetCatalogDetailDto(string supplier,
            string style, string color, string size)
        {
            // The size argument is the lookup label, such as "2XL", not the XML attribute name.
            return CatalogCache.getDetailById(supplier, style, color, size);
        }
    }
}
