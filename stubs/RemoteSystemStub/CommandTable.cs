/*
 * Stand-in for the remote telemetry receiver hardware: its command table. For each kind of
 * channel it lists the commands the stand-in answers, with the value a GET reads until something
 * SETs it, and the status values the stand-in pushes unasked. This is the one place to extend:
 * add a command to a kind's Defaults and the stand-in answers it (a GET of a command not listed,
 * or a SET of one, is NAKed); add a line to Status and the stand-in pushes it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace RemoteSystemStub
{
    public static class CommandTable
    {
        // Kinds of channel, named after the library class that speaks to each.
        public const string Universal = "Universal";
        public const string Receiver = "Receiver";
        public const string Combiner = "Combiner";
        public const string Demod = "Demod";
        public const string Tape = "Tape";
        public const string TMoIPCard = "TMoIPCard";
        public const string TMoIPChannel = "TMoIPChannel";
        public const string Bist = "Bist";
        public const string Spectral = "Spectral";
        public const string Tric = "Tric";
        public const string BitSync = "BitSync";

        /// <summary>
        /// Kind of a designator: "U0" Universal, "R1" Receiver, "C1" Combiner, "D1" Demod, "T1" Tape,
        /// "TM1" and "TM1-0" TMoIPCard, "TM1-1" TMoIPChannel, "S1" Bist, "SP1" Spectral, "TR1" Tric,
        /// "B1" BitSync; null for anything else.
        /// </summary>
        public static string KindOf(string designator)
        {
            string type = TypeOf(designator);
            switch (type)
            {
                case "U": return Universal;
                case "R": return Receiver;
                case "C": return Combiner;
                case "D": return Demod;
                case "T": return Tape;
                case "TM": return designator.EndsWith("-0") || !designator.Contains("-") ? TMoIPCard : TMoIPChannel;
                case "S": return Bist;
                case "SP": return Spectral;
                case "TR": return Tric;
                case "B": return BitSync;
                default: return null;
            }
        }

        /// <summary>The letters before the number: "SP" for "SP1".</summary>
        public static string TypeOf(string designator)
        {
            int i = 0;
            while (i < designator.Length && char.IsLetter(designator[i])) i++;
            return designator.Substring(0, i);
        }

        /// <summary>
        /// The channel number a status value is made for: 2 for "R2", 3 for "TM1-3".
        /// </summary>
        public static int NumberOf(string designator)
        {
            string number = designator.Substring(TypeOf(designator).Length);
            if (number.Contains("-")) number = number.Substring(number.IndexOf('-') + 1);
            int n;
            int.TryParse(number, out n);
            return n;
        }

        /// <summary>
        /// Kind -> command -> the value a GET reads until a SET changes it. In a value, "{n}" stands
        /// for the designator without its type letters ("1" for "R1", "1-2" for "TM1-2"). The
        /// start-up queries of each library channel are all here; the status commands too, so a GET
        /// of them reads the last value pushed.
        /// </summary>
        public static readonly Dictionary<string, Dictionary<string, string>> Defaults = new Dictionary<string, Dictionary<string, string>>
        {
            [Universal] = Values(
                "STYPE=STUB100", "SYSID=24244-26725-35435", "VERS=1.0", "NAME=Stub System", "SLAVE=1",
                "CARDS=RCV-2000;A;1001;R1/R2;RXFW;1.4,CMB-2000;A;1002;C1;CBFW;1.1,DMD-2000;B;1003;D1/D2;DMFW;2.1,BIT-2000;A;1004;S1;BTFW;1.0",
                "TLST=TMoIP MST-100 12345 1.2 3.4", "TIME=1 1 2026 0 0 0 0", "TMRF=0", "SYSOPT=0", "ABSSI=0",
                "LOGC SYSC=0", "LAGC AGC8=", "SDM1 SDM2 SDM3 SDM4 SDM5 SDM6=0", "IPV4=127.0.0.1",
                "TEST=", "RTST CNCL=0", "VERTSMAIN=1.0.0", "VERTSKB=1.0", "CCOMS=1", "UPDT PDONE=1"),
            [Receiver] = Values(
                "NAME=Receiver {n}", "SLTSM=0", "FLST=2200-2300,2360-2395", "CIFS=0", "FREQ=2250.5", "PLYB=0",
                "ACFE=0", "ANCF=0", "CINP=0", "CAMF=0", "CAMP=0", "AMIP=0", "SLPA SLPB=0", "AGCT=1",
                "IMPA IMPB=0", "POLA POLB=0", "AGCF=0", "AGCZ AGCZB=0", "AFC=0", "AFCM=0", "ATTN=0", "MANG=0",
                "CATN=0", "IFLS=70,140", "AIFB=0", "IFBW=10",
                "IFC1 CIF1 IFGC IFGCM MVAL CVAL CRSI LSCL LSCI AFCC=0",
                "SYNL CALK CARL=1", "SSLV=-60.0", "AGCA AGCB=-55.0", "MAFL RLST=0", "RRSSI=520"),
            [Combiner] = Values(
                "NAME=Combiner {n}", "SLTSM=0", "CMBV=1.0", "CVMD=0", "CMOD=0", "CHZ1 CHZ2=0", "CWSR=0",
                "RCHS=0", "SRAV=0", "RAV1 RAV2=0", "RDB1 RDB2=0", "CAMF CAMP AMIP=0", "GCZV=0", "CHZC=0",
                "SLPA SLPB POLA POLB IMPA IMPB=0", "ABAL=0", "IFLS=70", "IFBW=10",
                "CLCK CLCS=1", "AGCA AGCB=-55.0", "CH1IN CH2IN CH1OUT CH2OUT=50", "TP2 TP4=0"),
            [Demod] = Values(
                "DMOD DSRC VCFG BSDR ALBW ASRG ASRT TMID VGN1 VGN2 VFBW VFIR VFIR2 AVF1 AVF2 VIDP DSDM ADEQ DDQM=0",
                "VDE1 LDPCB LDPCR LDPCD CSFQ CSDR BSDP BSCP BSIC VCP1 DAFC CPT7 SCBE BTEN BTTL BTMO BMUX PNBR=0",
                "FSPT FSLN FBPW WPFM THRS PNEN PNMO AFMS DVBW CPT0 CPT1 CPT2 CPT3 CPT4 CPT5 CPT6 VITE SDDE VITM=0",
                "HAVL BSCL BSIL IQSW VLPF DFAQ DFIR DDCF VFFL VFFL2 VFLS LBWB LBWC SWRG SWRT TRKD DMLS DFSZ DFWD=0",
                "MEAN BEPO FGA1 FGA2 MPUV AFIR AVF3 VAFL VAF2 CDS1 CDS2 HASPALZ CVDZ CPAL_A CPAL_B CSLC CSLB=0",
                "SRT0 B0LB FCS0 MFS0 DC0E AG0E CF0E MF0E SEI0 HI0Z RSEN RSKC RSSW REST PSER=0",
                "RATEA RATEB=1000000",
                "DLCK BLCK FLCK FSLK BS0L BTLK BTLS=1", "FOFF PDEV VLV1 FTMP FTWS MSE0 BTER BTCB BTCE BERG BERC BETI SCM0 SCM1 SCPS=0"),
            [Tape] = Values(
                "NAME=Tape {n}", "TFREQ=70000000", "TGAINCH1 TGAINCH2 TGAINCMB=0"),
            [TMoIPCard] = Values(
                "NAME=TMoIP {n}", "STAT PHYS TIME IRIG=0", "CHAN=3", "ADDR GWAY NTPS=127.0.0.1", "MASK=255.0.0.0",
                "PORT=65000", "COMT WGRP TSRC=0", "DESC=", "IREV=1.0"),
            [TMoIPChannel] = Values(
                "NAME=TMoIP Channel {n}", "IREV=1.0", "STAT=1", "IEBS PHYS ICCC RRAT TXBT RXBT RETX DROP OOPS ICLR=0",
                "RATE TXRT=1000000", "FLOW PROT HEAD BUFF RBUF INPZ ID10 ENDN SPRT DSIN=0", "RMIP=127.0.0.1",
                "PORT=65001", "MTUS=1500",
                "FSPT FSLN FSMK FSAL FSBW FSMO FSWF FSFL FSST BPPK FSMM FSNM FSMI MSCF MFWF CTSH CTTF=0"),
            [Bist] = Values(
                "CFRQ=2250.0", "CATT_1 CATT_2 SCD1 SCD2 FMDV UNBL SCG1 SCG2 PNGN CBND CERR SCR1 SCR2 PRNR APNR=0",
                "SCF1 SCF2 BSINT CMOD C1EN C2EN PCEN IFSL CPRN CDLE CREF CPWR CEXT CDSC CREG CDCE CEES CEER=0",
                "RPNM RRNM RSRN RNME RVER RLCK RSNS1 RSNS2 RREG RBER REER REES DDSF=0"),
            [Spectral] = Values(
                "SPAN=40", "DATA=0", "SPOP=0"),
            [Tric] = Values(
                "NAME=Converter {n}", "C1WB C2WB C3WB C4WB C5WB=0", "C1OF C2OF C3OF C4IF C5IF=0"),
            [BitSync] = Values(
                "BTEN REST BMUX BTMO BTTL BTLK BTLS BTER BTCE BTCB BERG BERC BREV BSIN PNEN PNBR PNMO PENC PSER=0",
                "FSEN FSLK FMUX FSPT FSLN THRS FBPW WPFM TASW TCMI TCPB BS0L BS1L SRT0 SRT1 DEC0 DEC1 DECD=0",
                "B0LB B1LB HI0Z HI1Z AG0E AG1E DSM0 DSM1 INS0 INS1 ENC0 ENC1=0", "BELT=00:00:00"),
        };

        /// <summary>
        /// Kind -> command -> the value pushed at time t (seconds since start) for channel number n.
        /// Every value is pushed on the command socket each push interval, with no ACK.
        /// </summary>
        public static readonly Dictionary<string, Dictionary<string, Func<double, int, string>>> Status = new Dictionary<string, Dictionary<string, Func<double, int, string>>>
        {
            [Receiver] = new Dictionary<string, Func<double, int, string>>
            {
                ["SYNL"] = (t, n) => "1",
                ["CALK"] = (t, n) => "1",
                ["SSLV"] = (t, n) => Number(-60 + 10 * Math.Sin(t + n)),
                ["AGCA"] = (t, n) => Number(-55 + 5 * Math.Sin(t / 2 + n)),
                ["AGCB"] = (t, n) => Number(-56 + 5 * Math.Cos(t / 2 + n)),
                ["MAFL"] = (t, n) => "0",
                ["RLST"] = (t, n) => "0",
                ["CARL"] = (t, n) => "1",
                // A raw count, as from a calibration source stepping between -60 and -70 dBm each second.
                ["RRSSI"] = (t, n) => (int)t % 2 == 0 ? "520" : "480",
            },
            [Combiner] = new Dictionary<string, Func<double, int, string>>
            {
                ["CLCK"] = (t, n) => "1",
                ["CLCS"] = (t, n) => "1",
                ["AGCA"] = (t, n) => Number(-54 + 4 * Math.Sin(t / 2)),
                ["AGCB"] = (t, n) => Number(-54 + 4 * Math.Cos(t / 2)),
                ["CH1IN"] = (t, n) => Whole(50 + 10 * Math.Sin(t)),
                ["CH2IN"] = (t, n) => Whole(50 - 10 * Math.Sin(t)),
                ["CH1OUT"] = (t, n) => Whole(50 + 8 * Math.Sin(t)),
                ["CH2OUT"] = (t, n) => Whole(50 - 8 * Math.Sin(t)),
                ["TP2"] = (t, n) => Number(1 + Math.Sin(t)),
                ["TP4"] = (t, n) => Number(1 + Math.Cos(t)),
            },
            [Demod] = new Dictionary<string, Func<double, int, string>>
            {
                ["DLCK"] = (t, n) => "1",
                ["BLCK"] = (t, n) => "1",
                ["FLCK"] = (t, n) => "1",
                ["FOFF"] = (t, n) => Number(1.5 * Math.Sin(t + n)),
                ["MSE0"] = (t, n) => Number(20 + Math.Sin(t)),
                ["BTCB"] = (t, n) => Whole(t * 1000000),
                // The STC meter's two bars (0-100) and its clock offset (-31..32).
                ["SCM0"] = (t, n) => Whole(50 + 30 * Math.Sin(t + n)),
                ["SCM1"] = (t, n) => Whole(50 + 30 * Math.Cos(t + n)),
                ["SCPS"] = (t, n) => Whole(12 * Math.Sin(t / 2 + n)),
            },
            [TMoIPChannel] = new Dictionary<string, Func<double, int, string>>
            {
                ["STAT"] = (t, n) => "1",
                ["RATE"] = (t, n) => Whole(1000000 + 1000 * Math.Sin(t)),
                ["TXRT"] = (t, n) => Whole(1000000 + 1000 * Math.Cos(t)),
                ["DROP"] = (t, n) => "0",
            },
        };

        // Each entry is "CMD=value", or "CMD1 CMD2 ...=value" giving each listed command that value.
        private static Dictionary<string, string> Values(params string[] entries)
        {
            var values = new Dictionary<string, string>();
            foreach (string entry in entries)
            {
                int equals = entry.IndexOf('=');
                foreach (string command in entry.Substring(0, equals).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    values[command] = entry.Substring(equals + 1);
            }
            return values;
        }

        private static string Number(double value)
        {
            return value.ToString("F1", CultureInfo.InvariantCulture);
        }

        private static string Whole(double value)
        {
            return Math.Round(value).ToString("F0", CultureInfo.InvariantCulture);
        }
    }
}
