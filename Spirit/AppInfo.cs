/*
 * Reads the executing assembly's version in two forms, a dotted "major.minor.build" string and a
 * packed integer, and caches each in its own static field after the first read. It also holds a
 * request template with one placeholder for a channel name.
 */
using Spirit.My;

namespace Spirit
{
    public class AppInfo
    {
        public AppInfo()
        {
        }

        public static string VersionString
        {
            get
            {
                // Null marks "not yet computed"; two threads reading at once may both compute it,
                // but they write the same text.
                if (versionStr == null)
                {
                    System.Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                    versionStr = v.Major + "." + v.Minor + "." + v.Build;
                }

                return versionStr;
            }
        }

        public static int VersionInteger
        {
            get
            {
                // Zero marks "not yet computed", so a 0.0.0 version is recomputed on every read.
                if (versionInt == 0)
                {
                    System.Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                    // Version 1.2.3 gives 1*100 + 2*10 + 3 = 123.
                    versionInt = v.Major * 100 + v.Minor * 10 + v.Build;
                }

                return versionInt;
            }
        }

        /// <summary>
        /// The {0} placeholder takes a channel value through string.Format.
        /// </summary>
        public const string UrlTemplate_InstallInfo = "http://pub.updates.example/api/version/0?channel={0}";

        private static string versionStr;
        private static int versionInt;
    }
}
