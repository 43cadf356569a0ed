/*
 * Copies one demodulator channel's reported status from demodChannel[i] into the matching
 * per-channel record DD[i], one field at a time, and keeps RD[i].disableAutoIF in step with the
 * reported demodulation mode. Most fields are skipped when the report holds the literal "Unknown",
 * and each conversion has its own try/catch. A value that fails to parse therefore leaves the
 * previous DD[i] value in place and does not stop the fields after it. A few string fields are
 * copied without either guard. DD and demodChannel are indexed by the same i, so the caller must
 * pass an index that is valid for both.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System_Level_Telemetry_Library;
using Brushes = System.Windows.Media.Brushes;
using Point = System.Windows.Point;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for SystemLine.xaml
    /// </summary>
    public partial class SystemLine : UserControl
    {
        /// <summary>
        /// Updates DD[i] in place and returns nothing; the work is spread over many independent
        /// guarded blocks, so a call can leave the record partly refreshed, with some fields new
        /// and others kept from an earlier call. Calling it again with the same report rewrites the
        /// same values, so repeated calls are harmless.
        /// </summary>
        private void readDemod(int i)
        {
            // These two copies sit outside any try and have no "Unknown" check, so the marker
            // string itself can reach DD[i], and an i out of range for DD or demodChannel throws
            // here to the caller before anything else is written.
            DD[i].xstrFOFF = demodChannel[i].FOFF;
            DD[i].xstrPDEV = demodChannel[i].PDEV;

            // Each later block follows the same pattern: a guard against "Unknown", then a
            // conversion whose FormatException, OverflowException or other failure is swallowed by
            // an empty catch, so the old DD value survives.
            try
            {
                // Only the exact, case-sensitive text "Unknown" is skipped; variants such as
                // "unknown" or an empty string fall through to the conversion, where a non-numeric
                // value throws and is discarded.
                if (demodChannel[i].DMOD != "Unknown")
                {
                    // The mode is stored before the RD update, so a valid number reaches DD[i]
                    // even if the RD write that follows fails.
                    DD[i].xintDemodMode = Convert.ToInt32(demodChannel[i].DMOD);
                    // Modes 17, 18 and 19 set disableAutoIF on the RD record for the same index;
                    // any other numeric mode clears it, and a mode that fails to parse leaves RD
                    // untouched.
                    if (DD[i].xintDemodMode == 17 || DD[i].xintDemodMode == 18 || DD[i].xintDemodMode == 19)
                    {
                        // RD may hold fewer entries than DD, so this check stops an index past the
                        // end of RD from being used when setting the flag.
                        if (i < RD.Count())
                        {
                            RD[i].disableAutoIF = true;
                        }
                    }
                    else
                    {
                        RD[i].disableAutoIF = false;
                    }
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].DSRC != "Unknown")
                {
                    // Source is kept as raw text with no conversion, so any string other than
                    // "Unknown" is accepted as is.
                    DD[i].xstrInput = demodChannel[i].DSRC;
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].VCFG != "Unknown")
                {
                    // Convert.ToInt32 on a string reads an integer in the current culture; "3"
                    // gives 3, while "3.0" or "three" throws and the old output mode is kept.
                    DD[i].xintOutputMode = Convert.ToInt32(demodChannel[i].VCFG);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].BSDR != "Unknown")
                {
                    // Flags arrive as integer text: Convert.ToInt16 turns "0" into 0 and
                    // Convert.ToBoolean gives false; any nonzero value such as "1", "2" or "-1"
                    // gives true; text outside the Int16 range, such as "40000", overflows and is
                    // ignored.
                    DD[i].xbBSDR = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].BSDR));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].ALBW != "Unknown")
                {
                    DD[i].xbALBW = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].ALBW));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].ASRG != "Unknown")
                {
                    DD[i].xbASRG = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].ASRG));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].ASRT != "Unknown")
                {
                    DD[i].xbASRT = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].ASRT));
                }
            }
            catch { }

            // This check has no try around it, but it only copies a string, so it cannot fail on
            // bad content; the value is taken verbatim when it is not "Unknown".
            if (demodChannel[i].TMID != "Unknown")
            {
                DD[i].xstrTMID = demodChannel[i].TMID;
            }

            try
            {
                if (demodChannel[i].AFMS != "Unknown")
                {
                    DD[i].xbFMautoSweep = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].AFMS));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].DAFC != "Unknown")
                {
                    DD[i].xbDAFC = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].DAFC));
                }
            }
            catch { }

            try
            {
                // Video gain values are whole numbers; a report such as "12" becomes 12, and a
                // fractional report is rejected by the integer conversion rather than rounded.
                if (demodChannel[i].VGN1 != "Unknown")
                {
                    DD[i].xintVGN1 = Convert.ToInt32(demodChannel[i].VGN1);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].VGN2 != "Unknown")
                {
                    DD[i].xintVGN2 = Convert.ToInt32(demodChannel[i].VGN2);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].DVBW != "Unknown")
                {
                    DD[i].xdVBWA = Convert.ToDouble(demodChannel[i].DVBW, CultureInfo.InvariantCulture);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].RATEA != "Unknown")
                {
                    DD[i].xdRateA = Convert.ToDouble(demodChannel[i].RATEA, CultureInfo.InvariantCulture);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].RATEB != "Unknown")
                {
                    DD[i].xdRateB = Convert.ToDouble(demodChannel[i].RATEB, CultureInfo.InvariantCulture);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].VFBW != "Unknown")
                {
                    // The filter bandwidth is held as an integer, unlike the video bandwidth
                    // above, which is a double; a report like "2.5" is accepted for DVBW but
                    // ignored here.
                    DD[i].xintVFBW = Convert.ToInt32(demodChannel[i].VFBW);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].VFIR != "Unknown")
                {
                    DD[i].xintVFIRCoefficient = Convert.ToInt32(demodChannel[i].VFIR);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].VFIR2 != "Unknown")
                {
                    DD[i].xintVFIR2Coefficient = Convert.ToInt32(demodChannel[i].VFIR2);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].CPT0 != "Unknown")
                {
                    // The eight CPT values, CPT0 through CPT7, are parsed on their own, so a bad
                    // value in one leaves only that slot stale while the others still update.
                    DD[i].xintCPT0 = Convert.ToInt32(demodChannel[i].CPT0);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].CPT1 != "Unknown")
                {
                    DD[i].xintCPT1 = Convert.ToInt32(demodChannel[i].CPT1);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].CPT2 != "Unknown")
                {
                    DD[i].xintCPT2 = Convert.ToInt32(demodChannel[i].CPT2);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].CPT3 != "Unknown")
                {
                    DD[i].xintCPT3 = Convert.ToInt32(demodChannel[i].CPT3);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].CPT4 != "Unknown")
                {
                    DD[i].xintCPT4 = Convert.ToInt32(demodChannel[i].CPT4);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].CPT5 != "Unknown")
                {
                    DD[i].xintCPT5 = Convert.ToInt32(demodChannel[i].CPT5);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].CPT6 != "Unknown")
                {
                    DD[i].xintCPT6 = Convert.ToInt32(demodChannel[i].CPT6);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].CPT7 != "Unknown")
                {
                    DD[i].xintCPT7 = Convert.ToInt32(demodChannel[i].CPT7);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].VIDP != "Unknown")
                {
                    // This flag is inverted on the way in: a report of "0" stores true and "1"
                    // stores false, unlike the neighbouring flags, which keep the sense of the
                    // report.
                    DD[i].xbVIDP = !Convert.ToBoolean(Convert.ToInt16(demodChannel[i].VIDP));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].VITE != "Unknown")
                {
                    DD[i].xbVITE = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].VITE));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].SDDE != "Unknown")
                {
                    DD[i].xbSDDE = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].SDDE));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].VITM != "Unknown")
                {
                    DD[i].xbVITM = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].VITM));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].HAVL != "Unknown")
                {
                    // The value passes through Int16 first, so only reports from -32768 to 32767
                    // are accepted; "40000" overflows and the previous value stays.
                    DD[i].xintHAVL = Convert.ToInt32(Convert.ToInt16(demodChannel[i].HAVL));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].BSDP != "Unknown")
                {
                    DD[i].xbBSDP = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].BSDP));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].BSCP != "Unknown")
                {
                    DD[i].xbBSCP = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].BSCP));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].BSCL != "Unknown")
                {
                    // Unlike HAVL and IQSW, this assigns the Int16 result directly, so it has the
                    // same Int16 range limit without the explicit widening call.
                    DD[i].xintBSCL = Convert.ToInt16(demodChannel[i].BSCL);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].BSIL != "Unknown")
                {
                    DD[i].xbBSIL = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].BSIL));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].IQSW != "Unknown")
                {
                    DD[i].xintIQSW = Convert.ToInt32(Convert.ToInt16(demodChannel[i].IQSW));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].VCP1 != "Unknown")
                {
                    DD[i].xintVCP1 = Convert.ToInt32(demodChannel[i].VCP1);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].VLPF != "Unknown")
                {
                    DD[i].xbLPF = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].VLPF));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].BSIC != "Unknown")
                {
                    DD[i].xintBSIC = Convert.ToInt32(demodChannel[i].BSIC);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].DFAQ != "Unknown")
                {
                    DD[i].xbDFAQ = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].DFAQ));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].DFIR != "Unknown")
                {
                    DD[i].xintFIRCoefficient = Convert.ToInt32(demodChannel[i].DFIR);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].LDPCB != "Unknown")
                {
                    DD[i].xintLDPCB = Convert.ToInt32(demodChannel[i].LDPCB);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].LDPCR != "Unknown")
                {
                    DD[i].xintLDPCR = Convert.ToInt32(demodChannel[i].LDPCR);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].LDPCD != "Unknown")
                {
                    DD[i].xintLDPCD = Convert.ToInt32(demodChannel[i].LDPCD);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].DDCF != "Unknown")
                {
                    // Only a decimal point and an exponent are allowed: "70.5E6" parses to
                    // 70500000, but a sign, surrounding spaces or a thousands separator make the
                    // parse throw and the old frequency stays; the decimal separator comes from
                    // the current culture.
                    DD[i].xuDDCFreq = decimal.Parse(demodChannel[i].DDCF, NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent);
                }
            }
            catch { }

            try
            {
                // There is no "Unknown" check here; whatever filtListFromIFFL returns for the raw
                // report is used, and any exception it raises is swallowed like the rest.
                List<string> tmplist = filtListFromIFFL(demodChannel[i].VFFL);
                // The first entry of the returned list is always dropped before storing; if the
                // list is empty, RemoveAt throws ArgumentOutOfRangeException and xlstVFFL keeps
                // its previous list.
                tmplist.RemoveAt(0);
                DD[i].xlstVFFL = tmplist;
            }
            catch { }

            try
            {
                // The second video filter list is trimmed the same way, so it has the same
                // empty-list behaviour as the first.
                List<string> tmplist = filtListFromIFFL(demodChannel[i].VFFL2);
                tmplist.RemoveAt(0);
                DD[i].xlstVFFL2 = tmplist;
            }
            catch { }

            try
            {
                // Unlike the two lists above, this one is stored whole, with no entry removed.
                DD[i].xlstVFLS = filtListFromIFFL(demodChannel[i].VFLS);
            }
            catch { }

            try
            {
                if (demodChannel[i].LBWB != "Unknown")
                {
                    DD[i].xstrLBWB = demodChannel[i].LBWB;
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].LBWC != "Unknown")
                {
                    DD[i].xstrLBWC = demodChannel[i].LBWC;
                }
            }
            catch { }

            // SWRG is copied with no guard, so "Unknown" can be stored here, while SWRT just below
            // is guarded and keeps its old value in that case.
            DD[i].xstrSWRG = demodChannel[i].SWRG;

            if (demodChannel[i].SWRT != "Unknown")
            {
                DD[i].xstrSWRT = demodChannel[i].SWRT;
            }

            try
            {
                if (demodChannel[i].TRKD != "Unknown")
                {
                    DD[i].xintTRKD = Convert.ToInt32(demodChannel[i].TRKD);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].VDE1 != "Unknown")
                {
                    DD[i].xbVDE1 = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].VDE1));
                }
            }
            catch { }

            try
            {
                // Splitting on commas alone keeps empty and space-padded entries, so "A,,B" gives
                // "A", "", "B" and "A, B" gives "A", " B"; a report of "Unknown" becomes a
                // one-item list holding that word, and a null report throws and keeps the old
                // list.
                DD[i].xstrDMLS = demodChannel[i].DMLS.Split(',').ToList();
            }
            catch { }

            try
            {
                if (demodChannel[i].DDQM != "Unknown")
                {
                    DD[i].xbDDQM = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].DDQM));
                }
            }
            catch { }

            // This group of text fields is copied verbatim with no try and no "Unknown" check, so
            // the record mirrors whatever the report holds, including the marker.
            DD[i].xstrDFSZ = demodChannel[i].DFSZ;
            DD[i].xstrDFWD = demodChannel[i].DFWD;
            DD[i].xstrMEAN = demodChannel[i].MEAN;
            DD[i].xstrBEPO = demodChannel[i].BEPO;
            DD[i].xstrFPGA1 = demodChannel[i].FGA1;
            DD[i].xstrFPGA2 = demodChannel[i].FGA2;
            DD[i].xstrMPUV = demodChannel[i].MPUV;
            DD[i].xstrDSDM = demodChannel[i].DSDM;

            try
            {
                if (demodChannel[i].ADEQ != "Unknown")
                {
                    DD[i].xbADEQ = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].ADEQ));
                }
            }
            catch { }

            // The auto-FIR flags have no "Unknown" guard, but the text "Unknown" fails
            // Convert.ToInt16 and is caught, so the effect is the same: the old flag value stays.
            try
            {
                DD[i].xbAutoFIR = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].AFIR));
            }
            catch { }

            try
            {
                DD[i].xbAutoVideoFIR1 = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].AVF1));
            }
            catch { }

            try
            {
                DD[i].xbAutoVideoFIR2 = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].AVF2));
            }
            catch { }

            try
            {
                DD[i].xbAutoVideoFIR3 = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].AVF3));
            }
            catch { }

            try
            {
                if (demodChannel[i].VAFL != "Unknown")
                {
                    // VAFL, VAF2, CDS1 and CDS2 go through Convert.ToInt16, so each is limited to
                    // the Int16 range even if the field it is stored in is wider.
                    DD[i].xintVAFL = Convert.ToInt16(demodChannel[i].VAFL);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].VAF2 != "Unknown")
                {
                    DD[i].xintVAF2 = Convert.ToInt16(demodChannel[i].VAF2);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].CDS1 != "Unknown")
                {
                    DD[i].xintCDS1 = Convert.ToInt16(demodChannel[i].CDS1);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].CDS2 != "Unknown")
                {
                    DD[i].xintCDS2 = Convert.ToInt16(demodChannel[i].CDS2);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].HASPALZ != "Unknown")
                {
                    // Only the exact text "1" sets true; "0", "01", "2" or any other string sets
                    // false, which differs from the nonzero-means-true rule used for the flags
                    // above.
                    DD[i].xbHASPALZ = (demodChannel[i].HASPALZ == "1") ? true : false;
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].CVDZ != "Unknown")
                {
                    DD[i].xintCVDZ = Convert.ToInt32(demodChannel[i].CVDZ);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].CPAL_A != "Unknown")
                {
                    DD[i].xintCPAL_A = Convert.ToInt32(demodChannel[i].CPAL_A);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].CPAL_B != "Unknown")
                {
                    DD[i].xintCPAL_B = Convert.ToInt32(demodChannel[i].CPAL_B);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].CSFQ != "Unknown")
                {
                    DD[i].xintCSFQ = Convert.ToInt32(demodChannel[i].CSFQ);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].CSDR != "Unknown")
                {
                    DD[i].xintCSDR = Convert.ToInt32(demodChannel[i].CSDR);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].CSLC != "Unknown")
                {
                    DD[i].xstrCSLC = demodChannel[i].CSLC;
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].CSLB != "Unknown")
                {
                    DD[i].xstrCSLB = demodChannel[i].CSLB;
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].BTEN != "Unknown")
                {
                    // From here on, flags go through Convert.ToInt32 instead of Int16, so values
                    // up to the Int32 range are accepted; any nonzero number still maps to true.
                    DD[i].BTEN = Convert.ToBoolean(Convert.ToInt32(demodChannel[i].BTEN));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].BTTL != "Unknown")
                {
                    // Convert.ToUInt32 rejects negatives, so "-1" overflows and the old BTTL
                    // stays; valid values run from 0 to 4294967295.
                    DD[i].BTTL = Convert.ToUInt32(demodChannel[i].BTTL);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].REST != "Unknown")
                {
                    DD[i].REST = Convert.ToInt32(demodChannel[i].REST);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].BTMO != "Unknown")
                {
                    DD[i].BTMO = Convert.ToInt32(demodChannel[i].BTMO);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].BTER != "Unknown")
                {
                    DD[i].BTER = Convert.ToUInt32(demodChannel[i].BTER);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].BERG != "Unknown")
                {
                    // BERG and BERC are doubles parsed in the current culture, so exponent text
                    // such as "1E-6" is accepted and gives 0.000001.
                    DD[i].BERG = Convert.ToDouble(demodChannel[i].BERG);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].BTCB != "Unknown")
                {
                    // The two counters BTCB and BTCE are unsigned 64-bit, so very large totals
                    // parse without overflow, while a negative report is rejected and the old
                    // count is kept.
                    DD[i].BTCB = Convert.ToUInt64(demodChannel[i].BTCB);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].BTCE != "Unknown")
                {
                    DD[i].BTCE = Convert.ToUInt64(demodChannel[i].BTCE);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].BERC != "Unknown")
                {
                    DD[i].BERC = Convert.ToDouble(demodChannel[i].BERC);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].BTLK != "Unknown")
                {
                    DD[i].BTLK = Convert.ToBoolean(Convert.ToInt32(demodChannel[i].BTLK));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].BTLS != "Unknown")
                {
                    DD[i].BTLS = Convert.ToBoolean(Convert.ToInt32(demodChannel[i].BTLS));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].BETI != "Unknown")
                {
                    DD[i].BETI = Convert.ToInt32(demodChannel[i].BETI);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].BMUX != "Unknown")
                {
                    DD[i].BMUX = Convert.ToInt32(demodChannel[i].BMUX);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].FBPW != "Unknown")
                {
                    DD[i].FBPW = Convert.ToInt32(demodChannel[i].FBPW);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].WPFM != "Unknown")
                {
                    DD[i].WPFM = Convert.ToInt32(demodChannel[i].WPFM);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].FSPT != "Unknown")
                {
                    // FSPT uses an unsigned 32-bit conversion, while FSLN and THRS below use
                    // signed ones, so a negative report is kept for those two but rejected here.
                    DD[i].FSPT = Convert.ToUInt32(demodChannel[i].FSPT);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].FSLN != "Unknown")
                {
                    DD[i].FSLN = Convert.ToInt32(demodChannel[i].FSLN);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].THRS != "Unknown")
                {
                    DD[i].THRS = Convert.ToInt32(demodChannel[i].THRS);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].FSLK != "Unknown")
                {
                    DD[i].FSLK = Convert.ToBoolean(Convert.ToInt32(demodChannel[i].FSLK));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].SCBE != "Unknown")
                {
                    DD[i].SCBE = Convert.ToBoolean(Convert.ToInt32(demodChannel[i].SCBE));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].SRT0 != "Unknown")
                {
                    DD[i].SRT0 = Convert.ToInt32(demodChannel[i].SRT0);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].B0LB != "Unknown")
                {
                    // B0LB is the only double in this frame sync group; the fields around it are
                    // integers or flags.
                    DD[i].B0LB = Convert.ToDouble(demodChannel[i].B0LB);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].FCS0 != "Unknown")
                {
                    DD[i].FCS0 = Convert.ToInt32(demodChannel[i].FCS0);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].MFS0 != "Unknown")
                {
                    DD[i].MFS0 = Convert.ToInt32(demodChannel[i].MFS0);
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].DC0E != "Unknown")
                {
                    DD[i].DC0E = Convert.ToBoolean(Convert.ToInt32(demodChannel[i].DC0E));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].AG0E != "Unknown")
                {
                    DD[i].AG0E = Convert.ToBoolean(Convert.ToInt32(demodChannel[i].AG0E));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].CF0E != "Unknown")
                {
                    DD[i].CF0E = Convert.ToBoolean(Convert.ToInt32(demodChannel[i].CF0E));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].MF0E != "Unknown")
                {
                    DD[i].MF0E = Convert.ToBoolean(Convert.ToInt32(demodChannel[i].MF0E));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].SEI0 != "Unknown")
                {
                    DD[i].SEI0 = Convert.ToBoolean(Convert.ToInt32(demodChannel[i].SEI0));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].HI0Z != "Unknown")
                {
                    DD[i].HI0Z = Convert.ToBoolean(Convert.ToInt32(demodChannel[i].HI0Z));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].RSEN != "Unknown")
                {
                    DD[i].xbRSEN = Convert.ToBoolean(Convert.ToInt32(demodChannel[i].RSEN));
                }
            }
            catch { }

            try
            {
                if (demodChannel[i].RSKC != "Unknown")
                {
                    // The inner Convert.ToInt32 does the parsing; the outer call is given an int
                    // and returns it unchanged.
                    DD[i].xintRSKC = Convert.ToInt32(Convert.ToInt32(demodChannel[i].RSKC));
                }
            }
            catch { }

            try
            {
                // RSSW has no "Unknown" check, so the marker can be stored as is; if RSSW is null,
                // ToString throws and the catch leaves xstrRSSW as it was.
                DD[i].xstrRSSW = demodChannel[i].RSSW.ToString();
            }
            catch { }
        }
    }
}
