/*
 * Defines event payloads: a failed setting with its command, attempted value and current value,
 * and a message tied to the SystemController that raised it, which two subclasses extend with a
 * start/finish flag for configuring and for local preset loading. Most constructors are internal,
 * so only this assembly creates them, but any caller can build a SystemMessageEventArgs.
 */
using System;

namespace System_Level_Telemetry_Library
{
    public class SettingFailedEventArgs : EventArgs
    {
        public String FailedCmd { get;  private set; }
        public String FailedSetting { get;  private set; }
        public String CurrentSetting { get; private set; }              
        internal SettingFailedEventArgs(String FailedCommand,String FailedSetting,String CurrentSetting)           
        {
            this.FailedCmd = FailedCommand;
            this.FailedSetting = FailedSetting;
            this.CurrentSetting = CurrentSetting;
        }
    }      

    public class SystemMessageEventArgs : EventArgs
    {
        public String Message { get; private set; }
        /// <summary>
        /// A public field, unlike the read-only Message, so handlers can reassign it.
        /// </summary>
        public SystemController SC;
        public SystemMessageEventArgs(SystemController sc,String msg)
        {
            SC = sc;
            Message = msg;
        }
    }

    public class ConfiguringEventArgs : SystemMessageEventArgs
    {
        public bool boolConfiguring;
        internal ConfiguringEventArgs(bool Configuring, SystemController sc, String msg) : base(sc, msg)
        {
            boolConfiguring = Configuring;
        }
    }

    public class LocalPresetLoadingEventArgs : SystemMessageEventArgs
    {
        public bool boolLoading;
        internal LocalPresetLoadingEventArgs(bool Loading, SystemController sc, String msg) : base(sc, msg)
        {
            boolLoading = Loading;
        }
    }

}
