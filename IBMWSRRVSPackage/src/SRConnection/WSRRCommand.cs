/*
 * Carries a description for the base class plus an operation name and an argument array; the
 * ontology command manager reads the name to pick an operation and the first argument as its cache
 * key.
 */
namespace IBM.WSRR.VSPackage.SRConnection
{
	// ==========================================
	// WSRRCommand Class
	//
	// Implements Command for WSRR consumer command manager
	//
	// ==========================================
	public class WSRRCommand : Command
	{
		private string _operationName;
		private object[] _arguments;

		public WSRRCommand(string description) : base(description)
		{
		}

		public object[] GetArguments()
		{
			return this._arguments;
		}

		public void SetArguments(object[] arguments)
		{
			// Stores the array reference as given, so later changes to the caller's array show
			// through GetArguments.
			this._arguments = arguments;
		}

		public string GetOperationName()
		{
			return this._operationName;
		}

		public void SetOperationName(string operationName)
		{
			this._operationName = operationName;
		}
	}
}
