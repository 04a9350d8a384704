/*
 * Holds three identifiers twice, as constant strings and as Guid values parsed from those same
 * strings, so both forms always match.
 */
using System;

namespace IBM.WSRR.VSPackage
{
    /// <summary>
    /// Helper class that stores the GUIDs for this package.
    /// </summary>
    static class GuidList
    {
        /// <summary>
        /// Constant strings can be used where only compile-time constants are allowed, such as
        /// attribute arguments; Guid values cannot.
        /// </summary>
        public const string guidWSRRPackagePkgString = "2408f465-56b9-4957-8305-9e6ba9ab4ea1";
        public const string guidWSRRPackageWindowString = "83f5a161-c4e4-4748-857f-ca7907ade849";
        public const string guidWSRRPackageCmdSetString = "631f8126-3Efc-426c-bcc9-6deeba9f23c3";

        /// <summary>
        /// Each Guid is parsed from its string above, so changing an identifier needs editing only
        /// the string.
        /// </summary>
        public static readonly Guid guidWSRRPackagePkg = new Guid(guidWSRRPackagePkgString);
        public static readonly Guid guidWSRRPackageWindow = new Guid(guidWSRRPackageWindowString);
        public static readonly Guid guidWSRRPackageCmdSet = new Guid(guidWSRRPackageCmdSetString);
    };
}
