using System.Windows.Forms;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for NetworkCache.
	/// </summary>
	public class NetworkCache
	{
		private static NetworkDto net;
		
		public NetworkCache()
		{
		}
		
		public static void Cache()
		{
			net = NetworkParser.Parse( GetPath() + "network.obvovan" );
		}
		
		public static NetworkDto GetNetworkDto()
		{
			return net;
		}
		
		/// <summary>
		/// These accessors throw if Cache has not run or parsing returned null.
		/// </summary>
		public static bool IsClient()
		{
			return net.Client;
		}
		
		public static bool HasClients()
		{
			return net.HasClients;
		}

		public static string GetRemotePath()
		{
			return net.RemotePath;
		}
		
		public static void Write( NetworkDto dto )
		{
			NetworkWriter.Write( GetPath() + "network.obvovan", dto );
		}

		public static string GetPath()
		{
			string path = Application.ExecutablePath;
			// Drops the executable's file name from its path, to leave the folder with its
			// trailing separator.
			path = path.Substring( 0, path.Length - System.IO.Path.GetFileName( path ).Length );
			return path;
		}
	}
}
