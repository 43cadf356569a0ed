/*
 * Reads GeneralInfo.txt (FileNames.GeneralInfo), the file beside the program that names this
 * client and the remote systems it watches. A line "ClientName=<name>" gives the client name, and
 * every line between the lines ServerAddressesStart and ServerAddressesEnd is one system, written
 * "ID:IP:Port:EyePort:SpecPort" as SystemLevelTelemetry.CreateRemoteSystemController takes it.
 * Blank lines and surrounding spaces are ignored; the systems keep the file's order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System_Level_Telemetry_Library;

namespace SLTS
{
    public class GeneralInfoFile
    {
        public string ClientName = "";
        public List<string> ServerAddresses = new List<string>();

        /// <summary>
        /// GeneralInfo.txt in the program's folder.
        /// </summary>
        public static string DefaultPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileNames.GeneralInfo); }
        }

        public static GeneralInfoFile Read(string path)
        {
            GeneralInfoFile info = new GeneralInfoFile();
            bool inServerAddresses = false;
            foreach (string rawLine in File.ReadAllLines(path))
            {
                string line = rawLine.Trim();
                if (line.Length == 0)
                    continue;

                if (line == GeneralInfoFileFields.ServerAddressesStart)
                {
                    inServerAddresses = true;
                }
                else if (line == GeneralInfoFileFields.ServerAddressesEnd)
                {
                    inServerAddresses = false;
                }
                else if (inServerAddresses)
                {
                    info.ServerAddresses.Add(line);
                }
                else if (line.StartsWith(GeneralInfoFileFields.ClientName + "="))
                {
                    info.ClientName = line.Substring(GeneralInfoFileFields.ClientName.Length + 1).Trim();
                }
            }
            return info;
        }
    }
}
