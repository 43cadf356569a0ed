/*
 * Holds the general info file's name, without any folder.
 */
namespace System_Level_Telemetry_Library
{
    public static class FileNames
    {
        public static string GeneralInfo = "GeneralInfo.txt";
    }
}
