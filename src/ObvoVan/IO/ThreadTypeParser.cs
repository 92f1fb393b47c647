using System;
using System.Collections;

namespace ObvoVan.IO
{
	/// <summary>
	/// Reads the thread types: &lt;thread-type&gt;&lt;tt id="..."/&gt;&lt;/thread-type&gt;, the
	/// form of the other detail lists.
	/// </summary>
	public class ThreadTypeParser
	{
		public ThreadTypeParser()
		{
		}

		public static IList Parse(string filename)
		{
			return ThreadColorParser.ParseIds(filename, "tt");
		}
	}
}
