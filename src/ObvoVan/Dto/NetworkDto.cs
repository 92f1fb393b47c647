/*
 * Carries three mutable settings, two flags and a remote path, as plain get-and-set properties;
 * the path stays null until set.
 */
namespace ObvoVan.Dto
{
	public class NetworkDto
	{
		private bool client;
		private bool hasClients;
		private string remotePath;

		public NetworkDto()
		{
		}

		public bool Client {
			get {return client;}
			set {client = value;}
		}

		public bool HasClients {
			get {return hasClients;}
			set {hasClients = value;}
		}

		public string RemotePath {
			get {return remotePath;}
			set {remotePath = value;}
		}
	}
}
