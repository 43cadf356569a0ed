/*
 * Mirrors one demodulator channel of a remote system on the client side and turns property writes
 * into commands queued on a RemoteSystemController. A write never changes the stored text
 * directly. Replies come back through ProcessCommand, which filters on command type and status and
 * hands them to CheckForSupportedCmd. That method stores the reply text under myLock, logs it to
 * the controller's system log and raises SettingChanged and PropertyChanged. GetSettings queries
 * each setting once, and GetMyCurrentParameters reads the same fields back as CSV lines; register
 * reads raise RegRead and EYEP payloads replace a byte buffer instead.
 */
using System;
using System.Linq;
using System.Reflection;

namespace System_Level_Telemetry_Library
{
    //**********************************************************************
    //** Demodulator channel D1-D12. Each value is kept as the text the remote system sent,
    //** "Unknown" until it is known, in a "my" field with a "prev" field holding the value before
    //** (e.g. DMOD is stored in myDMOD and prevDMOD). The fields are looked up by name when
    //** received data is processed (see CheckForSupportedCmd()). A property set sends its SET
    //** command; the value changes only when the remote system confirms it.
    //***********************************************************************
    public class DemodChannel : Channel
    {
        /// <summary>
        /// Each token is both the text sent on the wire and the suffix of its backing fields, so
        /// renaming a constant without renaming its myX and prevX fields makes CheckForSupportedCmd
        /// drop that reply with no event.
        /// </summary>
        public struct Commands
        {
            public const string DMOD = "DMOD";
            public const string DSRC = "DSRC";
            public const string VCFG = "VCFG";
            public const string BSDR = "BSDR";
            public const string ALBW = "ALBW";
            public const string ASRG = "ASRG";
            public const string ASRT = "ASRT";
            public const string TMID = "TMID";
            public const string VGN1 = "VGN1";
            public const string VGN2 = "VGN2";
            public const string RATEA = "RATEA";
            public const string RATEB = "RATEB";
            public const string VFBW = "VFBW";
            public const string VFIR = "VFIR";
            public const string VFIR2 = "VFIR2";
            public const string AVF1 = "AVF1";
            public const string AVF2 = "AVF2";
            public const string VIDP = "VIDP";
            public const string DSDM = "DSDM";
            public const string ADEQ = "ADEQ";
            public const string DDQM = "DDQM";
            public const string VDE1 = "VDE1";
            public const string LDPCB = "LDPCB";
            public const string LDPCR = "LDPCR";
            public const string LDPCD = "LDPCD";
            public const string CSFQ = "CSFQ";
            public const string CSDR = "CSDR";
            public const string BSDP = "BSDP";
            public const string BSCP = "BSCP";
            public const string BSIC = "BSIC";
            public const string VCP1 = "VCP1";
            public const string DAFC = "DAFC";
            public const string CPT7 = "CPT7";
            public const string SCBE = "SCBE";
            public const string BTEN = "BTEN";
            public const string BTTL = "BTTL";
            public const string BTMO = "BTMO";
            public const string BMUX = "BMUX";
            public const string PNBR = "PNBR";
            public const string FSPT = "FSPT";
            public const string FSLN = "FSLN";
            public const string FBPW = "FBPW";
            public const string WPFM = "WPFM";
            public const string THRS = "THRS";
            public const string REST = "REST";
            public const string PSER = "PSER";
            public const string PNEN = "PNEN";
            public const string PNMO = "PNMO";
            public const string AFMS = "AFMS";
            public const string DVBW = "DVBW";
            public const string CPT0 = "CPT0";
            public const string CPT1 = "CPT1";
            public const string CPT2 = "CPT2";
            public const string CPT3 = "CPT3";
            public const string CPT4 = "CPT4";
            public const string CPT5 = "CPT5";
            public const string CPT6 = "CPT6";
            public const string VITE = "VITE";
            public const string SDDE = "SDDE";
            public const string VITM = "VITM";
            public const string HAVL = "HAVL";
            public const string BSCL = "BSCL";
            public const string BSIL = "BSIL";
            public const string IQSW = "IQSW";
            public const string VLPF = "VLPF";
            public const string DFAQ = "DFAQ";
            public const string DFIR = "DFIR";
            public const string DDCF = "DDCF";
            public const string VFFL = "VFFL";
            public const string VFFL2 = "VFFL2";
            public const string VFLS = "VFLS";
            public const string LBWB = "LBWB";
            public const string LBWC = "LBWC";
            public const string SWRG = "SWRG";
            public const string SWRT = "SWRT";
            public const string TRKD = "TRKD";
            public const string DMLS = "DMLS";
            public const string DFSZ = "DFSZ";
            public const string DFWD = "DFWD";
            public const string MEAN = "MEAN";
            public const string BEPO = "BEPO";
            public const string FGA1 = "FGA1";
            public const string FGA2 = "FGA2";
            public const string MPUV = "MPUV";
            public const string AFIR = "AFIR";
            public const string AVF3 = "AVF3";
            public const string VAFL = "VAFL";
            public const string VAF2 = "VAF2";
            public const string CDS1 = "CDS1";
            public const string CDS2 = "CDS2";
            public const string HASPALZ = "HASPALZ";
            public const string CVDZ = "CVDZ";
            public const string CPAL_A = "CPAL_A";
            public const string CPAL_B = "CPAL_B";
            public const string CSLC = "CSLC";
            public const string CSLB = "CSLB";
            public const string SRT0 = "SRT0";
            public const string B0LB = "B0LB";
            public const string FCS0 = "FCS0";
            public const string MFS0 = "MFS0";
            public const string DC0E = "DC0E";
            public const string AG0E = "AG0E";
            public const string CF0E = "CF0E";
            public const string MF0E = "MF0E";
            public const string SEI0 = "SEI0";
            public const string HI0Z = "HI0Z";
            public const string RSEN = "RSEN";
            public const string RSKC = "RSKC";
            public const string RSSW = "RSSW";
            public const string DLCK = "DLCK";
            public const string BLCK = "BLCK";
            public const string FLCK = "FLCK";
            public const string FOFF = "FOFF";
            public const string PDEV = "PDEV";
            public const string VLV1 = "VLV1";
            public const string FTMP = "FTMP";
            public const string FTWS = "FTWS";
            public const string FSLK = "FSLK";
            public const string BS0L = "BS0L";
            public const string MSE0 = "MSE0";
            public const string BTER = "BTER";
            public const string BTCB = "BTCB";
            public const string BTCE = "BTCE";
            public const string BERG = "BERG";
            public const string BERC = "BERC";
            public const string BETI = "BETI";
            public const string BTLK = "BTLK";
            public const string BTLS = "BTLS";
            public const string SCM0 = "SCM0";
            public const string SCM1 = "SCM1";
            public const string SCPS = "SCPS";
            public const string RDRG = "RDRG";
            public const string CDRG = "CDRG";
            public const string EYEP = "EYEP";
        }

        /// <summary>
        /// Passes type "D", the channel text and an empty third argument to the base class. Every
        /// send in this class goes through the controller kept here, so a null controller throws on
        /// the first send.
        /// </summary>
        public DemodChannel(RemoteSystemController RSC, string Chan)
            : base(DefinedType, Chan, "")
        {
            // Also the owner of the system log writer and its lock, which CheckForSupportedCmd
            // uses on every change.
            myRemoteSystemController = RSC;
        }

        // "D" is the channel type used for DemodChannel, derived from Channel
        public const string DefinedType = "D";

        /// <summary>
        /// The only route for outgoing commands from this class; ProcessCommand receives their
        /// replies.
        /// </summary>
        private RemoteSystemController myRemoteSystemController;

        // Queried at connection: every value the channel holds except the status the device pushes.
        private static readonly string[] SettingsCmds =
        {
            Commands.DMOD, Commands.DSRC, Commands.VCFG, Commands.BSDR, Commands.ALBW, Commands.ASRG, Commands.ASRT,
            Commands.TMID, Commands.VGN1, Commands.VGN2, Commands.RATEA, Commands.RATEB, Commands.VFBW, Commands.VFIR,
            Commands.VFIR2, Commands.AVF1, Commands.AVF2, Commands.VIDP, Commands.DSDM, Commands.ADEQ, Commands.DDQM,
            Commands.VDE1, Commands.LDPCB, Commands.LDPCR, Commands.LDPCD, Commands.CSFQ, Commands.CSDR, Commands.BSDP,
            Commands.BSCP, Commands.BSIC, Commands.VCP1, Commands.DAFC, Commands.CPT7, Commands.SCBE, Commands.BTEN,
            Commands.BTTL, Commands.BTMO, Commands.BMUX, Commands.PNBR, Commands.FSPT, Commands.FSLN, Commands.FBPW,
            Commands.WPFM, Commands.THRS, Commands.PNEN, Commands.PNMO, Commands.AFMS, Commands.DVBW, Commands.CPT0,
            Commands.CPT1, Commands.CPT2, Commands.CPT3, Commands.CPT4, Commands.CPT5, Commands.CPT6, Commands.VITE,
            Commands.SDDE, Commands.VITM, Commands.HAVL, Commands.BSCL, Commands.BSIL, Commands.IQSW, Commands.VLPF,
            Commands.DFAQ, Commands.DFIR, Commands.DDCF, Commands.VFFL, Commands.VFFL2, Commands.VFLS, Commands.LBWB,
            Commands.LBWC, Commands.SWRG, Commands.SWRT, Commands.TRKD, Commands.DMLS, Commands.DFSZ, Commands.DFWD,
            Commands.MEAN, Commands.BEPO, Commands.FGA1, Commands.FGA2, Commands.MPUV, Commands.AFIR, Commands.AVF3,
            Commands.VAFL, Commands.VAF2, Commands.CDS1, Commands.CDS2, Commands.HASPALZ, Commands.CVDZ,
            Commands.CPAL_A, Commands.CPAL_B, Commands.CSLC, Commands.CSLB, Commands.SRT0, Commands.B0LB,
            Commands.FCS0, Commands.MFS0, Commands.DC0E, Commands.AG0E, Commands.CF0E, Commands.MF0E, Commands.SEI0,
            Commands.HI0Z, Commands.RSEN, Commands.RSKC, Commands.RSSW
        };

        /// <summary>
        /// Status tokens are not queried by GetSettings. They are tagged STATUS instead of CONTROL
        /// in the system log and are listed after the settings in GetMyCurrentParameters.
        /// </summary>
        private static readonly string[] StatusCmds =
        {
            Commands.DLCK, Commands.BLCK, Commands.FLCK, Commands.FOFF, Commands.PDEV, Commands.VLV1, Commands.FTMP,
            Commands.FTWS, Commands.FSLK, Commands.BS0L, Commands.MSE0, Commands.BTER, Commands.BTCB, Commands.BTCE,
            Commands.BERG, Commands.BERC, Commands.BETI, Commands.BTLK, Commands.BTLS, Commands.SCM0, Commands.SCM1,
            Commands.SCPS
        };


        #region Settings
        /// <summary>
        /// Pattern for each writable setting: the getter returns the last confirmed text without
        /// taking myLock, and the setter passes that text to setCmd so the send is skipped when
        /// nothing would change. prevX is written only by CheckForSupportedCmd.
        /// </summary>
        private string prevDMOD = "Unknown", myDMOD = "Unknown";
        /// <summary>
        /// Writing the text DMOD already holds sends nothing. Any other text queues a SET, and DMOD
        /// keeps reading the old value until an ACKED or RECEIVED reply is processed.
        /// </summary>
        public string DMOD { get { return myDMOD; } set { setCmd(Commands.DMOD, value, myDMOD); } }
        private string prevDSRC = "Unknown", myDSRC = "Unknown";
        public string DSRC { get { return myDSRC; } set { setCmd(Commands.DSRC, value, myDSRC); } }
        private string prevVCFG = "Unknown", myVCFG = "Unknown";
        public string VCFG { get { return myVCFG; } set { setCmd(Commands.VCFG, value, myVCFG); } }
        private string prevBSDR = "Unknown", myBSDR = "Unknown";
        public string BSDR { get { return myBSDR; } set { setCmd(Commands.BSDR, value, myBSDR); } }
        private string prevALBW = "Unknown", myALBW = "Unknown";
        public string ALBW { get { return myALBW; } set { setCmd(Commands.ALBW, value, myALBW); } }
        private string prevASRG = "Unknown", myASRG = "Unknown";
        public string ASRG { get { return myASRG; } set { setCmd(Commands.ASRG, value, myASRG); } }
        private string prevASRT = "Unknown", myASRT = "Unknown";
        public string ASRT { get { return myASRT; } set { setCmd(Commands.ASRT, value, myASRT); } }
        private string prevTMID = "Unknown", myTMID = "Unknown";
        public string TMID { get { return myTMID; } set { setCmd(Commands.TMID, value, myTMID); } }
        private string prevVGN1 = "Unknown", myVGN1 = "Unknown";
        public string VGN1 { get { return myVGN1; } set { setCmd(Commands.VGN1, value, myVGN1); } }
        private string prevVGN2 = "Unknown", myVGN2 = "Unknown";
        public string VGN2 { get { return myVGN2; } set { setCmd(Commands.VGN2, value, myVGN2); } }
        private string prevRATEA = "Unknown", myRATEA = "Unknown";
        public string RATEA { get { return myRATEA; } set { setCmd(Commands.RATEA, value, myRATEA); } }
        private string prevRATEB = "Unknown", myRATEB = "Unknown";
        public string RATEB { get { return myRATEB; } set { setCmd(Commands.RATEB, value, myRATEB); } }
        private string prevVFBW = "Unknown", myVFBW = "Unknown";
        public string VFBW { get { return myVFBW; } set { setCmd(Commands.VFBW, value, myVFBW); } }
        private string prevVFIR = "Unknown", myVFIR = "Unknown";
        public string VFIR { get { return myVFIR; } set { setCmd(Commands.VFIR, value, myVFIR); } }
        private string prevVFIR2 = "Unknown", myVFIR2 = "Unknown";
        public string VFIR2 { get { return myVFIR2; } set { setCmd(Commands.VFIR2, value, myVFIR2); } }
        private string prevAVF1 = "Unknown", myAVF1 = "Unknown";
        public string AVF1 { get { return myAVF1; } set { setCmd(Commands.AVF1, value, myAVF1); } }
        private string prevAVF2 = "Unknown", myAVF2 = "Unknown";
        public string AVF2 { get { return myAVF2; } set { setCmd(Commands.AVF2, value, myAVF2); } }
        private string prevVIDP = "Unknown", myVIDP = "Unknown";
        public string VIDP { get { return myVIDP; } set { setCmd(Commands.VIDP, value, myVIDP); } }
        private string prevDSDM = "Unknown", myDSDM = "Unknown";
        public string DSDM { get { return myDSDM; } set { setCmd(Commands.DSDM, value, myDSDM); } }
        private string prevADEQ = "Unknown", myADEQ = "Unknown";
        public string ADEQ { get { return myADEQ; } set { setCmd(Commands.ADEQ, value, myADEQ); } }
        private string prevDDQM = "Unknown", myDDQM = "Unknown";
        public string DDQM { get { return myDDQM; } set { setCmd(Commands.DDQM, value, myDDQM); } }
        private string prevVDE1 = "Unknown", myVDE1 = "Unknown";
        public string VDE1 { get { return myVDE1; } set { setCmd(Commands.VDE1, value, myVDE1); } }
        private string prevLDPCB = "Unknown", myLDPCB = "Unknown";
        public string LDPCB { get { return myLDPCB; } set { setCmd(Commands.LDPCB, value, myLDPCB); } }
        private string prevLDPCR = "Unknown", myLDPCR = "Unknown";
        public string LDPCR { get { return myLDPCR; } set { setCmd(Commands.LDPCR, value, myLDPCR); } }
        private string prevLDPCD = "Unknown", myLDPCD = "Unknown";
        public string LDPCD { get { return myLDPCD; } set { setCmd(Commands.LDPCD, value, myLDPCD); } }
        private string prevCSFQ = "Unknown", myCSFQ = "Unknown";
        public string CSFQ { get { return myCSFQ; } set { setCmd(Commands.CSFQ, value, myCSFQ); } }
        private string prevCSDR = "Unknown", myCSDR = "Unknown";
        public string CSDR { get { return myCSDR; } set { setCmd(Commands.CSDR, value, myCSDR); } }
        private string prevBSDP = "Unknown", myBSDP = "Unknown";
        public string BSDP { get { return myBSDP; } set { setCmd(Commands.BSDP, value, myBSDP); } }
        private string prevBSCP = "Unknown", myBSCP = "Unknown";
        public string BSCP { get { return myBSCP; } set { setCmd(Commands.BSCP, value, myBSCP); } }
        private string prevBSIC = "Unknown", myBSIC = "Unknown";
        public string BSIC { get { return myBSIC; } set { setCmd(Commands.BSIC, value, myBSIC); } }
        private string prevVCP1 = "Unknown", myVCP1 = "Unknown";
        public string VCP1 { get { return myVCP1; } set { setCmd(Commands.VCP1, value, myVCP1); } }
        private string prevDAFC = "Unknown", myDAFC = "Unknown";
        public string DAFC { get { return myDAFC; } set { setCmd(Commands.DAFC, value, myDAFC); } }
        private string prevCPT7 = "Unknown", myCPT7 = "Unknown";
        public string CPT7 { get { return myCPT7; } set { setCmd(Commands.CPT7, value, myCPT7); } }
        private string prevSCBE = "Unknown", mySCBE = "Unknown";
        public string SCBE { get { return mySCBE; } set { setCmd(Commands.SCBE, value, mySCBE); } }
        private string prevBTEN = "Unknown", myBTEN = "Unknown";
        public string BTEN { get { return myBTEN; } set { setCmd(Commands.BTEN, value, myBTEN); } }
        private string prevBTTL = "Unknown", myBTTL = "Unknown";
        public string BTTL { get { return myBTTL; } set { setCmd(Commands.BTTL, value, myBTTL); } }
        private string prevBTMO = "Unknown", myBTMO = "Unknown";
        public string BTMO { get { return myBTMO; } set { setCmd(Commands.BTMO, value, myBTMO); } }
        private string prevBMUX = "Unknown", myBMUX = "Unknown";
        public string BMUX { get { return myBMUX; } set { setCmd(Commands.BMUX, value, myBMUX); } }
        private string prevPNBR = "Unknown", myPNBR = "Unknown";
        public string PNBR { get { return myPNBR; } set { setCmd(Commands.PNBR, value, myPNBR); } }
        private string prevFSPT = "Unknown", myFSPT = "Unknown";
        public string FSPT { get { return myFSPT; } set { setCmd(Commands.FSPT, value, myFSPT); } }
        private string prevFSLN = "Unknown", myFSLN = "Unknown";
        public string FSLN { get { return myFSLN; } set { setCmd(Commands.FSLN, value, myFSLN); } }
        private string prevFBPW = "Unknown", myFBPW = "Unknown";
        public string FBPW { get { return myFBPW; } set { setCmd(Commands.FBPW, value, myFBPW); } }
        private string prevWPFM = "Unknown", myWPFM = "Unknown";
        public string WPFM { get { return myWPFM; } set { setCmd(Commands.WPFM, value, myWPFM); } }
        private string prevTHRS = "Unknown", myTHRS = "Unknown";
        public string THRS { get { return myTHRS; } set { setCmd(Commands.THRS, value, myTHRS); } }
        #endregion

        #region Read-only settings and information
        /// <summary>
        /// Properties here have no setter, so their values change only from replies. DFIR, LBWB,
        /// LBWC and AFIR further down are exceptions that do send a SET.
        /// </summary>
        private string prevAFMS = "Unknown", myAFMS = "Unknown";
        public string AFMS { get { return myAFMS; } }
        private string prevDVBW = "Unknown", myDVBW = "Unknown";
        public string DVBW { get { return myDVBW; } }
        private string prevCPT0 = "Unknown", myCPT0 = "Unknown";
        public string CPT0 { get { return myCPT0; } }
        private string prevCPT1 = "Unknown", myCPT1 = "Unknown";
        public string CPT1 { get { return myCPT1; } }
        private string prevCPT2 = "Unknown", myCPT2 = "Unknown";
        public string CPT2 { get { return myCPT2; } }
        private string prevCPT3 = "Unknown", myCPT3 = "Unknown";
        public string CPT3 { get { return myCPT3; } }
        private string prevCPT4 = "Unknown", myCPT4 = "Unknown";
        public string CPT4 { get { return myCPT4; } }
        private string prevCPT5 = "Unknown", myCPT5 = "Unknown";
        public string CPT5 { get { return myCPT5; } }
        private string prevCPT6 = "Unknown", myCPT6 = "Unknown";
        public string CPT6 { get { return myCPT6; } }
        private string prevVITE = "Unknown", myVITE = "Unknown";
        public string VITE { get { return myVITE; } }
        private string prevSDDE = "Unknown", mySDDE = "Unknown";
        public string SDDE { get { return mySDDE; } }
        private string prevVITM = "Unknown", myVITM = "Unknown";
        public string VITM { get { return myVITM; } }
        private string prevHAVL = "Unknown", myHAVL = "Unknown";
        public string HAVL { get { return myHAVL; } }
        private string prevBSCL = "Unknown", myBSCL = "Unknown";
        public string BSCL { get { return myBSCL; } }
        private string prevBSIL = "Unknown", myBSIL = "Unknown";
        public string BSIL { get { return myBSIL; } }
        private string prevIQSW = "Unknown", myIQSW = "Unknown";
        public string IQSW { get { return myIQSW; } }
        private string prevVLPF = "Unknown", myVLPF = "Unknown";
        public string VLPF { get { return myVLPF; } }
        private string prevDFAQ = "Unknown", myDFAQ = "Unknown";
        public string DFAQ { get { return myDFAQ; } }
        private string prevDFIR = "Unknown", myDFIR = "Unknown";
        /// <summary>
        /// Writable although it sits in this region; it follows the same compare-then-send rule as
        /// the settings above.
        /// </summary>
        public string DFIR { get { return myDFIR; } set { setCmd(Commands.DFIR, value, myDFIR); } }
        private string prevDDCF = "Unknown", myDDCF = "Unknown";
        public string DDCF { get { return myDDCF; } }
        private string prevVFFL = "Unknown", myVFFL = "Unknown";
        public string VFFL { get { return myVFFL; } }
        private string prevVFFL2 = "Unknown", myVFFL2 = "Unknown";
        public string VFFL2 { get { return myVFFL2; } }
        private string prevVFLS = "Unknown", myVFLS = "Unknown";
        public string VFLS { get { return myVFLS; } }
        private string prevLBWB = "Unknown", myLBWB = "Unknown";
        public string LBWB { get { return myLBWB; } set { setCmd(Commands.LBWB, value, myLBWB); } }
        private string prevLBWC = "Unknown", myLBWC = "Unknown";
        public string LBWC { get { return myLBWC; } set { setCmd(Commands.LBWC, value, myLBWC); } }
        private string prevSWRG = "Unknown", mySWRG = "Unknown";
        public string SWRG { get { return mySWRG; } }
        private string prevSWRT = "Unknown", mySWRT = "Unknown";
        public string SWRT { get { return mySWRT; } }
        private string prevTRKD = "Unknown", myTRKD = "Unknown";
        public string TRKD { get { return myTRKD; } }
        private string prevDMLS = "Unknown", myDMLS = "Unknown";
        public string DMLS { get { return myDMLS; } }
        private string prevDFSZ = "Unknown", myDFSZ = "Unknown";
        public string DFSZ { get { return myDFSZ; } }
        private string prevDFWD = "Unknown", myDFWD = "Unknown";
        public string DFWD { get { return myDFWD; } }
        private string prevMEAN = "Unknown", myMEAN = "Unknown";
        public string MEAN { get { return myMEAN; } }
        private string prevBEPO = "Unknown", myBEPO = "Unknown";
        public string BEPO { get { return myBEPO; } }
        private string prevFGA1 = "Unknown", myFGA1 = "Unknown";
        public string FGA1 { get { return myFGA1; } }
        private string prevFGA2 = "Unknown", myFGA2 = "Unknown";
        public string FGA2 { get { return myFGA2; } }
        private string prevMPUV = "Unknown", myMPUV = "Unknown";
        public string MPUV { get { return myMPUV; } }
        private string prevAFIR = "Unknown", myAFIR = "Unknown";
        public string AFIR { get { return myAFIR; } set { setCmd(Commands.AFIR, value, myAFIR); } }
        private string prevAVF3 = "Unknown", myAVF3 = "Unknown";
        public string AVF3 { get { return myAVF3; } }
        private string prevVAFL = "Unknown", myVAFL = "Unknown";
        public string VAFL { get { return myVAFL; } }
        private string prevVAF2 = "Unknown", myVAF2 = "Unknown";
        public string VAF2 { get { return myVAF2; } }
        private string prevCDS1 = "Unknown", myCDS1 = "Unknown";
        public string CDS1 { get { return myCDS1; } }
        private string prevCDS2 = "Unknown", myCDS2 = "Unknown";
        public string CDS2 { get { return myCDS2; } }
        private string prevHASPALZ = "Unknown", myHASPALZ = "Unknown";
        public string HASPALZ { get { return myHASPALZ; } }
        private string prevCVDZ = "Unknown", myCVDZ = "Unknown";
        public string CVDZ { get { return myCVDZ; } }
        private string prevCPAL_A = "Unknown", myCPAL_A = "Unknown";
        public string CPAL_A { get { return myCPAL_A; } }
        private string prevCPAL_B = "Unknown", myCPAL_B = "Unknown";
        public string CPAL_B { get { return myCPAL_B; } }
        private string prevCSLC = "Unknown", myCSLC = "Unknown";
        public string CSLC { get { return myCSLC; } }
        private string prevCSLB = "Unknown", myCSLB = "Unknown";
        public string CSLB { get { return myCSLB; } }
        private string prevSRT0 = "Unknown", mySRT0 = "Unknown";
        public string SRT0 { get { return mySRT0; } }
        private string prevB0LB = "Unknown", myB0LB = "Unknown";
        public string B0LB { get { return myB0LB; } }
        private string prevFCS0 = "Unknown", myFCS0 = "Unknown";
        public string FCS0 { get { return myFCS0; } }
        private string prevMFS0 = "Unknown", myMFS0 = "Unknown";
        public string MFS0 { get { return myMFS0; } }
        private string prevDC0E = "Unknown", myDC0E = "Unknown";
        public string DC0E { get { return myDC0E; } }
        private string prevAG0E = "Unknown", myAG0E = "Unknown";
        public string AG0E { get { return myAG0E; } }
        private string prevCF0E = "Unknown", myCF0E = "Unknown";
        public string CF0E { get { return myCF0E; } }
        private string prevMF0E = "Unknown", myMF0E = "Unknown";
        public string MF0E { get { return myMF0E; } }
        private string prevSEI0 = "Unknown", mySEI0 = "Unknown";
        public string SEI0 { get { return mySEI0; } }
        private string prevHI0Z = "Unknown", myHI0Z = "Unknown";
        public string HI0Z { get { return myHI0Z; } }
        private string prevRSEN = "Unknown", myRSEN = "Unknown";
        public string RSEN { get { return myRSEN; } }
        private string prevRSKC = "Unknown", myRSKC = "Unknown";
        public string RSKC { get { return myRSKC; } }
        private string prevRSSW = "Unknown", myRSSW = "Unknown";
        public string RSSW { get { return myRSSW; } }
        #endregion

        #region Dynamic Parms
        /// <summary>
        /// Dynamic getters take myLock, the lock CheckForSupportedCmd holds while it stores prevX
        /// and myX.
        /// </summary>
        private string prevDLCK = "Unknown", myDLCK = "Unknown";
        public string DLCK { get { lock (myLock) { return myDLCK; } } }
        private string prevBLCK = "Unknown", myBLCK = "Unknown";
        public string BLCK { get { lock (myLock) { return myBLCK; } } }
        private string prevFLCK = "Unknown", myFLCK = "Unknown";
        public string FLCK { get { lock (myLock) { return myFLCK; } } }
        private string prevFOFF = "Unknown", myFOFF = "Unknown";
        public string FOFF { get { lock (myLock) { return myFOFF; } } }
        private string prevPDEV = "Unknown", myPDEV = "Unknown";
        public string PDEV { get { lock (myLock) { return myPDEV; } } }
        private string prevVLV1 = "Unknown", myVLV1 = "Unknown";
        public string VLV1 { get { lock (myLock) { return myVLV1; } } }
        private string prevFTMP = "Unknown", myFTMP = "Unknown";
        public string FTMP { get { lock (myLock) { return myFTMP; } } }
        private string prevFTWS = "Unknown", myFTWS = "Unknown";
        public string FTWS { get { lock (myLock) { return myFTWS; } } }
        private string prevFSLK = "Unknown", myFSLK = "Unknown";
        public string FSLK { get { lock (myLock) { return myFSLK; } } }
        private string prevBS0L = "Unknown", myBS0L = "Unknown";
        public string BS0L { get { lock (myLock) { return myBS0L; } } }
        private string prevMSE0 = "Unknown", myMSE0 = "Unknown";
        public string MSE0 { get { lock (myLock) { return myMSE0; } } }
        private string prevBTER = "Unknown", myBTER = "Unknown";
        public string BTER { get { lock (myLock) { return myBTER; } } }
        private string prevBTCB = "Unknown", myBTCB = "Unknown";
        public string BTCB { get { lock (myLock) { return myBTCB; } } }
        private string prevBTCE = "Unknown", myBTCE = "Unknown";
        public string BTCE { get { lock (myLock) { return myBTCE; } } }
        private string prevBERG = "Unknown", myBERG = "Unknown";
        public string BERG { get { lock (myLock) { return myBERG; } } }
        private string prevBERC = "Unknown", myBERC = "Unknown";
        public string BERC { get { lock (myLock) { return myBERC; } } }
        private string prevBETI = "Unknown", myBETI = "Unknown";
        public string BETI { get { lock (myLock) { return myBETI; } } }
        private string prevBTLK = "Unknown", myBTLK = "Unknown";
        public string BTLK { get { lock (myLock) { return myBTLK; } } }
        private string prevBTLS = "Unknown", myBTLS = "Unknown";
        public string BTLS { get { lock (myLock) { return myBTLS; } } }
        private string prevSCM0 = "Unknown", mySCM0 = "Unknown";
        public string SCM0 { get { lock (myLock) { return mySCM0; } } }
        private string prevSCM1 = "Unknown", mySCM1 = "Unknown";
        public string SCM1 { get { lock (myLock) { return mySCM1; } } }
        private string prevSCPS = "Unknown", mySCPS = "Unknown";
        public string SCPS { get { lock (myLock) { return mySCPS; } } }
        #endregion


        #region Commands and Bit Error Rate Tester
        // Restart and error injection act on every write, so they are sent even when the value is unchanged.
        private string prevREST = "Unknown", myREST = "Unknown";
        /// <summary>
        /// The two-argument setCmd has no comparison, so writing the same value twice queues two
        /// commands. myREST itself changes only when a reply is processed.
        /// </summary>
        public string REST { get { return myREST; } set { setCmd(Commands.REST, value); } }

        private string prevPSER = "Unknown", myPSER = "Unknown";
        /// <summary>
        /// Same unconditional send as REST; myPSER is likewise set only from a reply.
        /// </summary>
        public string PSER { get { return myPSER; } set { setCmd(Commands.PSER, value); } }

        // PN generator output enable, "1"/"0" on the wire
        private string prevPNEN = "Unknown", myPNEN = "Unknown";
        /// <summary>
        /// Reads true only for exactly "1", so "Unknown" and "0" both read false. While myPNEN is
        /// "Unknown", either write is sent, because neither "1" nor "0" equals it.
        /// </summary>
        public bool PNEN { get { return myPNEN == "1"; } set { setCmd(Commands.PNEN, value ? "1" : "0", myPNEN); } }

        // PN generator sequence, an index into BitSyncChannel.PRBSList; 0 until known
        private string prevPNMO = "Unknown", myPNMO = "Unknown";
        public int PNMO
        {
            // int.TryParse sets pnmo to 0 when parsing fails, which is how "Unknown" reads as 0. A
            // stored "12" reads as 12.
            get { int.TryParse(myPNMO, out int pnmo); return pnmo; }
            // Compares the decimal text with myPNMO, so writing 5 while myPNMO is "5" sends
            // nothing.
            set { setCmd(Commands.PNMO, value.ToString(), myPNMO); }
        }
        #endregion

        #region Register access and eye data
        /// <summary>
        /// Carries one register reply. The address fits a byte and the data an unsigned 16-bit
        /// value, which matches the parse in ProcessRDRG.
        /// </summary>
        public class RegReadEventArgs : EventArgs
        {
            public byte address;
            public ushort data;

            public RegReadEventArgs(byte Address, ushort Data)
            {
                address = Address;
                data = Data;
            }
        }

        public delegate void RegReadEventHandler(object sender, RegReadEventArgs e);

        // Raised when the remote system reports a register, as "address,data" in decimal
        public event RegReadEventHandler RegRead;

        /// <summary>
        /// With no subscribers the reply is dropped without error.
        /// </summary>
        internal void OnRegRead(RegReadEventArgs e)
        {
            if (RegRead != null)
                RegRead.Invoke(this, e);
        }

        // Sends "Dn:RDRG?address"; the reply "Dn:RDRG:address,data" raises RegRead.
        public void SendRDRG(byte addr)
        {
            // Uses the explicit GET type, so ProcessCommand passes the reply on only when it is
            // ACKED. The address goes out as decimal text, e.g. 32 becomes "32".
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, Commands.RDRG, addr.ToString(), RemoteCommand.CommandType.GET, true)));
        }

        // Sends "Dn:CDRG:address,data" to write a register.
        public void SendCDRG(byte addr, ushort val)
        {
            // Both values are written in decimal with a comma, e.g. address 5 and value 300 give
            // "5,300". There is no myCDRG field, so the reply to this command ends at the field
            // lookup in CheckForSupportedCmd with no event.
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, Commands.CDRG, string.Format("{0},{1}", addr, val), true)));
        }

        // The latest EYEP frame from the eye socket: 256 pairs of big-endian I and Q (or SDI data
        // when DSDM is "3"); empty until the first frame.
        private byte[] myEyeConstSdiRawData = new byte[0];

        /// <summary>
        /// Returns the stored reference itself under myLock. ProcessEYEP installs a new array for
        /// each frame, so an array returned earlier keeps its own frame's bytes after the next
        /// frame arrives.
        /// </summary>
        public byte[] GetEyeConstSdiRawDataArray()
        {
            lock (myLock) { return myEyeConstSdiRawData; }
        }

        // The eye socket carries the payload as a string of one char per byte.
        void ProcessEYEP(string data)
        {
            byte[] raw = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
                raw[i] = (byte)data[i];
            // Only the reference swap is locked. The array is filled completely before
            // GetEyeConstSdiRawDataArray can see it.
            lock (myLock) { myEyeConstSdiRawData = raw; }
        }

        void ProcessRDRG(string data)
        {
            // Expects exactly two comma-separated decimal fields. "17,4660" raises RegRead with
            // address 17 and data 4660. "300,1" fails byte.TryParse and "17" has only one part, so
            // both are ignored without an event.
            string[] parts = data.Split(',');
            byte address;
            ushort value;
            if (parts.Length == 2 && byte.TryParse(parts[0], out address) && ushort.TryParse(parts[1], out value))
                OnRegRead(new RegReadEventArgs(address, value));
        }
        #endregion

        #region "Channel Virtual routines"
        /// <summary>
        /// Does nothing for this channel type; status values change only through replies handled by
        /// CheckForSupportedCmd.
        /// </summary>
        public override void UpdateDynamicSettings()
        {
        }

        public void getCMD(string cmd)
        {
            // Queues a command carrying only the designator and token. GetSettings sends one per
            // setting, and the ACKED reply returns through ProcessCommand.
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, cmd, true)));
        }

        private void setCmd(string token, string value)
        {
            // Unconditional send, used directly by REST and PSER. The stored value is not touched
            // here.
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, token, value, true)));
        }

        private void setCmd(string token, string value, string current)
        {
            // Plain string equality against the stored text, so a value that differs only in case
            // or spacing from what the device reported is still sent.
            if (value != current) setCmd(token, value);
        }

        public override void GetSettings()
        {
            // Queues in array order. Each ACKED reply fills its field through
            // CheckForSupportedCmd; until then the property keeps reading "Unknown", and PNMO
            // keeps reading 0.
            foreach (string cmd in SettingsCmds)
                getCMD(cmd);
        }
        #endregion

        #region Process Commands and Responses

        /// <summary>
        /// Cmd must be a RemoteCommand, or the cast throws InvalidCastException. GET replies go on
        /// only when ACKED, and SET replies for RECEIVED, ACKED, NACKED and TIMEDOUT; every other
        /// combination returns here.
        /// </summary>
        internal override void ProcessCommand(Command Cmd)
        {
            RemoteCommand RC = (RemoteCommand)Cmd;
            switch (RC.CmdType)
            {
                case (RemoteCommand.CommandType.GET):
                    {
                        switch (RC.CmdStatus)
                        {
                            case (RemoteCommand.CommandStatus.ACKED):
                                {
                                    CheckForSupportedCmd(RC.Designator, RC.Cmd, RC.RcvdData, RC.CmdStatus, RC.CmdType);
                                }; break;
                            // Any other GET status, such as NACKED or TIMEDOUT, is dropped, so a
                            // failed query leaves the field at its old text with no event.
                            default: return;
                        }
                        break;
                    }
                case (RemoteCommand.CommandType.SET):
                    {
                        switch (RC.CmdStatus)
                        {
                            case (RemoteCommand.CommandStatus.RECEIVED):
                            case (RemoteCommand.CommandStatus.ACKED):
                            case (RemoteCommand.CommandStatus.NACKED):
                            case (RemoteCommand.CommandStatus.TIMEDOUT):
                                {
                                    // Status and type are passed on because CheckForSupportedCmd
                                    // repeats the filter and needs them to tell a success from a
                                    // failure.
                                    CheckForSupportedCmd(RC.Designator, RC.Cmd, RC.RcvdData, RC.CmdStatus, RC.CmdType);
                                }; break;
                            default: return;
                        }
                    }
                    break;

                default: return;
            }
        }

        /// <summary>
        /// Applies one reply. After the status filter, EYEP and RDRG go to their own handlers.
        /// Every other token is matched by reflection to its myX and prevX fields; the stored text
        /// is then updated or kept, and a change is logged and announced. Tokens with no such field
        /// pair, such as CDRG, are ignored.
        /// </summary>
        internal void CheckForSupportedCmd(string Designator, string Cmd, string Data, RemoteCommand.CommandStatus Status, RemoteCommand.CommandType Type)
        {
            // Starts true so that a failed SET, which keeps the stored value, still writes a log
            // line and raises SettingChanged.
            bool changed = true;
            bool ackCmd = false;
            bool nackCmd = false;
            #region Handle Command Status
            // If ACK/NACK, we handle the message, otherwise we do nothing.
            if (Type == RemoteCommand.CommandType.GET)
            {
                if (Status == RemoteCommand.CommandStatus.ACKED) ackCmd = true;
                else return;
            }
            else if (Type == RemoteCommand.CommandType.SET)
            {
                // RECEIVED counts as success for a SET, so the new value is stored without waiting
                // for ACKED. NACKED and TIMEDOUT count as failure.
                if (Status == RemoteCommand.CommandStatus.ACKED || Status == RemoteCommand.CommandStatus.RECEIVED) ackCmd = true;
                else if (Status == RemoteCommand.CommandStatus.NACKED || Status == RemoteCommand.CommandStatus.TIMEDOUT) nackCmd = true;
                else return;
            }
            else
                return;
            #endregion

            // Handled before the field lookup because neither EYEP nor RDRG has a myX field. A
            // failure status for these two does nothing.
            if (Cmd == Commands.EYEP)
            {
                if (ackCmd) ProcessEYEP(Data);
                return;
            }
            if (Cmd == Commands.RDRG)
            {
                if (ackCmd) ProcessRDRG(Data);
                return;
            }

            // Cover the rest of the commands by looking up their "my" and "prev" fields
            Type myDemodChannelType = typeof(DemodChannel);
            // Only non-public instance fields are searched, and the match is case-sensitive. Reply
            // token "DMOD" finds myDMOD; an unknown token returns here with no event.
            FieldInfo fi = myDemodChannelType.GetField("my" + Cmd, BindingFlags.Instance | BindingFlags.NonPublic);
            if (fi == null) return;
            FieldInfo fiprev = myDemodChannelType.GetField("prev" + Cmd, BindingFlags.Instance | BindingFlags.NonPublic);
            if (fiprev == null) return;
            string fval = (string)fi.GetValue(this);

            // An accepted reply equal to the stored text sets changed to false, so repeated
            // identical status replies produce no log line and no event.
            if (nackCmd)
            {
                // The failure event carries the token, the rejected text and the stored text. Data
                // is then replaced so the log line and SettingChanged report the kept value, not
                // the rejected one.
                OnSettingFailed(new SettingFailedEventArgs(Cmd, Data, fval));
                Data = fval;
            }
            else if (fval == Data) changed = false;
            else
            {
                // prevX takes the old text and myX the new one under myLock, the lock the dynamic
                // getters use. For example, DLCK moving from "0" to "1" leaves prevDLCK at "0" and
                // myDLCK at "1".
                lock (myLock)
                {
                    fiprev.SetValue(this, fval);
                    fi.SetValue(this, Data);
                }
            }

            // Membership in StatusCmds picks the STATUS tag, which parmLogFilterStats can
            // suppress. Every other token is logged as CONTROL regardless of that filter.
            bool isStatistic = StatusCmds.Contains(Cmd);

            if (changed)
            {
                // The null check and the write both happen under twSYSLogLock, so other code that
                // takes the same lock cannot replace or close the writer between them.
                lock (myRemoteSystemController.twSYSLogLock)
                {
                    if (myRemoteSystemController.twSYSLog != null)
                    {
                        // Any exception from the write stops system logging through the channel at
                        // index 0. That channel must be a UniversalChannel, or the cast itself
                        // throws.
                        try
                        {
                            if (isStatistic)
                            {
                                // The timestamp format gives seven comma-separated fields, so each
                                // entry is a CSV row followed by the tag, the designator, the
                                // translated command name and the value.
                                if (!Channel.parmLogFilterStats)
                                    myRemoteSystemController.twSYSLog.WriteLine($"{TimeStamp.Now.ToString("MM,dd,yyyy,HH,mm,ss,fff")}," +
                                        $"STATUS,{Designator},{ParmTranslate.Cmd(Cmd)},{Data}");
                            }
                            else
                                myRemoteSystemController.twSYSLog.WriteLine($"{TimeStamp.Now.ToString("MM,dd,yyyy,HH,mm,ss,fff")}," +
                                    $"CONTROL,{Designator},{ParmTranslate.Cmd(Cmd)},{Data}");
                        }
                        catch
                        {
                            ((UniversalChannel)myRemoteSystemController.myChannels[0]).StopSYSLogging();
                        }
                    }
                }
                // Raised after the log write and outside the log lock. NotifyPropertyChanged uses
                // the token as the property name, which works because each property is named after
                // its command.
                OnSettingChanged(new SettingChangedEventArgs(Cmd, Data));
                NotifyPropertyChanged(Cmd);
            }
        }
        #endregion

        #region Panel Support
        /// <summary>
        /// Builds one line per token, settings first and then status, as
        /// date-time,CURRENT,designator,translated name,value with CRLF endings. REST and PSER are
        /// in neither array, so they never appear. Every token in both arrays needs a string myX
        /// field, because a null FieldInfo here throws instead of being skipped.
        /// </summary>
        public override string GetMyCurrentParameters(string strDateTime)
        {
            string Temp = "";
            foreach (string cmd in SettingsCmds.Concat(StatusCmds))
            {
                // Reads without myLock, so a status value may be replaced by a reply while the
                // lines are being built; each line shows whichever text the field held at its
                // read.
                string value = (string)typeof(DemodChannel).GetField("my" + cmd, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(cmd), value);
            }
            return Temp;
        }
        #endregion
    }
}
