/*
 * Models one spectral channel of a remote system. It keeps the SPAN, DATA and SPOP settings as
 * strings in a dictionary and queues query and set commands through the owning
 * RemoteSystemController. Setters queue a command and write the dictionary at once. Acknowledged
 * replies that come back through ProcessCommand overwrite the dictionary via UpdateChannelParam,
 * which also raises the span event and works out the hardware-average flag. RFFT replies carry
 * base64 spectrum data, which is decoded and raised through SpectralDataReceived.
 */
using System.Linq;
using System.Collections.Generic;
using System;

namespace System_Level_Telemetry_Library
{
    public class SpectralChannel : Channel
    {
        public const string DefinedType = "SP";

        // event definitions
        public event DataReceivedEventHandler SpectralDataReceived;
        public event SpanReceivedEventHandler SpectralSpanReceived;

        public delegate void DataReceivedEventHandler(byte[] Data);
        public delegate void SpanReceivedEventHandler(string Span);

        private RemoteSystemController myRemoteSystemController;
        /// <summary>
        /// Every command this class sends passes through here. It goes to AddCmdToOutputQueueSpec
        /// unless the system type contains "RC300", "RC100" or "DM100-4"; those systems get the
        /// general queue.
        /// </summary>
        private void AddCmdToOutputQueue(ChannelCommand cmd)
        {
            if (!myRemoteSystemController.mySystemType.Contains("RC300") && !myRemoteSystemController.mySystemType.Contains("RC100") && !myRemoteSystemController.mySystemType.Contains("DM100-4"))
            { 
                myRemoteSystemController.AddCmdToOutputQueueSpec(cmd);
            }
            else
                myRemoteSystemController.AddCmdToOutputQueue(cmd);
        }

        /// <summary>
        /// The keys are fixed at construction. UpdateChannelParam ignores tokens that are not keys,
        /// so replies such as RFFT never add entries. Values are kept as the raw strings exchanged
        /// with the remote system.
        /// </summary>
        public Dictionary<string, string> ChannelParameterDict = new Dictionary<string, string>()
        {
            {"SPAN", "40"},
            {"DATA", "0"},
            {"SPOP", "0" }
        };

        public SpectralChannel(RemoteSystemController RSC, string Chan) : base(DefinedType, Chan, "")
        {
            myRemoteSystemController = RSC;
        }

        //Span property
        public struct Span
        {
            public const string _40MHz = "40";
            public const string _20MHz = "20";
            public const string _10MHz = "10";
            public const string _5MHz = "5";
            public const string _1MHz = "1";
        }
        /// <summary>
        /// Maps the span string to a list index in the order 40, 20, 10, 5, 1, so "10" gives 2. An
        /// unknown stored value is logged and read as 0. The setter ignores indexes outside 0 to 4:
        /// it queues nothing and leaves the dictionary unchanged.
        /// </summary>
        public int formSpan
        {
            get
            {
                switch (ChannelParameterDict["SPAN"])
                {
                    case "40":
                        return 0;
                    case "20":
                        return 1;
                    case "10":
                        return 2;
                    case "5":
                        return 3;
                    case "1":
                        return 4;
                    default:
                        Console.WriteLine("Bad span value: " + ChannelParameterDict["SPAN"]);
                        return 0;
                }
            }
            set
            {
                switch (value)
                {
                    case 0:
                        AddCmdToOutputQueue(new ChannelCommand(this, SPAN_Cmd(Span._40MHz)));
                        ChannelParameterDict["SPAN"] = Span._40MHz;
                        break;
                    case 1:
                        AddCmdToOutputQueue(new ChannelCommand(this, SPAN_Cmd(Span._20MHz)));
                        ChannelParameterDict["SPAN"] = Span._20MHz;
                        break;
                    case 2:
                        AddCmdToOutputQueue(new ChannelCommand(this, SPAN_Cmd(Span._10MHz)));
                        ChannelParameterDict["SPAN"] = Span._10MHz;
                        break;
                    case 3:
                        AddCmdToOutputQueue(new ChannelCommand(this, SPAN_Cmd(Span._5MHz)));
                        ChannelParameterDict["SPAN"] = Span._5MHz;
                        break;
                    case 4:
                        AddCmdToOutputQueue(new ChannelCommand(this, SPAN_Cmd(Span._1MHz)));
                        ChannelParameterDict["SPAN"] = Span._1MHz;
                        break;
                }
            }
        }
        
        /// <summary>
        /// True only when the stored DATA value is exactly "1". ReceivedSpectralData uses the same
        /// value to decide whether raw spectrum bytes are forwarded.
        /// </summary>
        public bool formData
        {
            get
            {
                if (ChannelParameterDict["DATA"] == "1")
                    return true;
                return false;
            }
            set
            {
                AddCmdToOutputQueue(new ChannelCommand(this, DATA_Cmd(value ? "1" : "0")));
                ChannelParameterDict["DATA"] = value ? "1" : "0";
                NotifyPropertyChanged("formData");
            }
        }

        /// <summary>
        /// Written only by UpdateChannelParam from bit 0 of a changed SPOP reply; there is no
        /// public setter.
        /// </summary>
        bool _hardwareAverage = false;
        public bool HardWareAverage
        {
            get
            {
                return _hardwareAverage;
            }
        }

        /// <summary>
        /// Emits two CRLF-terminated CSV lines, one for SPAN and one for SPOP: timestamp, CURRENT,
        /// designator, translated token, value. DATA is not reported.
        /// </summary>
        public override string GetMyCurrentParameters(string strDateTime)
        {
            return "" +
                string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd("SPAN"), ChannelParameterDict["SPAN"]) +
                string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd("SPOP"), ChannelParameterDict["SPOP"]);                   
        }

        public struct Commands
        {
            public const string SPAN = "SPAN";
            public const string DATA = "DATA";           
            public const string SPOP = "SPOP";
            public const string RFFT = "RFFT";
        }

        /// <summary>
        /// The overloads with no argument build queries. The overloads with a string argument carry
        /// that string as the value to set.
        /// </summary>
        public RemoteCommand SPAN_Cmd()
        {
            return new RemoteCommand(myType + myChanNumber, Commands.SPAN, true); //query
        }
        public RemoteCommand SPAN_Cmd(string data)
        {
            return new RemoteCommand(myType + myChanNumber, Commands.SPAN, data, true); //setparameter
        }
        public RemoteCommand DATA_Cmd()
        {
            return new RemoteCommand(myType + myChanNumber, Commands.DATA, true); //query
        }
        public RemoteCommand DATA_Cmd(string data)
        {
            return new RemoteCommand(myType + myChanNumber, Commands.DATA, data, true); //setparameter
        }

        /// <summary>
        /// Queues the queries in order SPAN, DATA, SPOP. SPOP is built inline because it has no
        /// helper. The answers arrive later through ProcessCommand.
        /// </summary>
        public override void GetSettings()
        {
            //queries system for its current selected span and data settings
            AddCmdToOutputQueue(new ChannelCommand(this, this.SPAN_Cmd()));
            AddCmdToOutputQueue(new ChannelCommand(this, this.DATA_Cmd()));
            AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, Commands.SPOP, true))); //"get" command
        }

        public override void UpdateDynamicSettings()
        {
            
        }

        /// <summary>
        /// Writes only when the token is a known key and the value actually differs, so a repeated
        /// value raises no event. Example for SPOP: "3" gives 3 &amp; 1 = 1, so the flag is true;
        /// "2" gives false. A non-numeric SPOP is still stored, but the flag keeps its old value.
        /// </summary>
        public void UpdateChannelParam(string cmd, string newData)
        {
            //if val in dict is different from newData, update val
            if(ChannelParameterDict.ContainsKey(cmd) && newData != ChannelParameterDict[cmd])
            {
                ChannelParameterDict[cmd] = newData;

                //and trigger events
                if (cmd == "SPAN")
                    SpectralSpanReceived?.Invoke(newData);
                if(cmd == "SPOP" && Int32.TryParse(newData, out Int32 ivalue))
                {
                    _hardwareAverage = ((ivalue & 0b01) == 0b01) ? true : false;
                }
            }
        }
        
        protected void OnSpectralDataReceived(byte[] Data)
        {
            SpectralDataReceived?.Invoke(Data);
        }
        /// <summary>
        /// Raw bytes are dropped unless DATA is "1".
        /// </summary>
        public void ReceivedSpectralData(byte[] rawData)
        {
            if (ChannelParameterDict["DATA"] == "1")
                OnSpectralDataReceived(rawData);
        }
        /// <summary>
        /// The cast throws if Cmd is not a RemoteCommand. Acknowledged GETs and SETs update the
        /// dictionary. A RECEIVED SET is either RFFT spectrum data or an unsolicited setting
        /// change. Every other status is ignored.
        /// </summary>
        internal override void ProcessCommand(Command Cmd)
        {
            RemoteCommand d = (RemoteCommand)Cmd;
            if (d.CmdType == RemoteCommand.CommandType.GET)
            {
                if (d.CmdStatus == RemoteCommand.CommandStatus.ACKED)
                {
                    UpdateChannelParam(d.Cmd, d.RcvdData);
                }
            }
            else if (d.CmdType == RemoteCommand.CommandType.SET)
            {
                if (d.CmdStatus == RemoteCommand.CommandStatus.ACKED)
                {
                    UpdateChannelParam(d.Cmd, d.RcvdData);
                }
                else if(d.CmdStatus == RemoteCommand.CommandStatus.RECEIVED)
                {
                    if (d.Cmd == Commands.RFFT)
                    {
                        try
                        {
                            // Base64 decoding needs a length that is a multiple of 4, so up to
                            // three trailing characters are trimmed, one per pass. For example,
                            // length 11 becomes 10, then 9, then 8, and is decoded on the fourth
                            // pass. The trimming changes RcvdData on the command object itself. An
                            // empty string decodes to an empty array that is still raised. Decode
                            // errors are swallowed, so no event is raised.
                            for(int i = 0; i < 4; i++)
                            {
                                if(d.RcvdData.Count()%4==0)
                                {
                                    OnSpectralDataReceived(Convert.FromBase64String(d.RcvdData));
                                    break;
                                }
                                else
                                {
                                    d.RcvdData = d.RcvdData.Remove(d.RcvdData.Count()-1, 1);
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        //other setter events
                        UpdateChannelParam(d.Cmd, d.RcvdData);
                    }
                }
            }
        }
    }
}
