/*
 * Keeps one system row's model in step with its devices. When a demodulator rejects a command, the
 * device's reported value is written back into the matching DD entry and the row background
 * flashes. Tape and converter change events update UCD and TRD on the UI thread. readTape,
 * readTric and readTMoIPChannel copy values from tapeChannel, tricChannel and tmoipCard into UCD,
 * TRD and TMCD. toggleAGCstream turns univChannel's LOGC on or off from the bStripChart and
 * bAGCLogging flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System_Level_Telemetry_Library;

namespace SLTS {
    /// <summary>
    /// Interaction logic for SystemLine.xaml
    /// </summary>
    public partial class SystemLine : System.Windows.Controls.UserControl {

        private List<string> filtListFromIFFL(string filterList) {

            List<string> IFFL2 = filterList.Split(',').ToList();
            List<string> IFFL3 = new List<string>();
            // "Auto" always sits at index 0, so the result is one entry longer than the input and
            // entry n of the input lands at n + 1.
            IFFL3.Add("Auto");
            for (int i = 0; i < IFFL2.Count(); i++) {

                try {
                    if (Convert.ToDouble(IFFL2[i]) > 999999) {
                        IFFL3.Add((Math.Round(Convert.ToDouble(IFFL2[i]) / 1000000, 2)).ToString() + " MHz");
                    } else {
                        IFFL3.Add((Math.Round(Convert.ToDouble(IFFL2[i]) / 1000, 1)).ToString() + " kHz");
                    }
                } catch {
                    IFFL3.Add(IFFL2[i]);
                }
            }
            return IFFL3;
        }


        /// <summary>
        /// Applies a setting the demodulator reports as changed to its DD entry, with the same
        /// conversions readDemod uses, queued on the UI thread like the other change handlers. The
        /// entry is found from the sender's Designator, so "D3" gives index 2. A report of
        /// "Unknown" and commands not listed here change nothing, and a value that fails to
        /// convert, or an index past the end of DD, leaves the property as it was.
        /// </summary>
        private void DemodChannel_Changed(object sender, System_Level_Telemetry_Library.SettingChangedEventArgs e) {
            Dispatcher.BeginInvoke((Action)(() =>
            {
                if (e.CurrentSetting == "Unknown") return;
                int index = 0;
                index = Convert.ToInt32(((DemodChannel)sender).Designator.Substring(1)) - 1;

                switch (e.Cmd) {
                    case "FOFF": try { DD[index].xstrFOFF = (e.CurrentSetting); } catch { }; break;
                    case "PDEV": try { DD[index].xstrPDEV = (e.CurrentSetting); } catch { }; break;
                    // Modes 17, 18 and 19 set disableAutoIF on the receiver at the same index, as in
                    // readDemod; any other mode clears it.
                    case "DMOD":
                        try
                        {
                            DD[index].xintDemodMode = Convert.ToInt32(e.CurrentSetting);
                            if (index < RD.Count)
                                RD[index].disableAutoIF = DD[index].xintDemodMode == 17 || DD[index].xintDemodMode == 18 || DD[index].xintDemodMode == 19;
                        }
                        catch { }
                        break;
                    case "DSRC": try { DD[index].xstrInput = (e.CurrentSetting); } catch { }; break;
                    case "VCFG": try { DD[index].xintOutputMode = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "BSDR": try { DD[index].xbBSDR = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "ALBW": try { DD[index].xbALBW = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "ASRG": try { DD[index].xbASRG = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "ASRT": try { DD[index].xbASRT = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "TMID": try { DD[index].xstrTMID = (e.CurrentSetting); } catch { }; break;
                    case "AFMS": try { DD[index].xbFMautoSweep = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "DAFC": try { DD[index].xbDAFC = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "VGN1": try { DD[index].xintVGN1 = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "VGN2": try { DD[index].xintVGN2 = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "DVBW": try { DD[index].xdVBWA = Convert.ToDouble(e.CurrentSetting, System.Globalization.CultureInfo.InvariantCulture); } catch { }; break;
                    case "RATEA": try { DD[index].xdRateA = Convert.ToDouble(e.CurrentSetting, System.Globalization.CultureInfo.InvariantCulture); } catch { }; break;
                    case "RATEB": try { DD[index].xdRateB = Convert.ToDouble(e.CurrentSetting, System.Globalization.CultureInfo.InvariantCulture); } catch { }; break;
                    case "VFBW": try { DD[index].xintVFBW = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "VFIR": try { DD[index].xintVFIRCoefficient = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "VFIR2": try { DD[index].xintVFIR2Coefficient = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "CPT0": try { DD[index].xintCPT0 = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "CPT1": try { DD[index].xintCPT1 = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "CPT2": try { DD[index].xintCPT2 = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "CPT3": try { DD[index].xintCPT3 = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "CPT4": try { DD[index].xintCPT4 = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "CPT5": try { DD[index].xintCPT5 = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "CPT6": try { DD[index].xintCPT6 = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "CPT7": try { DD[index].xintCPT7 = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "VIDP": try { DD[index].xbVIDP = !Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "VITE": try { DD[index].xbVITE = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "SDDE": try { DD[index].xbSDDE = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "VITM": try { DD[index].xbVITM = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "HAVL": try { DD[index].xintHAVL = Convert.ToInt32(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "BSDP": try { DD[index].xbBSDP = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "BSCP": try { DD[index].xbBSCP = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "BSCL": try { DD[index].xintBSCL = Convert.ToInt16(e.CurrentSetting); } catch { }; break;
                    case "BSIL": try { DD[index].xbBSIL = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "IQSW": try { DD[index].xintIQSW = Convert.ToInt32(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "VCP1": try { DD[index].xintVCP1 = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "VLPF": try { DD[index].xbLPF = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "BSIC": try { DD[index].xintBSIC = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "DFAQ": try { DD[index].xbDFAQ = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "DFIR": try { DD[index].xintFIRCoefficient = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "LDPCB": try { DD[index].xintLDPCB = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "LDPCR": try { DD[index].xintLDPCR = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "LDPCD": try { DD[index].xintLDPCD = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "DDCF": try { DD[index].xuDDCFreq = decimal.Parse(e.CurrentSetting, System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowExponent); } catch { }; break;
                    case "VFFL": try { List<string> tmplist = filtListFromIFFL(e.CurrentSetting); tmplist.RemoveAt(0); DD[index].xlstVFFL = tmplist; } catch { }; break;
                    case "VFFL2": try { List<string> tmplist = filtListFromIFFL(e.CurrentSetting); tmplist.RemoveAt(0); DD[index].xlstVFFL2 = tmplist; } catch { }; break;
                    case "VFLS": try { DD[index].xlstVFLS = filtListFromIFFL(e.CurrentSetting); } catch { }; break;
                    case "LBWB": try { DD[index].xstrLBWB = (e.CurrentSetting); } catch { }; break;
                    case "LBWC": try { DD[index].xstrLBWC = (e.CurrentSetting); } catch { }; break;
                    case "SWRG": try { DD[index].xstrSWRG = (e.CurrentSetting); } catch { }; break;
                    case "SWRT": try { DD[index].xstrSWRT = (e.CurrentSetting); } catch { }; break;
                    case "TRKD": try { DD[index].xintTRKD = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "VDE1": try { DD[index].xbVDE1 = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "DMLS": try { DD[index].xstrDMLS = e.CurrentSetting.Split(',').ToList(); } catch { }; break;
                    case "DDQM": try { DD[index].xbDDQM = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "DFSZ": try { DD[index].xstrDFSZ = (e.CurrentSetting); } catch { }; break;
                    case "DFWD": try { DD[index].xstrDFWD = (e.CurrentSetting); } catch { }; break;
                    case "MEAN": try { DD[index].xstrMEAN = (e.CurrentSetting); } catch { }; break;
                    case "BEPO": try { DD[index].xstrBEPO = (e.CurrentSetting); } catch { }; break;
                    case "FGA1": try { DD[index].xstrFPGA1 = (e.CurrentSetting); } catch { }; break;
                    case "FGA2": try { DD[index].xstrFPGA2 = (e.CurrentSetting); } catch { }; break;
                    case "MPUV": try { DD[index].xstrMPUV = (e.CurrentSetting); } catch { }; break;
                    case "DSDM": try { DD[index].xstrDSDM = (e.CurrentSetting); } catch { }; break;
                    case "ADEQ": try { DD[index].xbADEQ = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "AFIR": try { DD[index].xbAutoFIR = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "AVF1": try { DD[index].xbAutoVideoFIR1 = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "AVF2": try { DD[index].xbAutoVideoFIR2 = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "AVF3": try { DD[index].xbAutoVideoFIR3 = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                    case "VAFL": try { DD[index].xintVAFL = Convert.ToInt16(e.CurrentSetting); } catch { }; break;
                    case "VAF2": try { DD[index].xintVAF2 = Convert.ToInt16(e.CurrentSetting); } catch { }; break;
                    case "CDS1": try { DD[index].xintCDS1 = Convert.ToInt16(e.CurrentSetting); } catch { }; break;
                    case "CDS2": try { DD[index].xintCDS2 = Convert.ToInt16(e.CurrentSetting); } catch { }; break;
                    case "HASPALZ": try { DD[index].xbHASPALZ = e.CurrentSetting == "1"; } catch { }; break;
                    case "CVDZ": try { DD[index].xintCVDZ = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "CPAL_A": try { DD[index].xintCPAL_A = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "CPAL_B": try { DD[index].xintCPAL_B = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "CSFQ": try { DD[index].xintCSFQ = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "CSDR": try { DD[index].xintCSDR = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "CSLC": try { DD[index].xstrCSLC = (e.CurrentSetting); } catch { }; break;
                    case "CSLB": try { DD[index].xstrCSLB = (e.CurrentSetting); } catch { }; break;
                    case "BTEN": try { DD[index].BTEN = Convert.ToBoolean(Convert.ToInt32(e.CurrentSetting)); } catch { }; break;
                    case "BTTL": try { DD[index].BTTL = Convert.ToUInt32(e.CurrentSetting); } catch { }; break;
                    case "REST": try { DD[index].REST = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "BTMO": try { DD[index].BTMO = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "BTER": try { DD[index].BTER = Convert.ToUInt32(e.CurrentSetting); } catch { }; break;
                    case "BERG": try { DD[index].BERG = Convert.ToDouble(e.CurrentSetting); } catch { }; break;
                    case "BTCB": try { DD[index].BTCB = Convert.ToUInt64(e.CurrentSetting); } catch { }; break;
                    case "BTCE": try { DD[index].BTCE = Convert.ToUInt64(e.CurrentSetting); } catch { }; break;
                    case "BERC": try { DD[index].BERC = Convert.ToDouble(e.CurrentSetting); } catch { }; break;
                    case "BTLK": try { DD[index].BTLK = Convert.ToBoolean(Convert.ToInt32(e.CurrentSetting)); } catch { }; break;
                    case "BTLS": try { DD[index].BTLS = Convert.ToBoolean(Convert.ToInt32(e.CurrentSetting)); } catch { }; break;
                    case "BETI": try { DD[index].BETI = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "BMUX": try { DD[index].BMUX = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "FBPW": try { DD[index].FBPW = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "WPFM": try { DD[index].WPFM = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "FSPT": try { DD[index].FSPT = Convert.ToUInt32(e.CurrentSetting); } catch { }; break;
                    case "FSLN": try { DD[index].FSLN = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "THRS": try { DD[index].THRS = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "FSLK": try { DD[index].FSLK = Convert.ToBoolean(Convert.ToInt32(e.CurrentSetting)); } catch { }; break;
                    case "SCBE": try { DD[index].SCBE = Convert.ToBoolean(Convert.ToInt32(e.CurrentSetting)); } catch { }; break;
                    case "SRT0": try { DD[index].SRT0 = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "B0LB": try { DD[index].B0LB = Convert.ToDouble(e.CurrentSetting); } catch { }; break;
                    case "FCS0": try { DD[index].FCS0 = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "MFS0": try { DD[index].MFS0 = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "DC0E": try { DD[index].DC0E = Convert.ToBoolean(Convert.ToInt32(e.CurrentSetting)); } catch { }; break;
                    case "AG0E": try { DD[index].AG0E = Convert.ToBoolean(Convert.ToInt32(e.CurrentSetting)); } catch { }; break;
                    case "CF0E": try { DD[index].CF0E = Convert.ToBoolean(Convert.ToInt32(e.CurrentSetting)); } catch { }; break;
                    case "MF0E": try { DD[index].MF0E = Convert.ToBoolean(Convert.ToInt32(e.CurrentSetting)); } catch { }; break;
                    case "SEI0": try { DD[index].SEI0 = Convert.ToBoolean(Convert.ToInt32(e.CurrentSetting)); } catch { }; break;
                    case "HI0Z": try { DD[index].HI0Z = Convert.ToBoolean(Convert.ToInt32(e.CurrentSetting)); } catch { }; break;
                    case "RSEN": try { DD[index].xbRSEN = Convert.ToBoolean(Convert.ToInt32(e.CurrentSetting)); } catch { }; break;
                    case "RSKC": try { DD[index].xintRSKC = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                    case "RSSW": try { DD[index].xstrRSSW = (e.CurrentSetting); } catch { }; break;
                    default: break;
                }
            }));
        }

        /// <summary>
        /// Restores the DD entry for the demodulator that raised the failure to the value the
        /// device reports, then flashes the row. Unlike the tape and converter handlers, the writes
        /// are not queued through the Dispatcher.
        /// </summary>
        private void DemodChannel_Failed(object sender, System_Level_Telemetry_Library.SettingFailedEventArgs e) {
            var demod = ((DemodChannel)sender);
            int index = 0;
            // The Designator is read as one leading character followed by a 1-based number, so
            // "D3" gives index 2. This line is outside any try, so a tail that is not numeric
            // throws from the handler.
            index = Convert.ToInt32(demod.Designator.Substring(1)) - 1;


            // Each case has its own try, so a value that fails to convert, or an index past the
            // end of DD, leaves that property unchanged without stopping the flash. Commands not
            // listed here fall to default and only animate.
            switch (e.FailedCmd) {
                case "DMOD": try { DD[index].xintDemodMode = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                case "DSRC": try { DD[index].xstrInput = e.CurrentSetting; } catch { }; break;
                case "VCFG": try { DD[index].xintOutputMode = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                // Flags arrive as integers and go through Int16 then Boolean: "0" gives false and
                // any other number gives true. Text such as "true" throws and is ignored.
                case "BSDR": try { DD[index].xbBSDR = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                case "ALBW": try { DD[index].xbALBW = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                case "ASRG": try { DD[index].xbASRG = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                case "ASRT": try { DD[index].xbASRT = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                case "TMID": try { DD[index].xstrTMID = (e.CurrentSetting); } catch { }; break;
                case "AFMS": try { DD[index].xbFMautoSweep = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                case "DAFC": try { DD[index].xbDAFC = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                case "VGN1": try { DD[index].xintVGN1 = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                case "VGN2": try { DD[index].xintVGN2 = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                // The value is parsed as a double, so a fractional reply such as "1.5" is kept.
                case "DVBW": try { DD[index].xdVBWA = Convert.ToDouble(e.CurrentSetting, System.Globalization.CultureInfo.InvariantCulture); } catch { }; break;
                case "RATEA": try { DD[index].xdRateA = Convert.ToDouble(e.CurrentSetting, System.Globalization.CultureInfo.InvariantCulture); } catch { }; break;
                case "RATEB": try { DD[index].xdRateB = Convert.ToDouble(e.CurrentSetting, System.Globalization.CultureInfo.InvariantCulture); } catch { }; break;
                // VIDP is stored inverted: a reported "1" sets xbVIDP to false.
                case "VIDP": try { DD[index].xbVIDP = !Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                case "VITE": try { DD[index].xbVITE = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                case "SDDE": try { DD[index].xbSDDE = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                case "VITM": try { DD[index].xbVITM = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                // The value goes through Int16 first, so replies outside -32768..32767 are dropped
                // even though the target is an int.
                case "HAVL": try { DD[index].xintHAVL = Convert.ToInt32(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                case "BSDP": try { DD[index].xbBSDP = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                case "BSCL": try { DD[index].xintBSCL = Convert.ToInt16(e.CurrentSetting); } catch { }; break;
                case "BSCP": try { DD[index].xbBSCP = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                case "BSIL": try { DD[index].xbBSIL = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                case "IQSW": try { DD[index].xintIQSW = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                case "VCP1": try { DD[index].xintVCP1 = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                case "BSIC": try { DD[index].xintBSIC = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                case "DFAQ": try { DD[index].xbDFAQ = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;
                case "DFIR": try { DD[index].xintFIRCoefficient = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                case "VFIR": try { DD[index].xintVFIRCoefficient = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                case "LBWB": try { DD[index].xstrLBWB = (e.CurrentSetting); } catch { }; break;
                case "LBWC": try { DD[index].xstrLBWC = (e.CurrentSetting); } catch { }; break;
                case "SWRG": try { DD[index].xstrSWRG = (e.CurrentSetting); } catch { }; break;
                case "SWRT": try { DD[index].xstrSWRT = (e.CurrentSetting); } catch { }; break;
                case "TRKD": try { DD[index].xintTRKD = (Convert.ToInt32(e.CurrentSetting)); } catch { }; break;
                case "VDE1": try { DD[index].xbVDE1 = ((Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)))); } catch { }; break;

                // DMLS is kept as a list, split on commas with no trimming, so "a, b" gives "a"
                // and " b".
                case "DMLS": try { DD[index].xstrDMLS = (e.CurrentSetting.Split(',').ToList()); } catch { }; break;
                // Only a decimal point and an exponent are allowed, in the current culture, so
                // "7.0E7" gives 70000000. A sign, spaces or thousands separators make the parse
                // throw, and the frequency is left as it was.
                case "DDCF": try { DD[index].xuDDCFreq = (decimal.Parse(e.CurrentSetting, System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowExponent)); } catch { }; break;
                case "DDQM": try { DD[index].xbDDQM = (Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting))); } catch { }; break;
                case "DFSZ": try { DD[index].xstrDFSZ = (e.CurrentSetting); } catch { }; break;
                case "DFWD": try { DD[index].xstrDFWD = (e.CurrentSetting); } catch { }; break;
                case "MEAN": try { DD[index].xstrMEAN = (e.CurrentSetting); } catch { }; break;
                case "BEPO": try { DD[index].xstrBEPO = (e.CurrentSetting); } catch { }; break;


                case "ADEQ": try { DD[index].xbADEQ = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting)); } catch { }; break;

                //LDPC
                case "LDPCR": try { DD[index].xintLDPCR = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                case "LDPCB": try { DD[index].xintLDPCB = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                case "LDPCD": try { DD[index].xintLDPCD = Convert.ToInt32(e.CurrentSetting); } catch { }; break;

                //SCPS
                case "HASPALZ": try { DD[index].xbHASPALZ = e.CurrentSetting == "1" ? true : false; } catch { }; break;
                case "CVDZ": try { DD[index].xintCVDZ = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                case "CPAL_A": try { DD[index].xintCPAL_A = Convert.ToInt32(e.CurrentSetting); } catch { }; break;
                case "CPAL_B": try { DD[index].xintCPAL_B = Convert.ToInt32(e.CurrentSetting); } catch { }; break;

                default: break;
            }

            // Runs for every failure, whether or not the write-back above succeeded.
            Failed_Animation();
        }



        /// <summary>
        /// Copies a recorder channel name into UCD: index 0 goes to tape A, 1 to tape B, and any
        /// other index is ignored. An index past the end of tapeChannel is swallowed.
        /// </summary>
        private void readTape(int i) {
            switch (i) {
                case 0:
                    try { UCD.xstrTapeAName = (tapeChannel[i].NAME); } catch { }
                    break;
                case 1:
                    try { UCD.xstrTapeBName = (tapeChannel[i].NAME); } catch { }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles tape channel changes asynchronously on the UI thread, so the model is updated
        /// after this method returns. Only NAME changes are applied, and the sender's Designator
        /// picks A or B in the same way as the demodulator index.
        /// </summary>
        private void TapeChannel_Changed(object sender, System_Level_Telemetry_Library.SettingChangedEventArgs e) {
            Dispatcher.BeginInvoke((Action)(() =>
            {
                var ch = ((System_Level_Telemetry_Library.TapeChannel)sender);
                int index = 0;
                index = Convert.ToInt32(ch.Designator.Substring(1)) - 1;
                if (e.Cmd == "NAME") {
                    switch (index) {
                        case 0:
                            UCD.xstrTapeAName = e.CurrentSetting;
                            break;
                        case 1:
                            UCD.xstrTapeBName = e.CurrentSetting;
                            break;
                    }
                }
            }));
        }

        /// <summary>
        /// Copies one converter channel into TRD[i], but only when i is valid for both tricChannel
        /// and TRD. Every i writes the same UCD.xstrTricName, so the last one read wins.
        /// </summary>
        private void readTric(int i) {
            if ((i < tricChannel.Count) && i < TRD.Count) {
                // A single try covers all the assignments, so the first value that fails to
                // convert stops the rest, and later TRD fields keep their earlier values.
                try {
                    UCD.xstrTricName = (tricChannel[i].NAME);

                    // The C1 to C5 pairs map in order to channel 1 out, channel 2 out, combined
                    // out, channel 1 in and channel 2 in. Each pair is a wideband flag and a
                    // frequency.
                    TRD[i].xintChan1Out_70MHzWideband = Convert.ToBoolean(tricChannel[i].C1WB);
                    TRD[i].xintChan1OutputFreq = Convert.ToInt32(tricChannel[i].C1OF);

                    TRD[i].xintChan2Out_70MHzWideband = Convert.ToBoolean(tricChannel[i].C2WB);
                    TRD[i].xintChan2OutputFreq = Convert.ToInt32(tricChannel[i].C2OF);

                    TRD[i].xintCmbOut_70MHzWideband = Convert.ToBoolean(tricChannel[i].C3WB);
                    TRD[i].xintCmbOutputFreq = Convert.ToInt32(tricChannel[i].C3OF);

                    TRD[i].xintChan1In_70MHzWideband = Convert.ToBoolean(tricChannel[i].C4WB);
                    TRD[i].xintChan1InputFreq = Convert.ToInt32(tricChannel[i].C4IF);

                    TRD[i].xintChan2In_70MHzWideband = Convert.ToBoolean(tricChannel[i].C5WB);
                    TRD[i].xintChan2InputFreq = Convert.ToInt32(tricChannel[i].C5IF);
                } catch { }
            }

        }
        /// <summary>
        /// Queues the update on the UI thread. Apart from NAME, which takes the event's value, each
        /// case re-reads tricChannel[0] rather than e.CurrentSetting. Every write goes to TRD[0],
        /// whichever channel raised the event.
        /// </summary>
        private void TricChannel_Changed(object sender, System_Level_Telemetry_Library.SettingChangedEventArgs e) {
            Dispatcher.BeginInvoke((Action)(() =>
            {

                var ch = ((System_Level_Telemetry_Library.TricChannel)sender);

                switch (e.Cmd) {
                    case "NAME":  { try{ UCD.xstrTricName=(e.CurrentSetting); }catch { }; break; }


                    case "C1WB": { try { TRD[0].xintChan1Out_70MHzWideband=(Convert.ToBoolean(tricChannel[0].C1WB)); }catch { }; break; }
                    case "C1OF": { try { TRD[0].xintChan1OutputFreq = (Convert.ToInt32(tricChannel[0].C1OF)); } catch { }; break; }


                    case "C2WB": { try { TRD[0].xintChan2Out_70MHzWideband=(Convert.ToBoolean(tricChannel[0].C2WB)); }catch { }; break; }
                    case "C2OF": { try { TRD[0].xintChan2OutputFreq = (Convert.ToInt32(tricChannel[0].C2OF)); } catch { }; break; }


                    case "C3WB": { try { TRD[0].xintCmbOut_70MHzWideband=(Convert.ToBoolean(tricChannel[0].C3WB)); }catch { }; break; }
                    case "C3OF": { try { TRD[0].xintCmbOutputFreq=(Convert.ToInt32(tricChannel[0].C3OF)); }catch { }; break; }


                    case "C4WB": { try { TRD[0].xintChan1In_70MHzWideband=(Convert.ToBoolean(tricChannel[0].C4WB)); }catch { }; break; }
                    case "C4IF": { try { TRD[0].xintChan1InputFreq=(Convert.ToInt32(tricChannel[0].C4IF)); }catch { }; break; }


                    case "C5WB": { try { TRD[0].xintChan2In_70MHzWideband=(Convert.ToBoolean(tricChannel[0].C5WB)); }catch { }; break; }
                    case "C5IF": { try { TRD[0].xintChan2InputFreq=(Convert.ToInt32(tricChannel[0].C5IF)); }catch { }; break; }

                }
            }));
        }

        /// <summary>
        /// A rejected tape command only flashes the row; no model value is restored.
        /// </summary>
        private void TapeChannel_Failed(object sender, System_Level_Telemetry_Library.SettingFailedEventArgs e) {
            Failed_Animation();
        }

        /// <summary>
        /// Copies one network-stream channel, i, of card cardId into TMCD. Each field has its own
        /// try, so one bad or missing value does not stop the others. Fields guarded by the
        /// "Unknown" check keep their previous model value while the device has not reported them.
        /// The unguarded fields are copied, or parsed, every time.
        /// </summary>
        public void readTMoIPChannel(int cardId, int i) {
            try { if (tmoipCard[cardId].TmoipChannelList[i].FLOW != "Unknown") { TMCD[cardId].xlstTMChannel[i].xbFLOW = Convert.ToBoolean(Convert.ToInt16(tmoipCard[cardId].TmoipChannelList[i].FLOW)); } } catch { }
            try { if (tmoipCard[cardId].TmoipChannelList[i].PROT != "Unknown") { TMCD[cardId].xlstTMChannel[i].xintProtocol = Convert.ToInt32(tmoipCard[cardId].TmoipChannelList[i].PROT); } } catch { }
            try { if (tmoipCard[cardId].TmoipChannelList[i].RMIP != "Unknown") { TMCD[cardId].xlstTMChannel[i].xstrRemoteIP = (tmoipCard[cardId].TmoipChannelList[i].RMIP); } } catch { }
            try { if (tmoipCard[cardId].TmoipChannelList[i].PORT != "Unknown") { TMCD[cardId].xlstTMChannel[i].xstrPort = (tmoipCard[cardId].TmoipChannelList[i].PORT); } } catch { }
            try { if (tmoipCard[cardId].TmoipChannelList[i].HEAD != "Unknown") { TMCD[cardId].xlstTMChannel[i].xintHEAD = Convert.ToInt32(tmoipCard[cardId].TmoipChannelList[i].HEAD); } } catch { }
            try { if (tmoipCard[cardId].TmoipChannelList[i].BUFF != "Unknown") { TMCD[cardId].xlstTMChannel[i].xintBUFF = Convert.ToInt32(tmoipCard[cardId].TmoipChannelList[i].BUFF); } } catch { }
            try { if (tmoipCard[cardId].TmoipChannelList[i].MTUS != "Unknown") { TMCD[cardId].xlstTMChannel[i].xstrMTUS = (tmoipCard[cardId].TmoipChannelList[i].MTUS); } } catch { }
            try { TMCD[cardId].xlstTMChannel[i].xstrRBUF = (tmoipCard[cardId].TmoipChannelList[i].RBUF); } catch { }
            try { TMCD[cardId].xlstTMChannel[i].xintINPZ = Convert.ToInt32(tmoipCard[cardId].TmoipChannelList[i].INPZ); } catch { }
            try { TMCD[cardId].xlstTMChannel[i].xstrSTAT = (tmoipCard[cardId].TmoipChannelList[i].STAT); } catch { }
            try { TMCD[cardId].xlstTMChannel[i].xstrIEBS = (tmoipCard[cardId].TmoipChannelList[i].IEBS); } catch { }
            try { TMCD[cardId].xlstTMChannel[i].xstrPCMRate = (tmoipCard[cardId].TmoipChannelList[i].RATE); } catch { }
            try { TMCD[cardId].xlstTMChannel[i].xstrTxRate = (tmoipCard[cardId].TmoipChannelList[i].TXRT); } catch { }
            try { TMCD[cardId].xlstTMChannel[i].xstrTXBT = (tmoipCard[cardId].TmoipChannelList[i].TXBT); } catch { }
            try { TMCD[cardId].xlstTMChannel[i].xstrRETX = (tmoipCard[cardId].TmoipChannelList[i].RETX); } catch { }
            try { TMCD[cardId].xlstTMChannel[i].xstrDROP = (tmoipCard[cardId].TmoipChannelList[i].DROP); } catch { }
            try { TMCD[cardId].xlstTMChannel[i].xstrOOPS = (tmoipCard[cardId].TmoipChannelList[i].OOPS); } catch { }
            try { TMCD[cardId].xlstTMChannel[i].xintID10 = Convert.ToInt32(tmoipCard[cardId].TmoipChannelList[i].ID10); } catch { }
            try { TMCD[cardId].xlstTMChannel[i].xintENDN = Convert.ToInt32(tmoipCard[cardId].TmoipChannelList[i].ENDN); } catch { }
            // Commas are removed before parsing, so "1,234" gives 1234.
            try { if (tmoipCard[cardId].TmoipChannelList[i].SPRT != "Unknown") {TMCD[cardId].xlstTMChannel[i].xintSPRT = Convert.ToInt32(tmoipCard[cardId].TmoipChannelList[i].SPRT.Replace(",","")); } } catch { }
            try { TMCD[cardId].xlstTMChannel[i].xintDSIN = Convert.ToInt32(tmoipCard[cardId].TmoipChannelList[i].DSIN); } catch { }
            // The FS fields are parsed with the invariant culture and thousands separators only,
            // so "4,294,967,295" gives UInt32.MaxValue. A sign, spaces or "Unknown" make the parse
            // throw, and the field is left unchanged.
            try { TMCD[cardId].xlstTMChannel[i].xuintFSPT = UInt32.Parse(tmoipCard[cardId].TmoipChannelList[i].FSPT, System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture); } catch { }
            try { TMCD[cardId].xlstTMChannel[i].xintFSLN = Int32.Parse(tmoipCard[cardId].TmoipChannelList[i].FSLN, System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture); } catch { }
            try { TMCD[cardId].xlstTMChannel[i].xuintFSMK = UInt32.Parse(tmoipCard[cardId].TmoipChannelList[i].FSMK, System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture); } catch { }
            try { TMCD[cardId].xlstTMChannel[i].xintFSAL = Int32.Parse(tmoipCard[cardId].TmoipChannelList[i].FSAL, System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture); } catch { }
            try { TMCD[cardId].xlstTMChannel[i].xintFSMO = Int32.Parse(tmoipCard[cardId].TmoipChannelList[i].FSMO, System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture); } catch { }
            try { TMCD[cardId].xlstTMChannel[i].xintFSBW = Int32.Parse(tmoipCard[cardId].TmoipChannelList[i].FSBW, System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture); } catch { }
            try { TMCD[cardId].xlstTMChannel[i].xintFSWF = Int32.Parse(tmoipCard[cardId].TmoipChannelList[i].FSWF, System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture); } catch { }
            try { TMCD[cardId].xlstTMChannel[i].xintFSFL = Int32.Parse(tmoipCard[cardId].TmoipChannelList[i].FSFL, System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture); } catch { }
            try { TMCD[cardId].xlstTMChannel[i].xstrFSST = tmoipCard[cardId].TmoipChannelList[i].FSST; } catch { }
            try { TMCD[cardId].xlstTMChannel[i].xstrBPPK = tmoipCard[cardId].TmoipChannelList[i].BPPK; } catch { }
        }

        /// <summary>
        /// Animates the current background brush's colour to red over one second and back over
        /// another. The animation has no From, so it starts from whatever colour is showing. With
        /// AutoReverse it ends on that starting colour. The *_Failed handlers call it on the
        /// library's input thread, so it re-posts itself to the dispatcher.
        /// </summary>
        private void Failed_Animation() {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(new Action(Failed_Animation));
                return;
            }
            ColorAnimation failAnim = new ColorAnimation();
            failAnim.To = System.Windows.Media.Colors.Red;
            failAnim.Duration = new System.Windows.Duration(TimeSpan.FromSeconds(1));
            failAnim.AutoReverse = true;
            // The try swallows any exception from BeginAnimation, such as one from a frozen brush,
            // so the flash is skipped instead of breaking the event handler. A null Background is
            // skipped.
            try{ if (this.Background != null)
                    this.Background.BeginAnimation(SolidColorBrush.ColorProperty, failAnim); } catch {
                
            }
        }

        /// <summary>
        /// Sets LOGC to "1" when either the strip chart or AGC logging needs level data, and to "0"
        /// only when both are off. Call it after changing either flag; nothing is sent when
        /// univChannel is null.
        /// </summary>
        public void toggleAGCstream() {
            if (univChannel != null) {
                if (bStripChart || bAGCLogging) {
                    univChannel.LOGC = "1";
                } else {
                    univChannel.LOGC = "0";
                }
            }
        }
    }
}
