namespace System_Level_Telemetry_Library
{
    /// <summary>
    /// Connection state of a remote system and of each of its sockets.
    /// </summary>
    public enum SystemStatus
    {
        NOT_CONNECTED,
        CONNECTED
    }
}
