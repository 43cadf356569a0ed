/*
 * Builds per-user folder paths under local application data; each ends with a backslash, so file
 * names can be appended directly.
 */
using System;

namespace System_Level_Telemetry_Library
{
    public static class FileLocations
    {
        public static string MIMEZO_FolderPath = System.IO.Path.Combine
            (Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"MIMEZO\");

        public static string SystemLevelTelemetrySoftware_FolderPath = System.IO.Path.Combine
            (MIMEZO_FolderPath, @"System Level Telemetry Software\");

        /// <summary>
        /// Sits beside, not inside, the software folder.
        /// </summary>
        public static readonly string SystemLevelTelemetrySoftwarePresets_FolderPath = System.IO.Path.Combine
            (MIMEZO_FolderPath, @"Presets\");
    }
}
