/*
 * Creates the calibration form's tabbed controls, sets their layout, and wires their event
 * handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace SLTS
{
	public partial class Calibration : System.Windows.Forms.Form
	{
		/// <summary>
		/// Creates every control first, then suspends layout before setting any properties.
		/// </summary>
		private void InitializeComponent()
		{
		    this.components = new System.ComponentModel.Container();
		    this.tmrIFBW_Cal = new System.Windows.Forms.Timer(this.components);
		    this.tab2ndLOFilter = new System.Windows.Forms.TabPage();
		    this.label14 = new System.Windows.Forms.Label();
		    this.grpboxCH4 = new System.Windows.Forms.GroupBox();
		    this.rBtnHIGH_CH4 = new System.Windows.Forms.RadioButton();
		    this.rBtnLOW_CH4 = new System.Windows.Forms.RadioButton();
		    this.grpboxCH3 = new System.Windows.Forms.GroupBox();
		    this.rBtnHIGH_CH3 = new System.Windows.Forms.RadioButton();
		    this.rBtnLOW_CH3 = new System.Windows.Forms.RadioButton();
		    this.grpboxCH2 = new System.Windows.Forms.GroupBox();
		    this.rBtnHIGH_CH2 = new System.Windows.Forms.RadioButton();
		    this.rBtnLOW_CH2 = new System.Windows.Forms.RadioButton();
		    this.grpboxCH1 = new System.Windows.Forms.GroupBox();
		    this.rBtnHIGH_CH1 = new System.Windows.Forms.RadioButton();
		    this.rBtnLOW_CH1 = new System.Windows.Forms.RadioButton();
		    this.tabCMM = new System.Windows.Forms.TabPage();
		    this.lblCMMCardCal = new System.Windows.Forms.Label();
		    this.lblCMMCardCal_ChanSelect = new System.Windows.Forms.Label();
		    this.cboCMMCardCal_ChanSelect = new System.Windows.Forms.ComboBox();
		    this.panel17 = new System.Windows.Forms.Panel();
		    this.btnZeroAdjust = new System.Windows.Forms.Button();
		    this.label29 = new System.Windows.Forms.Label();
		    this.txtFOCal = new System.Windows.Forms.TextBox();
		    this.cboFO = new System.Windows.Forms.ComboBox();
		    this.txtFOVolts = new System.Windows.Forms.TextBox();
		    this.label30 = new System.Windows.Forms.Label();
		    this.label31 = new System.Windows.Forms.Label();
		    this.btnSetFO = new System.Windows.Forms.Button();
		    this.panel16 = new System.Windows.Forms.Panel();
		    this.label26 = new System.Windows.Forms.Label();
		    this.txtFMVidCalVolt = new System.Windows.Forms.TextBox();
		    this.cboFMVidVolt = new System.Windows.Forms.ComboBox();
		    this.txtFMVidVolt = new System.Windows.Forms.TextBox();
		    this.label27 = new System.Windows.Forms.Label();
		    this.label28 = new System.Windows.Forms.Label();
		    this.btnSetFMVid = new System.Windows.Forms.Button();
		    this.panel15 = new System.Windows.Forms.Panel();
		    this.label18 = new System.Windows.Forms.Label();
		    this.txtFMDevFreq = new System.Windows.Forms.TextBox();
		    this.cboFMDevFreq = new System.Windows.Forms.ComboBox();
		    this.txtFMDevVolt = new System.Windows.Forms.TextBox();
		    this.label20 = new System.Windows.Forms.Label();
		    this.label23 = new System.Windows.Forms.Label();
		    this.btnSetFMDev = new System.Windows.Forms.Button();
		    this.tabRSSI_Reference = new System.Windows.Forms.TabPage();
		    this.lblRSSI_Ref = new System.Windows.Forms.Label();
		    this.lblRSSI_Ref_ChanSelect = new System.Windows.Forms.Label();
		    this.cboRSSI_Ref_ChanSelect = new System.Windows.Forms.ComboBox();
		    this.panel7 = new System.Windows.Forms.Panel();
		    this.txtRawRSSI = new System.Windows.Forms.TextBox();
		    this.label9 = new System.Windows.Forms.Label();
		    this.label8 = new System.Windows.Forms.Label();
		    this.label7 = new System.Windows.Forms.Label();
		    this.label6 = new System.Windows.Forms.Label();
		    this.label5 = new System.Windows.Forms.Label();
		    this.label4 = new System.Windows.Forms.Label();
		    this.label3 = new System.Windows.Forms.Label();
		    this.btnSetReference = new System.Windows.Forms.Button();
		    this.btn70 = new System.Windows.Forms.Button();
		    this.btn60 = new System.Windows.Forms.Button();
		    this.tabRSSI_Comp = new System.Windows.Forms.TabPage();
		    this.lblRSSI_Comp = new System.Windows.Forms.Label();
		    this.lblRSSI_Comp_ChanSelect = new System.Windows.Forms.Label();
		    this.cboRSSI_Comp_ChanSelect = new System.Windows.Forms.ComboBox();
		    this.btnRSSI_Comp_UpToDn = new System.Windows.Forms.Button();
		    this.lblRSSI_Comp_Downside = new System.Windows.Forms.Label();
		    this.lblRSSI_Comp_Upside = new System.Windows.Forms.Label();
		    this.btnRSSI_Comp_DnToUp = new System.Windows.Forms.Button();
		    this.panel3 = new System.Windows.Forms.Panel();
		    this.groupBox40 = new System.Windows.Forms.GroupBox();
		    this.txtRSSI_Comp_Downside0 = new System.Windows.Forms.TextBox();
		    this.sldrRSSI_Comp_Downside0 = new System.Windows.Forms.TrackBar();
		    this.groupBox41 = new System.Windows.Forms.GroupBox();
		    this.txtRSSI_Comp_Downside1 = new System.Windows.Forms.TextBox();
		    this.sldrRSSI_Comp_Downside1 = new System.Windows.Forms.TrackBar();
		    this.groupBox42 = new System.Windows.Forms.GroupBox();
		    this.txtRSSI_Comp_Downside2 = new System.Windows.Forms.TextBox();
		    this.sldrRSSI_Comp_Downside2 = new System.Windows.Forms.TrackBar();
		    this.groupBox43 = new System.Windows.Forms.GroupBox();
		    this.txtRSSI_Comp_Downside3 = new System.Windows.Forms.TextBox();
		    this.sldrRSSI_Comp_Downside3 = new System.Windows.Forms.TrackBar();
		    this.groupBox44 = new System.Windows.Forms.GroupBox();
		    this.txtRSSI_Comp_Downside4 = new System.Windows.Forms.TextBox();
		    this.sldrRSSI_Comp_Downside4 = new System.Windows.Forms.TrackBar();
		    this.groupBox45 = new System.Windows.Forms.GroupBox();
		    this.txtRSSI_Comp_Downside5 = new System.Windows.Forms.TextBox();
		    this.sldrRSSI_Comp_Downside5 = new System.Windows.Forms.TrackBar();
		    this.groupBox46 = new System.Windows.Forms.GroupBox();
		    this.txtRSSI_Comp_Downside6 = new System.Windows.Forms.TextBox();
		    this.sldrRSSI_Comp_Downside6 = new System.Windows.Forms.TrackBar();
		    this.groupBox47 = new System.Windows.Forms.GroupBox();
		    this.txtRSSI_Comp_Downside7 = new System.Windows.Forms.TextBox();
		    this.sldrRSSI_Comp_Downside7 = new System.Windows.Forms.TrackBar();
		    this.groupBox48 = new System.Windows.Forms.GroupBox();
		    this.txtRSSI_Comp_Downside8 = new System.Windows.Forms.TextBox();
		    this.sldrRSSI_Comp_Downside8 = new System.Windows.Forms.TrackBar();
		    this.groupBox49 = new System.Windows.Forms.GroupBox();
		    this.txtRSSI_Comp_Downside9 = new System.Windows.Forms.TextBox();
		    this.sldrRSSI_Comp_Downside9 = new System.Windows.Forms.TrackBar();
		    this.panel4 = new System.Windows.Forms.Panel();
		    this.groupBox50 = new System.Windows.Forms.GroupBox();
		    this.txtRSSI_Comp_Upside9 = new System.Windows.Forms.TextBox();
		    this.sldrRSSI_Comp_Upside9 = new System.Windows.Forms.TrackBar();
		    this.groupBox51 = new System.Windows.Forms.GroupBox();
		    this.txtRSSI_Comp_Upside8 = new System.Windows.Forms.TextBox();
		    this.sldrRSSI_Comp_Upside8 = new System.Windows.Forms.TrackBar();
		    this.groupBox52 = new System.Windows.Forms.GroupBox();
		    this.txtRSSI_Comp_Upside7 = new System.Windows.Forms.TextBox();
		    this.sldrRSSI_Comp_Upside7 = new System.Windows.Forms.TrackBar();
		    this.groupBox53 = new System.Windows.Forms.GroupBox();
		    this.txtRSSI_Comp_Upside6 = new System.Windows.Forms.TextBox();
		    this.sldrRSSI_Comp_Upside6 = new System.Windows.Forms.TrackBar();
		    this.groupBox54 = new System.Windows.Forms.GroupBox();
		    this.txtRSSI_Comp_Upside5 = new System.Windows.Forms.TextBox();
		    this.sldrRSSI_Comp_Upside5 = new System.Windows.Forms.TrackBar();
		    this.groupBox55 = new System.Windows.Forms.GroupBox();
		    this.txtRSSI_Comp_Upside4 = new System.Windows.Forms.TextBox();
		    this.sldrRSSI_Comp_Upside4 = new System.Windows.Forms.TrackBar();
		    this.groupBox56 = new System.Windows.Forms.GroupBox();
		    this.txtRSSI_Comp_Upside2 = new System.Windows.Forms.TextBox();
		    this.sldrRSSI_Comp_Upside2 = new System.Windows.Forms.TrackBar();
		    this.groupBox57 = new System.Windows.Forms.GroupBox();
		    this.txtRSSI_Comp_Upside3 = new System.Windows.Forms.TextBox();
		    this.sldrRSSI_Comp_Upside3 = new System.Windows.Forms.TrackBar();
		    this.groupBox58 = new System.Windows.Forms.GroupBox();
		    this.txtRSSI_Comp_Upside1 = new System.Windows.Forms.TextBox();
		    this.sldrRSSI_Comp_Upside1 = new System.Windows.Forms.TrackBar();
		    this.groupBox59 = new System.Windows.Forms.GroupBox();
		    this.txtRSSI_Comp_Upside0 = new System.Windows.Forms.TextBox();
		    this.sldrRSSI_Comp_Upside0 = new System.Windows.Forms.TrackBar();
		    this.tabAtten_Comp = new System.Windows.Forms.TabPage();
		    this.groupBox60 = new System.Windows.Forms.GroupBox();
		    this.txtAtten_Manual = new System.Windows.Forms.TextBox();
		    this.sldrAtten_Manual = new System.Windows.Forms.TrackBar();
		    this.lblAtten_Comp = new System.Windows.Forms.Label();
		    this.lblAtten_Comp_ChanSelect = new System.Windows.Forms.Label();
		    this.cboAtten_Comp_ChanSelect = new System.Windows.Forms.ComboBox();
		    this.btnAtten_Comp_UpToDn = new System.Windows.Forms.Button();
		    this.lblAtten_Comp_Downside = new System.Windows.Forms.Label();
		    this.lblAtten_Comp_Upside = new System.Windows.Forms.Label();
		    this.btnAtten_Comp_DnToUp = new System.Windows.Forms.Button();
		    this.panel1 = new System.Windows.Forms.Panel();
		    this.groupBox20 = new System.Windows.Forms.GroupBox();
		    this.txtAtten_Comp_Downside0 = new System.Windows.Forms.TextBox();
		    this.sldrAtten_Comp_Downside0 = new System.Windows.Forms.TrackBar();
		    this.groupBox21 = new System.Windows.Forms.GroupBox();
		    this.txtAtten_Comp_Downside1 = new System.Windows.Forms.TextBox();
		    this.sldrAtten_Comp_Downside1 = new System.Windows.Forms.TrackBar();
		    this.groupBox22 = new System.Windows.Forms.GroupBox();
		    this.txtAtten_Comp_Downside2 = new System.Windows.Forms.TextBox();
		    this.sldrAtten_Comp_Downside2 = new System.Windows.Forms.TrackBar();
		    this.groupBox23 = new System.Windows.Forms.GroupBox();
		    this.txtAtten_Comp_Downside3 = new System.Windows.Forms.TextBox();
		    this.sldrAtten_Comp_Downside3 = new System.Windows.Forms.TrackBar();
		    this.groupBox24 = new System.Windows.Forms.GroupBox();
		    this.txtAtten_Comp_Downside4 = new System.Windows.Forms.TextBox();
		    this.sldrAtten_Comp_Downside4 = new System.Windows.Forms.TrackBar();
		    this.groupBox25 = new System.Windows.Forms.GroupBox();
		    this.txtAtten_Comp_Downside5 = new System.Windows.Forms.TextBox();
		    this.sldrAtten_Comp_Downside5 = new System.Windows.Forms.TrackBar();
		    this.groupBox26 = new System.Windows.Forms.GroupBox();
		    this.txtAtten_Comp_Downside6 = new System.Windows.Forms.TextBox();
		    this.sldrAtten_Comp_Downside6 = new System.Windows.Forms.TrackBar();
		    this.groupBox27 = new System.Windows.Forms.GroupBox();
		    this.txtAtten_Comp_Downside7 = new System.Windows.Forms.TextBox();
		    this.sldrAtten_Comp_Downside7 = new System.Windows.Forms.TrackBar();
		    this.groupBox28 = new System.Windows.Forms.GroupBox();
		    this.txtAtten_Comp_Downside8 = new System.Windows.Forms.TextBox();
		    this.sldrAtten_Comp_Downside8 = new System.Windows.Forms.TrackBar();
		    this.groupBox29 = new System.Windows.Forms.GroupBox();
		    this.txtAtten_Comp_Downside9 = new System.Windows.Forms.TextBox();
		    this.sldrAtten_Comp_Downside9 = new System.Windows.Forms.TrackBar();
		    this.panel2 = new System.Windows.Forms.Panel();
		    this.groupBox30 = new System.Windows.Forms.GroupBox();
		    this.txtAtten_Comp_Upside9 = new System.Windows.Forms.TextBox();
		    this.sldrAtten_Comp_Upside9 = new System.Windows.Forms.TrackBar();
		    this.groupBox31 = new System.Windows.Forms.GroupBox();
		    this.txtAtten_Comp_Upside8 = new System.Windows.Forms.TextBox();
		    this.sldrAtten_Comp_Upside8 = new System.Windows.Forms.TrackBar();
		    this.groupBox32 = new System.Windows.Forms.GroupBox();
		    this.txtAtten_Comp_Upside7 = new System.Windows.Forms.TextBox();
		    this.sldrAtten_Comp_Upside7 = new System.Windows.Forms.TrackBar();
		    this.groupBox33 = new System.Windows.Forms.GroupBox();
		    this.txtAtten_Comp_Upside6 = new System.Windows.Forms.TextBox();
		    this.sldrAtten_Comp_Upside6 = new System.Windows.Forms.TrackBar();
		    this.groupBox34 = new System.Windows.Forms.GroupBox();
		    this.txtAtten_Comp_Upside5 = new System.Windows.Forms.TextBox();
		    this.sldrAtten_Comp_Upside5 = new System.Windows.Forms.TrackBar();
		    this.groupBox35 = new System.Windows.Forms.GroupBox();
		    this.txtAtten_Comp_Upside4 = new System.Windows.Forms.TextBox();
		    this.sldrAtten_Comp_Upside4 = new System.Windows.Forms.TrackBar();
		    this.groupBox36 = new System.Windows.Forms.GroupBox();
		    this.txtAtten_Comp_Upside2 = new System.Windows.Forms.TextBox();
		    this.sldrAtten_Comp_Upside2 = new System.Windows.Forms.TrackBar();
		    this.groupBox37 = new System.Windows.Forms.GroupBox();
		    this.txtAtten_Comp_Upside3 = new System.Windows.Forms.TextBox();
		    this.sldrAtten_Comp_Upside3 = new System.Windows.Forms.TrackBar();
		    this.groupBox38 = new System.Windows.Forms.GroupBox();
		    this.txtAtten_Comp_Upside1 = new System.Windows.Forms.TextBox();
		    this.sldrAtten_Comp_Upside1 = new System.Windows.Forms.TrackBar();
		    this.groupBox39 = new System.Windows.Forms.GroupBox();
		    this.txtAtten_Comp_Upside0 = new System.Windows.Forms.TextBox();
		    this.sldrAtten_Comp_Upside0 = new System.Windows.Forms.TrackBar();
		    this.tabAGC_Comp = new System.Windows.Forms.TabPage();
		    this.groupBox61 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Comp_NoAtten = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Comp_NoAtten = new System.Windows.Forms.TrackBar();
		    this.lblAGC_Comp = new System.Windows.Forms.Label();
		    this.btnAGC_Comp_DnToUp = new System.Windows.Forms.Button();
		    this.lblAGC_Comp_ChanSelect = new System.Windows.Forms.Label();
		    this.cboAGC_Comp_ChanSelect = new System.Windows.Forms.ComboBox();
		    this.btnAGC_Comp_UpToDn = new System.Windows.Forms.Button();
		    this.lblAGC_Comp_Downside = new System.Windows.Forms.Label();
		    this.lblAGC_Comp_Upside = new System.Windows.Forms.Label();
		    this.panelDownside = new System.Windows.Forms.Panel();
		    this.groupBox10 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Comp_Downside0 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Comp_Downside0 = new System.Windows.Forms.TrackBar();
		    this.groupBox11 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Comp_Downside1 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Comp_Downside1 = new System.Windows.Forms.TrackBar();
		    this.groupBox12 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Comp_Downside2 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Comp_Downside2 = new System.Windows.Forms.TrackBar();
		    this.groupBox13 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Comp_Downside3 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Comp_Downside3 = new System.Windows.Forms.TrackBar();
		    this.groupBox14 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Comp_Downside4 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Comp_Downside4 = new System.Windows.Forms.TrackBar();
		    this.groupBox15 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Comp_Downside5 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Comp_Downside5 = new System.Windows.Forms.TrackBar();
		    this.groupBox16 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Comp_Downside6 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Comp_Downside6 = new System.Windows.Forms.TrackBar();
		    this.groupBox17 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Comp_Downside7 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Comp_Downside7 = new System.Windows.Forms.TrackBar();
		    this.groupBox18 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Comp_Downside8 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Comp_Downside8 = new System.Windows.Forms.TrackBar();
		    this.groupBox19 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Comp_Downside9 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Comp_Downside9 = new System.Windows.Forms.TrackBar();
		    this.panelUpside = new System.Windows.Forms.Panel();
		    this.groupBox9 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Comp_Upside9 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Comp_Upside9 = new System.Windows.Forms.TrackBar();
		    this.groupBox8 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Comp_Upside8 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Comp_Upside8 = new System.Windows.Forms.TrackBar();
		    this.groupBox7 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Comp_Upside7 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Comp_Upside7 = new System.Windows.Forms.TrackBar();
		    this.groupBox6 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Comp_Upside6 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Comp_Upside6 = new System.Windows.Forms.TrackBar();
		    this.groupBox5 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Comp_Upside5 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Comp_Upside5 = new System.Windows.Forms.TrackBar();
		    this.groupBox4 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Comp_Upside4 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Comp_Upside4 = new System.Windows.Forms.TrackBar();
		    this.groupBox2 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Comp_Upside2 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Comp_Upside2 = new System.Windows.Forms.TrackBar();
		    this.groupBox3 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Comp_Upside3 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Comp_Upside3 = new System.Windows.Forms.TrackBar();
		    this.groupBox1 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Comp_Upside1 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Comp_Upside1 = new System.Windows.Forms.TrackBar();
		    this.groupBox0 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Comp_Upside0 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Comp_Upside0 = new System.Windows.Forms.TrackBar();
		    this.tab_IFBW = new System.Windows.Forms.TabPage();
		    this.lblIFBW_Cal = new System.Windows.Forms.Label();
		    this.lblIFBW_Cal_ChanSelect = new System.Windows.Forms.Label();
		    this.cboIFBW_Cal_ChanSelect = new System.Windows.Forms.ComboBox();
		    this.panel9 = new System.Windows.Forms.Panel();
		    this.btnStop = new System.Windows.Forms.Button();
		    this.btnStart = new System.Windows.Forms.Button();
		    this.groupBox76 = new System.Windows.Forms.GroupBox();
		    this.txtIFBW_Cal = new System.Windows.Forms.TextBox();
		    this.sldrIFBW_Cal = new System.Windows.Forms.TrackBar();
		    this.tabAFC_Loop_Stress = new System.Windows.Forms.TabPage();
		    this.panel13 = new System.Windows.Forms.Panel();
		    this.sldrAFCOffset = new System.Windows.Forms.TrackBar();
		    this.lblAFCOffsetValue = new System.Windows.Forms.Label();
		    this.label15 = new System.Windows.Forms.Label();
		    this.label13 = new System.Windows.Forms.Label();
		    this.btnLowerLimit = new System.Windows.Forms.Button();
		    this.btnUpperLimit = new System.Windows.Forms.Button();
		    this.lblAFC_LoopStress = new System.Windows.Forms.Label();
		    this.lblAFC_LoopStress_ChanSelect = new System.Windows.Forms.Label();
		    this.cboAFC_LoopStress_ChanSelect = new System.Windows.Forms.ComboBox();
		    this.panel8 = new System.Windows.Forms.Panel();
		    this.cboFreqOffset = new System.Windows.Forms.ComboBox();
		    this.txtRawAFC = new System.Windows.Forms.TextBox();
		    this.lblRawAFC = new System.Windows.Forms.Label();
		    this.label17 = new System.Windows.Forms.Label();
		    this.btnSetAFC = new System.Windows.Forms.Button();
		    this.tab_Combiner = new System.Windows.Forms.TabPage();
		    this.pnlVoltageAdjust = new System.Windows.Forms.Panel();
		    this.lblChan2_4_Out = new System.Windows.Forms.Label();
		    this.lblChan2_4_In = new System.Windows.Forms.Label();
		    this.lblChan1_3_In = new System.Windows.Forms.Label();
		    this.txtBalVoltage_CH2_Out = new System.Windows.Forms.TextBox();
		    this.txtBalVoltage_CH2_In = new System.Windows.Forms.TextBox();
		    this.txtBalVoltage_CH1_In = new System.Windows.Forms.TextBox();
		    this.btnAGCBalance = new System.Windows.Forms.Button();
		    this.label10 = new System.Windows.Forms.Label();
		    this.pnlRSSI = new System.Windows.Forms.Panel();
		    this.panel12 = new System.Windows.Forms.Panel();
		    this.panel11 = new System.Windows.Forms.Panel();
		    this.lblDelta = new System.Windows.Forms.Label();
		    this.cboDelta = new System.Windows.Forms.ComboBox();
		    this.label12 = new System.Windows.Forms.Label();
		    this.lblChan2_4 = new System.Windows.Forms.Label();
		    this.lblChan1_3 = new System.Windows.Forms.Label();
		    this.txtRSSI_CH2 = new System.Windows.Forms.TextBox();
		    this.txtRSSI_CH1 = new System.Windows.Forms.TextBox();
		    this.txtRawVoltage_CH2 = new System.Windows.Forms.TextBox();
		    this.cboRSSI = new System.Windows.Forms.ComboBox();
		    this.txtRawVoltage_CH1 = new System.Windows.Forms.TextBox();
		    this.lblRawVoltage = new System.Windows.Forms.Label();
		    this.label11 = new System.Windows.Forms.Label();
		    this.btnSetSlope = new System.Windows.Forms.Button();
		    this.lblCmbr_Cal = new System.Windows.Forms.Label();
		    this.lblCmbr_Cal_ChanSelect = new System.Windows.Forms.Label();
		    this.cboCmbr_Cal_ChanSelect = new System.Windows.Forms.ComboBox();
		    this.panel10 = new System.Windows.Forms.Panel();
		    this.sldrOffset = new System.Windows.Forms.TrackBar();
		    this.lblOffsetValue = new System.Windows.Forms.Label();
		    this.lblOffset = new System.Windows.Forms.Label();
		    this.tabAGC_Slope = new System.Windows.Forms.TabPage();
		    this.lblAGC = new System.Windows.Forms.Label();
		    this.lblAGC_Offset = new System.Windows.Forms.Label();
		    this.panel6 = new System.Windows.Forms.Panel();
		    this.grpboxAGC_Offset0 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Offset0 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Offset0 = new System.Windows.Forms.TrackBar();
		    this.lblAGC_ChanSelect = new System.Windows.Forms.Label();
		    this.cboAGC_ChanSelect = new System.Windows.Forms.ComboBox();
		    this.lblAGC_Slope = new System.Windows.Forms.Label();
		    this.panel5 = new System.Windows.Forms.Panel();
		    this.grpboxAGC_Slope7 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Slope7 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Slope7 = new System.Windows.Forms.TrackBar();
		    this.grpboxAGC_Slope6 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Slope6 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Slope6 = new System.Windows.Forms.TrackBar();
		    this.label2 = new System.Windows.Forms.Label();
		    this.label1 = new System.Windows.Forms.Label();
		    this.grpboxAGC_Slope5 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Slope5 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Slope5 = new System.Windows.Forms.TrackBar();
		    this.grpboxAGC_Slope4 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Slope4 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Slope4 = new System.Windows.Forms.TrackBar();
		    this.grpboxAGC_Slope3 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Slope3 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Slope3 = new System.Windows.Forms.TrackBar();
		    this.grpboxAGC_Slope2 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Slope2 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Slope2 = new System.Windows.Forms.TrackBar();
		    this.grpboxAGC_Slope1 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Slope1 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Slope1 = new System.Windows.Forms.TrackBar();
		    this.grpboxAGC_Slope0 = new System.Windows.Forms.GroupBox();
		    this.txtAGC_Slope0 = new System.Windows.Forms.TextBox();
		    this.sldrAGC_Slope0 = new System.Windows.Forms.TrackBar();
		    this.tabControl1 = new System.Windows.Forms.TabControl();
		    this.textBox1 = new System.Windows.Forms.TextBox();
		    this.textBox2 = new System.Windows.Forms.TextBox();
		    this.tab2ndLOFilter.SuspendLayout();
		    this.grpboxCH4.SuspendLayout();
		    this.grpboxCH3.SuspendLayout();
		    this.grpboxCH2.SuspendLayout();
		    this.grpboxCH1.SuspendLayout();
		    this.tabCMM.SuspendLayout();
		    this.panel17.SuspendLayout();
		    this.panel16.SuspendLayout();
		    this.panel15.SuspendLayout();
		    this.tabRSSI_Reference.SuspendLayout();
		    this.panel7.SuspendLayout();
		    this.tabRSSI_Comp.SuspendLayout();
		    this.panel3.SuspendLayout();
		    this.groupBox40.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Downside0)).BeginInit();
		    this.groupBox41.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Downside1)).BeginInit();
		    this.groupBox42.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Downside2)).BeginInit();
		    this.groupBox43.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Downside3)).BeginInit();
		    this.groupBox44.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Downside4)).BeginInit();
		    this.groupBox45.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Downside5)).BeginInit();
		    this.groupBox46.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Downside6)).BeginInit();
		    this.groupBox47.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Downside7)).BeginInit();
		    this.groupBox48.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Downside8)).BeginInit();
		    this.groupBox49.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Downside9)).BeginInit();
		    this.panel4.SuspendLayout();
		    this.groupBox50.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Upside9)).BeginInit();
		    this.groupBox51.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Upside8)).BeginInit();
		    this.groupBox52.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Upside7)).BeginInit();
		    this.groupBox53.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Upside6)).BeginInit();
		    this.groupBox54.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Upside5)).BeginInit();
		    this.groupBox55.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Upside4)).BeginInit();
		    this.groupBox56.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Upside2)).BeginInit();
		    this.groupBox57.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Upside3)).BeginInit();
		    this.groupBox58.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Upside1)).BeginInit();
		    this.groupBox59.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Upside0)).BeginInit();
		    this.tabAtten_Comp.SuspendLayout();
		    this.groupBox60.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Manual)).BeginInit();
		    this.panel1.SuspendLayout();
		    this.groupBox20.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Downside0)).BeginInit();
		    this.groupBox21.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Downside1)).BeginInit();
		    this.groupBox22.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Downside2)).BeginInit();
		    this.groupBox23.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Downside3)).BeginInit();
		    this.groupBox24.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Downside4)).BeginInit();
		    this.groupBox25.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Downside5)).BeginInit();
		    this.groupBox26.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Downside6)).BeginInit();
		    this.groupBox27.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Downside7)).BeginInit();
		    this.groupBox28.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Downside8)).BeginInit();
		    this.groupBox29.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Downside9)).BeginInit();
		    this.panel2.SuspendLayout();
		    this.groupBox30.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Upside9)).BeginInit();
		    this.groupBox31.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Upside8)).BeginInit();
		    this.groupBox32.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Upside7)).BeginInit();
		    this.groupBox33.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Upside6)).BeginInit();
		    this.groupBox34.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Upside5)).BeginInit();
		    this.groupBox35.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Upside4)).BeginInit();
		    this.groupBox36.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Upside2)).BeginInit();
		    this.groupBox37.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Upside3)).BeginInit();
		    this.groupBox38.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Upside1)).BeginInit();
		    this.groupBox39.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Upside0)).BeginInit();
		    this.tabAGC_Comp.SuspendLayout();
		    this.groupBox61.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_NoAtten)).BeginInit();
		    this.panelDownside.SuspendLayout();
		    this.groupBox10.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Downside0)).BeginInit();
		    this.groupBox11.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Downside1)).BeginInit();
		    this.groupBox12.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Downside2)).BeginInit();
		    this.groupBox13.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Downside3)).BeginInit();
		    this.groupBox14.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Downside4)).BeginInit();
		    this.groupBox15.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Downside5)).BeginInit();
		    this.groupBox16.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Downside6)).BeginInit();
		    this.groupBox17.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Downside7)).BeginInit();
		    this.groupBox18.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Downside8)).BeginInit();
		    this.groupBox19.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Downside9)).BeginInit();
		    this.panelUpside.SuspendLayout();
		    this.groupBox9.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Upside9)).BeginInit();
		    this.groupBox8.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Upside8)).BeginInit();
		    this.groupBox7.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Upside7)).BeginInit();
		    this.groupBox6.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Upside6)).BeginInit();
		    this.groupBox5.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Upside5)).BeginInit();
		    this.groupBox4.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Upside4)).BeginInit();
		    this.groupBox2.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Upside2)).BeginInit();
		    this.groupBox3.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Upside3)).BeginInit();
		    this.groupBox1.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Upside1)).BeginInit();
		    this.groupBox0.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Upside0)).BeginInit();
		    this.tab_IFBW.SuspendLayout();
		    this.panel9.SuspendLayout();
		    this.groupBox76.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrIFBW_Cal)).BeginInit();
		    this.tabAFC_Loop_Stress.SuspendLayout();
		    this.panel13.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAFCOffset)).BeginInit();
		    this.panel8.SuspendLayout();
		    this.tab_Combiner.SuspendLayout();
		    this.pnlVoltageAdjust.SuspendLayout();
		    this.pnlRSSI.SuspendLayout();
		    this.panel10.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrOffset)).BeginInit();
		    this.tabAGC_Slope.SuspendLayout();
		    this.panel6.SuspendLayout();
		    this.grpboxAGC_Offset0.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Offset0)).BeginInit();
		    this.panel5.SuspendLayout();
		    this.grpboxAGC_Slope7.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Slope7)).BeginInit();
		    this.grpboxAGC_Slope6.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Slope6)).BeginInit();
		    this.grpboxAGC_Slope5.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Slope5)).BeginInit();
		    this.grpboxAGC_Slope4.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Slope4)).BeginInit();
		    this.grpboxAGC_Slope3.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Slope3)).BeginInit();
		    this.grpboxAGC_Slope2.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Slope2)).BeginInit();
		    this.grpboxAGC_Slope1.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Slope1)).BeginInit();
		    this.grpboxAGC_Slope0.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Slope0)).BeginInit();
		    this.tabControl1.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // tmrIFBW_Cal
		    // 
		    this.tmrIFBW_Cal.Interval = 150;
		    this.tmrIFBW_Cal.Tick += new System.EventHandler(this.tmrIFBW_Cal_Tick);
		    // 
		    // tab2ndLOFilter
		    // 
		    this.tab2ndLOFilter.BackColor = System.Drawing.SystemColors.Control;
		    this.tab2ndLOFilter.Controls.Add(this.label14);
		    this.tab2ndLOFilter.Controls.Add(this.grpboxCH4);
		    this.tab2ndLOFilter.Controls.Add(this.grpboxCH3);
		    this.tab2ndLOFilter.Controls.Add(this.grpboxCH2);
		    this.tab2ndLOFilter.Controls.Add(this.grpboxCH1);
		    this.tab2ndLOFilter.Location = new System.Drawing.Point(4, 22);
		    this.tab2ndLOFilter.Name = "tab2ndLOFilter";
		    this.tab2ndLOFilter.Size = new System.Drawing.Size(984, 611);
		    this.tab2ndLOFilter.TabIndex = 12;
		    this.tab2ndLOFilter.Text = "2nd LO Filter";
		    // 
		    // label14
		    // 
		    this.label14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		    this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.label14.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
		    this.label14.Location = new System.Drawing.Point(358, 20);
		    this.label14.Name = "label14";
		    this.label14.Size = new System.Drawing.Size(216, 24);
		    this.label14.TabIndex = 29;
		    this.label14.Text = "2nd LO Filter";
		    this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // grpboxCH4
		    // 
		    this.grpboxCH4.Controls.Add(this.rBtnHIGH_CH4);
		    this.grpboxCH4.Controls.Add(this.rBtnLOW_CH4);
		    this.grpboxCH4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.grpboxCH4.Location = new System.Drawing.Point(471, 120);
		    this.grpboxCH4.Name = "grpboxCH4";
		    this.grpboxCH4.Size = new System.Drawing.Size(69, 67);
		    this.grpboxCH4.TabIndex = 10;
		    this.grpboxCH4.TabStop = false;
		    this.grpboxCH4.Text = "CH.4";
		    // 
		    // rBtnHIGH_CH4
		    // 
		    this.rBtnHIGH_CH4.AutoSize = true;
		    this.rBtnHIGH_CH4.Enabled = false;
		    this.rBtnHIGH_CH4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.rBtnHIGH_CH4.Location = new System.Drawing.Point(6, 42);
		    this.rBtnHIGH_CH4.Name = "rBtnHIGH_CH4";
		    this.rBtnHIGH_CH4.Size = new System.Drawing.Size(59, 17);
		    this.rBtnHIGH_CH4.TabIndex = 3;
		    this.rBtnHIGH_CH4.Text = "Narrow";
		    this.rBtnHIGH_CH4.UseVisualStyleBackColor = true;
		    // 
		    // rBtnLOW_CH4
		    // 
		    this.rBtnLOW_CH4.AutoSize = true;
		    this.rBtnLOW_CH4.Enabled = false;
		    this.rBtnLOW_CH4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.rBtnLOW_CH4.Location = new System.Drawing.Point(6, 19);
		    this.rBtnLOW_CH4.Name = "rBtnLOW_CH4";
		    this.rBtnLOW_CH4.Size = new System.Drawing.Size(50, 17);
		    this.rBtnLOW_CH4.TabIndex = 2;
		    this.rBtnLOW_CH4.Text = "Wide";
		    this.rBtnLOW_CH4.UseVisualStyleBackColor = true;
		    this.rBtnLOW_CH4.CheckedChanged += new System.EventHandler(this.rBtnLOW_CH4_CheckedChanged);
		    // 
		    // grpboxCH3
		    // 
		    this.grpboxCH3.Controls.Add(this.rBtnHIGH_CH3);
		    this.grpboxCH3.Controls.Add(this.rBtnLOW_CH3);
		    this.grpboxCH3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.grpboxCH3.Location = new System.Drawing.Point(385, 120);
		    this.grpboxCH3.Name = "grpboxCH3";
		    this.grpboxCH3.Size = new System.Drawing.Size(69, 67);
		    this.grpboxCH3.TabIndex = 9;
		    this.grpboxCH3.TabStop = false;
		    this.grpboxCH3.Text = "CH.3";
		    // 
		    // rBtnHIGH_CH3
		    // 
		    this.rBtnHIGH_CH3.AutoSize = true;
		    this.rBtnHIGH_CH3.Enabled = false;
		    this.rBtnHIGH_CH3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.rBtnHIGH_CH3.Location = new System.Drawing.Point(6, 42);
		    this.rBtnHIGH_CH3.Name = "rBtnHIGH_CH3";
		    this.rBtnHIGH_CH3.Size = new System.Drawing.Size(59, 17);
		    this.rBtnHIGH_CH3.TabIndex = 3;
		    this.rBtnHIGH_CH3.Text = "Narrow";
		    this.rBtnHIGH_CH3.UseVisualStyleBackColor = true;
		    // 
		    // rBtnLOW_CH3
		    // 
		    this.rBtnLOW_CH3.AutoSize = true;
		    this.rBtnLOW_CH3.Enabled = false;
		    this.rBtnLOW_CH3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.rBtnLOW_CH3.Location = new System.Drawing.Point(6, 19);
		    this.rBtnLOW_CH3.Name = "rBtnLOW_CH3";
		    this.rBtnLOW_CH3.Size = new System.Drawing.Size(50, 17);
		    this.rBtnLOW_CH3.TabIndex = 2;
		    this.rBtnLOW_CH3.Text = "Wide";
		    this.rBtnLOW_CH3.UseVisualStyleBackColor = true;
		    this.rBtnLOW_CH3.CheckedChanged += new System.EventHandler(this.rBtnLOW_CH3_CheckedChanged);
		    // 
		    // grpboxCH2
		    // 
		    this.grpboxCH2.Controls.Add(this.rBtnHIGH_CH2);
		    this.grpboxCH2.Controls.Add(this.rBtnLOW_CH2);
		    this.grpboxCH2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.grpboxCH2.Location = new System.Drawing.Point(471, 47);
		    this.grpboxCH2.Name = "grpboxCH2";
		    this.grpboxCH2.Size = new System.Drawing.Size(69, 67);
		    this.grpboxCH2.TabIndex = 8;
		    this.grpboxCH2.TabStop = false;
		    this.grpboxCH2.Text = "CH.2";
		    // 
		    // rBtnHIGH_CH2
		    // 
		    this.rBtnHIGH_CH2.AutoSize = true;
		    this.rBtnHIGH_CH2.Enabled = false;
		    this.rBtnHIGH_CH2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.rBtnHIGH_CH2.Location = new System.Drawing.Point(6, 42);
		    this.rBtnHIGH_CH2.Name = "rBtnHIGH_CH2";
		    this.rBtnHIGH_CH2.Size = new System.Drawing.Size(59, 17);
		    this.rBtnHIGH_CH2.TabIndex = 3;
		    this.rBtnHIGH_CH2.Text = "Narrow";
		    this.rBtnHIGH_CH2.UseVisualStyleBackColor = true;
		    // 
		    // rBtnLOW_CH2
		    // 
		    this.rBtnLOW_CH2.AutoSize = true;
		    this.rBtnLOW_CH2.Enabled = false;
		    this.rBtnLOW_CH2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.rBtnLOW_CH2.Location = new System.Drawing.Point(6, 19);
		    this.rBtnLOW_CH2.Name = "rBtnLOW_CH2";
		    this.rBtnLOW_CH2.Size = new System.Drawing.Size(50, 17);
		    this.rBtnLOW_CH2.TabIndex = 2;
		    this.rBtnLOW_CH2.Text = "Wide";
		    this.rBtnLOW_CH2.UseVisualStyleBackColor = true;
		    this.rBtnLOW_CH2.CheckedChanged += new System.EventHandler(this.rBtnLOW_CH2_CheckedChanged);
		    // 
		    // grpboxCH1
		    // 
		    this.grpboxCH1.Controls.Add(this.rBtnHIGH_CH1);
		    this.grpboxCH1.Controls.Add(this.rBtnLOW_CH1);
		    this.grpboxCH1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.grpboxCH1.Location = new System.Drawing.Point(385, 47);
		    this.grpboxCH1.Name = "grpboxCH1";
		    this.grpboxCH1.Size = new System.Drawing.Size(69, 67);
		    this.grpboxCH1.TabIndex = 7;
		    this.grpboxCH1.TabStop = false;
		    this.grpboxCH1.Text = "CH.1";
		    // 
		    // rBtnHIGH_CH1
		    // 
		    this.rBtnHIGH_CH1.AutoSize = true;
		    this.rBtnHIGH_CH1.Enabled = false;
		    this.rBtnHIGH_CH1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.rBtnHIGH_CH1.Location = new System.Drawing.Point(6, 42);
		    this.rBtnHIGH_CH1.Name = "rBtnHIGH_CH1";
		    this.rBtnHIGH_CH1.Size = new System.Drawing.Size(59, 17);
		    this.rBtnHIGH_CH1.TabIndex = 3;
		    this.rBtnHIGH_CH1.Text = "Narrow";
		    this.rBtnHIGH_CH1.UseVisualStyleBackColor = true;
		    // 
		    // rBtnLOW_CH1
		    // 
		    this.rBtnLOW_CH1.AutoSize = true;
		    this.rBtnLOW_CH1.Enabled = false;
		    this.rBtnLOW_CH1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.rBtnLOW_CH1.Location = new System.Drawing.Point(6, 19);
		    this.rBtnLOW_CH1.Name = "rBtnLOW_CH1";
		    this.rBtnLOW_CH1.Size = new System.Drawing.Size(50, 17);
		    this.rBtnLOW_CH1.TabIndex = 2;
		    this.rBtnLOW_CH1.Text = "Wide";
		    this.rBtnLOW_CH1.UseVisualStyleBackColor = true;
		    this.rBtnLOW_CH1.CheckedChanged += new System.EventHandler(this.rBtnLOW_CH1_CheckedChanged);
		    // 
		    // tabCMM
		    // 
		    this.tabCMM.BackColor = System.Drawing.SystemColors.Control;
		    this.tabCMM.Controls.Add(this.lblCMMCardCal);
		    this.tabCMM.Controls.Add(this.lblCMMCardCal_ChanSelect);
		    this.tabCMM.Controls.Add(this.cboCMMCardCal_ChanSelect);
		    this.tabCMM.Controls.Add(this.panel17);
		    this.tabCMM.Controls.Add(this.panel16);
		    this.tabCMM.Controls.Add(this.panel15);
		    this.tabCMM.Location = new System.Drawing.Point(4, 22);
		    this.tabCMM.Name = "tabCMM";
		    this.tabCMM.Size = new System.Drawing.Size(984, 611);
		    this.tabCMM.TabIndex = 11;
		    this.tabCMM.Text = "CMM Cal";
		    // 
		    // lblCMMCardCal
		    // 
		    this.lblCMMCardCal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		    this.lblCMMCardCal.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.lblCMMCardCal.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
		    this.lblCMMCardCal.Location = new System.Drawing.Point(352, 8);
		    this.lblCMMCardCal.Name = "lblCMMCardCal";
		    this.lblCMMCardCal.Size = new System.Drawing.Size(264, 48);
		    this.lblCMMCardCal.TabIndex = 45;
		    this.lblCMMCardCal.Text = "Comm. + Measurement Module Cal";
		    this.lblCMMCardCal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // lblCMMCardCal_ChanSelect
		    // 
		    this.lblCMMCardCal_ChanSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		    this.lblCMMCardCal_ChanSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.lblCMMCardCal_ChanSelect.Location = new System.Drawing.Point(424, 64);
		    this.lblCMMCardCal_ChanSelect.Name = "lblCMMCardCal_ChanSelect";
		    this.lblCMMCardCal_ChanSelect.Size = new System.Drawing.Size(112, 24);
		    this.lblCMMCardCal_ChanSelect.TabIndex = 44;
		    this.lblCMMCardCal_ChanSelect.Text = "Chan. Select";
		    this.lblCMMCardCal_ChanSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // cboCMMCardCal_ChanSelect
		    // 
		    this.cboCMMCardCal_ChanSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cboCMMCardCal_ChanSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.cboCMMCardCal_ChanSelect.ForeColor = System.Drawing.SystemColors.Highlight;
		    this.cboCMMCardCal_ChanSelect.Location = new System.Drawing.Point(432, 88);
		    this.cboCMMCardCal_ChanSelect.Name = "cboCMMCardCal_ChanSelect";
		    this.cboCMMCardCal_ChanSelect.Size = new System.Drawing.Size(96, 24);
		    this.cboCMMCardCal_ChanSelect.TabIndex = 43;
		    // 
		    // panel17
		    // 
		    this.panel17.Anchor = System.Windows.Forms.AnchorStyles.Top;
		    this.panel17.BackColor = System.Drawing.SystemColors.ControlLight;
		    this.panel17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.panel17.Controls.Add(this.btnZeroAdjust);
		    this.panel17.Controls.Add(this.label29);
		    this.panel17.Controls.Add(this.txtFOCal);
		    this.panel17.Controls.Add(this.cboFO);
		    this.panel17.Controls.Add(this.txtFOVolts);
		    this.panel17.Controls.Add(this.label30);
		    this.panel17.Controls.Add(this.label31);
		    this.panel17.Controls.Add(this.btnSetFO);
		    this.panel17.Location = new System.Drawing.Point(612, 192);
		    this.panel17.Name = "panel17";
		    this.panel17.Size = new System.Drawing.Size(200, 248);
		    this.panel17.TabIndex = 42;
		    // 
		    // btnZeroAdjust
		    // 
		    this.btnZeroAdjust.BackColor = System.Drawing.SystemColors.Control;
		    this.btnZeroAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.btnZeroAdjust.Location = new System.Drawing.Point(52, 196);
		    this.btnZeroAdjust.Name = "btnZeroAdjust";
		    this.btnZeroAdjust.Size = new System.Drawing.Size(88, 40);
		    this.btnZeroAdjust.TabIndex = 181;
		    this.btnZeroAdjust.Text = "Zero Offset Adjust OFF";
		    this.btnZeroAdjust.UseVisualStyleBackColor = false;
		    this.btnZeroAdjust.Click += new System.EventHandler(this.btnZeroAdjust_Click);
		    // 
		    // label29
		    // 
		    this.label29.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		    this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.label29.Location = new System.Drawing.Point(24, 136);
		    this.label29.Name = "label29";
		    this.label29.Size = new System.Drawing.Size(148, 24);
		    this.label29.TabIndex = 180;
		    this.label29.Text = "Freq. Offset (KHz)";
		    this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // txtFOCal
		    // 
		    this.txtFOCal.BackColor = System.Drawing.SystemColors.Highlight;
		    this.txtFOCal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.txtFOCal.Enabled = false;
		    this.txtFOCal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.txtFOCal.Location = new System.Drawing.Point(36, 160);
		    this.txtFOCal.Name = "txtFOCal";
		    this.txtFOCal.Size = new System.Drawing.Size(120, 26);
		    this.txtFOCal.TabIndex = 176;
		    this.txtFOCal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		    // 
		    // cboFO
		    // 
		    this.cboFO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cboFO.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.cboFO.ForeColor = System.Drawing.SystemColors.ControlText;
		    this.cboFO.Items.AddRange(new object[] {
		            "-500   KHz",
		            "-450   KHz",
		            "-400   KHz",
		            "-350   KHz",
		            "-300   KHz",
		            "-250   KHz",
		            "-200   KHz",
		            "-150   KHz",
		            "-100   KHz",
		            "-50     KHz",
		            " 0       KHz",
		            "+50   KHz",
		            "+100 KHz",
		            "+150 KHz",
		            "+200 KHz",
		            "+250 KHz",
		            "+300 KHz",
		            "+350 KHz",
		            "+400 KHz",
		            "+450 KHz",
		            "+500 KHz"});
		    this.cboFO.Location = new System.Drawing.Point(96, 32);
		    this.cboFO.Name = "cboFO";
		    this.cboFO.Size = new System.Drawing.Size(96, 21);
		    this.cboFO.TabIndex = 174;
		    // 
		    // txtFOVolts
		    // 
		    this.txtFOVolts.BackColor = System.Drawing.SystemColors.Highlight;
		    this.txtFOVolts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.txtFOVolts.Enabled = false;
		    this.txtFOVolts.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.txtFOVolts.Location = new System.Drawing.Point(36, 100);
		    this.txtFOVolts.Name = "txtFOVolts";
		    this.txtFOVolts.Size = new System.Drawing.Size(120, 26);
		    this.txtFOVolts.TabIndex = 173;
		    this.txtFOVolts.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		    // 
		    // label30
		    // 
		    this.label30.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		    this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.label30.Location = new System.Drawing.Point(36, 76);
		    this.label30.Name = "label30";
		    this.label30.Size = new System.Drawing.Size(124, 24);
		    this.label30.TabIndex = 19;
		    this.label30.Text = "Freq. Offset (V)";
		    this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // label31
		    // 
		    this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.label31.Location = new System.Drawing.Point(92, 8);
		    this.label31.Name = "label31";
		    this.label31.Size = new System.Drawing.Size(100, 16);
		    this.label31.TabIndex = 4;
		    this.label31.Text = "Freq. Offset";
		    this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // btnSetFO
		    // 
		    this.btnSetFO.BackColor = System.Drawing.SystemColors.Control;
		    this.btnSetFO.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.btnSetFO.Location = new System.Drawing.Point(8, 24);
		    this.btnSetFO.Name = "btnSetFO";
		    this.btnSetFO.Size = new System.Drawing.Size(88, 40);
		    this.btnSetFO.TabIndex = 0;
		    this.btnSetFO.Text = "Set Value For";
		    this.btnSetFO.UseVisualStyleBackColor = false;
		    this.btnSetFO.Click += new System.EventHandler(this.btnSetFO_Click);
		    // 
		    // panel16
		    // 
		    this.panel16.Anchor = System.Windows.Forms.AnchorStyles.Top;
		    this.panel16.BackColor = System.Drawing.SystemColors.ControlLight;
		    this.panel16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.panel16.Controls.Add(this.label26);
		    this.panel16.Controls.Add(this.txtFMVidCalVolt);
		    this.panel16.Controls.Add(this.cboFMVidVolt);
		    this.panel16.Controls.Add(this.txtFMVidVolt);
		    this.panel16.Controls.Add(this.label27);
		    this.panel16.Controls.Add(this.label28);
		    this.panel16.Controls.Add(this.btnSetFMVid);
		    this.panel16.Location = new System.Drawing.Point(388, 192);
		    this.panel16.Name = "panel16";
		    this.panel16.Size = new System.Drawing.Size(200, 192);
		    this.panel16.TabIndex = 41;
		    // 
		    // label26
		    // 
		    this.label26.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		    this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.label26.Location = new System.Drawing.Point(20, 136);
		    this.label26.Name = "label26";
		    this.label26.Size = new System.Drawing.Size(148, 24);
		    this.label26.TabIndex = 180;
		    this.label26.Text = "FM Video0 Cal (V)";
		    this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // txtFMVidCalVolt
		    // 
		    this.txtFMVidCalVolt.BackColor = System.Drawing.SystemColors.Highlight;
		    this.txtFMVidCalVolt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.txtFMVidCalVolt.Enabled = false;
		    this.txtFMVidCalVolt.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.txtFMVidCalVolt.Location = new System.Drawing.Point(36, 160);
		    this.txtFMVidCalVolt.Name = "txtFMVidCalVolt";
		    this.txtFMVidCalVolt.Size = new System.Drawing.Size(120, 26);
		    this.txtFMVidCalVolt.TabIndex = 176;
		    this.txtFMVidCalVolt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		    // 
		    // cboFMVidVolt
		    // 
		    this.cboFMVidVolt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cboFMVidVolt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.cboFMVidVolt.ForeColor = System.Drawing.SystemColors.ControlText;
		    this.cboFMVidVolt.Items.AddRange(new object[] {
		            "4.0 V",
		            "3.5 V",
		            "3.0 V",
		            "2.5 V",
		            "2.0 V",
		            "1.5 V",
		            "1.0 V",
		            "0.5 V",
		            "0.0 V"});
		    this.cboFMVidVolt.Location = new System.Drawing.Point(96, 32);
		    this.cboFMVidVolt.Name = "cboFMVidVolt";
		    this.cboFMVidVolt.Size = new System.Drawing.Size(96, 21);
		    this.cboFMVidVolt.TabIndex = 174;
		    // 
		    // txtFMVidVolt
		    // 
		    this.txtFMVidVolt.BackColor = System.Drawing.SystemColors.Highlight;
		    this.txtFMVidVolt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.txtFMVidVolt.Enabled = false;
		    this.txtFMVidVolt.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.txtFMVidVolt.Location = new System.Drawing.Point(36, 100);
		    this.txtFMVidVolt.Name = "txtFMVidVolt";
		    this.txtFMVidVolt.Size = new System.Drawing.Size(120, 26);
		    this.txtFMVidVolt.TabIndex = 173;
		    this.txtFMVidVolt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		    // 
		    // label27
		    // 
		    this.label27.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		    this.InitializeRssiPages();
		    this.InitializeAttenCompPage();
		    this.InitializeAgcCompPage();
		    this.InitializeIfbwAfcCombinerPages();
		    this.InitializeAgcSlopePage();
		}
	}
}
