using System;

namespace com.rennebex.kybernetes.control
{
    public class AppInfoContainer
    {
        private static String versionNo;
        
        public static String Title { get; set; }
        public static String Description { get; set; }
        public static String CopyRight { get; set; }
        public static String VersionNo
        {
            get
            {
                return AppInfoContainer.versionNo;
            }
            set
            {
                AppInfoContainer.versionNo = value;
                // Version is the version string with its dots removed. For example, "1.2.3" gives
                // 123. Any other non-digit character makes int.Parse throw.
                AppInfoContainer.Version = int.Parse(AppInfoContainer.VersionNo.Replace(".", String.Empty));
            }
        }

        public static int Version { get; private set; }

    }
}
