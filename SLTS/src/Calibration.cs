/*
 * Holds the per-channel calibration window's state: a map of constant EEPROM addresses for each
 * stored calibration value, four integers for raw readings, and the controls of a tab control with
 * one page per calibration area. The compensation constants come in three interleaved families
 * (attenuation, RSSI and AGC), each with ten upside and ten downside steps. Each compensation page
 * pairs a text box with a track bar for every step, and a channel combo box selects the channel
 * being calibrated. The AGC slope page has eight slider pairs, matching the eight A/B slope
 * addresses below.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;

namespace SLTS
{
    public partial class Calibration : Form
    {
        /// <summary>
        /// Both raw readings start at zero, so any result derived from them before they are set
        /// works from zero.
        /// </summary>
        private int intRaw60dB = 0;
        private int intRaw70dB = 0;
        /// <summary>
        /// Also starts at zero, like the raw readings above.
        /// </summary>
        private int intReference = 0;
        private int intBase = 0;

        #region Eeprom Addresses

        /// <summary>
        /// The A-side slope addresses run downward in steps of two, from 149 for the 10 entry to
        /// 145 for the 50 entry.
        /// </summary>
        private const int AGC_A_10 = 149;
        private const int AGC_A_20 = 147;
        private const int AGC_A_50 = 145;

        /// <summary>
        /// The B-side slope addresses sit just above the A side, 151 to 155, in the same descending
        /// order, so the two sides never overlap.
        /// </summary>
        private const int AGC_B_10 = 155;
        private const int AGC_B_20 = 153;
        private const int AGC_B_50 = 151;

        /// <summary>
        /// This sits at 157, directly after the highest B-side slope address, 155.
        /// </summary>
        private const int AGC_Offset = 157;

        /// <summary>
        /// These two 14_5 entries, at 164 and 166, lie above the -65 downside entries at 159 and
        /// 161, so the slope block is not contiguous.
        /// </summary>
        private const int AGC_A_14_5 = 164;
        private const int AGC_B_14_5 = 166;

        /// <summary>
        /// The upside compensation tables interleave with stride 6: each dB step stores attenuation
        /// at n, RSSI at n+2 and AGC at n+4. For example, -55 uses 19, 21 and 23, and -50 uses 25,
        /// 27 and 29. A new step must keep this spacing or it will collide with a neighbour.
        /// </summary>
        private const int AGC_COMP_UP_n55 = 23;
        private const int AGC_COMP_UP_n50 = 29;
        private const int AGC_COMP_UP_n45 = 35;
        private const int AGC_COMP_UP_n40 = 41;
        private const int AGC_COMP_UP_n35 = 47;
        private const int AGC_COMP_UP_n30 = 53;
        private const int AGC_COMP_UP_n25 = 59;
        private const int AGC_COMP_UP_n20 = 65;
        private const int AGC_COMP_UP_n15 = 71;
        private const int AGC_COMP_UP_n10 = 77;

        /// <summary>
        /// The downside AGC entries continue the same stride of six from 89 (-70). There is no -30
        /// step, so -25 follows -35 with only the usual six-address gap: 131 to 137.
        /// </summary>
        private const int AGC_COMP_DOWN_n70 = 89;
        private const int AGC_COMP_DOWN_n65 = 95;
        private const int AGC_COMP_DOWN_n60 = 101;
        private const int AGC_COMP_DOWN_n55 = 107;
        private const int AGC_COMP_DOWN_n50 = 113;
        private const int AGC_COMP_DOWN_n45 = 119;
        private const int AGC_COMP_DOWN_n40 = 125;
        private const int AGC_COMP_DOWN_n35 = 131;
        /// <summary>
        /// -25 and -20 take the next stride slots after -35, so the addresses stay contiguous even
        /// though the dB labels jump by ten.
        /// </summary>
        private const int AGC_COMP_DOWN_n25 = 137;
        private const int AGC_COMP_DOWN_n20 = 143;

        /// <summary>
        /// This address, 83, falls between the last upside triple (-10 at 73, 75, 77) and the first
        /// downside triple (-70 at 85, 87, 89).
        /// </summary>
        private const int AGC_COMP_No_Atten = 83;

        /// <summary>
        /// Attenuation holds the lowest address in each triple. It is two below the RSSI entry and
        /// four below the AGC entry for the same step.
        /// </summary>
        private const int ATTEN_COMP_UP_n55 = 19;
        private const int ATTEN_COMP_UP_n50 = 25;
        private const int ATTEN_COMP_UP_n45 = 31;
        private const int ATTEN_COMP_UP_n40 = 37;
        private const int ATTEN_COMP_UP_n35 = 43;
        private const int ATTEN_COMP_UP_n30 = 49;
        private const int ATTEN_COMP_UP_n25 = 55;
        private const int ATTEN_COMP_UP_n20 = 61;
        private const int ATTEN_COMP_UP_n15 = 67;
        private const int ATTEN_COMP_UP_n10 = 73;

        /// <summary>
        /// The downside attenuation entries start at 85 and step by six, except for -65, which is
        /// placed elsewhere.
        /// </summary>
        private const int ATTEN_COMP_DOWN_n70 = 85;
        /// <summary>
        /// This entry is off the stride. The slot between -70 (85) and -60 (97) would be 91, but
        /// this constant is 161. Addresses for -65 must come from these constants, not from
        /// arithmetic on the step index.
        /// </summary>
        private const int ATTEN_COMP_DOWN_n65 = 161;
        private const int ATTEN_COMP_DOWN_n60 = 97;
        private const int ATTEN_COMP_DOWN_n55 = 103;
        private const int ATTEN_COMP_DOWN_n50 = 109;
        private const int ATTEN_COMP_DOWN_n45 = 115;
        private const int ATTEN_COMP_DOWN_n40 = 121;
        private const int ATTEN_COMP_DOWN_n35 = 127;
        private const int ATTEN_COMP_DOWN_n25 = 133;
        private const int ATTEN_COMP_DOWN_n20 = 139;

        /// <summary>
        /// The manual attenuation range spans 32 addresses, 192 through 223 inclusive. It lies
        /// above every other named address, whose highest is 166.
        /// </summary>
        private const int Manual_Atten = 192;
        /// <summary>
        /// This is the last address of the range, not one past it, so a loop over the range must
        /// include this value.
        /// </summary>
        private const int Manual_Atten_END = 223;

        /// <summary>
        /// RSSI takes the middle address of each triple, two above the attenuation entry of the
        /// same step. For example, -10 gives attenuation 73, RSSI 75 and AGC 77.
        /// </summary>
        private const int RSSI_COMP_UP_n55 = 21;
        private const int RSSI_COMP_UP_n50 = 27;
        private const int RSSI_COMP_UP_n45 = 33;
        private const int RSSI_COMP_UP_n40 = 39;
        private const int RSSI_COMP_UP_n35 = 45;
        private const int RSSI_COMP_UP_n30 = 51;
        private const int RSSI_COMP_UP_n25 = 57;
        private const int RSSI_COMP_UP_n20 = 63;
        /// <summary>
        /// This constant's name is written with "Up" in mixed case, unlike its neighbours. Any code
        /// that refers to it must use exactly this spelling.
        /// </summary>
        private const int RSSI_COMP_Up_n15 = 69;
        private const int RSSI_COMP_UP_n10 = 75;

        /// <summary>
        /// The downside RSSI entries follow the same stride from 87, again with -65 off the stride.
        /// </summary>
        private const int RSSI_COMP_DOWN_n70 = 87;
        /// <summary>
        /// Like the attenuation -65 entry, this value of 159 sits outside the stride, while the AGC
        /// -65 entry stays on its stride slot at 95. The two off-stride values fall between
        /// AGC_Offset at 157 and AGC_A_14_5 at 164.
        /// </summary>
        private const int RSSI_COMP_DOWN_n65 = 159;
        private const int RSSI_COMP_DOWN_n60 = 99;
        private const int RSSI_COMP_DOWN_n55 = 105;
        private const int RSSI_COMP_DOWN_n50 = 111;
        private const int RSSI_COMP_DOWN_n45 = 117;
        private const int RSSI_COMP_DOWN_n40 = 123;
        private const int RSSI_COMP_DOWN_n35 = 129;
        private const int RSSI_COMP_DOWN_n25 = 135;
        private const int RSSI_COMP_DOWN_n20 = 141;

        #endregion

        /// <summary>
        /// No initializer is given, so this list is null until something assigns it.
        /// </summary>
        private List<CVAL_Ctrls> CVAL_List;

        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so its handler can update the IF
        /// bandwidth controls without marshalling.
        /// </summary>
        private System.Windows.Forms.Timer tmrIFBW_Cal;

        /// <summary>
        /// In the Windows Forms designer pattern, this container collects the form's non-control
        /// components so they are disposed together with the form.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// This page gives each of the four channels a Low/High radio-button pair. Within one group
        /// box, choosing one button clears the other.
        /// </summary>
        private TabPage tab2ndLOFilter;
        private Label label14;
        private GroupBox grpboxCH4;
        private RadioButton rBtnHIGH_CH4;
        private RadioButton rBtnLOW_CH4;
        private GroupBox grpboxCH3;
        private RadioButton rBtnHIGH_CH3;
        private RadioButton rBtnLOW_CH3;
        private GroupBox grpboxCH2;
        private RadioButton rBtnHIGH_CH2;
        private RadioButton rBtnLOW_CH2;
        private GroupBox grpboxCH1;
        private RadioButton rBtnHIGH_CH1;
        private RadioButton rBtnLOW_CH1;
        /// <summary>
        /// The CMM page has three panels, each pairing a combo box and text boxes with a Set
        /// button: FM deviation, FM video voltage, and FO, which also has a zero-adjust button.
        /// </summary>
        private TabPage tabCMM;
        private Label lblCMMCardCal;
        private Label lblCMMCardCal_ChanSelect;
        private ComboBox cboCMMCardCal_ChanSelect;
        private Panel panel17;
        private Button btnZeroAdjust;
        private Label label29;
        private TextBox txtFOCal;
        private ComboBox cboFO;
        private TextBox txtFOVolts;
        private Label label30;
        private Label label31;
        private Button btnSetFO;
        private Panel panel16;
        private Label label26;
        private TextBox txtFMVidCalVolt;
        private ComboBox cboFMVidVolt;
        private TextBox txtFMVidVolt;
        private Label label27;
        private Label label28;
        private Button btnSetFMVid;
        private Panel panel15;
        private Label label18;
        private TextBox txtFMDevFreq;
        private ComboBox cboFMDevFreq;
        private TextBox txtFMDevVolt;
        private Label label20;
        private Label label23;
        private Button btnSetFMDev;
        /// <summary>
        /// The RSSI reference page offers separate 60 and 70 buttons, a raw RSSI text box and a
        /// button to set the reference.
        /// </summary>
        private TabPage tabRSSI_Reference;
        private Label lblRSSI_Ref;
        private Label lblRSSI_Ref_ChanSelect;
        private ComboBox cboRSSI_Ref_ChanSelect;
        private Panel panel7;
        private TextBox txtRawRSSI;
        private Label label9;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Button btnSetReference;
        private Button btn70;
        private Button btn60;
        /// <summary>
        /// The RSSI compensation page mirrors the attenuation and AGC pages: ten downside and ten
        /// upside slider/text-box pairs, numbered 0 to 9, one per constant in the matching address
        /// family.
        /// </summary>
        private TabPage tabRSSI_Comp;
        private Label lblRSSI_Comp;
        private Label lblRSSI_Comp_ChanSelect;
        private ComboBox cboRSSI_Comp_ChanSelect;
        private Button btnRSSI_Comp_UpToDn;
        private Label lblRSSI_Comp_Downside;
        private Label lblRSSI_Comp_Upside;
        private Button btnRSSI_Comp_DnToUp;
        private Panel panel3;
        private GroupBox groupBox40;
        private TextBox txtRSSI_Comp_Downside0;
        private TrackBar sldrRSSI_Comp_Downside0;
        private GroupBox groupBox41;
        private TextBox txtRSSI_Comp_Downside1;
        private TrackBar sldrRSSI_Comp_Downside1;
        private GroupBox groupBox42;
        private TextBox txtRSSI_Comp_Downside2;
        private TrackBar sldrRSSI_Comp_Downside2;
        private GroupBox groupBox43;
        private TextBox txtRSSI_Comp_Downside3;
        private TrackBar sldrRSSI_Comp_Downside3;
        private GroupBox groupBox44;
        private TextBox txtRSSI_Comp_Downside4;
        private TrackBar sldrRSSI_Comp_Downside4;
        private GroupBox groupBox45;
        private TextBox txtRSSI_Comp_Downside5;
        private TrackBar sldrRSSI_Comp_Downside5;
        private GroupBox groupBox46;
        private TextBox txtRSSI_Comp_Downside6;
        private TrackBar sldrRSSI_Comp_Downside6;
        private GroupBox groupBox47;
        private TextBox txtRSSI_Comp_Downside7;
        private TrackBar sldrRSSI_Comp_Downside7;
        private GroupBox groupBox48;
        private TextBox txtRSSI_Comp_Downside8;
        private TrackBar sldrRSSI_Comp_Downside8;
        private GroupBox groupBox49;
        private TextBox txtRSSI_Comp_Downside9;
        private TrackBar sldrRSSI_Comp_Downside9;
        private Panel panel4;
        private GroupBox groupBox50;
        /// <summary>
        /// The upside pairs are declared from 9 down to 0, and the group-box numbers do not follow
        /// the index order, so a control must be found by its name rather than its group box.
        /// </summary>
        private TextBox txtRSSI_Comp_Upside9;
        private TrackBar sldrRSSI_Comp_Upside9;
        private GroupBox groupBox51;
        private TextBox txtRSSI_Comp_Upside8;
        private TrackBar sldrRSSI_Comp_Upside8;
        private GroupBox groupBox52;
        private TextBox txtRSSI_Comp_Upside7;
        private TrackBar sldrRSSI_Comp_Upside7;
        private GroupBox groupBox53;
        private TextBox txtRSSI_Comp_Upside6;
        private TrackBar sldrRSSI_Comp_Upside6;
        private GroupBox groupBox54;
        private TextBox txtRSSI_Comp_Upside5;
        private TrackBar sldrRSSI_Comp_Upside5;
        private GroupBox groupBox55;
        private TextBox txtRSSI_Comp_Upside4;
        private TrackBar sldrRSSI_Comp_Upside4;
        private GroupBox groupBox56;
        private TextBox txtRSSI_Comp_Upside2;
        private TrackBar sldrRSSI_Comp_Upside2;
        private GroupBox groupBox57;
        private TextBox txtRSSI_Comp_Upside3;
        private TrackBar sldrRSSI_Comp_Upside3;
        private GroupBox groupBox58;
        private TextBox txtRSSI_Comp_Upside1;
        private TrackBar sldrRSSI_Comp_Upside1;
        private GroupBox groupBox59;
        private TextBox txtRSSI_Comp_Upside0;
        private TrackBar sldrRSSI_Comp_Upside0;
        /// <summary>
        /// Besides the twenty compensation pairs, the attenuation page has one extra manual slider
        /// pair. Its name matches the Manual_Atten address range.
        /// </summary>
        private TabPage tabAtten_Comp;
        private GroupBox groupBox60;
        private TextBox txtAtten_Manual;
        private TrackBar sldrAtten_Manual;
        private Label lblAtten_Comp;
        private Label lblAtten_Comp_ChanSelect;
        private ComboBox cboAtten_Comp_ChanSelect;
        private Button btnAtten_Comp_UpToDn;
        private Label lblAtten_Comp_Downside;
        private Label lblAtten_Comp_Upside;
        private Button btnAtten_Comp_DnToUp;
        private Panel panel1;
        private GroupBox groupBox20;
        private TextBox txtAtten_Comp_Downside0;
        private TrackBar sldrAtten_Comp_Downside0;
        private GroupBox groupBox21;
        private TextBox txtAtten_Comp_Downside1;
        private TrackBar sldrAtten_Comp_Downside1;
        private GroupBox groupBox22;
        private TextBox txtAtten_Comp_Downside2;
        private TrackBar sldrAtten_Comp_Downside2;
        private GroupBox groupBox23;
        private TextBox txtAtten_Comp_Downside3;
        private TrackBar sldrAtten_Comp_Downside3;
        private GroupBox groupBox24;
        private TextBox txtAtten_Comp_Downside4;
        private TrackBar sldrAtten_Comp_Downside4;
        private GroupBox groupBox25;
        private TextBox txtAtten_Comp_Downside5;
        private TrackBar sldrAtten_Comp_Downside5;
        private GroupBox groupBox26;
        private TextBox txtAtten_Comp_Downside6;
        private TrackBar sldrAtten_Comp_Downside6;
        private GroupBox groupBox27;
        private TextBox txtAtten_Comp_Downside7;
        private TrackBar sldrAtten_Comp_Downside7;
        private GroupBox groupBox28;
        private TextBox txtAtten_Comp_Downside8;
        private TrackBar sldrAtten_Comp_Downside8;
        private GroupBox groupBox29;
        private TextBox txtAtten_Comp_Downside9;
        private TrackBar sldrAtten_Comp_Downside9;
        private Panel panel2;
        private GroupBox groupBox30;
        private TextBox txtAtten_Comp_Upside9;
        private TrackBar sldrAtten_Comp_Upside9;
        private GroupBox groupBox31;
        private TextBox txtAtten_Comp_Upside8;
        private TrackBar sldrAtten_Comp_Upside8;
        private GroupBox groupBox32;
        private TextBox txtAtten_Comp_Upside7;
        private TrackBar sldrAtten_Comp_Upside7;
        private GroupBox groupBox33;
        private TextBox txtAtten_Comp_Upside6;
        private TrackBar sldrAtten_Comp_Upside6;
        private GroupBox groupBox34;
        private TextBox txtAtten_Comp_Upside5;
        private TrackBar sldrAtten_Comp_Upside5;
        private GroupBox groupBox35;
        private TextBox txtAtten_Comp_Upside4;
        private TrackBar sldrAtten_Comp_Upside4;
        private GroupBox groupBox36;
        private TextBox txtAtten_Comp_Upside2;
        private TrackBar sldrAtten_Comp_Upside2;
        private GroupBox groupBox37;
        private TextBox txtAtten_Comp_Upside3;
        private TrackBar sldrAtten_Comp_Upside3;
        private GroupBox groupBox38;
        private TextBox txtAtten_Comp_Upside1;
        private TrackBar sldrAtten_Comp_Upside1;
        private GroupBox groupBox39;
        private TextBox txtAtten_Comp_Upside0;
        private TrackBar sldrAtten_Comp_Upside0;
        /// <summary>
        /// The AGC compensation page adds a single no-attenuation slider pair to the twenty step
        /// pairs, matching the single AGC_COMP_No_Atten address.
        /// </summary>
        private TabPage tabAGC_Comp;
        private GroupBox groupBox61;
        private TextBox txtAGC_Comp_NoAtten;
        private TrackBar sldrAGC_Comp_NoAtten;
        private Label lblAGC_Comp;
        private Button btnAGC_Comp_DnToUp;
        private Label lblAGC_Comp_ChanSelect;
        private ComboBox cboAGC_Comp_ChanSelect;
        private Button btnAGC_Comp_UpToDn;
        private Label lblAGC_Comp_Downside;
        private Label lblAGC_Comp_Upside;
        private Panel panelDownside;
        private GroupBox groupBox10;
        private TextBox txtAGC_Comp_Downside0;
        private TrackBar sldrAGC_Comp_Downside0;
        private GroupBox groupBox11;
        private TextBox txtAGC_Comp_Downside1;
        private TrackBar sldrAGC_Comp_Downside1;
        private GroupBox groupBox12;
        private TextBox txtAGC_Comp_Downside2;
        private TrackBar sldrAGC_Comp_Downside2;
        private GroupBox groupBox13;
        private TextBox txtAGC_Comp_Downside3;
        private TrackBar sldrAGC_Comp_Downside3;
        private GroupBox groupBox14;
        private TextBox txtAGC_Comp_Downside4;
        private TrackBar sldrAGC_Comp_Downside4;
        private GroupBox groupBox15;
        private TextBox txtAGC_Comp_Downside5;
        private TrackBar sldrAGC_Comp_Downside5;
        private GroupBox groupBox16;
        private TextBox txtAGC_Comp_Downside6;
        private TrackBar sldrAGC_Comp_Downside6;
        private GroupBox groupBox17;
        private TextBox txtAGC_Comp_Downside7;
        private TrackBar sldrAGC_Comp_Downside7;
        private GroupBox groupBox18;
        private TextBox txtAGC_Comp_Downside8;
        private TrackBar sldrAGC_Comp_Downside8;
        private GroupBox groupBox19;
        private TextBox txtAGC_Comp_Downside9;
        private TrackBar sldrAGC_Comp_Downside9;
        private Panel panelUpside;
        private GroupBox groupBox9;
        private TextBox txtAGC_Comp_Upside9;
        private TrackBar sldrAGC_Comp_Upside9;
        private GroupBox groupBox8;
        private TextBox txtAGC_Comp_Upside8;
        private TrackBar sldrAGC_Comp_Upside8;
        private GroupBox groupBox7;
        private TextBox txtAGC_Comp_Upside7;
        private TrackBar sldrAGC_Comp_Upside7;
        private GroupBox groupBox6;
        private TextBox txtAGC_Comp_Upside6;
        private TrackBar sldrAGC_Comp_Upside6;
        private GroupBox groupBox5;
        private TextBox txtAGC_Comp_Upside5;
        private TrackBar sldrAGC_Comp_Upside5;
        private GroupBox groupBox4;
        private TextBox txtAGC_Comp_Upside4;
        private TrackBar sldrAGC_Comp_Upside4;
        private GroupBox groupBox2;
        private TextBox txtAGC_Comp_Upside2;
        private TrackBar sldrAGC_Comp_Upside2;
        private GroupBox groupBox3;
        private TextBox txtAGC_Comp_Upside3;
        private TrackBar sldrAGC_Comp_Upside3;
        private GroupBox groupBox1;
        private TextBox txtAGC_Comp_Upside1;
        private TrackBar sldrAGC_Comp_Upside1;
        private GroupBox groupBox0;
        private TextBox txtAGC_Comp_Upside0;
        private TrackBar sldrAGC_Comp_Upside0;
        /// <summary>
        /// The IF bandwidth page has one slider pair plus Start and Stop buttons. The tmrIFBW_Cal
        /// timer declared above is the only timer on the form.
        /// </summary>
        private TabPage tab_IFBW;
        private Label lblIFBW_Cal;
        private Label lblIFBW_Cal_ChanSelect;
        private ComboBox cboIFBW_Cal_ChanSelect;
        private Panel panel9;
        private Button btnStop;
        private Button btnStart;
        private GroupBox groupBox76;
        private TextBox txtIFBW_Cal;
        private TrackBar sldrIFBW_Cal;
        /// <summary>
        /// The frequency-control stress page combines a frequency-offset combo box, a raw reading
        /// text box, a Set button, and upper- and lower-limit buttons alongside an offset slider
        /// whose value is shown in a label.
        /// </summary>
        private TabPage tabAFC_Loop_Stress;
        private Panel panel13;
        private TrackBar sldrAFCOffset;
        private Label lblAFCOffsetValue;
        private Label label15;
        private Label label13;
        private Button btnLowerLimit;
        private Button btnUpperLimit;
        private Label lblAFC_LoopStress;
        private Label lblAFC_LoopStress_ChanSelect;
        private ComboBox cboAFC_LoopStress_ChanSelect;
        private Panel panel8;
        private ComboBox cboFreqOffset;
        private TextBox txtRawAFC;
        private Label lblRawAFC;
        private Label label17;
        private Button btnSetAFC;
        /// <summary>
        /// The combiner page has three parts: an RSSI panel with per-channel-pair raw voltage and
        /// RSSI text boxes, a delta combo box and a set-slope button; a voltage panel with three
        /// balance text boxes and an AGC balance button; and an offset slider.
        /// </summary>
        private TabPage tab_Combiner;
        private Panel pnlVoltageAdjust;
        private Label lblChan2_4_Out;
        private Label lblChan2_4_In;
        private Label lblChan1_3_In;
        private TextBox txtBalVoltage_CH2_Out;
        private TextBox txtBalVoltage_CH2_In;
        private TextBox txtBalVoltage_CH1_In;
        private Button btnAGCBalance;
        private Label label10;
        private Panel pnlRSSI;
        private Panel panel12;
        private Panel panel11;
        private Label lblDelta;
        private ComboBox cboDelta;
        private Label label12;
        private Label lblChan2_4;
        private Label lblChan1_3;
        private TextBox txtRSSI_CH2;
        private TextBox txtRSSI_CH1;
        private TextBox txtRawVoltage_CH2;
        private ComboBox cboRSSI;
        private TextBox txtRawVoltage_CH1;
        private Label lblRawVoltage;
        private Label label11;
        private Button btnSetSlope;
        private Label lblCmbr_Cal;
        private Label lblCmbr_Cal_ChanSelect;
        private ComboBox cboCmbr_Cal_ChanSelect;
        private Panel panel10;
        private TrackBar sldrOffset;
        private Label lblOffsetValue;
        private Label lblOffset;
        /// <summary>
        /// The AGC slope page has eight slope slider pairs, 0 to 7, and one offset slider pair.
        /// Eight matches the six A/B slope addresses plus the two 14_5 addresses, and the single
        /// offset pair matches AGC_Offset.
        /// </summary>
        private TabPage tabAGC_Slope;
        private Label lblAGC;
        private Label lblAGC_Offset;
        private Panel panel6;
        private GroupBox grpboxAGC_Offset0;
        private TextBox txtAGC_Offset0;
        private TrackBar sldrAGC_Offset0;
        private Label lblAGC_ChanSelect;
        private ComboBox cboAGC_ChanSelect;
        private Label lblAGC_Slope;
        private Panel panel5;
        private GroupBox grpboxAGC_Slope7;
        private TextBox txtAGC_Slope7;
        private TrackBar sldrAGC_Slope7;
        private GroupBox grpboxAGC_Slope6;
        private TextBox txtAGC_Slope6;
        private TrackBar sldrAGC_Slope6;
        private Label label2;
        private Label label1;
        private GroupBox grpboxAGC_Slope5;
        private TextBox txtAGC_Slope5;
        private TrackBar sldrAGC_Slope5;
        private GroupBox grpboxAGC_Slope4;
        private TextBox txtAGC_Slope4;
        private TrackBar sldrAGC_Slope4;
        private GroupBox grpboxAGC_Slope3;
        private TextBox txtAGC_Slope3;
        private TrackBar sldrAGC_Slope3;
        private GroupBox grpboxAGC_Slope2;
        private TextBox txtAGC_Slope2;
        private TrackBar sldrAGC_Slope2;
        private GroupBox grpboxAGC_Slope1;
        private TextBox txtAGC_Slope1;
        private TrackBar sldrAGC_Slope1;
        private GroupBox grpboxAGC_Slope0;
        private TextBox txtAGC_Slope0;
        private TrackBar sldrAGC_Slope0;
        /// <summary>
        /// Every calibration page above is a TabPage hosted by this one tab control, so only one
        /// calibration area is visible at a time.
        /// </summary>
        private TabControl tabControl1;
        private TextBox textBox1;
        private TextBox textBox2;
    }
}
