/*
 * Keeps a process-wide list of system controllers, builds remote ones from colon-separated address
 * strings, and connects or shuts down all of them in list order.
 */
using System;
using System.Collections.Generic;

namespace System_Level_Telemetry_Library
{
    public static class SystemLevelTelemetry
    {
        public static String myClientName = "";

        public static List<SystemController> mySystemControllers = new List<SystemController> { };

        public static void CreateRemoteSystemControllers(List<String> ServerAddresses)
        {
            try
            {
                foreach(String ServerAddress in ServerAddresses)
                {
                    try
                    {
                        // At least five colon-separated fields are needed; with fewer, IP[4]
                        // throws, the inner catch swallows the exception, and that address is
                        // skipped with no controller added. Fields after the fifth are ignored.
                        string[] IP = ServerAddress.Split(':');

                        RemoteSystemController RSC = new RemoteSystemController(IP[0], IP[1], IP[2], IP[3], IP[4]);
                        mySystemControllers.Add(RSC);
                    }
                    catch
                    {

                    }
                }

            }
            catch
            {

            }
        }

       public static RemoteSystemController CreateRemoteSystemController(string ServerAddress)
        {
            try
            {                
                string[] IP = ServerAddress.Split(':');

                RemoteSystemController RSC = new RemoteSystemController(IP[0], IP[1], IP[2], IP[3], IP[4]);
                mySystemControllers.Add(RSC);

                return RSC;
            }
            catch
            {
                // Null is the only sign of failure, whether it comes from a short address string
                // or from the controller's constructor.
                return null;
            }
        }

        public static void ConnectToSystems()
        {
            foreach (SystemController SC in mySystemControllers)
            {
                // There is no try here, so one controller that throws stops the loop and leaves
                // later ones unconnected, unlike Shutdown.
                SC.ConnectToSystem();
            }
        }

        public static void Shutdown()
        {
            foreach (SystemController SC in mySystemControllers)
            {
                try
                {
                    SC.Shutdown();
                }
                catch
                {

                }
            }
        }

    }
}
