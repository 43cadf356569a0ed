/*
 * Holds key strings for the general info file's fields, including start and end keys for server
 * addresses.
 */
namespace System_Level_Telemetry_Library
{
    public static class GeneralInfoFileFields
    {
        public static string ClientName = "ClientName";

        public static string ServerAddressesStart = "ServerAddressesStart";

        public static string ServerAddressesEnd = "ServerAddressesEnd";
    }
}
