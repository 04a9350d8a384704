/*
 * Puts a cache in front of the ontology command manager for five lookup operations. Execute
 * matches the command's operation name, takes the first argument as a string key, and checks the
 * cache under a prefixed key. On a miss it calls base.Execute and stores the answer. Array answers
 * that come back null are replaced by empty arrays and stored; single-object answers are stored
 * only when non-null. Other operations and null commands go straight to the base. Reset clears the
 * cache, and so does ClearCache.
 */
namespace IBM.WSRR.VSPackage.SRConnection
{
	using System;

	using IBM.WSRR.VSPackage.WSRR_Ontology_Port;

	// ==========================================
	// WSRROntologyCachedCommandManager Class
	//
	// extends the Classification Command manager of the
	// WSRR Visual Studio package with a cache of the
	// classification systems and classes already retrieved
	//
	// ==========================================
	public class WSRROntologyCachedCommandManager : WSRROntologyCommandManager
	{
		/// <summary>
		/// One cache holds every operation's entries; a key prefix keeps them apart, e.g. "Class-"
		/// plus the class id.
		/// </summary>
		private ClassificationCache cache = new ClassificationCache();
		
		/// <summary>
		/// Returns true only when a systems array is stored and is non-empty; the empty array that
		/// Execute stores after a null fetch reports false.
		/// </summary>
		public bool IsClassificationSystemsCached()
		{
			object resultObj = cache.Get("ClassificationSystems");
			if (cache.Get("ClassificationSystems") != null && ( ((OntologySystem[])resultObj).Length != 0 ))
				return true;

			return false;	
		}
		
		public override object Execute(WSRRCommand command)
		{
			object result = null;

			if (command != null)
			{
				if ("getSystems".Equals(command.GetOperationName()))
				{
					if (cache != null)
					{
						result = cache.Get("ClassificationSystems");
						// An empty stored array counts as a miss, so the system list is fetched
						// again on every call until a non-empty answer arrives.
						if (result == null || ((OntologySystem[])result).Length == 0)
						{
							result = (OntologySystem[])base.Execute(command);
							if (result == null)
								result = new OntologySystem[0];
							cache.Put("ClassificationSystems", result);
						}
					}
				}
				else if ("getRootClassesForSystem".Equals(command.GetOperationName()))
				{
					// First get the ID from the argument and then look in Cache for it
					if (cache != null)
					{
						object[] arguments = command.GetArguments();
						String system = null;
						if (arguments != null && arguments.Length > 0)
						{
							object obj = arguments[0];
							if (obj is String)
							{
								system = (string)obj;
							}
						}

						// If the first argument is missing or not a string, the base is not called
						// and null is returned.
						if (system != null)
						{
							// With system "abc" the key is "RootClassesForSystem-abc".
							result = cache.Get("RootClassesForSystem-" + system);
							if (result == null)
							{
								result = (OntologyClass[])base.Execute(command);
								// Unlike the system list, an empty array stored here is a hit, so
								// this system is not fetched again until the cache is cleared.
								if (result == null)
									result = new OntologyClass[0];
								cache.Put("RootClassesForSystem-" + system, result);
							}
						}
					}
				}
				else if ("getImmediateSubclassesForClass".Equals(command.GetOperationName()))
				{
					// First get the ID from the argument and then look in Cache for it
					if (cache != null)
					{
						object[] arguments = command.GetArguments();
						String clazz = null;
						if (arguments != null && arguments.Length > 0)
						{
							object obj = arguments[0];
							if (obj is String)
							{
								clazz = (string)obj;
							}
						}

						if (clazz != null)
						{
							result = cache.Get("ImmediateSubclassesForClass-" + clazz);
							if (result == null)
							{
								result = (OntologyClass[])base.Execute(command);
								if (result == null)
									result = new OntologyClass[0];							
								cache.Put("ImmediateSubclassesForClass-" + clazz, result);
							}
						}
					}
				}
				else if ("getClass".Equals(command.GetOperationName()))
				{
					if (cache != null)
					{
						object[] arguments = command.GetArguments();
						String classId = null;
						if (arguments != null && arguments.Length > 0)
						{
							object obj = arguments[0];
							if (obj is String)
							{
								classId = (string)obj;
							}
						}

						if (classId != null)
						{
							result = cache.Get("Class-" + classId);
							if (result == null)
							{
								result = (OntologyClass)base.Execute(command);
								// Only non-null answers are stored, so a class the base cannot
								// find is requested again on each call.
								if (result != null)
									cache.Put("Class-" + classId, result);
							}
						}
					}
				}
				else if ("getSystemForClass".Equals(command.GetOperationName()))
				{
					if (cache != null)
					{
						object[] arguments = command.GetArguments();
						String clazz = null;
						if (arguments != null && arguments.Length > 0)
						{
							object obj = arguments[0];
							if (obj is String)
							{
								clazz = (string)obj;
							}
						}

						if (clazz != null)
						{
							result = cache.Get("SystemForClass-" + clazz);
							if (result == null)
							{
								result = (OntologySystem)base.Execute(command);
								if (result != null)
									cache.Put("SystemForClass-" + clazz, result);
							}
						}
					}
				}
				else
				{
					// Any other operation is not cached and runs as it is.
					result = base.Execute(command);
				}
			}
			else
			{
				// A null command is passed to the base unchanged.
				result = base.Execute(command);
			}
			return result;
		}

		public void ClearCache()
		{
			cache.Clear();
		}

		public override void Reset()
		{
			// The base resets first and the cache is then emptied, so no earlier answers are
			// returned after a reset.
			base.Reset();
			this.ClearCache();
		}
	}
}
