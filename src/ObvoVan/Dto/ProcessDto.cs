namespace ObvoVan.Dto
{
	/// <summary>
	/// A workflow state (0-4) and its description, one row of the state picker.
	/// </summary>
	public class ProcessDto
	{
		private int state;
		private string stateDescription;

		public ProcessDto()
		{
		}

		public int State { get { return state; } set { state = value; } }
		public string StateDescription { get { return stateDescription; } set { stateDescription = value; } }
	}
}
