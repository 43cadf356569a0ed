/*
 * Continues InitializeComponent: the rest of the CMM page, the RSSI reference page and the RSSI
 * compensation page up to the upside -20 dBm slider, whose key and mouse wiring follows in
 * InitializeAttenCompPage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SLTS
{
	public partial class Calibration : System.Windows.Forms.Form
	{
		/// <summary>
		/// Lays out and wires the RSSI reference and RSSI compensation pages; the compensation sliders
		/// use sldrText on value change and sldrCval on key or mouse release, as on the other pages.
		/// </summary>
		private void InitializeRssiPages()
		{
			this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label27.Location = new System.Drawing.Point(36, 76);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(124, 24);
			this.label27.TabIndex = 19;
			this.label27.Text = "FM Video (V)";
			this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label28
			// 
			this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label28.Location = new System.Drawing.Point(92, 8);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(100, 16);
			this.label28.TabIndex = 4;
			this.label28.Text = "FM Video";
			this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnSetFMVid
			// 
			this.btnSetFMVid.BackColor = System.Drawing.SystemColors.Control;
			this.btnSetFMVid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSetFMVid.Location = new System.Drawing.Point(8, 24);
			this.btnSetFMVid.Name = "btnSetFMVid";
			this.btnSetFMVid.Size = new System.Drawing.Size(88, 40);
			this.btnSetFMVid.TabIndex = 0;
			this.btnSetFMVid.Text = "Set Value For";
			this.btnSetFMVid.UseVisualStyleBackColor = false;
			this.btnSetFMVid.Click += new System.EventHandler(this.btnSetFMVid_Click);
			// 
			// panel15
			// 
			this.panel15.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.panel15.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panel15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel15.Controls.Add(this.label18);
			this.panel15.Controls.Add(this.txtFMDevFreq);
			this.panel15.Controls.Add(this.cboFMDevFreq);
			this.panel15.Controls.Add(this.txtFMDevVolt);
			this.panel15.Controls.Add(this.label20);
			this.panel15.Controls.Add(this.label23);
			this.panel15.Controls.Add(this.btnSetFMDev);
			this.panel15.Location = new System.Drawing.Point(164, 192);
			this.panel15.Name = "panel15";
			this.panel15.Size = new System.Drawing.Size(200, 192);
			this.panel15.TabIndex = 40;
			// 
			// label18
			// 
			this.label18.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label18.Location = new System.Drawing.Point(20, 136);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(148, 24);
			this.label18.TabIndex = 180;
			this.label18.Text = "FM Dev. Cal (KHz)";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtFMDevFreq
			// 
			this.txtFMDevFreq.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtFMDevFreq.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtFMDevFreq.Enabled = false;
			this.txtFMDevFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtFMDevFreq.Location = new System.Drawing.Point(36, 160);
			this.txtFMDevFreq.Name = "txtFMDevFreq";
			this.txtFMDevFreq.Size = new System.Drawing.Size(120, 26);
			this.txtFMDevFreq.TabIndex = 176;
			this.txtFMDevFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// cboFMDevFreq
			// 
			this.cboFMDevFreq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFMDevFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboFMDevFreq.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cboFMDevFreq.Location = new System.Drawing.Point(96, 32);
			this.cboFMDevFreq.Name = "cboFMDevFreq";
			this.cboFMDevFreq.Size = new System.Drawing.Size(96, 21);
			this.cboFMDevFreq.TabIndex = 174;
			// 
			// txtFMDevVolt
			// 
			this.txtFMDevVolt.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtFMDevVolt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtFMDevVolt.Enabled = false;
			this.txtFMDevVolt.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtFMDevVolt.Location = new System.Drawing.Point(36, 100);
			this.txtFMDevVolt.Name = "txtFMDevVolt";
			this.txtFMDevVolt.Size = new System.Drawing.Size(120, 26);
			this.txtFMDevVolt.TabIndex = 173;
			this.txtFMDevVolt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label20
			// 
			this.label20.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label20.Location = new System.Drawing.Point(36, 76);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(124, 24);
			this.label20.TabIndex = 19;
			this.label20.Text = "FM Dev. (V)";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label23
			// 
			this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label23.Location = new System.Drawing.Point(92, 8);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(100, 16);
			this.label23.TabIndex = 4;
			this.label23.Text = "FM Deviation";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnSetFMDev
			// 
			this.btnSetFMDev.BackColor = System.Drawing.SystemColors.Control;
			this.btnSetFMDev.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSetFMDev.Location = new System.Drawing.Point(8, 24);
			this.btnSetFMDev.Name = "btnSetFMDev";
			this.btnSetFMDev.Size = new System.Drawing.Size(88, 40);
			this.btnSetFMDev.TabIndex = 0;
			this.btnSetFMDev.Text = "Set Value For";
			this.btnSetFMDev.UseVisualStyleBackColor = false;
			this.btnSetFMDev.Click += new System.EventHandler(this.btnSetFMDev_Click);
			// 
			// tabRSSI_Reference
			// 
			this.tabRSSI_Reference.BackColor = System.Drawing.SystemColors.Control;
			this.tabRSSI_Reference.Controls.Add(this.lblRSSI_Ref);
			this.tabRSSI_Reference.Controls.Add(this.lblRSSI_Ref_ChanSelect);
			this.tabRSSI_Reference.Controls.Add(this.cboRSSI_Ref_ChanSelect);
			this.tabRSSI_Reference.Controls.Add(this.panel7);
			this.tabRSSI_Reference.Location = new System.Drawing.Point(4, 22);
			this.tabRSSI_Reference.Name = "tabRSSI_Reference";
			this.tabRSSI_Reference.Size = new System.Drawing.Size(984, 611);
			this.tabRSSI_Reference.TabIndex = 4;
			this.tabRSSI_Reference.Text = "RSSI Reference";
			// 
			// lblRSSI_Ref
			// 
			this.lblRSSI_Ref.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblRSSI_Ref.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRSSI_Ref.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.lblRSSI_Ref.Location = new System.Drawing.Point(352, 8);
			this.lblRSSI_Ref.Name = "lblRSSI_Ref";
			this.lblRSSI_Ref.Size = new System.Drawing.Size(264, 24);
			this.lblRSSI_Ref.TabIndex = 19;
			this.lblRSSI_Ref.Text = "RSSI Reference";
			this.lblRSSI_Ref.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblRSSI_Ref_ChanSelect
			// 
			this.lblRSSI_Ref_ChanSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblRSSI_Ref_ChanSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRSSI_Ref_ChanSelect.Location = new System.Drawing.Point(432, 40);
			this.lblRSSI_Ref_ChanSelect.Name = "lblRSSI_Ref_ChanSelect";
			this.lblRSSI_Ref_ChanSelect.Size = new System.Drawing.Size(112, 24);
			this.lblRSSI_Ref_ChanSelect.TabIndex = 18;
			this.lblRSSI_Ref_ChanSelect.Text = "Chan. Select";
			this.lblRSSI_Ref_ChanSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cboRSSI_Ref_ChanSelect
			// 
			this.cboRSSI_Ref_ChanSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRSSI_Ref_ChanSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboRSSI_Ref_ChanSelect.ForeColor = System.Drawing.SystemColors.Highlight;
			this.cboRSSI_Ref_ChanSelect.Location = new System.Drawing.Point(440, 64);
			this.cboRSSI_Ref_ChanSelect.Name = "cboRSSI_Ref_ChanSelect";
			this.cboRSSI_Ref_ChanSelect.Size = new System.Drawing.Size(96, 24);
			this.cboRSSI_Ref_ChanSelect.TabIndex = 17;
			this.cboRSSI_Ref_ChanSelect.SelectedIndexChanged += new System.EventHandler(this.cboRSSI_Ref_ChanSelect_SelectedIndexChanged);
			// 
			// panel7
			// 
			this.panel7.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel7.Controls.Add(this.txtRawRSSI);
			this.panel7.Controls.Add(this.label9);
			this.panel7.Controls.Add(this.label8);
			this.panel7.Controls.Add(this.label7);
			this.panel7.Controls.Add(this.label6);
			this.panel7.Controls.Add(this.label5);
			this.panel7.Controls.Add(this.label4);
			this.panel7.Controls.Add(this.label3);
			this.panel7.Controls.Add(this.btnSetReference);
			this.panel7.Controls.Add(this.btn70);
			this.panel7.Controls.Add(this.btn60);
			this.panel7.Location = new System.Drawing.Point(304, 112);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(376, 336);
			this.panel7.TabIndex = 16;
			// 
			// txtRawRSSI
			// 
			this.txtRawRSSI.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtRawRSSI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRawRSSI.Enabled = false;
			this.txtRawRSSI.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRawRSSI.Location = new System.Drawing.Point(128, 32);
			this.txtRawRSSI.Name = "txtRawRSSI";
			this.txtRawRSSI.Size = new System.Drawing.Size(120, 26);
			this.txtRawRSSI.TabIndex = 9;
			this.txtRawRSSI.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label9
			// 
			this.label9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label9.Location = new System.Drawing.Point(112, 8);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(152, 24);
			this.label9.TabIndex = 10;
			this.label9.Text = "Raw RSSI";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label8.Location = new System.Drawing.Point(8, 296);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(360, 32);
			this.label8.TabIndex = 3;
			this.label8.Text = "The raw RSSI above is read when the channel is chosen.";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label7.Location = new System.Drawing.Point(8, 272);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(360, 16);
			this.label7.TabIndex = 4;
			this.label7.Text = "Red: the -60 dBm reading must be larger than the -70 dBm reading.";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label6.Location = new System.Drawing.Point(8, 252);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(360, 16);
			this.label6.TabIndex = 5;
			this.label6.Text = "Green: the reading was taken or the reference was sent.";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(8, 192);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(256, 40);
			this.label5.TabIndex = 6;
			this.label5.Text = "3. Press Set Reference to send the reference to the channel.";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(8, 136);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(256, 40);
			this.label4.TabIndex = 7;
			this.label4.Text = "2. Apply -70 dBm to the input, then press 70 dB.";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(8, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(256, 40);
			this.label3.TabIndex = 8;
			this.label3.Text = "1. Apply -60 dBm to the input, then press 60 dB.";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnSetReference
			// 
			this.btnSetReference.BackColor = System.Drawing.SystemColors.Control;
			this.btnSetReference.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSetReference.Location = new System.Drawing.Point(280, 192);
			this.btnSetReference.Name = "btnSetReference";
			this.btnSetReference.Size = new System.Drawing.Size(88, 40);
			this.btnSetReference.TabIndex = 2;
			this.btnSetReference.Text = "Set Reference";
			this.btnSetReference.UseVisualStyleBackColor = false;
			this.btnSetReference.Click += new System.EventHandler(this.btnSetReference_Click);
			// 
			// btn70
			// 
			this.btn70.BackColor = System.Drawing.SystemColors.Control;
			this.btn70.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btn70.Location = new System.Drawing.Point(280, 136);
			this.btn70.Name = "btn70";
			this.btn70.Size = new System.Drawing.Size(88, 40);
			this.btn70.TabIndex = 1;
			this.btn70.Text = "70 dB";
			this.btn70.UseVisualStyleBackColor = false;
			this.btn70.Click += new System.EventHandler(this.btn70_Click);
			// 
			// btn60
			// 
			this.btn60.BackColor = System.Drawing.SystemColors.Control;
			this.btn60.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btn60.Location = new System.Drawing.Point(280, 80);
			this.btn60.Name = "btn60";
			this.btn60.Size = new System.Drawing.Size(88, 40);
			this.btn60.TabIndex = 0;
			this.btn60.Text = "60 dB";
			this.btn60.UseVisualStyleBackColor = false;
			this.btn60.Click += new System.EventHandler(this.btn60_Click);
			// 
			// tabRSSI_Comp
			// 
			this.tabRSSI_Comp.BackColor = System.Drawing.SystemColors.Control;
			this.tabRSSI_Comp.Controls.Add(this.lblRSSI_Comp);
			this.tabRSSI_Comp.Controls.Add(this.lblRSSI_Comp_ChanSelect);
			this.tabRSSI_Comp.Controls.Add(this.cboRSSI_Comp_ChanSelect);
			this.tabRSSI_Comp.Controls.Add(this.btnRSSI_Comp_UpToDn);
			this.tabRSSI_Comp.Controls.Add(this.lblRSSI_Comp_Downside);
			this.tabRSSI_Comp.Controls.Add(this.lblRSSI_Comp_Upside);
			this.tabRSSI_Comp.Controls.Add(this.btnRSSI_Comp_DnToUp);
			this.tabRSSI_Comp.Controls.Add(this.panel3);
			this.tabRSSI_Comp.Controls.Add(this.panel4);
			this.tabRSSI_Comp.Location = new System.Drawing.Point(4, 22);
			this.tabRSSI_Comp.Name = "tabRSSI_Comp";
			this.tabRSSI_Comp.Size = new System.Drawing.Size(984, 611);
			this.tabRSSI_Comp.TabIndex = 2;
			this.tabRSSI_Comp.Text = "RSSI Comp Upside/Downside";
			this.tabRSSI_Comp.Visible = false;
			// 
			// lblRSSI_Comp
			// 
			this.lblRSSI_Comp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblRSSI_Comp.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRSSI_Comp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.lblRSSI_Comp.Location = new System.Drawing.Point(352, 8);
			this.lblRSSI_Comp.Name = "lblRSSI_Comp";
			this.lblRSSI_Comp.Size = new System.Drawing.Size(264, 24);
			this.lblRSSI_Comp.TabIndex = 19;
			this.lblRSSI_Comp.Text = "RSSI Compensation";
			this.lblRSSI_Comp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblRSSI_Comp_ChanSelect
			// 
			this.lblRSSI_Comp_ChanSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblRSSI_Comp_ChanSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRSSI_Comp_ChanSelect.Location = new System.Drawing.Point(432, 28);
			this.lblRSSI_Comp_ChanSelect.Name = "lblRSSI_Comp_ChanSelect";
			this.lblRSSI_Comp_ChanSelect.Size = new System.Drawing.Size(112, 24);
			this.lblRSSI_Comp_ChanSelect.TabIndex = 18;
			this.lblRSSI_Comp_ChanSelect.Text = "Chan. Select";
			this.lblRSSI_Comp_ChanSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cboRSSI_Comp_ChanSelect
			// 
			this.cboRSSI_Comp_ChanSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRSSI_Comp_ChanSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboRSSI_Comp_ChanSelect.ForeColor = System.Drawing.SystemColors.Highlight;
			this.cboRSSI_Comp_ChanSelect.Location = new System.Drawing.Point(440, 52);
			this.cboRSSI_Comp_ChanSelect.Name = "cboRSSI_Comp_ChanSelect";
			this.cboRSSI_Comp_ChanSelect.Size = new System.Drawing.Size(96, 24);
			this.cboRSSI_Comp_ChanSelect.TabIndex = 17;
			this.cboRSSI_Comp_ChanSelect.SelectedIndexChanged += new System.EventHandler(this.cvalCboSelectIndexChanged);
			// 
			// btnRSSI_Comp_UpToDn
			// 
			this.btnRSSI_Comp_UpToDn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRSSI_Comp_UpToDn.Location = new System.Drawing.Point(160, 504);
			this.btnRSSI_Comp_UpToDn.Name = "btnRSSI_Comp_UpToDn";
			this.btnRSSI_Comp_UpToDn.Size = new System.Drawing.Size(176, 48);
			this.btnRSSI_Comp_UpToDn.TabIndex = 16;
			this.btnRSSI_Comp_UpToDn.Text = "Copy Upside to Downside --------->";
			this.btnRSSI_Comp_UpToDn.Click += new System.EventHandler(this.btnRSSI_Comp_UpToDn_Click);
			// 
			// lblRSSI_Comp_Downside
			// 
			this.lblRSSI_Comp_Downside.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblRSSI_Comp_Downside.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRSSI_Comp_Downside.Location = new System.Drawing.Point(688, 56);
			this.lblRSSI_Comp_Downside.Name = "lblRSSI_Comp_Downside";
			this.lblRSSI_Comp_Downside.Size = new System.Drawing.Size(88, 24);
			this.lblRSSI_Comp_Downside.TabIndex = 15;
			this.lblRSSI_Comp_Downside.Text = "Downside";
			this.lblRSSI_Comp_Downside.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblRSSI_Comp_Upside
			// 
			this.lblRSSI_Comp_Upside.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblRSSI_Comp_Upside.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRSSI_Comp_Upside.Location = new System.Drawing.Point(208, 56);
			this.lblRSSI_Comp_Upside.Name = "lblRSSI_Comp_Upside";
			this.lblRSSI_Comp_Upside.Size = new System.Drawing.Size(64, 24);
			this.lblRSSI_Comp_Upside.TabIndex = 14;
			this.lblRSSI_Comp_Upside.Text = "Upside";
			this.lblRSSI_Comp_Upside.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnRSSI_Comp_DnToUp
			// 
			this.btnRSSI_Comp_DnToUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRSSI_Comp_DnToUp.Location = new System.Drawing.Point(648, 504);
			this.btnRSSI_Comp_DnToUp.Name = "btnRSSI_Comp_DnToUp";
			this.btnRSSI_Comp_DnToUp.Size = new System.Drawing.Size(176, 48);
			this.btnRSSI_Comp_DnToUp.TabIndex = 12;
			this.btnRSSI_Comp_DnToUp.Text = "Copy Downside to Upside <---------";
			this.btnRSSI_Comp_DnToUp.Click += new System.EventHandler(this.btnRSSI_Comp_DnToUp_Click);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Controls.Add(this.groupBox40);
			this.panel3.Controls.Add(this.groupBox41);
			this.panel3.Controls.Add(this.groupBox42);
			this.panel3.Controls.Add(this.groupBox43);
			this.panel3.Controls.Add(this.groupBox44);
			this.panel3.Controls.Add(this.groupBox45);
			this.panel3.Controls.Add(this.groupBox46);
			this.panel3.Controls.Add(this.groupBox47);
			this.panel3.Controls.Add(this.groupBox48);
			this.panel3.Controls.Add(this.groupBox49);
			this.panel3.Location = new System.Drawing.Point(496, 80);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(472, 408);
			this.panel3.TabIndex = 11;
			// 
			// groupBox40
			// 
			this.groupBox40.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox40.Controls.Add(this.txtRSSI_Comp_Downside0);
			this.groupBox40.Controls.Add(this.sldrRSSI_Comp_Downside0);
			this.groupBox40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox40.Location = new System.Drawing.Point(8, 8);
			this.groupBox40.Name = "groupBox40";
			this.groupBox40.Size = new System.Drawing.Size(224, 72);
			this.groupBox40.TabIndex = 10;
			this.groupBox40.TabStop = false;
			this.groupBox40.Text = "-70 dBm";
			// 
			// txtRSSI_Comp_Downside0
			// 
			this.txtRSSI_Comp_Downside0.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtRSSI_Comp_Downside0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRSSI_Comp_Downside0.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRSSI_Comp_Downside0.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtRSSI_Comp_Downside0.Location = new System.Drawing.Point(84, 16);
			this.txtRSSI_Comp_Downside0.Name = "txtRSSI_Comp_Downside0";
			this.txtRSSI_Comp_Downside0.ReadOnly = true;
			this.txtRSSI_Comp_Downside0.Size = new System.Drawing.Size(56, 26);
			this.txtRSSI_Comp_Downside0.TabIndex = 172;
			this.txtRSSI_Comp_Downside0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtRSSI_Comp_Downside0.Enter += new System.EventHandler(this.txtRSSI_Comp_Downside0_Enter);
			// 
			// sldrRSSI_Comp_Downside0
			// 
			this.sldrRSSI_Comp_Downside0.AutoSize = false;
			this.sldrRSSI_Comp_Downside0.BackColor = System.Drawing.Color.Peru;
			this.sldrRSSI_Comp_Downside0.LargeChange = 16;
			this.sldrRSSI_Comp_Downside0.Location = new System.Drawing.Point(8, 48);
			this.sldrRSSI_Comp_Downside0.Maximum = 65535;
			this.sldrRSSI_Comp_Downside0.Name = "sldrRSSI_Comp_Downside0";
			this.sldrRSSI_Comp_Downside0.Size = new System.Drawing.Size(208, 16);
			this.sldrRSSI_Comp_Downside0.TabIndex = 171;
			this.sldrRSSI_Comp_Downside0.TickFrequency = 4096;
			this.sldrRSSI_Comp_Downside0.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrRSSI_Comp_Downside0.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrCval);
			this.sldrRSSI_Comp_Downside0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrCval);
			// 
			// groupBox41
			// 
			this.groupBox41.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox41.Controls.Add(this.txtRSSI_Comp_Downside1);
			this.groupBox41.Controls.Add(this.sldrRSSI_Comp_Downside1);
			this.groupBox41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox41.Location = new System.Drawing.Point(8, 88);
			this.groupBox41.Name = "groupBox41";
			this.groupBox41.Size = new System.Drawing.Size(224, 72);
			this.groupBox41.TabIndex = 9;
			this.groupBox41.TabStop = false;
			this.groupBox41.Text = "-65 dBm";
			// 
			// txtRSSI_Comp_Downside1
			// 
			this.txtRSSI_Comp_Downside1.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtRSSI_Comp_Downside1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRSSI_Comp_Downside1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRSSI_Comp_Downside1.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtRSSI_Comp_Downside1.Location = new System.Drawing.Point(84, 16);
			this.txtRSSI_Comp_Downside1.Name = "txtRSSI_Comp_Downside1";
			this.txtRSSI_Comp_Downside1.ReadOnly = true;
			this.txtRSSI_Comp_Downside1.Size = new System.Drawing.Size(56, 26);
			this.txtRSSI_Comp_Downside1.TabIndex = 172;
			this.txtRSSI_Comp_Downside1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtRSSI_Comp_Downside1.Enter += new System.EventHandler(this.txtRSSI_Comp_Downside1_Enter);
			// 
			// sldrRSSI_Comp_Downside1
			// 
			this.sldrRSSI_Comp_Downside1.AutoSize = false;
			this.sldrRSSI_Comp_Downside1.BackColor = System.Drawing.Color.Peru;
			this.sldrRSSI_Comp_Downside1.LargeChange = 16;
			this.sldrRSSI_Comp_Downside1.Location = new System.Drawing.Point(8, 48);
			this.sldrRSSI_Comp_Downside1.Maximum = 65535;
			this.sldrRSSI_Comp_Downside1.Name = "sldrRSSI_Comp_Downside1";
			this.sldrRSSI_Comp_Downside1.Size = new System.Drawing.Size(208, 16);
			this.sldrRSSI_Comp_Downside1.TabIndex = 171;
			this.sldrRSSI_Comp_Downside1.TickFrequency = 4096;
			this.sldrRSSI_Comp_Downside1.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrRSSI_Comp_Downside1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrCval);
			this.sldrRSSI_Comp_Downside1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrCval);
			// 
			// groupBox42
			// 
			this.groupBox42.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox42.Controls.Add(this.txtRSSI_Comp_Downside2);
			this.groupBox42.Controls.Add(this.sldrRSSI_Comp_Downside2);
			this.groupBox42.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox42.Location = new System.Drawing.Point(8, 168);
			this.groupBox42.Name = "groupBox42";
			this.groupBox42.Size = new System.Drawing.Size(224, 72);
			this.groupBox42.TabIndex = 8;
			this.groupBox42.TabStop = false;
			this.groupBox42.Text = "-60 dBm";
			// 
			// txtRSSI_Comp_Downside2
			// 
			this.txtRSSI_Comp_Downside2.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtRSSI_Comp_Downside2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRSSI_Comp_Downside2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRSSI_Comp_Downside2.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtRSSI_Comp_Downside2.Location = new System.Drawing.Point(84, 16);
			this.txtRSSI_Comp_Downside2.Name = "txtRSSI_Comp_Downside2";
			this.txtRSSI_Comp_Downside2.ReadOnly = true;
			this.txtRSSI_Comp_Downside2.Size = new System.Drawing.Size(56, 26);
			this.txtRSSI_Comp_Downside2.TabIndex = 172;
			this.txtRSSI_Comp_Downside2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtRSSI_Comp_Downside2.Enter += new System.EventHandler(this.txtRSSI_Comp_Downside2_Enter);
			// 
			// sldrRSSI_Comp_Downside2
			// 
			this.sldrRSSI_Comp_Downside2.AutoSize = false;
			this.sldrRSSI_Comp_Downside2.BackColor = System.Drawing.Color.Peru;
			this.sldrRSSI_Comp_Downside2.LargeChange = 16;
			this.sldrRSSI_Comp_Downside2.Location = new System.Drawing.Point(8, 48);
			this.sldrRSSI_Comp_Downside2.Maximum = 65535;
			this.sldrRSSI_Comp_Downside2.Name = "sldrRSSI_Comp_Downside2";
			this.sldrRSSI_Comp_Downside2.Size = new System.Drawing.Size(208, 16);
			this.sldrRSSI_Comp_Downside2.TabIndex = 171;
			this.sldrRSSI_Comp_Downside2.TickFrequency = 4096;
			this.sldrRSSI_Comp_Downside2.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrRSSI_Comp_Downside2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrCval);
			this.sldrRSSI_Comp_Downside2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrCval);
			// 
			// groupBox43
			// 
			this.groupBox43.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox43.Controls.Add(this.txtRSSI_Comp_Downside3);
			this.groupBox43.Controls.Add(this.sldrRSSI_Comp_Downside3);
			this.groupBox43.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox43.Location = new System.Drawing.Point(8, 248);
			this.groupBox43.Name = "groupBox43";
			this.groupBox43.Size = new System.Drawing.Size(224, 72);
			this.groupBox43.TabIndex = 7;
			this.groupBox43.TabStop = false;
			this.groupBox43.Text = "-55 dBm";
			// 
			// txtRSSI_Comp_Downside3
			// 
			this.txtRSSI_Comp_Downside3.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtRSSI_Comp_Downside3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRSSI_Comp_Downside3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRSSI_Comp_Downside3.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtRSSI_Comp_Downside3.Location = new System.Drawing.Point(84, 16);
			this.txtRSSI_Comp_Downside3.Name = "txtRSSI_Comp_Downside3";
			this.txtRSSI_Comp_Downside3.ReadOnly = true;
			this.txtRSSI_Comp_Downside3.Size = new System.Drawing.Size(56, 26);
			this.txtRSSI_Comp_Downside3.TabIndex = 172;
			this.txtRSSI_Comp_Downside3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtRSSI_Comp_Downside3.Enter += new System.EventHandler(this.txtRSSI_Comp_Downside3_Enter);
			// 
			// sldrRSSI_Comp_Downside3
			// 
			this.sldrRSSI_Comp_Downside3.AutoSize = false;
			this.sldrRSSI_Comp_Downside3.BackColor = System.Drawing.Color.Peru;
			this.sldrRSSI_Comp_Downside3.LargeChange = 16;
			this.sldrRSSI_Comp_Downside3.Location = new System.Drawing.Point(8, 48);
			this.sldrRSSI_Comp_Downside3.Maximum = 65535;
			this.sldrRSSI_Comp_Downside3.Name = "sldrRSSI_Comp_Downside3";
			this.sldrRSSI_Comp_Downside3.Size = new System.Drawing.Size(208, 16);
			this.sldrRSSI_Comp_Downside3.TabIndex = 171;
			this.sldrRSSI_Comp_Downside3.TickFrequency = 4096;
			this.sldrRSSI_Comp_Downside3.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrRSSI_Comp_Downside3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrCval);
			this.sldrRSSI_Comp_Downside3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrCval);
			// 
			// groupBox44
			// 
			this.groupBox44.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox44.Controls.Add(this.txtRSSI_Comp_Downside4);
			this.groupBox44.Controls.Add(this.sldrRSSI_Comp_Downside4);
			this.groupBox44.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox44.Location = new System.Drawing.Point(8, 328);
			this.groupBox44.Name = "groupBox44";
			this.groupBox44.Size = new System.Drawing.Size(224, 72);
			this.groupBox44.TabIndex = 6;
			this.groupBox44.TabStop = false;
			this.groupBox44.Text = "-50 dBm";
			// 
			// txtRSSI_Comp_Downside4
			// 
			this.txtRSSI_Comp_Downside4.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtRSSI_Comp_Downside4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRSSI_Comp_Downside4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRSSI_Comp_Downside4.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtRSSI_Comp_Downside4.Location = new System.Drawing.Point(84, 16);
			this.txtRSSI_Comp_Downside4.Name = "txtRSSI_Comp_Downside4";
			this.txtRSSI_Comp_Downside4.ReadOnly = true;
			this.txtRSSI_Comp_Downside4.Size = new System.Drawing.Size(56, 26);
			this.txtRSSI_Comp_Downside4.TabIndex = 172;
			this.txtRSSI_Comp_Downside4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtRSSI_Comp_Downside4.Enter += new System.EventHandler(this.txtRSSI_Comp_Downside4_Enter);
			// 
			// sldrRSSI_Comp_Downside4
			// 
			this.sldrRSSI_Comp_Downside4.AutoSize = false;
			this.sldrRSSI_Comp_Downside4.BackColor = System.Drawing.Color.Peru;
			this.sldrRSSI_Comp_Downside4.LargeChange = 16;
			this.sldrRSSI_Comp_Downside4.Location = new System.Drawing.Point(8, 48);
			this.sldrRSSI_Comp_Downside4.Maximum = 65535;
			this.sldrRSSI_Comp_Downside4.Name = "sldrRSSI_Comp_Downside4";
			this.sldrRSSI_Comp_Downside4.Size = new System.Drawing.Size(208, 16);
			this.sldrRSSI_Comp_Downside4.TabIndex = 171;
			this.sldrRSSI_Comp_Downside4.TickFrequency = 4096;
			this.sldrRSSI_Comp_Downside4.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrRSSI_Comp_Downside4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrCval);
			this.sldrRSSI_Comp_Downside4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrCval);
			// 
			// groupBox45
			// 
			this.groupBox45.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox45.Controls.Add(this.txtRSSI_Comp_Downside5);
			this.groupBox45.Controls.Add(this.sldrRSSI_Comp_Downside5);
			this.groupBox45.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox45.Location = new System.Drawing.Point(240, 8);
			this.groupBox45.Name = "groupBox45";
			this.groupBox45.Size = new System.Drawing.Size(224, 72);
			this.groupBox45.TabIndex = 5;
			this.groupBox45.TabStop = false;
			this.groupBox45.Text = "-45 dBm";
			// 
			// txtRSSI_Comp_Downside5
			// 
			this.txtRSSI_Comp_Downside5.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtRSSI_Comp_Downside5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRSSI_Comp_Downside5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRSSI_Comp_Downside5.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtRSSI_Comp_Downside5.Location = new System.Drawing.Point(84, 16);
			this.txtRSSI_Comp_Downside5.Name = "txtRSSI_Comp_Downside5";
			this.txtRSSI_Comp_Downside5.ReadOnly = true;
			this.txtRSSI_Comp_Downside5.Size = new System.Drawing.Size(56, 26);
			this.txtRSSI_Comp_Downside5.TabIndex = 172;
			this.txtRSSI_Comp_Downside5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtRSSI_Comp_Downside5.Enter += new System.EventHandler(this.txtRSSI_Comp_Downside5_Enter);
			// 
			// sldrRSSI_Comp_Downside5
			// 
			this.sldrRSSI_Comp_Downside5.AutoSize = false;
			this.sldrRSSI_Comp_Downside5.BackColor = System.Drawing.Color.Peru;
			this.sldrRSSI_Comp_Downside5.LargeChange = 16;
			this.sldrRSSI_Comp_Downside5.Location = new System.Drawing.Point(8, 48);
			this.sldrRSSI_Comp_Downside5.Maximum = 65535;
			this.sldrRSSI_Comp_Downside5.Name = "sldrRSSI_Comp_Downside5";
			this.sldrRSSI_Comp_Downside5.Size = new System.Drawing.Size(208, 16);
			this.sldrRSSI_Comp_Downside5.TabIndex = 171;
			this.sldrRSSI_Comp_Downside5.TickFrequency = 4096;
			this.sldrRSSI_Comp_Downside5.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrRSSI_Comp_Downside5.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrCval);
			this.sldrRSSI_Comp_Downside5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrCval);
			// 
			// groupBox46
			// 
			this.groupBox46.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox46.Controls.Add(this.txtRSSI_Comp_Downside6);
			this.groupBox46.Controls.Add(this.sldrRSSI_Comp_Downside6);
			this.groupBox46.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox46.Location = new System.Drawing.Point(240, 88);
			this.groupBox46.Name = "groupBox46";
			this.groupBox46.Size = new System.Drawing.Size(224, 72);
			this.groupBox46.TabIndex = 4;
			this.groupBox46.TabStop = false;
			this.groupBox46.Text = "-40 dBm";
			// 
			// txtRSSI_Comp_Downside6
			// 
			this.txtRSSI_Comp_Downside6.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtRSSI_Comp_Downside6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRSSI_Comp_Downside6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRSSI_Comp_Downside6.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtRSSI_Comp_Downside6.Location = new System.Drawing.Point(84, 16);
			this.txtRSSI_Comp_Downside6.Name = "txtRSSI_Comp_Downside6";
			this.txtRSSI_Comp_Downside6.ReadOnly = true;
			this.txtRSSI_Comp_Downside6.Size = new System.Drawing.Size(56, 26);
			this.txtRSSI_Comp_Downside6.TabIndex = 172;
			this.txtRSSI_Comp_Downside6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtRSSI_Comp_Downside6.Enter += new System.EventHandler(this.txtRSSI_Comp_Downside6_Enter);
			// 
			// sldrRSSI_Comp_Downside6
			// 
			this.sldrRSSI_Comp_Downside6.AutoSize = false;
			this.sldrRSSI_Comp_Downside6.BackColor = System.Drawing.Color.Peru;
			this.sldrRSSI_Comp_Downside6.LargeChange = 16;
			this.sldrRSSI_Comp_Downside6.Location = new System.Drawing.Point(8, 48);
			this.sldrRSSI_Comp_Downside6.Maximum = 65535;
			this.sldrRSSI_Comp_Downside6.Name = "sldrRSSI_Comp_Downside6";
			this.sldrRSSI_Comp_Downside6.Size = new System.Drawing.Size(208, 16);
			this.sldrRSSI_Comp_Downside6.TabIndex = 171;
			this.sldrRSSI_Comp_Downside6.TickFrequency = 4096;
			this.sldrRSSI_Comp_Downside6.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrRSSI_Comp_Downside6.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrCval);
			this.sldrRSSI_Comp_Downside6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrCval);
			// 
			// groupBox47
			// 
			this.groupBox47.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox47.Controls.Add(this.txtRSSI_Comp_Downside7);
			this.groupBox47.Controls.Add(this.sldrRSSI_Comp_Downside7);
			this.groupBox47.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox47.Location = new System.Drawing.Point(240, 168);
			this.groupBox47.Name = "groupBox47";
			this.groupBox47.Size = new System.Drawing.Size(224, 72);
			this.groupBox47.TabIndex = 3;
			this.groupBox47.TabStop = false;
			this.groupBox47.Text = "-35 dBm";
			// 
			// txtRSSI_Comp_Downside7
			// 
			this.txtRSSI_Comp_Downside7.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtRSSI_Comp_Downside7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRSSI_Comp_Downside7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRSSI_Comp_Downside7.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtRSSI_Comp_Downside7.Location = new System.Drawing.Point(84, 16);
			this.txtRSSI_Comp_Downside7.Name = "txtRSSI_Comp_Downside7";
			this.txtRSSI_Comp_Downside7.ReadOnly = true;
			this.txtRSSI_Comp_Downside7.Size = new System.Drawing.Size(56, 26);
			this.txtRSSI_Comp_Downside7.TabIndex = 172;
			this.txtRSSI_Comp_Downside7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtRSSI_Comp_Downside7.Enter += new System.EventHandler(this.txtRSSI_Comp_Downside7_Enter);
			// 
			// sldrRSSI_Comp_Downside7
			// 
			this.sldrRSSI_Comp_Downside7.AutoSize = false;
			this.sldrRSSI_Comp_Downside7.BackColor = System.Drawing.Color.Peru;
			this.sldrRSSI_Comp_Downside7.LargeChange = 16;
			this.sldrRSSI_Comp_Downside7.Location = new System.Drawing.Point(8, 48);
			this.sldrRSSI_Comp_Downside7.Maximum = 65535;
			this.sldrRSSI_Comp_Downside7.Name = "sldrRSSI_Comp_Downside7";
			this.sldrRSSI_Comp_Downside7.Size = new System.Drawing.Size(208, 16);
			this.sldrRSSI_Comp_Downside7.TabIndex = 171;
			this.sldrRSSI_Comp_Downside7.TickFrequency = 4096;
			this.sldrRSSI_Comp_Downside7.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrRSSI_Comp_Downside7.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrCval);
			this.sldrRSSI_Comp_Downside7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrCval);
			// 
			// groupBox48
			// 
			this.groupBox48.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox48.Controls.Add(this.txtRSSI_Comp_Downside8);
			this.groupBox48.Controls.Add(this.sldrRSSI_Comp_Downside8);
			this.groupBox48.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox48.Location = new System.Drawing.Point(240, 248);
			this.groupBox48.Name = "groupBox48";
			this.groupBox48.Size = new System.Drawing.Size(224, 72);
			this.groupBox48.TabIndex = 2;
			this.groupBox48.TabStop = false;
			this.groupBox48.Text = "-25 dBm";
			// 
			// txtRSSI_Comp_Downside8
			// 
			this.txtRSSI_Comp_Downside8.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtRSSI_Comp_Downside8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRSSI_Comp_Downside8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRSSI_Comp_Downside8.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtRSSI_Comp_Downside8.Location = new System.Drawing.Point(84, 16);
			this.txtRSSI_Comp_Downside8.Name = "txtRSSI_Comp_Downside8";
			this.txtRSSI_Comp_Downside8.ReadOnly = true;
			this.txtRSSI_Comp_Downside8.Size = new System.Drawing.Size(56, 26);
			this.txtRSSI_Comp_Downside8.TabIndex = 172;
			this.txtRSSI_Comp_Downside8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtRSSI_Comp_Downside8.Enter += new System.EventHandler(this.txtRSSI_Comp_Downside8_Enter);
			// 
			// sldrRSSI_Comp_Downside8
			// 
			this.sldrRSSI_Comp_Downside8.AutoSize = false;
			this.sldrRSSI_Comp_Downside8.BackColor = System.Drawing.Color.Peru;
			this.sldrRSSI_Comp_Downside8.LargeChange = 16;
			this.sldrRSSI_Comp_Downside8.Location = new System.Drawing.Point(8, 48);
			this.sldrRSSI_Comp_Downside8.Maximum = 65535;
			this.sldrRSSI_Comp_Downside8.Name = "sldrRSSI_Comp_Downside8";
			this.sldrRSSI_Comp_Downside8.Size = new System.Drawing.Size(208, 16);
			this.sldrRSSI_Comp_Downside8.TabIndex = 171;
			this.sldrRSSI_Comp_Downside8.TickFrequency = 4096;
			this.sldrRSSI_Comp_Downside8.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrRSSI_Comp_Downside8.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrCval);
			this.sldrRSSI_Comp_Downside8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrCval);
			// 
			// groupBox49
			// 
			this.groupBox49.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox49.Controls.Add(this.txtRSSI_Comp_Downside9);
			this.groupBox49.Controls.Add(this.sldrRSSI_Comp_Downside9);
			this.groupBox49.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox49.Location = new System.Drawing.Point(240, 328);
			this.groupBox49.Name = "groupBox49";
			this.groupBox49.Size = new System.Drawing.Size(224, 72);
			this.groupBox49.TabIndex = 1;
			this.groupBox49.TabStop = false;
			this.groupBox49.Text = "-20 dBm";
			// 
			// txtRSSI_Comp_Downside9
			// 
			this.txtRSSI_Comp_Downside9.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtRSSI_Comp_Downside9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRSSI_Comp_Downside9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRSSI_Comp_Downside9.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtRSSI_Comp_Downside9.Location = new System.Drawing.Point(84, 16);
			this.txtRSSI_Comp_Downside9.Name = "txtRSSI_Comp_Downside9";
			this.txtRSSI_Comp_Downside9.ReadOnly = true;
			this.txtRSSI_Comp_Downside9.Size = new System.Drawing.Size(56, 26);
			this.txtRSSI_Comp_Downside9.TabIndex = 172;
			this.txtRSSI_Comp_Downside9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtRSSI_Comp_Downside9.Enter += new System.EventHandler(this.txtRSSI_Comp_Downside9_Enter);
			// 
			// sldrRSSI_Comp_Downside9
			// 
			this.sldrRSSI_Comp_Downside9.AutoSize = false;
			this.sldrRSSI_Comp_Downside9.BackColor = System.Drawing.Color.Peru;
			this.sldrRSSI_Comp_Downside9.LargeChange = 16;
			this.sldrRSSI_Comp_Downside9.Location = new System.Drawing.Point(8, 48);
			this.sldrRSSI_Comp_Downside9.Maximum = 65535;
			this.sldrRSSI_Comp_Downside9.Name = "sldrRSSI_Comp_Downside9";
			this.sldrRSSI_Comp_Downside9.Size = new System.Drawing.Size(208, 16);
			this.sldrRSSI_Comp_Downside9.TabIndex = 171;
			this.sldrRSSI_Comp_Downside9.TickFrequency = 4096;
			this.sldrRSSI_Comp_Downside9.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrRSSI_Comp_Downside9.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrCval);
			this.sldrRSSI_Comp_Downside9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrCval);
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel4.Controls.Add(this.groupBox50);
			this.panel4.Controls.Add(this.groupBox51);
			this.panel4.Controls.Add(this.groupBox52);
			this.panel4.Controls.Add(this.groupBox53);
			this.panel4.Controls.Add(this.groupBox54);
			this.panel4.Controls.Add(this.groupBox55);
			this.panel4.Controls.Add(this.groupBox56);
			this.panel4.Controls.Add(this.groupBox57);
			this.panel4.Controls.Add(this.groupBox58);
			this.panel4.Controls.Add(this.groupBox59);
			this.panel4.Location = new System.Drawing.Point(8, 80);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(472, 408);
			this.panel4.TabIndex = 10;
			// 
			// groupBox50
			// 
			this.groupBox50.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox50.Controls.Add(this.txtRSSI_Comp_Upside9);
			this.groupBox50.Controls.Add(this.sldrRSSI_Comp_Upside9);
			this.groupBox50.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox50.Location = new System.Drawing.Point(240, 328);
			this.groupBox50.Name = "groupBox50";
			this.groupBox50.Size = new System.Drawing.Size(224, 72);
			this.groupBox50.TabIndex = 10;
			this.groupBox50.TabStop = false;
			this.groupBox50.Text = "-10 dBm";
			// 
			// txtRSSI_Comp_Upside9
			// 
			this.txtRSSI_Comp_Upside9.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtRSSI_Comp_Upside9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRSSI_Comp_Upside9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRSSI_Comp_Upside9.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtRSSI_Comp_Upside9.Location = new System.Drawing.Point(84, 16);
			this.txtRSSI_Comp_Upside9.Name = "txtRSSI_Comp_Upside9";
			this.txtRSSI_Comp_Upside9.ReadOnly = true;
			this.txtRSSI_Comp_Upside9.Size = new System.Drawing.Size(56, 26);
			this.txtRSSI_Comp_Upside9.TabIndex = 172;
			this.txtRSSI_Comp_Upside9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtRSSI_Comp_Upside9.Enter += new System.EventHandler(this.txtRSSI_Comp_Upside9_Enter);
			// 
			// sldrRSSI_Comp_Upside9
			// 
			this.sldrRSSI_Comp_Upside9.AutoSize = false;
			this.sldrRSSI_Comp_Upside9.BackColor = System.Drawing.Color.Peru;
			this.sldrRSSI_Comp_Upside9.LargeChange = 16;
			this.sldrRSSI_Comp_Upside9.Location = new System.Drawing.Point(8, 48);
			this.sldrRSSI_Comp_Upside9.Maximum = 65535;
			this.sldrRSSI_Comp_Upside9.Name = "sldrRSSI_Comp_Upside9";
			this.sldrRSSI_Comp_Upside9.Size = new System.Drawing.Size(208, 16);
			this.sldrRSSI_Comp_Upside9.TabIndex = 171;
			this.sldrRSSI_Comp_Upside9.TickFrequency = 4096;
			this.sldrRSSI_Comp_Upside9.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrRSSI_Comp_Upside9.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrCval);
			this.sldrRSSI_Comp_Upside9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrCval);
			// 
			// groupBox51
			// 
			this.groupBox51.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox51.Controls.Add(this.txtRSSI_Comp_Upside8);
			this.groupBox51.Controls.Add(this.sldrRSSI_Comp_Upside8);
			this.groupBox51.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox51.Location = new System.Drawing.Point(240, 248);
			this.groupBox51.Name = "groupBox51";
			this.groupBox51.Size = new System.Drawing.Size(224, 72);
			this.groupBox51.TabIndex = 9;
			this.groupBox51.TabStop = false;
			this.groupBox51.Text = "-15 dBm";
			// 
			// txtRSSI_Comp_Upside8
			// 
			this.txtRSSI_Comp_Upside8.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtRSSI_Comp_Upside8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRSSI_Comp_Upside8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRSSI_Comp_Upside8.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtRSSI_Comp_Upside8.Location = new System.Drawing.Point(84, 16);
			this.txtRSSI_Comp_Upside8.Name = "txtRSSI_Comp_Upside8";
			this.txtRSSI_Comp_Upside8.ReadOnly = true;
			this.txtRSSI_Comp_Upside8.Size = new System.Drawing.Size(56, 26);
			this.txtRSSI_Comp_Upside8.TabIndex = 172;
			this.txtRSSI_Comp_Upside8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtRSSI_Comp_Upside8.Enter += new System.EventHandler(this.txtRSSI_Comp_Upside8_Enter);
			// 
			// sldrRSSI_Comp_Upside8
			// 
			this.sldrRSSI_Comp_Upside8.AutoSize = false;
			this.sldrRSSI_Comp_Upside8.BackColor = System.Drawing.Color.Peru;
			this.sldrRSSI_Comp_Upside8.LargeChange = 16;
			this.sldrRSSI_Comp_Upside8.Location = new System.Drawing.Point(8, 48);
			this.sldrRSSI_Comp_Upside8.Maximum = 65535;
			this.sldrRSSI_Comp_Upside8.Name = "sldrRSSI_Comp_Upside8";
			this.sldrRSSI_Comp_Upside8.Size = new System.Drawing.Size(208, 16);
			this.sldrRSSI_Comp_Upside8.TabIndex = 171;
			this.sldrRSSI_Comp_Upside8.TickFrequency = 4096;
			this.sldrRSSI_Comp_Upside8.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrRSSI_Comp_Upside8.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrCval);
			this.sldrRSSI_Comp_Upside8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrCval);
			// 
			// groupBox52
			// 
			this.groupBox52.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox52.Controls.Add(this.txtRSSI_Comp_Upside7);
			this.groupBox52.Controls.Add(this.sldrRSSI_Comp_Upside7);
			this.groupBox52.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox52.Location = new System.Drawing.Point(240, 168);
			this.groupBox52.Name = "groupBox52";
			this.groupBox52.Size = new System.Drawing.Size(224, 72);
			this.groupBox52.TabIndex = 8;
			this.groupBox52.TabStop = false;
			this.groupBox52.Text = "-20 dBm";
			// 
			// txtRSSI_Comp_Upside7
			// 
			this.txtRSSI_Comp_Upside7.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtRSSI_Comp_Upside7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRSSI_Comp_Upside7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRSSI_Comp_Upside7.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtRSSI_Comp_Upside7.Location = new System.Drawing.Point(84, 16);
			this.txtRSSI_Comp_Upside7.Name = "txtRSSI_Comp_Upside7";
			this.txtRSSI_Comp_Upside7.ReadOnly = true;
			this.txtRSSI_Comp_Upside7.Size = new System.Drawing.Size(56, 26);
			this.txtRSSI_Comp_Upside7.TabIndex = 172;
			this.txtRSSI_Comp_Upside7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtRSSI_Comp_Upside7.Enter += new System.EventHandler(this.txtRSSI_Comp_Upside7_Enter);
			// 
			// sldrRSSI_Comp_Upside7
			// 
			this.sldrRSSI_Comp_Upside7.AutoSize = false;
			this.sldrRSSI_Comp_Upside7.BackColor = System.Drawing.Color.Peru;
			this.sldrRSSI_Comp_Upside7.LargeChange = 16;
			this.sldrRSSI_Comp_Upside7.Location = new System.Drawing.Point(8, 48);
			this.sldrRSSI_Comp_Upside7.Maximum = 65535;
			this.sldrRSSI_Comp_Upside7.Name = "sldrRSSI_Comp_Upside7";
			this.sldrRSSI_Comp_Upside7.Size = new System.Drawing.Size(208, 16);
			this.sldrRSSI_Comp_Upside7.TabIndex = 171;
			this.sldrRSSI_Comp_Upside7.TickFrequency = 4096;
			this.sldrRSSI_Comp_Upside7.ValueChanged += new System.EventHandler(this.sldrText);
		}
	}
}
