namespace IBM.WSRR.VSPackage
{
    /// <summary>
    /// Helper class that encapsulates all CommandIDs uses by this package.
    /// </summary>
    static class PkgCmdIDList
    {
        /// <summary>
        /// These IDs must match the command IDs declared in the package's command table, or the
        /// menu commands will not bind.
        /// </summary>
        public const uint cmdidWSRRWindowTool = 0x100;

		public const uint cmdidWSRRPublishFiles = 0x105;
		public const uint cmdidWSRRPublishCollection = 0x106;

    }
}
