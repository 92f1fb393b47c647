/*
 * Checks that GetExePath is the executable's folder, ending in its '/', and that name checks
 * reject reserved characters such as '/', ':' and '*'.
 */
using System.Windows.Forms;
using ObvoVan.IO;
using Xunit;

namespace ObvoTest
{
	public class DirInfoTests
	{
		[Fact]
		public void ExePathIsTheExeFolder()
		{
			Assert.Equal(Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf('/') + 1), DirInfo.GetExePath());
		}

		[Fact]
		public void NameChecksRefuseReservedCharacters()
		{
			Assert.True(DirInfo.IsValidPath("Acme Tees"));
			Assert.False(DirInfo.IsValidPath("Acme/Tees"));
			Assert.False(DirInfo.IsValidPath("a:b"));
			Assert.False(DirInfo.IsValidChar('*'));
			Assert.True(DirInfo.IsValidChar('-'));
		}
	}
}
