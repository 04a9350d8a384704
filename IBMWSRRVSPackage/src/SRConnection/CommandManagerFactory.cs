/*
 * Hands out one of two shared command managers chosen by a string key, and can reset both. Both
 * managers are static and created once with the class, so every caller that asks for the same key
 * gets the same instance.
 */
using System;

namespace IBM.WSRR.VSPackage.SRConnection
{
    public class CommandManagerFactory
    {
        public static string WS_CLASSIFICATION_COMMAND_MANAGER = "CLASSIFICATION_COMMAND_MANAGER";
        public static string WS_CORE_COMMAND_MANAGER = "CORE_COMMAND_MANAGER";
      
        private static WSRROntologyCachedCommandManager _classificationCachedManager = new WSRROntologyCachedCommandManager();
        private static WSRRCoreCommandManager _coreCommandManager = new WSRRCoreCommandManager();
     
        public CommandManagerFactory()
        {
            
        }
        
        /// <summary>
        /// The key is compared case-sensitively with the two constants. Any other value, including
        /// null, returns null, so callers must check the result.
        /// </summary>
        public static WSRRCommandManager GetTypedCommandManager(String type)
        {
            WSRRCommandManager commandManager = null;
            if (WS_CLASSIFICATION_COMMAND_MANAGER.Equals(type))
            {
                    commandManager = _classificationCachedManager;
            }
            else if (WS_CORE_COMMAND_MANAGER.Equals(type))
            {
                commandManager = _coreCommandManager;
            }
            return commandManager;
        }
       
        /// <summary>
        /// Resets the shared managers in place, so instances handed out earlier stay in use and see
        /// the reset.
        /// </summary>
        public static void Reset()
        {
            _classificationCachedManager.Reset();
            _coreCommandManager.Reset();
        }
    }
}
