/*
 * Mirrors one combiner channel of the remote system, storing every setting and status as text and
 * sending GET and SET commands through the remote system controller. Each token in Commands,
 * except SLTSM, has a pair of string fields, "my" plus the token for the current value and "prev"
 * plus the token for the value it replaced. A token's `_Cmd()` method builds a GET and its
 * `_Cmd(string)` overload builds a SET, and property setters queue a SET only when the value
 * differs from the stored one. Replies come back through ProcessCommand into CheckForSupportedCmd,
 * which finds the fields by name, logs changes and raises setting events.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace System_Level_Telemetry_Library
{
    /// <summary>
    /// This class contains all parameters and metods associated with the Combiner Channel of an EMS system
    /// </summary>
    public class CombinerChannel : Channel
    {
        /// <summary>
        /// Type code passed to the base constructor for every combiner channel.
        /// </summary>
        public const string DefinedType = "C";

        #region private variables
        /// <summary>
        /// Receives every queued GET and SET, and owns the system log writer and its lock.
        /// </summary>
        private RemoteSystemController myRemoteSystemController;
        /// <summary>
        /// Set by ProcessSLTSM when the device reports "showAGCA"; nothing in this class sets it
        /// back to false.
        /// </summary>
        private bool myForceAGCA = false;
        /// <summary>
        /// Every "my" field starts as "Unknown" and is replaced only by a reply stored in
        /// CheckForSupportedCmd, which also copies the old value into the matching "prev" field.
        /// Both names are reached by reflection, so renaming either breaks storage with no compile
        /// error.
        /// </summary>
        private string prevCLCK = "Unknown", myCLCK = "Unknown"; //Blade Level Common Clock Input Sense, if enabled (ON), all Combiner Module Common Clock Input Sense are enabled (ON)
        private string prevCLCS = "Unknown", myCLCS = "Unknown";      //Blade Level Common Clock Input Source
        private string prevAGCA = "Unknown", myAGCA ="Unknown";    //Blade Level Automatic Gain Control A, if enabled (Yes), all Combiner Module Common AGCA are enabled (ON)
        private string prevAGCB = "Unknown", myAGCB = "Unknown";  //Blade Level Automatic Gain Control B, if enabled (Yes), all Combiner Module Common AGCB are enabled (ON)
        private string prevCH1IN = "Unknown", myCH1IN = "Unknown";  //Combiner Channel 1 Input Level
        private string prevCH2IN = "Unknown", myCH2IN = "Unknown";  //Combiner Channel 2 Input Level
        private string prevCH1OUT = "Unknown", myCH1OUT = "Unknown";  //Combiner Channel 1 Output Level
        private string prevCH2OUT = "Unknown", myCH2OUT = "Unknown";  //Combiner Channel 2 Output Level
        private string prevTP2 = "Unknown", myTP2 = "Unknown";       //Blade Level Test Point 2 source select, if LO, all Combiner Module Test Point are configured to LO
        private string prevTP4 = "Unknown", myTP4 = "Unknown";  //Blade Level Test Point 4, if LO, all Combiner Module Test Point are configured to LO 
        private string prevNAME = "Unknown", myNAME = "Unknown";            //User entered name for this Combiner Chan.
        private string prevCMBV = "Unknown", myCMBV = "Unknown";   //Combiner Version Index
        private string prevCVMD = "Unknown", myCVMD = "Unknown";   //Blade Level Common Conversion Mode Index, if Differential (DIFF), all Combiner Module Conversion are set to differential
        private string prevCMOD = "Unknown", myCMOD = "Unknown";          //Combiner Module Output Configuration Index
        private string prevCHZ1 = "Unknown", myCHZ1 = "Unknown";               //Combiner Module Channel 1 Input Attenuation Index
        private string prevCHZ2 = "Unknown", myCHZ2 = "Unknown";               //Combiner Module Channel 2 Input Attenuation Index
        private string prevRCHS = "Unknown", myRCHS = "Unknown";        //Reset the Channel Switches (only module, blade or all supported)
        private string prevSRAV = "Unknown", mySRAV = "Unknown";        //Search AGC Maintain Average Setpoint in dBm
        private string prevRAV1 = "Unknown", myRAV1 = "Unknown";        //Get the Channel 1 Maintain Average in dBm
        private string prevRAV2 = "Unknown", myRAV2 = "Unknown";        //Get the Channel 2 Maintain Average in dBm
        private string prevRDB1 = "Unknown", myRDB1 = "Unknown";        //Duty Cycle Reference Average Setpoint for channel 1 off in dBm
        private string prevRDB2 = "Unknown", myRDB2 = "Unknown";        //Duty Cycle Reference Average Setpoint for channel 2 off in dBm
        private string prevCAMF = "Unknown", myCAMF = "Unknown";        //Combiner Blade Level Common AGC Forward Settling Time
        private string prevCAMP = "Unknown", myCAMP = "Unknown";        //Combiner Blade Level Common AGC MSE Threshold Percentage
        private string prevAMIP = "Unknown", myAMIP = "Unknown";        //Combiner Blade Level Common AGC Input Power Reference Percentage
        private string prevGCZV = "Unknown", myGCZV = "Unknown";        //Ground Calibration to Zero (only module, blade or all supported)
        private string prevCHZC = "Unknown", myCHZC = "Unknown";        //Channel Zero Calibration to Factory Default
        private string prevSLPA = "Unknown", mySLPA = "Unknown";        //Channel Gain Calibration Associated Slope Coefficient A
        private string prevSLPB = "Unknown", mySLPB = "Unknown";        //Channel Gain Calibration Associated Slope Coefficient B 
        private string prevPOLA = "Unknown", myPOLA = "Unknown";        //Channel Gain Calibration Associated Power Offset Coefficient A
        private string prevPOLB = "Unknown", myPOLB = "Unknown";        //Channel Gain Calibration Associated Power Offset Coefficient B 
        private string prevIMPA = "Unknown", myIMPA = "Unknown";        //Channel Gain Calibration Associated Power Offset Coefficient A 
        private string prevIMPB = "Unknown", myIMPB = "Unknown";        //Channel Gain Calibration Associated Power Offset Coefficient B 
        private string prevABAL = "Unknown", myABAL = "Unknown";        //Module AGC Balance for Channel (only module type supported)
        private string prevIFLS = "Unknown", myIFLS = "Unknown";        //Limits of IF Bandwidth in MSB Resolution 
        private string prevIFBW = "Unknown", myIFBW = "Unknown";        //IF Bandwidth in MSB Resolution 
        private string prevCWSR = "Unknown", myCWSR = "Unknown";        //Combiner Control Word Bit Status Register for diagnostics
        #endregion

        /// <summary>
        /// Every token has a "my" and "prev" field pair except SLTSM, which CheckForSupportedCmd
        /// routes to ProcessSLTSM instead.
        /// </summary>
        public struct Commands
        {
            public const string CLCK = "CLCK";
            public const string CLCS = "CLCS";
            public const string AGCA = "AGCA";
            public const string AGCB = "AGCB";
            public const string CH1IN = "CH1IN";
            public const string CH2IN = "CH2IN";
            public const string CH1OUT = "CH1OUT";
            public const string CH2OUT = "CH2OUT";
            public const string TP2 = "TP2";
            public const string TP4 = "TP4";
            public const string NAME = "NAME";
            public const string CMBV = "CMBV";
            public const string SLTSM = "SLTSM";
            public const string CVMD = "CVMD";
            public const string CMOD = "CMOD";
            public const string CHZ1 = "CHZ1";
            public const string CHZ2 = "CHZ2";
            public const string CWSR = "CWSR";
            public const string RCHS = "RCHS";
            public const string SRAV = "SRAV";
            public const string RAV1 = "RAV1";
            public const string RAV2 = "RAV2";
            public const string RDB1 = "RDB1";
            public const string RDB2 = "RDB2";
            public const string CAMF = "CAMF";
            public const string CAMP = "CAMP";
            public const string AMIP = "AMIP";
            public const string GCZV = "GCZV";
            public const string CHZC = "CHZC";
            public const string SLPA = "SLPA";
            public const string SLPB = "SLPB";
            public const string POLA = "POLA";
            public const string POLB = "POLB";
            public const string IMPA = "IMPA";
            public const string IMPB = "IMPB";
            public const string ABAL = "ABAL";
            public const string IFLS = "IFLS";
            public const string IFBW = "IFBW";
        }


        #region private methods
        /// <summary>
        /// Internal, so only code in this library can create combiner channels. RSC is dereferenced
        /// without checks by every setter and by GetSettings.
        /// </summary>
        internal CombinerChannel(RemoteSystemController RSC, string Chan)
            : base(DefinedType, Chan, "")
        {
            myRemoteSystemController = RSC;
        }
        #endregion

        #region public methods
        /// <summary>
        /// Read under myLock, the same lock ProcessSLTSM holds when it sets the flag.
        /// </summary>
        public bool ForceAGCA
        {
            get { lock (myLock) { return myForceAGCA; } }
        }
        /// <summary>
        /// Read-only status value: the class sends no SET for CLCK and changes it only from a
        /// reply.
        /// </summary>
        public string CLCK
        {
            get { lock (myLock) { return myCLCK; } }
        }
        /// <summary>
        /// Builds a GET for CLCK; nothing is queued until the caller hands it to the controller.
        /// </summary>
        public RemoteCommand CLCK_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.CLCK, true));
        }
        public string CLCS
        {
            get { lock (myLock) { return myCLCS; } }
        }
        public RemoteCommand CLCS_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.CLCS, true));
        }
        public string AGCA
        {
            get { lock (myLock) { return myAGCA; } }
        }
        public RemoteCommand AGCA_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.AGCA, true));
        }
        public string AGCB
        {
            get { lock (myLock) { return myAGCB; } }
        }
        public RemoteCommand AGCB_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.AGCB, true));
        }
        public string CH1IN
        {
            get { lock (myLock) { return myCH1IN; } }
        }
        public RemoteCommand CH1IN_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.CH1IN, true));
        }
        public string CH2IN
        {
            get { lock (myLock) { return myCH2IN; } }
        }
        public RemoteCommand CH2IN_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.CH2IN, true));
        }
        public string CH1OUT
        {
            get { lock (myLock) { return myCH1OUT; } }
        }
        public RemoteCommand CH1OUT_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.CH1OUT, true));
        }
        public string CH2OUT
        {
            get { lock (myLock) { return myCH2OUT; } }
        }
        public RemoteCommand CH2OUT_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.CH2OUT, true));
        }
        public string TP2
        {
            get { lock (myLock) { return myTP2; } }
        }
        public RemoteCommand TP2_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.TP2, true));
        }
        public string TP4
        {
            get { lock (myLock) { return myTP4; } }
        }
        public RemoteCommand TP4_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.TP4, true));
        }

        /// <summary>
        /// Queues a SET only when the new text differs from the name last reported. myNAME itself
        /// is not touched, so reading NAME straight after the write still gives the old name until
        /// the device replies.
        /// </summary>
        public string NAME
        {
            get { return myNAME; }
            set
            {
                if (value != myNAME)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, NAME_Cmd(value)));
                }
            }
        }
        /// <summary>
        /// The overload without an argument is the GET used by GetSettings; the string overload
        /// below is the SET used by the setter.
        /// </summary>
        public RemoteCommand NAME_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.NAME, true));
        }
        public RemoteCommand NAME_Cmd(string strName)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.NAME, strName, true));
        }

        public string CMBV
        {
            get { return myCMBV; }
            set
            {
                if (value != myCMBV)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CMBV_Cmd(value)));
                }
            }
        }
        public RemoteCommand CMBV_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.CMBV, true));
        }
        public RemoteCommand CMBV_Cmd(string strName)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.CMBV, strName, true));
        }

        public string CMOD
        {
            get { return myCMOD; }
            set
            {
                if (value != myCMOD)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CMOD_Cmd(value)));
                }
            }
        }
        public RemoteCommand CMOD_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.CMOD, true));
        }
        public RemoteCommand CMOD_Cmd(string Index)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.CMOD, Index, true));
        }

        /// <summary>
        /// CWSR has no `_Cmd` helper, so both this setter and GetSettings build its RemoteCommand
        /// inline.
        /// </summary>
        public string CWSR
        {
            get { return myCWSR; }
            set
            {
                if (value != myCWSR)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, Commands.CWSR, value, true)));
                }
            }
        }


        public string CVMD
        {
            get { return myCVMD; }
            set
            {
                if (value != myCVMD)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CVMD_Cmd(value)));
                }
            }
        }
        public RemoteCommand CVMD_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.CVMD, true));
        }
        public RemoteCommand CVMD_Cmd(string Index)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.CVMD, Index, true));
        }
        public string CHZ1
        {
            get { return myCHZ1; }
            set
            {
                if (value != myCHZ1)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CHZ1_Cmd(value)));
                }
            }
        }
        public RemoteCommand CHZ1_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.CHZ1, true));
        }
        public RemoteCommand CHZ1_Cmd(string Index)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.CHZ1, Index, true));
        }
        public string CHZ2
        {
            get { return myCHZ2; }
            set
            {
                if (value != myCHZ2)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CHZ2_Cmd(value)));
                }
            }
        }
        public RemoteCommand CHZ2_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.CHZ2, true));
        }
        public RemoteCommand CHZ2_Cmd(string Index)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.CHZ2, Index, true));
        }
        /// <summary>
        /// Same SET-on-difference rule; CHZC is queried in GetSettings, so its stored value starts
        /// with the device's current answer.
        /// </summary>
        public string CHZC
        {
            get { return myCHZC; }
            set
            {
                if (value != myCHZC)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CHZC_Cmd(value)));
                }
            }
        }
        public RemoteCommand CHZC_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.CHZC, true));
        }
        public RemoteCommand CHZC_Cmd(string Index)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.CHZC, Index, true));
        }

        /// <summary>
        /// GCZV is neither queried by GetSettings nor written by GetMyCurrentParameters, so it
        /// reads "Unknown" until a reply for it is stored.
        /// </summary>
        public string GCZV
        {
            get { return myGCZV; }
            set
            {
                if (value != myGCZV)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, GCZV_Cmd(value)));
                }
            }
        }
        public RemoteCommand GCZV_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.GCZV, true));
        }
        public RemoteCommand GCZV_Cmd(string Index)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.GCZV, Index, true));
        }
        public string RCHS
        {
            get { return myRCHS; }
            set
            {
                if (value != myRCHS)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, RCHS_Cmd(value)));
                }
            }
        }
        public RemoteCommand RCHS_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.RCHS, true));
        }
        public RemoteCommand RCHS_Cmd(string Index)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.RCHS, Index, true));
        }

        /// <summary>
        /// SRAV is likewise not queried by GetSettings; its stored value changes only when a reply
        /// for SRAV arrives.
        /// </summary>
        public string SRAV
        {
            get { return mySRAV; }
            set
            {
                if (value != mySRAV)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, SRAV_Cmd(value)));
                }
            }
        }
        public RemoteCommand SRAV_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.SRAV, true));
        }
        public RemoteCommand SRAV_Cmd(string Index)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.SRAV, Index, true));
        }
        /// <summary>
        /// Read-only, like RAV2: the channel averages are queried in GetSettings but never set from
        /// here.
        /// </summary>
        public string RAV1
        {
            get { lock (myLock) { return myRAV1; } }
        }
        public RemoteCommand RAV1_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.RAV1, true));
        }
        public string RAV2
        {
            get { lock (myLock) { return myRAV2; } }
        }
        public RemoteCommand RAV2_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.RAV2, true));
        }
        public string RDB1
        {
            get { return myRDB1; }
            set
            {
                if (value != myRDB1)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, RDB1_Cmd(value)));
                }
            }
        }
        public RemoteCommand RDB1_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.RDB1, true));
        }
        public RemoteCommand RDB1_Cmd(string Index)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.RDB1, Index, true));
        }
        public string RDB2
        {
            get { return myRDB2; }
            set
            {
                if (value != myRDB2)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, RDB2_Cmd(value)));
                }
            }
        }
        public RemoteCommand RDB2_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.RDB2, true));
        }
        public RemoteCommand RDB2_Cmd(string Index)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.RDB2, Index, true));
        }
        public string CAMF
        {
            get { return myCAMF; }
            set
            {
                if (value != myCAMF)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CAMF_Cmd(value)));
                }
            }
		}
        public RemoteCommand CAMF_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.CAMF, true));
        }
        public RemoteCommand CAMF_Cmd(string Index)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.CAMF, Index, true));
        }

        public string CAMP
        {
            get { return myCAMP; }
            set
            {
                if (value != myCAMP)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CAMP_Cmd(value)));
                }
            }
		}
        public RemoteCommand CAMP_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.CAMP, true));
        }
        public RemoteCommand CAMP_Cmd(string Index)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.CAMP, Index, true));
        }

        public string AMIP
        {
            get { return myAMIP; }
            set
            {
                if (value != myAMIP)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, AMIP_Cmd(value)));
                }
            }
		}
        public RemoteCommand AMIP_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.AMIP, true));
        }
        public RemoteCommand AMIP_Cmd(string Index)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.AMIP, Index, true));
        }

        public string SLPA
        {
            get { return mySLPA; }
            set
            {
                if (value != mySLPA)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, SLPA_Cmd(value)));
                }
            }
        }
        public RemoteCommand SLPA_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.SLPA, true));
        }
        public RemoteCommand SLPA_Cmd(string Index)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.SLPA, Index, true));
        }
        public string SLPB
        {
            get { return mySLPB; }
            set
            {
                if (value != mySLPB)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, SLPB_Cmd(value)));
                }
            }
        }
        public RemoteCommand SLPB_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.SLPB, true));
        }
        public RemoteCommand SLPB_Cmd(string Index)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.SLPB, Index, true));
        }

        public string POLA
        {
            get { return myPOLA; }
            set
            {
                if (value != myPOLA)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, POLA_Cmd(value)));
                }
            }
        }
        public RemoteCommand POLA_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.POLA, true));
        }
        public RemoteCommand POLA_Cmd(string Index)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.POLA, Index, true));
        }
        public string POLB
        {
            get { return myPOLB; }
            set
            {
                if (value != myPOLB)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, POLB_Cmd(value)));
                }
            }
        }
        public RemoteCommand POLB_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.POLB, true));
        }
        public RemoteCommand POLB_Cmd(string Index)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.POLB, Index, true));
        }

        public string IMPA
        {
            get { return myIMPA; }
            set
            {
                if (value != myIMPA)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, IMPA_Cmd(value)));
                }
            }
        }
        public RemoteCommand IMPA_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.IMPA, true));
        }
        public RemoteCommand IMPA_Cmd(string Index)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.IMPA, Index, true));
        }
        public string IMPB
        {
            get { return myIMPB; }
            set
            {
                if (value != myIMPB)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, IMPB_Cmd(value)));
                }
            }
        }
        public RemoteCommand IMPB_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.IMPB, true));
        }
        public RemoteCommand IMPB_Cmd(string Index)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.IMPB, Index, true));
        }

        /// <summary>
        /// Read-only; the limits come only from the IFLS query in GetSettings.
        /// </summary>
        public string IFLS
        {
            get { return myIFLS; }
        }
        public RemoteCommand IFLS_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.IFLS, true));
        }

        public string IFBW
        {
            get { return myIFBW; }
            set
            {
                if (value != myIFBW)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, IFBW_Cmd(value)));
                }
            }
        }
        public RemoteCommand IFBW_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.IFBW, true));
        }
        public RemoteCommand IFBW_Cmd(string Index)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.IFBW, Index, true));
        }

        public string ABAL
        {
            get { return myABAL; }
            set
            {
                if (value != myABAL)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, ABAL_Cmd(value)));
                }
            }
        }
        public RemoteCommand ABAL_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.ABAL, true));
        }
        public RemoteCommand ABAL_Cmd(string Index)
        {
            return (new RemoteCommand(myType + myChanNumber, Commands.ABAL, Index, true));
        }

        public override void UpdateDynamicSettings()
        {
        }

        /// <summary>
        /// Queues GETs in this fixed order, NAME and SLTSM first. CLCK, CLCS, AGCA, AGCB, CH1IN,
        /// CH2IN, CH1OUT, CH2OUT, TP2, TP4, SRAV and GCZV are not queried here, so they keep their
        /// stored value until a reply for them arrives.
        /// </summary>
        public override void GetSettings()
        {
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, NAME_Cmd()));
            // SLTSM has no helper or field; its reply goes to ProcessSLTSM.
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, Commands.SLTSM, true)));

            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CMBV_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CVMD_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CMOD_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CHZ1_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CHZ2_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, Commands.CWSR, true)));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, RCHS_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, RAV1_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, RAV2_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, RDB1_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, RDB2_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CAMF_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CAMP_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, AMIP_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, SLPA_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, SLPB_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, POLA_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, POLB_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, IMPA_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, IMPB_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CHZC_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, ABAL_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, IFLS_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, IFBW_Cmd()));
        }

        /// <summary>
        /// Only acknowledged GETs and SETs that were received, acknowledged, NACKED or TIMEDOUT
        /// reach CheckForSupportedCmd. GETs that were received, refused, timed out or hit COMMERROR
        /// fall into switches with only a default case and do nothing.
        /// </summary>
        internal override void ProcessCommand(Command Cmd)
        {
            RemoteCommand ChanCmd = (RemoteCommand)Cmd;

            switch (ChanCmd.CmdType)
            {
                case RemoteCommand.CommandType.GET:
                    switch (ChanCmd.CmdStatus)
                    {
                        case RemoteCommand.CommandStatus.ACKED:
                            CheckForSupportedCmd(ChanCmd.Designator, ChanCmd.Cmd, ChanCmd.RcvdData, ChanCmd.CmdStatus, ChanCmd.CmdType);
                            break;
                        case RemoteCommand.CommandStatus.RECEIVED:
                            switch (ChanCmd.Cmd)
                            {
                                default:
                                    break;
                            }
                            break;
                        case RemoteCommand.CommandStatus.NACKED:
                        case RemoteCommand.CommandStatus.TIMEDOUT:
                            switch (ChanCmd.Cmd)
                            {
                                default:
                                    break;
                            }
                            break;
                        case RemoteCommand.CommandStatus.COMMERROR:
                            switch (ChanCmd.Cmd)
                            {
                                default:
                                    break;
                            }
                            break;
                    }
                    break;
                case RemoteCommand.CommandType.SET:
                    switch (ChanCmd.CmdStatus)
                    {
                        case RemoteCommand.CommandStatus.RECEIVED:
                        case RemoteCommand.CommandStatus.ACKED:
                            CheckForSupportedCmd(ChanCmd.Designator, ChanCmd.Cmd, ChanCmd.RcvdData, ChanCmd.CmdStatus, ChanCmd.CmdType);
                            break;
                        // Failed SETs are passed on so CheckForSupportedCmd can raise
                        // OnSettingFailed and restore the shown value.
                        case RemoteCommand.CommandStatus.NACKED:
                        case RemoteCommand.CommandStatus.TIMEDOUT:
                            CheckForSupportedCmd(ChanCmd.Designator, ChanCmd.Cmd, ChanCmd.RcvdData, ChanCmd.CmdStatus, ChanCmd.CmdType);
                            switch (ChanCmd.Cmd)
                            {
                                default:
                                    break;
                            }
                            break;
                        case RemoteCommand.CommandStatus.COMMERROR:
                            switch (ChanCmd.Cmd)
                            {
                                default:
                                    break;
                            }
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sorts the reply into a successful GET, a successful SET or a failed SET, and returns on
        /// any other type or status. SLTSM goes to ProcessSLTSM; every other token is stored,
        /// logged and announced through its field pair.
        /// </summary>
        internal void CheckForSupportedCmd(string Designator, string Cmd, string Data, RemoteCommand.CommandStatus Status, RemoteCommand.CommandType Type)
        {
            bool SettingChanged = true;
            bool TimeLoggingEnabled = false;
            bool bGetSuccess = false;
            bool bSetSuccess = false;
            bool bSetFailure = false;
            bool SeparateLogging = (Cmd == "GCZV") ? true : false;

            if (Type == RemoteCommand.CommandType.GET)
            {
                if (Status == RemoteCommand.CommandStatus.ACKED)
                    bGetSuccess = true;
                else
                    return;
            }
            else if (Type == RemoteCommand.CommandType.SET)
            {
                if (Status == RemoteCommand.CommandStatus.ACKED || Status == RemoteCommand.CommandStatus.RECEIVED)
                    bSetSuccess = true;
                else if (Status == RemoteCommand.CommandStatus.NACKED || Status == RemoteCommand.CommandStatus.TIMEDOUT)
                    bSetFailure = true;
                else
                    return;
            }
            else
                return;

            switch (Cmd)
            {
                // Only successful replies reach ProcessSLTSM; a failed SLTSM does nothing.
                case Commands.SLTSM:
                    if (bGetSuccess || bSetSuccess)
                        ProcessSLTSM(Data);
                    break;
                default:
                    // This code will access the member variables of this class.
                    // Alert: the member variables have names that are a concatenation of "my" and the Cmd -- e.g., for Cmd = "NAME", the variable is called "myNAME"
                    // Alert: the previous member variables have names that are a concatenation of "prev" and the Cmd -- e.g., for Cmd = "NAME", the variable is called "prevNAME"
                    Type classtype = typeof(CombinerChannel);
                    // Field names are built from the token, so for Cmd "CMOD" the fields are
                    // myCMOD and prevCMOD.
                    String MemberVariableName = "my" + Cmd;
                    String PrevMemberVariableName = "prev" + Cmd;
                    System.Reflection.FieldInfo fieldInfo = classtype.GetField(MemberVariableName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    // A token without a "my" field, or without a "prev" field, ends here with no
                    // log line and no event.
                    if (fieldInfo == null)
                        break;
                    object CurDataValue = fieldInfo.GetValue(this);
                    System.Reflection.FieldInfo prevfieldInfo = classtype.GetField(PrevMemberVariableName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    if (prevfieldInfo == null)
                        break;
                    object PrevDataValue = fieldInfo.GetValue(this);

                    // The failure event carries the Data passed in and the value still held. Data
                    // is then replaced by that held value, and SettingChanged stays true, so the
                    // log line and change event show the retained value, for example CMOD held at
                    // "2" after a refused "3".
                    if (bSetFailure)
                    {
                        OnSettingFailed(new SettingFailedEventArgs(Cmd, Data, (string)CurDataValue));
                        Data = (string)CurDataValue;
                    }
                    else if (bGetSuccess || bSetSuccess)
                    {
                        // make the comparison
                        if (((string)CurDataValue) != Data)
                        {
                            // The old value moves to "prev" before the new one is stored. With
                            // myCMOD "2" and a reply of "3", prevCMOD becomes "2" and myCMOD "3";
                            // a second reply of "3" changes nothing.
                            prevfieldInfo.SetValue(this, CurDataValue);
                            fieldInfo.SetValue(this, Data);
                        }
                        else
                        {
                            // An unchanged reply is neither logged nor raised, so repeated polls
                            // stay quiet.
                            SettingChanged = false;
                        }
                    }
                    else
                        break;
                    // These ten tokens are logged as STATUS lines and all others as CONTROL lines.
                    List<string> lStableMetrics = new List<string> { "CLCK", "CLCS", "AGCA", "AGCB", "CH1IN", "CH2IN", "CH1OUT", "CH2OUT", "TP2", "TP4" };
                    TimeLoggingEnabled = lStableMetrics.Contains(Cmd);
                    if (SettingChanged == true)
                    {
                        // Each line is "MM,dd,yyyy,HH,mm,ss,fff", then the kind, Designator,
                        // translated name and value. A failed write stops system logging through
                        // channel 0, which must be a UniversalChannel or the cast throws.
                        lock (myRemoteSystemController.twSYSLogLock)
                        {
                            if (myRemoteSystemController.twSYSLog != null)
                            {
                                try
                                {
                                    if (TimeLoggingEnabled)
                                    {
                                        // STATUS lines are written only while parmLogFilterStats
                                        // is false; CONTROL lines are written regardless of it.
                                        if (parmLogFilterStats == false)
                                            myRemoteSystemController.twSYSLog.WriteLine(TimeStamp.Now.ToString("MM,dd,yyyy,HH,mm,ss,fff") + "," + "STATUS" + "," + this.Designator + "," + ParmTranslate.Cmd(Cmd) + "," + Data);
                                    }
                                    else
                                        myRemoteSystemController.twSYSLog.WriteLine(TimeStamp.Now.ToString("MM,dd,yyyy,HH,mm,ss,fff") + "," + "CONTROL" + "," + this.Designator + "," + ParmTranslate.Cmd(Cmd) + "," + Data);
                                }
                                catch
                                {
                                    // stop logging
                                    ((UniversalChannel)myRemoteSystemController.myChannels[0]).StopSYSLogging();
                                }
                            }
                        }
                    }

                    // Raised after logging, with the token as the property name, which matches
                    // because each public property is named after its token.
                    if (SettingChanged == true)
                    {
                        OnSettingChanged(new SettingChangedEventArgs(Cmd, Data));
                        NotifyPropertyChanged(Cmd);
                    }
                    break;
            }
        }

        /// <summary>
        /// Empty or null data is ignored. "showAGCA" latches ForceAGCA under myLock, and any other
        /// non-empty text is only passed on; every non-empty value raises a SettingChanged for
        /// "SLTSM" but writes no log line and no property change.
        /// </summary>
        void ProcessSLTSM(string data)
        {	// non-volatiles
            if (string.IsNullOrEmpty(data))
                return;
            if (data == "showAGCA")
            {
                lock (myLock)
                {
                    myForceAGCA = true;
                }
            }
            OnSettingChanged(new SettingChangedEventArgs("SLTSM", data));

        }
        /// <summary>
        /// Writes one CSV line per listed setting, read through the public properties, so locked
        /// values are taken under myLock. CH1IN, CH2IN, CH1OUT, CH2OUT, TP2, TP4, CMBV, GCZV, SRAV,
        /// ABAL and IFLS are not included.
        /// </summary>
        public override string GetMyCurrentParameters(string strDateTime)
        {
            string strParms = "";
            // Each line is date string, CURRENT, Designator, translated name and value, ending in
            // CR LF; an entry never reported prints "Unknown".
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("NAME"), NAME });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("CLCK"), CLCK });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("CLCS"), CLCS });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("AGCA"), AGCA });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("AGCB"), AGCB });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("CVMD"), CVMD });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("CMOD"), CMOD });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("CHZ1"), CHZ1 });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("CHZ2"), CHZ2 });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("CWSR"), CWSR });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("RCHS"), RCHS });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("RAV1"), RAV1 });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("RAV2"), RAV2 });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("RDB1"), RDB1 });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("RDB2"), RDB2 });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("CAMF"), CAMF });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("CAMP"), CAMP });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("AMIP"), AMIP });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("CHZC"), CHZC });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("SLPA"), SLPA });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("SLPB"), SLPB });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("POLA"), POLA });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("POLB"), POLB });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("IMPA"), IMPA });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("IMPB"), IMPB });
            strParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", new Object[] { strDateTime, Designator, ParmTranslate.Cmd("IFBW"), IFBW });

            return strParms;
        }
        #endregion
    }
}
