using System;
using System.Collections;
using System.IO;
using System.Reflection;
using ElvaTia.Utils;
using ObvoVan;
using ObvoVan.IO;
using Xunit;

namespace ObvoTest
{
	public class StartTests
	{
		[Fact]
		public void ShippedFilesLoadAndABrokenOneIsReported()
		{
			Data.CopyShippedFiles();
			MethodInfo load = typeof(Program).GetMethod("LoadCaches", BindingFlags.NonPublic | BindingFlags.Static);

			Assert.Equal("", load.Invoke(null, null));
			Assert.Equal("All", CategoryCache.GetCategory(5).Description);
			Assert.Empty(CatalogCache.getVendors());
			Assert.Equal(0, MarkupCache.GetMarkupDto(12));
			Assert.Empty(InvoiceDetailCache.GetSortedInvoiceDetails());
			Assert.False(NetworkCache.HasClients());
			Assert.Empty(CustomerCache.GetCustomerNames());
			Assert.Equal(12, ImageResources.GetImage(@"images\yellow.gif").Width);

			Data.Write(@"resources\db\todo.xml", "<todo><invoice id=\"x\" one=\"1\" /></todo>");
			string failed = (string)load.Invoke(null, null);
			Assert.StartsWith("TodoCache: ", failed);
			Assert.Single(failed.Trim().Split('\n'));
		}
	}

	/// <summary>
	/// Data files beside the test exe, written and read by the tests with the program's own
	/// backslash paths.
	/// </summary>
	internal class Data
	{
		/// <summary>
		/// Puts the data files the build ships back beside the test exe, over what earlier
		/// tests wrote.
		/// </summary>
		public static void CopyShippedFiles()
		{
			string src = DirInfo.GetExePath();
			while(!Directory.Exists(src + "src/resources"))
			{
				src = Path.GetDirectoryName(src.TrimEnd('/')) + "/";
			}
			src += "src/";
			foreach(string dir in new string[] {"resources", "images"})
			{
				foreach(string file in Directory.GetFiles(src + dir, "*", SearchOption.AllDirectories))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(DirInfo.GetExePath() + file.Substring(src.Length)));
					File.Copy(file, DirInfo.GetExePath() + file.Substring(src.Length), true);
				}
			}
			File.Copy(src + "network.obvovan", DirInfo.GetExePath() + "network.obvovan", true);
		}

		public static void Write(string path, string text)
		{
			Directory.CreateDirectory(DirInfo.GetExePath() + path.Substring(0, path.LastIndexOf('\\')));
			File.WriteAllText(DirInfo.GetExePath() + path, text);
		}

		public static string[] Lines(string path)
		{
			return File.ReadAllLines(DirInfo.GetExePath() + path);
		}

		public static string Join(IList list)
		{
			return String.Join(" ", (string[])new ArrayList(list).ToArray(typeof(string)));
		}

		/// <summary>
		/// Asserts that every text, number and flag property of actual equals that of expected;
		/// a text left null is written, and so read back, as empty, unless it is not written.
		/// </summary>
		public static void AssertSameValues(object expected, object actual)
		{
			foreach(PropertyInfo p in expected.GetType().GetProperties())
			{
				if(p.PropertyType.IsPrimitive || p.PropertyType == typeof(string))
				{
					object value = p.GetValue(expected, null);
					if(value == null && p.PropertyType == typeof(string) && p.GetValue(actual, null) != null)
					{
						value = "";
					}
					Assert.True(Equals(value, p.GetValue(actual, null)), p.Name + ": " + value + " <> " + p.GetValue(actual, null));
				}
			}
		}

		/// <summary>
		/// Asserts that the first row of a tab file holds each value under its header, given as
		/// header, value pairs.
		/// </summary>
		public static void AssertColumns(string file, params string[] pairs)
		{
			string[] lines = File.ReadAllLines(file);
			ArrayList head = new ArrayList(lines[0].Split('\t'));
			string[] values = lines[1].Split('\t');
			for(int i = 0; i < pairs.Length; i += 2)
			{
				Assert.Equal(pairs[i] + ": " + pairs[i + 1], pairs[i] + ": " + values[head.IndexOf(pairs[i])]);
			}
		}
	}
}
