namespace GooglePlayGames
{
    /// <summary>
    /// Class that encodes plugin version.  We don't use the building script to automatically generate this
    /// yet because of lack of time.
    /// </summary>
    public class PluginVersion
    {
        /// <summary>
        /// The version of this plugin in integer form.  Should be incremented with every release.
        /// </summary>
        public const int VersionInt = 2306;

        /// <summary>
        /// The version of the plugin string.  We currently encode it manually.
        /// </summary>
        public const string VersionString = "0.9.02";

        /// <summary>
        /// The minimum required GMS core version code to function correctly.
        /// </summary>
        public const long MinGmsCoreVersionCode = 4452000;
    }
}
