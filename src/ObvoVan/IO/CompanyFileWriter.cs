/*
 * Overwrites resources\company\company.xml with one details element that holds every company
 * setting as an attribute on a single line. The path is built by appending to DirInfo.GetExePath()
 * with no separator added. The StreamWriter from CreateText empties any existing file before the
 * first line is written.
 */
using System.IO;
using ObvoVan.Dto;
using ObvoVan.Utils;

namespace ObvoVan.IO{
	public class CompanyFileWriter{
		/// <summary>
		/// Rewrites company.xml in full on each save, so every setting must be set on cdto. All
		/// text is escaped; numbers and flags are written as their ToString values. The attribute
		/// names, including
		/// "defaultEmbMatrx" and "cOGSAccountRef", must match whatever reads the file back.
		/// </summary>
		public static bool Write(CompanyDto cdto){
			// FileInfo.CreateText throws DirectoryNotFoundException if resources\company does not
			// exist under the executable path, and nothing here creates it.
			FileInfo file = new FileInfo(DirInfo.GetExePath() + "resources\\company\\company.xml");
			StreamWriter writer = file.CreateText(); 

			writer.WriteLine("<company>");
			// String fields pass through XmlFormat.FormatForOutput. TaxRate, WinMax, AutoDeduct,
			// NotifyIfQty, NotifyQty and IncludePhotos are concatenated directly, so they appear
			// in their default string form.
			writer.WriteLine("<details name=\"" + XmlFormat.FormatForOutput(cdto.Name) + "\" phone=\"" + XmlFormat.FormatForOutput(cdto.Phone) + "\" fax=\"" + XmlFormat.FormatForOutput(cdto.Fax) + "\" email=\"" + XmlFormat.FormatForOutput(cdto.Email) + "\" address=\"" + XmlFormat.FormatForOutput(cdto.Address) + "\" address2=\"" + XmlFormat.FormatForOutput(cdto.Address2) + "\" taxRate=\"" + cdto.TaxRate + "\" imagePath=\"" + XmlFormat.FormatForOutput(cdto.ImagePath) + "\" imageName=\"" + XmlFormat.FormatForOutput(cdto.ImageName) + "\" defaultCatalog=\"" + XmlFormat.FormatForOutput(cdto.DefaultCatalog) + "\" defaultPrintMatrix=\"" + XmlFormat.FormatForOutput(cdto.DefaultPrintMatrix) + "\" defaultEmbMatrx=\"" + XmlFormat.FormatForOutput(cdto.DefaultEmbMatrx) + "\" defaultPrintPosition=\"" + XmlFormat.FormatForOutput(cdto.DefaultPrintPosition) + "\" defaultPrintSize=\"" + XmlFormat.FormatForOutput(cdto.DefaultPrintSize) + "\" smtp=\"" + XmlFormat.FormatForOutput(cdto.Smtp) + "\" userName=\"" + XmlFormat.FormatForOutput(cdto.UserName) + "\" password=\"" + XmlFormat.FormatForOutput(cdto.Password) + "\" winMax=\"" + cdto.WinMax + "\" autoDeduct=\"" + cdto.AutoDeduct + "\" notifyIfQty=\"" + cdto.NotifyIfQty + "\" notifyQty=\"" + cdto.NotifyQty + "\" includePhotos=\"" + cdto.IncludePhotos + "\" agree=\"" + XmlFormat.FormatForOutput(cdto.Agree) + "\" printLayout=\"" + XmlFormat.FormatForOutput(cdto.PrintLayout) + "\" specFileName=\"" + XmlFormat.FormatForOutput(cdto.SpecFileName) + "\" networkUserName=\"" + XmlFormat.FormatForOutput(cdto.NetworkUserName) + "\" networkPassword=\"" + XmlFormat.FormatForOutput(cdto.NetworkPassword) + "\" ip=\"" + XmlFormat.FormatForOutput(cdto.Ip) + "\" port=\"" + XmlFormat.FormatForOutput(cdto.Port) + "\" incomeAccountRef=\"" + XmlFormat.FormatForOutput(cdto.IncomeAccountRef) + "\" cOGSAccountRef=\"" + XmlFormat.FormatForOutput(cdto.COGSAccountRef) + "\" assetAccountRef=\"" + XmlFormat.FormatForOutput(cdto.AssetAccountRef) + "\" />");
			writer.WriteLine("</company>");
			// Close flushes the buffered text, and until it runs the file on disk may hold only
			// part of the element.
			writer.Close();

			// The only return value is true; I/O failures surface as exceptions instead.
			return true;
		}
	}
}
