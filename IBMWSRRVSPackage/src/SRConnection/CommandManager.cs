using System;
using System.Collections;

namespace IBM.WSRR.VSPackage.SRConnection
{
	// ==========================================
	// WSRRCommandManager Class
	//
	// Runs WSRRCommands against the registry. Callers get
	// one from CommandManagerFactory, call Init before
	// Execute and Clean when done; Reset drops the
	// connection so the next Init builds it anew
	//
	// ==========================================
	public abstract class WSRRCommandManager
	{
		public abstract void Init(Hashtable map);

		public abstract Object Execute(WSRRCommand command);

		public abstract void Reset();

		public abstract void Clean();
	}
}
