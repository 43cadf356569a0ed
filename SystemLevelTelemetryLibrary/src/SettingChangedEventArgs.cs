/*
 * Carries a command string and the resulting setting string to handlers of a setting-change event;
 * both are fixed at construction.
 */
using System;

namespace System_Level_Telemetry_Library
{    
    public class SettingChangedEventArgs : EventArgs
    {        
        public String Cmd { get;  private set; }        
        public String CurrentSetting { get; private set; }      
        public SettingChangedEventArgs(String Command,String CurrentSetting)
        {
            this.Cmd = Command;
            this.CurrentSetting = CurrentSetting;
        }
    }
}
