using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using ObvoVan.Utils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObvoTest
{
	/// <summary>
	/// Runs the tests in this process, behind the program's own trial check, and leaves through
	/// libc's _exit so that Mono's shutdown cannot abort a finished run.
	/// </summary>
	public class TestMain
	{
		[DllImport("libc")]
		private static extern void _exit(int code);

		public static int Main(string[] args)
		{
			if(!Reg.IsValid())
			{
				Console.WriteLine("The trial period has ended.");
				return 1;
			}
			int code = Run(args).GetAwaiter().GetResult();
			Console.Out.Flush();
			_exit(code);
			return code;
		}

		private static async Task<int> Run(string[] args)
		{
			return await Xunit.Runner.InProc.SystemConsole.ConsoleRunner.Run(args);
		}
	}
}
