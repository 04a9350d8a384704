namespace IBM.WSRR.VSPackage.SRConnection
{
	// ==========================================
	// Command Class
	//
	// Base of the commands run by a command manager;
	// carries the description shown while it runs
	//
	// ==========================================
	public class Command
	{
		private string _description;

		public Command(string description)
		{
			this._description = description;
		}

		public string GetDescription()
		{
			return this._description;
		}
	}
}
