using System;
using System.Text;
using System.Windows.Forms;


namespace SLTS
{
	public partial class Calibration : Form
	{
		private void InitializeAgcSlopePage()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SLTS.Calibration));
			this.txtRSSI_CH1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtRawVoltage_CH2.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtRawVoltage_CH2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRawVoltage_CH2.Enabled = false;
			this.txtRawVoltage_CH2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtRawVoltage_CH2.Location = new System.Drawing.Point(24, 160);
			this.txtRawVoltage_CH2.Name = "txtRawVoltage_CH2";
			this.txtRawVoltage_CH2.Size = new System.Drawing.Size(120, 26);
			this.txtRawVoltage_CH2.TabIndex = 175;
			this.txtRawVoltage_CH2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//cboRSSI
			//
			this.cboRSSI.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRSSI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboRSSI.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cboRSSI.Items.AddRange(new object[] {
    "-10 dBm",
    "-15 dBm",
    "-20 dBm",
    "-25 dBm",
    "-30 dBm",
    "-35 dBm",
    "-40 dBm",
    "-45 dBm",
    "-50 dBm",
    "-55 dBm",
    "-60 dBm",
    "-65 dBm",
    "-70 dBm",
    "-75 dBm",
    "-80 dBm",
    "-85 dBm",
    "-90 dBm",
    "-95 dBm",
    "-100 dBm",
    "-105 dBm",
    "-110 dBm"});
			this.cboRSSI.Location = new System.Drawing.Point(144, 40);
			this.cboRSSI.Name = "cboRSSI";
			this.cboRSSI.Size = new System.Drawing.Size(96, 21);
			this.cboRSSI.TabIndex = 174;
			//
			//txtRawVoltage_CH1
			//
			this.txtRawVoltage_CH1.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtRawVoltage_CH1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRawVoltage_CH1.Enabled = false;
			this.txtRawVoltage_CH1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtRawVoltage_CH1.Location = new System.Drawing.Point(24, 128);
			this.txtRawVoltage_CH1.Name = "txtRawVoltage_CH1";
			this.txtRawVoltage_CH1.Size = new System.Drawing.Size(120, 26);
			this.txtRawVoltage_CH1.TabIndex = 173;
			this.txtRawVoltage_CH1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//lblRawVoltage
			//
			this.lblRawVoltage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblRawVoltage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRawVoltage.Location = new System.Drawing.Point(8, 96);
			this.lblRawVoltage.Name = "lblRawVoltage";
			this.lblRawVoltage.Size = new System.Drawing.Size(152, 24);
			this.lblRawVoltage.TabIndex = 19;
			this.lblRawVoltage.Text = "Raw RSSI Voltage";
			this.lblRawVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//label11
			//
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label11.Location = new System.Drawing.Point(152, 16);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(80, 16);
			this.label11.TabIndex = 4;
			this.label11.Text = "RSSI";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//btnSetSlope
			//
			this.btnSetSlope.BackColor = System.Drawing.SystemColors.Control;
			this.btnSetSlope.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSetSlope.Location = new System.Drawing.Point(56, 32);
			this.btnSetSlope.Name = "btnSetSlope";
			this.btnSetSlope.Size = new System.Drawing.Size(88, 40);
			this.btnSetSlope.TabIndex = 0;
			this.btnSetSlope.Text = "Set Value For";
			this.btnSetSlope.UseVisualStyleBackColor = false;
			this.btnSetSlope.Click += new System.EventHandler(this.btnSetSlope_Click);
			//
			//lblCmbr_Cal
			//
			this.lblCmbr_Cal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblCmbr_Cal.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCmbr_Cal.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.lblCmbr_Cal.Location = new System.Drawing.Point(368, 8);
			this.lblCmbr_Cal.Name = "lblCmbr_Cal";
			this.lblCmbr_Cal.Size = new System.Drawing.Size(224, 24);
			this.lblCmbr_Cal.TabIndex = 26;
			this.lblCmbr_Cal.Text = "Combiner Calibration";
			this.lblCmbr_Cal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//lblCmbr_Cal_ChanSelect
			//
			this.lblCmbr_Cal_ChanSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblCmbr_Cal_ChanSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCmbr_Cal_ChanSelect.Location = new System.Drawing.Point(416, 46);
			this.lblCmbr_Cal_ChanSelect.Name = "lblCmbr_Cal_ChanSelect";
			this.lblCmbr_Cal_ChanSelect.Size = new System.Drawing.Size(112, 24);
			this.lblCmbr_Cal_ChanSelect.TabIndex = 25;
			this.lblCmbr_Cal_ChanSelect.Text = "Chan. Select";
			this.lblCmbr_Cal_ChanSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//cboCmbr_Cal_ChanSelect
			//
			this.cboCmbr_Cal_ChanSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCmbr_Cal_ChanSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboCmbr_Cal_ChanSelect.ForeColor = System.Drawing.SystemColors.Highlight;
			this.cboCmbr_Cal_ChanSelect.Location = new System.Drawing.Point(424, 70);
			this.cboCmbr_Cal_ChanSelect.Name = "cboCmbr_Cal_ChanSelect";
			this.cboCmbr_Cal_ChanSelect.Size = new System.Drawing.Size(96, 24);
			this.cboCmbr_Cal_ChanSelect.TabIndex = 24;
			this.cboCmbr_Cal_ChanSelect.SelectedIndexChanged += new System.EventHandler(this.cboCmbr_Cal_ChanSelect_SelectedIndexChanged);
			//
			//panel10
			//
			this.panel10.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel10.Controls.Add(this.sldrOffset);
			this.panel10.Controls.Add(this.lblOffsetValue);
			this.panel10.Controls.Add(this.lblOffset);
			this.panel10.Location = new System.Drawing.Point(232, 104);
			this.panel10.Name = "panel10";
			this.panel10.Size = new System.Drawing.Size(472, 88);
			this.panel10.TabIndex = 23;
			//
			//sldrOffset
			//
			this.sldrOffset.AutoSize = false;
			this.sldrOffset.BackColor = System.Drawing.SystemColors.ControlDark;
			this.sldrOffset.LargeChange = 16;
			this.sldrOffset.Location = new System.Drawing.Point(144, 32);
			this.sldrOffset.Maximum = 4095;
			this.sldrOffset.Name = "sldrOffset";
			this.sldrOffset.Size = new System.Drawing.Size(184, 16);
			this.sldrOffset.TabIndex = 170;
			this.sldrOffset.TickFrequency = 256;
			this.sldrOffset.Value = 2048;
			this.sldrOffset.ValueChanged += new System.EventHandler(this.sldrOffset_ValueChanged);
			this.sldrOffset.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			this.sldrOffset.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			//
			//lblOffsetValue
			//
			this.lblOffsetValue.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblOffsetValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOffsetValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOffsetValue.ForeColor = System.Drawing.Color.Blue;
			this.lblOffsetValue.Location = new System.Drawing.Point(200, 56);
			this.lblOffsetValue.Name = "lblOffsetValue";
			this.lblOffsetValue.Size = new System.Drawing.Size(72, 16);
			this.lblOffsetValue.TabIndex = 169;
			this.lblOffsetValue.Text = "Centered";
			this.lblOffsetValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//lblOffset
			//
			this.lblOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOffset.Location = new System.Drawing.Point(200, 16);
			this.lblOffset.Name = "lblOffset";
			this.lblOffset.Size = new System.Drawing.Size(80, 16);
			this.lblOffset.TabIndex = 168;
			this.lblOffset.Text = "Manual Offset";
			//
			//tabAGC_Slope
			//
			this.tabAGC_Slope.BackColor = System.Drawing.SystemColors.Control;
			this.tabAGC_Slope.Controls.Add(this.lblAGC);
			this.tabAGC_Slope.Controls.Add(this.lblAGC_Offset);
			this.tabAGC_Slope.Controls.Add(this.panel6);
			this.tabAGC_Slope.Controls.Add(this.lblAGC_ChanSelect);
			this.tabAGC_Slope.Controls.Add(this.cboAGC_ChanSelect);
			this.tabAGC_Slope.Controls.Add(this.lblAGC_Slope);
			this.tabAGC_Slope.Controls.Add(this.panel5);
			this.tabAGC_Slope.Location = new System.Drawing.Point(4, 22);
			this.tabAGC_Slope.Name = "tabAGC_Slope";
			this.tabAGC_Slope.Size = new System.Drawing.Size(984, 611);
			this.tabAGC_Slope.TabIndex = 0;
			this.tabAGC_Slope.Text = "AGC Slope/Offset";
			//
			//lblAGC
			//
			this.lblAGC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblAGC.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAGC.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.lblAGC.Location = new System.Drawing.Point(360, 8);
			this.lblAGC.Name = "lblAGC";
			this.lblAGC.Size = new System.Drawing.Size(216, 24);
			this.lblAGC.TabIndex = 20;
			this.lblAGC.Text = "AGC Slope/Offset";
			this.lblAGC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//lblAGC_Offset
			//
			this.lblAGC_Offset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblAGC_Offset.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAGC_Offset.Location = new System.Drawing.Point(408, 495);
			this.lblAGC_Offset.Name = "lblAGC_Offset";
			this.lblAGC_Offset.Size = new System.Drawing.Size(120, 24);
			this.lblAGC_Offset.TabIndex = 19;
			this.lblAGC_Offset.Text = "Offset Adjust";
			this.lblAGC_Offset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//panel6
			//
			this.panel6.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel6.Controls.Add(this.grpboxAGC_Offset0);
			this.panel6.Location = new System.Drawing.Point(232, 519);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(472, 88);
			this.panel6.TabIndex = 18;
			//
			//grpboxAGC_Offset0
			//
			this.grpboxAGC_Offset0.BackColor = System.Drawing.SystemColors.Control;
			this.grpboxAGC_Offset0.Controls.Add(this.txtAGC_Offset0);
			this.grpboxAGC_Offset0.Controls.Add(this.sldrAGC_Offset0);
			this.grpboxAGC_Offset0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpboxAGC_Offset0.Location = new System.Drawing.Point(124, 8);
			this.grpboxAGC_Offset0.Name = "grpboxAGC_Offset0";
			this.grpboxAGC_Offset0.Size = new System.Drawing.Size(224, 72);
			this.grpboxAGC_Offset0.TabIndex = 18;
			this.grpboxAGC_Offset0.TabStop = false;
			//
			//txtAGC_Offset0
			//
			this.txtAGC_Offset0.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtAGC_Offset0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAGC_Offset0.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtAGC_Offset0.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtAGC_Offset0.Location = new System.Drawing.Point(84, 16);
			this.txtAGC_Offset0.Name = "txtAGC_Offset0";
			this.txtAGC_Offset0.ReadOnly = true;
			this.txtAGC_Offset0.Size = new System.Drawing.Size(56, 26);
			this.txtAGC_Offset0.TabIndex = 172;
			this.txtAGC_Offset0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAGC_Offset0.Enter += new System.EventHandler(this.txtAGC_Offset0_Enter);
			//
			//sldrAGC_Offset0
			//
			this.sldrAGC_Offset0.AutoSize = false;
			this.sldrAGC_Offset0.BackColor = System.Drawing.Color.Peru;
			this.sldrAGC_Offset0.LargeChange = 256;
			this.sldrAGC_Offset0.Location = new System.Drawing.Point(8, 48);
			this.sldrAGC_Offset0.Maximum = 65535;
			this.sldrAGC_Offset0.Name = "sldrAGC_Offset0";
			this.sldrAGC_Offset0.Size = new System.Drawing.Size(208, 16);
			this.sldrAGC_Offset0.SmallChange = 16;
			this.sldrAGC_Offset0.TabIndex = 171;
			this.sldrAGC_Offset0.TickFrequency = 4096;
			this.sldrAGC_Offset0.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrAGC_Offset0.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			this.sldrAGC_Offset0.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			//
			//lblAGC_ChanSelect
			//
			this.lblAGC_ChanSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblAGC_ChanSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAGC_ChanSelect.Location = new System.Drawing.Point(408, 40);
			this.lblAGC_ChanSelect.Name = "lblAGC_ChanSelect";
			this.lblAGC_ChanSelect.Size = new System.Drawing.Size(112, 24);
			this.lblAGC_ChanSelect.TabIndex = 16;
			this.lblAGC_ChanSelect.Text = "Chan. Select";
			this.lblAGC_ChanSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//cboAGC_ChanSelect
			//
			this.cboAGC_ChanSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAGC_ChanSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboAGC_ChanSelect.ForeColor = System.Drawing.SystemColors.Highlight;
			this.cboAGC_ChanSelect.Location = new System.Drawing.Point(416, 64);
			this.cboAGC_ChanSelect.Name = "cboAGC_ChanSelect";
			this.cboAGC_ChanSelect.Size = new System.Drawing.Size(96, 24);
			this.cboAGC_ChanSelect.TabIndex = 15;
			this.cboAGC_ChanSelect.SelectedIndexChanged += new System.EventHandler(this.cvalCboSelectIndexChanged);
			//
			//lblAGC_Slope
			//
			this.lblAGC_Slope.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblAGC_Slope.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAGC_Slope.Location = new System.Drawing.Point(416, 112);
			this.lblAGC_Slope.Name = "lblAGC_Slope";
			this.lblAGC_Slope.Size = new System.Drawing.Size(104, 24);
			this.lblAGC_Slope.TabIndex = 14;
			this.lblAGC_Slope.Text = "Slope Adjust";
			this.lblAGC_Slope.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//panel5
			//
			this.panel5.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel5.Controls.Add(this.grpboxAGC_Slope7);
			this.panel5.Controls.Add(this.grpboxAGC_Slope6);
			this.panel5.Controls.Add(this.label2);
			this.panel5.Controls.Add(this.label1);
			this.panel5.Controls.Add(this.grpboxAGC_Slope5);
			this.panel5.Controls.Add(this.grpboxAGC_Slope4);
			this.panel5.Controls.Add(this.grpboxAGC_Slope3);
			this.panel5.Controls.Add(this.grpboxAGC_Slope2);
			this.panel5.Controls.Add(this.grpboxAGC_Slope1);
			this.panel5.Controls.Add(this.grpboxAGC_Slope0);
			this.panel5.Location = new System.Drawing.Point(232, 136);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(472, 356);
			this.panel5.TabIndex = 12;
			//
			//grpboxAGC_Slope7
			//
			this.grpboxAGC_Slope7.BackColor = System.Drawing.SystemColors.Control;
			this.grpboxAGC_Slope7.Controls.Add(this.txtAGC_Slope7);
			this.grpboxAGC_Slope7.Controls.Add(this.sldrAGC_Slope7);
			this.grpboxAGC_Slope7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpboxAGC_Slope7.Location = new System.Drawing.Point(240, 279);
			this.grpboxAGC_Slope7.Name = "grpboxAGC_Slope7";
			this.grpboxAGC_Slope7.Size = new System.Drawing.Size(224, 72);
			this.grpboxAGC_Slope7.TabIndex = 18;
			this.grpboxAGC_Slope7.TabStop = false;
			this.grpboxAGC_Slope7.Text = "Extra Slope";
			//
			//txtAGC_Slope7
			//
			this.txtAGC_Slope7.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtAGC_Slope7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAGC_Slope7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtAGC_Slope7.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtAGC_Slope7.Location = new System.Drawing.Point(84, 16);
			this.txtAGC_Slope7.Name = "txtAGC_Slope7";
			this.txtAGC_Slope7.ReadOnly = true;
			this.txtAGC_Slope7.Size = new System.Drawing.Size(56, 26);
			this.txtAGC_Slope7.TabIndex = 172;
			this.txtAGC_Slope7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAGC_Slope7.Enter += new System.EventHandler(this.txtAGC_Slope7_Enter);
			//
			//sldrAGC_Slope7
			//
			this.sldrAGC_Slope7.AutoSize = false;
			this.sldrAGC_Slope7.BackColor = System.Drawing.Color.Peru;
			this.sldrAGC_Slope7.LargeChange = 8;
			this.sldrAGC_Slope7.Location = new System.Drawing.Point(8, 48);
			this.sldrAGC_Slope7.Maximum = 255;
			this.sldrAGC_Slope7.Name = "sldrAGC_Slope7";
			this.sldrAGC_Slope7.Size = new System.Drawing.Size(208, 16);
			this.sldrAGC_Slope7.TabIndex = 171;
			this.sldrAGC_Slope7.TickFrequency = 16;
			this.sldrAGC_Slope7.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrAGC_Slope7.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			this.sldrAGC_Slope7.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			//
			//grpboxAGC_Slope6
			//
			this.grpboxAGC_Slope6.BackColor = System.Drawing.SystemColors.Control;
			this.grpboxAGC_Slope6.Controls.Add(this.txtAGC_Slope6);
			this.grpboxAGC_Slope6.Controls.Add(this.sldrAGC_Slope6);
			this.grpboxAGC_Slope6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpboxAGC_Slope6.Location = new System.Drawing.Point(8, 278);
			this.grpboxAGC_Slope6.Name = "grpboxAGC_Slope6";
			this.grpboxAGC_Slope6.Size = new System.Drawing.Size(224, 72);
			this.grpboxAGC_Slope6.TabIndex = 17;
			this.grpboxAGC_Slope6.TabStop = false;
			this.grpboxAGC_Slope6.Text = "Extra Slope";
			//
			//txtAGC_Slope6
			//
			this.txtAGC_Slope6.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtAGC_Slope6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAGC_Slope6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtAGC_Slope6.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtAGC_Slope6.Location = new System.Drawing.Point(84, 16);
			this.txtAGC_Slope6.Name = "txtAGC_Slope6";
			this.txtAGC_Slope6.ReadOnly = true;
			this.txtAGC_Slope6.Size = new System.Drawing.Size(56, 26);
			this.txtAGC_Slope6.TabIndex = 172;
			this.txtAGC_Slope6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAGC_Slope6.Enter += new System.EventHandler(this.txtAGC_Slope6_Enter);
			//
			//sldrAGC_Slope6
			//
			this.sldrAGC_Slope6.AutoSize = false;
			this.sldrAGC_Slope6.BackColor = System.Drawing.Color.Peru;
			this.sldrAGC_Slope6.LargeChange = 8;
			this.sldrAGC_Slope6.Location = new System.Drawing.Point(8, 48);
			this.sldrAGC_Slope6.Maximum = 255;
			this.sldrAGC_Slope6.Name = "sldrAGC_Slope6";
			this.sldrAGC_Slope6.Size = new System.Drawing.Size(208, 16);
			this.sldrAGC_Slope6.TabIndex = 171;
			this.sldrAGC_Slope6.TickFrequency = 16;
			this.sldrAGC_Slope6.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrAGC_Slope6.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			this.sldrAGC_Slope6.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			//
			//label2
			//
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(304, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 24);
			this.label2.TabIndex = 16;
			this.label2.Text = "AGC B";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//label1
			//
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(72, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 24);
			this.label1.TabIndex = 15;
			this.label1.Text = "AGC A";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//grpboxAGC_Slope5
			//
			this.grpboxAGC_Slope5.BackColor = System.Drawing.SystemColors.Control;
			this.grpboxAGC_Slope5.Controls.Add(this.txtAGC_Slope5);
			this.grpboxAGC_Slope5.Controls.Add(this.sldrAGC_Slope5);
			this.grpboxAGC_Slope5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpboxAGC_Slope5.Location = new System.Drawing.Point(240, 200);
			this.grpboxAGC_Slope5.Name = "grpboxAGC_Slope5";
			this.grpboxAGC_Slope5.Size = new System.Drawing.Size(224, 72);
			this.grpboxAGC_Slope5.TabIndex = 8;
			this.grpboxAGC_Slope5.TabStop = false;
			this.grpboxAGC_Slope5.Text = "50 dB/V";
			//
			//txtAGC_Slope5
			//
			this.txtAGC_Slope5.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtAGC_Slope5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAGC_Slope5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtAGC_Slope5.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtAGC_Slope5.Location = new System.Drawing.Point(84, 16);
			this.txtAGC_Slope5.Name = "txtAGC_Slope5";
			this.txtAGC_Slope5.ReadOnly = true;
			this.txtAGC_Slope5.Size = new System.Drawing.Size(56, 26);
			this.txtAGC_Slope5.TabIndex = 172;
			this.txtAGC_Slope5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAGC_Slope5.Enter += new System.EventHandler(this.txtAGC_Slope5_Enter);
			//
			//sldrAGC_Slope5
			//
			this.sldrAGC_Slope5.AutoSize = false;
			this.sldrAGC_Slope5.BackColor = System.Drawing.Color.Peru;
			this.sldrAGC_Slope5.LargeChange = 8;
			this.sldrAGC_Slope5.Location = new System.Drawing.Point(8, 48);
			this.sldrAGC_Slope5.Maximum = 255;
			this.sldrAGC_Slope5.Name = "sldrAGC_Slope5";
			this.sldrAGC_Slope5.Size = new System.Drawing.Size(208, 16);
			this.sldrAGC_Slope5.TabIndex = 171;
			this.sldrAGC_Slope5.TickFrequency = 16;
			this.sldrAGC_Slope5.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrAGC_Slope5.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			this.sldrAGC_Slope5.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			//
			//grpboxAGC_Slope4
			//
			this.grpboxAGC_Slope4.BackColor = System.Drawing.SystemColors.Control;
			this.grpboxAGC_Slope4.Controls.Add(this.txtAGC_Slope4);
			this.grpboxAGC_Slope4.Controls.Add(this.sldrAGC_Slope4);
			this.grpboxAGC_Slope4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpboxAGC_Slope4.Location = new System.Drawing.Point(240, 120);
			this.grpboxAGC_Slope4.Name = "grpboxAGC_Slope4";
			this.grpboxAGC_Slope4.Size = new System.Drawing.Size(224, 72);
			this.grpboxAGC_Slope4.TabIndex = 7;
			this.grpboxAGC_Slope4.TabStop = false;
			this.grpboxAGC_Slope4.Text = "20 dB/V";
			//
			//txtAGC_Slope4
			//
			this.txtAGC_Slope4.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtAGC_Slope4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAGC_Slope4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtAGC_Slope4.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtAGC_Slope4.Location = new System.Drawing.Point(84, 16);
			this.txtAGC_Slope4.Name = "txtAGC_Slope4";
			this.txtAGC_Slope4.ReadOnly = true;
			this.txtAGC_Slope4.Size = new System.Drawing.Size(56, 26);
			this.txtAGC_Slope4.TabIndex = 172;
			this.txtAGC_Slope4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAGC_Slope4.Enter += new System.EventHandler(this.txtAGC_Slope4_Enter);
			//
			//sldrAGC_Slope4
			//
			this.sldrAGC_Slope4.AutoSize = false;
			this.sldrAGC_Slope4.BackColor = System.Drawing.Color.Peru;
			this.sldrAGC_Slope4.LargeChange = 8;
			this.sldrAGC_Slope4.Location = new System.Drawing.Point(8, 48);
			this.sldrAGC_Slope4.Maximum = 255;
			this.sldrAGC_Slope4.Name = "sldrAGC_Slope4";
			this.sldrAGC_Slope4.Size = new System.Drawing.Size(208, 16);
			this.sldrAGC_Slope4.TabIndex = 171;
			this.sldrAGC_Slope4.TickFrequency = 16;
			this.sldrAGC_Slope4.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrAGC_Slope4.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			this.sldrAGC_Slope4.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			//
			//grpboxAGC_Slope3
			//
			this.grpboxAGC_Slope3.BackColor = System.Drawing.SystemColors.Control;
			this.grpboxAGC_Slope3.Controls.Add(this.txtAGC_Slope3);
			this.grpboxAGC_Slope3.Controls.Add(this.sldrAGC_Slope3);
			this.grpboxAGC_Slope3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpboxAGC_Slope3.Location = new System.Drawing.Point(240, 40);
			this.grpboxAGC_Slope3.Name = "grpboxAGC_Slope3";
			this.grpboxAGC_Slope3.Size = new System.Drawing.Size(224, 72);
			this.grpboxAGC_Slope3.TabIndex = 6;
			this.grpboxAGC_Slope3.TabStop = false;
			this.grpboxAGC_Slope3.Text = "10 dB/V";
			//
			//txtAGC_Slope3
			//
			this.txtAGC_Slope3.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtAGC_Slope3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAGC_Slope3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtAGC_Slope3.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtAGC_Slope3.Location = new System.Drawing.Point(84, 16);
			this.txtAGC_Slope3.Name = "txtAGC_Slope3";
			this.txtAGC_Slope3.ReadOnly = true;
			this.txtAGC_Slope3.Size = new System.Drawing.Size(56, 26);
			this.txtAGC_Slope3.TabIndex = 172;
			this.txtAGC_Slope3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAGC_Slope3.Enter += new System.EventHandler(this.txtAGC_Slope3_Enter);
			//
			//sldrAGC_Slope3
			//
			this.sldrAGC_Slope3.AutoSize = false;
			this.sldrAGC_Slope3.BackColor = System.Drawing.Color.Peru;
			this.sldrAGC_Slope3.LargeChange = 8;
			this.sldrAGC_Slope3.Location = new System.Drawing.Point(8, 48);
			this.sldrAGC_Slope3.Maximum = 255;
			this.sldrAGC_Slope3.Name = "sldrAGC_Slope3";
			this.sldrAGC_Slope3.Size = new System.Drawing.Size(208, 16);
			this.sldrAGC_Slope3.TabIndex = 171;
			this.sldrAGC_Slope3.TickFrequency = 16;
			this.sldrAGC_Slope3.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrAGC_Slope3.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			this.sldrAGC_Slope3.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			//
			//grpboxAGC_Slope2
			//
			this.grpboxAGC_Slope2.BackColor = System.Drawing.SystemColors.Control;
			this.grpboxAGC_Slope2.Controls.Add(this.txtAGC_Slope2);
			this.grpboxAGC_Slope2.Controls.Add(this.sldrAGC_Slope2);
			this.grpboxAGC_Slope2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpboxAGC_Slope2.Location = new System.Drawing.Point(8, 200);
			this.grpboxAGC_Slope2.Name = "grpboxAGC_Slope2";
			this.grpboxAGC_Slope2.Size = new System.Drawing.Size(224, 72);
			this.grpboxAGC_Slope2.TabIndex = 4;
			this.grpboxAGC_Slope2.TabStop = false;
			this.grpboxAGC_Slope2.Text = "50 dB/V";
			//
			//txtAGC_Slope2
			//
			this.txtAGC_Slope2.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtAGC_Slope2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAGC_Slope2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtAGC_Slope2.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtAGC_Slope2.Location = new System.Drawing.Point(84, 16);
			this.txtAGC_Slope2.Name = "txtAGC_Slope2";
			this.txtAGC_Slope2.ReadOnly = true;
			this.txtAGC_Slope2.Size = new System.Drawing.Size(56, 26);
			this.txtAGC_Slope2.TabIndex = 172;
			this.txtAGC_Slope2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAGC_Slope2.Enter += new System.EventHandler(this.txtAGC_Slope2_Enter);
			//
			//sldrAGC_Slope2
			//
			this.sldrAGC_Slope2.AutoSize = false;
			this.sldrAGC_Slope2.BackColor = System.Drawing.Color.Peru;
			this.sldrAGC_Slope2.LargeChange = 8;
			this.sldrAGC_Slope2.Location = new System.Drawing.Point(8, 48);
			this.sldrAGC_Slope2.Maximum = 255;
			this.sldrAGC_Slope2.Name = "sldrAGC_Slope2";
			this.sldrAGC_Slope2.Size = new System.Drawing.Size(208, 16);
			this.sldrAGC_Slope2.TabIndex = 171;
			this.sldrAGC_Slope2.TickFrequency = 16;
			this.sldrAGC_Slope2.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrAGC_Slope2.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			this.sldrAGC_Slope2.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			//
			//grpboxAGC_Slope1
			//
			this.grpboxAGC_Slope1.BackColor = System.Drawing.SystemColors.Control;
			this.grpboxAGC_Slope1.Controls.Add(this.txtAGC_Slope1);
			this.grpboxAGC_Slope1.Controls.Add(this.sldrAGC_Slope1);
			this.grpboxAGC_Slope1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpboxAGC_Slope1.Location = new System.Drawing.Point(8, 120);
			this.grpboxAGC_Slope1.Name = "grpboxAGC_Slope1";
			this.grpboxAGC_Slope1.Size = new System.Drawing.Size(224, 72);
			this.grpboxAGC_Slope1.TabIndex = 2;
			this.grpboxAGC_Slope1.TabStop = false;
			this.grpboxAGC_Slope1.Text = "20 dB/V";
			//
			//txtAGC_Slope1
			//
			this.txtAGC_Slope1.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtAGC_Slope1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAGC_Slope1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtAGC_Slope1.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtAGC_Slope1.Location = new System.Drawing.Point(84, 16);
			this.txtAGC_Slope1.Name = "txtAGC_Slope1";
			this.txtAGC_Slope1.ReadOnly = true;
			this.txtAGC_Slope1.Size = new System.Drawing.Size(56, 26);
			this.txtAGC_Slope1.TabIndex = 172;
			this.txtAGC_Slope1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAGC_Slope1.Enter += new System.EventHandler(this.txtAGC_Slope1_Enter);
			//
			//sldrAGC_Slope1
			//
			this.sldrAGC_Slope1.AutoSize = false;
			this.sldrAGC_Slope1.BackColor = System.Drawing.Color.Peru;
			this.sldrAGC_Slope1.LargeChange = 8;
			this.sldrAGC_Slope1.Location = new System.Drawing.Point(8, 48);
			this.sldrAGC_Slope1.Maximum = 255;
			this.sldrAGC_Slope1.Name = "sldrAGC_Slope1";
			this.sldrAGC_Slope1.Size = new System.Drawing.Size(208, 16);
			this.sldrAGC_Slope1.TabIndex = 171;
			this.sldrAGC_Slope1.TickFrequency = 16;
			this.sldrAGC_Slope1.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrAGC_Slope1.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			this.sldrAGC_Slope1.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			//
			//grpboxAGC_Slope0
			//
			this.grpboxAGC_Slope0.BackColor = System.Drawing.SystemColors.Control;
			this.grpboxAGC_Slope0.Controls.Add(this.txtAGC_Slope0);
			this.grpboxAGC_Slope0.Controls.Add(this.sldrAGC_Slope0);
			this.grpboxAGC_Slope0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpboxAGC_Slope0.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.grpboxAGC_Slope0.Location = new System.Drawing.Point(8, 40);
			this.grpboxAGC_Slope0.Name = "grpboxAGC_Slope0";
			this.grpboxAGC_Slope0.Size = new System.Drawing.Size(224, 72);
			this.grpboxAGC_Slope0.TabIndex = 1;
			this.grpboxAGC_Slope0.TabStop = false;
			this.grpboxAGC_Slope0.Text = "10 dB/V";
			//
			//txtAGC_Slope0
			//
			this.txtAGC_Slope0.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtAGC_Slope0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAGC_Slope0.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtAGC_Slope0.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtAGC_Slope0.Location = new System.Drawing.Point(84, 16);
			this.txtAGC_Slope0.Name = "txtAGC_Slope0";
			this.txtAGC_Slope0.ReadOnly = true;
			this.txtAGC_Slope0.Size = new System.Drawing.Size(56, 26);
			this.txtAGC_Slope0.TabIndex = 172;
			this.txtAGC_Slope0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAGC_Slope0.Enter += new System.EventHandler(this.txtAGC_Slope0_Enter);
			//
			//sldrAGC_Slope0
			//
			this.sldrAGC_Slope0.AutoSize = false;
			this.sldrAGC_Slope0.BackColor = System.Drawing.Color.Peru;
			this.sldrAGC_Slope0.LargeChange = 16;
			this.sldrAGC_Slope0.Location = new System.Drawing.Point(8, 48);
			this.sldrAGC_Slope0.Maximum = 255;
			this.sldrAGC_Slope0.Name = "sldrAGC_Slope0";
			this.sldrAGC_Slope0.Size = new System.Drawing.Size(208, 16);
			this.sldrAGC_Slope0.TabIndex = 171;
			this.sldrAGC_Slope0.TickFrequency = 16;
			this.sldrAGC_Slope0.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrAGC_Slope0.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			this.sldrAGC_Slope0.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			//
			//tabControl1
			//
			this.tabControl1.Controls.Add(this.tabAGC_Slope);
			this.tabControl1.Controls.Add(this.tab_Combiner);
			this.tabControl1.Controls.Add(this.tabAFC_Loop_Stress);
			this.tabControl1.Controls.Add(this.tab_IFBW);
			this.tabControl1.Controls.Add(this.tabAGC_Comp);
			this.tabControl1.Controls.Add(this.tabAtten_Comp);
			this.tabControl1.Controls.Add(this.tabRSSI_Comp);
			this.tabControl1.Controls.Add(this.tabRSSI_Reference);
			this.tabControl1.Controls.Add(this.tabCMM);
			this.tabControl1.Controls.Add(this.tab2ndLOFilter);
			this.tabControl1.ItemSize = new System.Drawing.Size(97, 18);
			this.tabControl1.Location = new System.Drawing.Point(-1, 3);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(992, 637);
			this.tabControl1.TabIndex = 2;
			this.tabControl1.Click += new System.EventHandler(tabControl1_Click);
			//
			//textBox1
			//
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBox1.Location = new System.Drawing.Point(15, 647);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(439, 83);
			this.textBox1.TabIndex = 21;
			this.textBox1.Text = resources.GetString("textBox1.Text");
			//
			//textBox2
			//
			this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBox2.Location = new System.Drawing.Point(508, 646);
			this.textBox2.Multiline = true;
			this.textBox2.Name = "textBox2";
			this.textBox2.ReadOnly = true;
			this.textBox2.Size = new System.Drawing.Size(405, 84);
			this.textBox2.TabIndex = 22;
			this.textBox2.Text = resources.GetString("textBox2.Text");
			//
			//Calibration
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(1012, 731);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.Name = "Calibration";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Calibration";
			this.tab2ndLOFilter.ResumeLayout(false);
			this.grpboxCH4.ResumeLayout(false);
			this.grpboxCH4.PerformLayout();
			this.grpboxCH3.ResumeLayout(false);
			this.grpboxCH3.PerformLayout();
			this.grpboxCH2.ResumeLayout(false);
			this.grpboxCH2.PerformLayout();
			this.grpboxCH1.ResumeLayout(false);
			this.grpboxCH1.PerformLayout();
			this.tabCMM.ResumeLayout(false);
			this.panel17.ResumeLayout(false);
			this.panel17.PerformLayout();
			this.panel16.ResumeLayout(false);
			this.panel16.PerformLayout();
			this.panel15.ResumeLayout(false);
			this.panel15.PerformLayout();
			this.tabRSSI_Reference.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panel7.PerformLayout();
			this.tabRSSI_Comp.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.groupBox40.ResumeLayout(false);
			this.groupBox40.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Downside0)).EndInit();
			this.groupBox41.ResumeLayout(false);
			this.groupBox41.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Downside1)).EndInit();
			this.groupBox42.ResumeLayout(false);
			this.groupBox42.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Downside2)).EndInit();
			this.groupBox43.ResumeLayout(false);
			this.groupBox43.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Downside3)).EndInit();
			this.groupBox44.ResumeLayout(false);
			this.groupBox44.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Downside4)).EndInit();
			this.groupBox45.ResumeLayout(false);
			this.groupBox45.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Downside5)).EndInit();
			this.groupBox46.ResumeLayout(false);
			this.groupBox46.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Downside6)).EndInit();
			this.groupBox47.ResumeLayout(false);
			this.groupBox47.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Downside7)).EndInit();
			this.groupBox48.ResumeLayout(false);
			this.groupBox48.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Downside8)).EndInit();
			this.groupBox49.ResumeLayout(false);
			this.groupBox49.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Downside9)).EndInit();
			this.panel4.ResumeLayout(false);
			this.groupBox50.ResumeLayout(false);
			this.groupBox50.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Upside9)).EndInit();
			this.groupBox51.ResumeLayout(false);
			this.groupBox51.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Upside8)).EndInit();
			this.groupBox52.ResumeLayout(false);
			this.groupBox52.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Upside7)).EndInit();
			this.groupBox53.ResumeLayout(false);
			this.groupBox53.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Upside6)).EndInit();
			this.groupBox54.ResumeLayout(false);
			this.groupBox54.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Upside5)).EndInit();
			this.groupBox55.ResumeLayout(false);
			this.groupBox55.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Upside4)).EndInit();
			this.groupBox56.ResumeLayout(false);
			this.groupBox56.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Upside2)).EndInit();
			this.groupBox57.ResumeLayout(false);
			this.groupBox57.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Upside3)).EndInit();
			this.groupBox58.ResumeLayout(false);
			this.groupBox58.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Upside1)).EndInit();
			this.groupBox59.ResumeLayout(false);
			this.groupBox59.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrRSSI_Comp_Upside0)).EndInit();
			this.tabAtten_Comp.ResumeLayout(false);
			this.groupBox60.ResumeLayout(false);
			this.groupBox60.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Manual)).EndInit();
			this.panel1.ResumeLayout(false);
			this.groupBox20.ResumeLayout(false);
			this.groupBox20.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Downside0)).EndInit();
			this.groupBox21.ResumeLayout(false);
			this.groupBox21.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Downside1)).EndInit();
			this.groupBox22.ResumeLayout(false);
			this.groupBox22.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Downside2)).EndInit();
			this.groupBox23.ResumeLayout(false);
			this.groupBox23.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Downside3)).EndInit();
			this.groupBox24.ResumeLayout(false);
			this.groupBox24.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Downside4)).EndInit();
			this.groupBox25.ResumeLayout(false);
			this.groupBox25.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Downside5)).EndInit();
			this.groupBox26.ResumeLayout(false);
			this.groupBox26.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Downside6)).EndInit();
			this.groupBox27.ResumeLayout(false);
			this.groupBox27.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Downside7)).EndInit();
			this.groupBox28.ResumeLayout(false);
			this.groupBox28.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Downside8)).EndInit();
			this.groupBox29.ResumeLayout(false);
			this.groupBox29.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Downside9)).EndInit();
			this.panel2.ResumeLayout(false);
			this.groupBox30.ResumeLayout(false);
			this.groupBox30.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Upside9)).EndInit();
			this.groupBox31.ResumeLayout(false);
			this.groupBox31.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Upside8)).EndInit();
			this.groupBox32.ResumeLayout(false);
			this.groupBox32.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Upside7)).EndInit();
			this.groupBox33.ResumeLayout(false);
			this.groupBox33.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Upside6)).EndInit();
			this.groupBox34.ResumeLayout(false);
			this.groupBox34.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Upside5)).EndInit();
			this.groupBox35.ResumeLayout(false);
			this.groupBox35.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Upside4)).EndInit();
			this.groupBox36.ResumeLayout(false);
			this.groupBox36.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Upside2)).EndInit();
			this.groupBox37.ResumeLayout(false);
			this.groupBox37.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Upside3)).EndInit();
			this.groupBox38.ResumeLayout(false);
			this.groupBox38.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Upside1)).EndInit();
			this.groupBox39.ResumeLayout(false);
			this.groupBox39.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAtten_Comp_Upside0)).EndInit();
			this.tabAGC_Comp.ResumeLayout(false);
			this.groupBox61.ResumeLayout(false);
			this.groupBox61.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_NoAtten)).EndInit();
			this.panelDownside.ResumeLayout(false);
			this.groupBox10.ResumeLayout(false);
			this.groupBox10.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Downside0)).EndInit();
			this.groupBox11.ResumeLayout(false);
			this.groupBox11.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Downside1)).EndInit();
			this.groupBox12.ResumeLayout(false);
			this.groupBox12.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Downside2)).EndInit();
			this.groupBox13.ResumeLayout(false);
			this.groupBox13.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Downside3)).EndInit();
			this.groupBox14.ResumeLayout(false);
			this.groupBox14.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Downside4)).EndInit();
			this.groupBox15.ResumeLayout(false);
			this.groupBox15.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Downside5)).EndInit();
			this.groupBox16.ResumeLayout(false);
			this.groupBox16.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Downside6)).EndInit();
			this.groupBox17.ResumeLayout(false);
			this.groupBox17.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Downside7)).EndInit();
			this.groupBox18.ResumeLayout(false);
			this.groupBox18.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Downside8)).EndInit();
			this.groupBox19.ResumeLayout(false);
			this.groupBox19.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Downside9)).EndInit();
			this.panelUpside.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Upside9)).EndInit();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Upside8)).EndInit();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Upside7)).EndInit();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Upside6)).EndInit();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Upside5)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Upside4)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Upside2)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Upside3)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Upside1)).EndInit();
			this.groupBox0.ResumeLayout(false);
			this.groupBox0.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Comp_Upside0)).EndInit();
			this.tab_IFBW.ResumeLayout(false);
			this.panel9.ResumeLayout(false);
			this.groupBox76.ResumeLayout(false);
			this.groupBox76.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrIFBW_Cal)).EndInit();
			this.tabAFC_Loop_Stress.ResumeLayout(false);
			this.panel13.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sldrAFCOffset)).EndInit();
			this.panel8.ResumeLayout(false);
			this.panel8.PerformLayout();
			this.tab_Combiner.ResumeLayout(false);
			this.pnlVoltageAdjust.ResumeLayout(false);
			this.pnlVoltageAdjust.PerformLayout();
			this.pnlRSSI.ResumeLayout(false);
			this.pnlRSSI.PerformLayout();
			this.panel10.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sldrOffset)).EndInit();
			this.tabAGC_Slope.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.grpboxAGC_Offset0.ResumeLayout(false);
			this.grpboxAGC_Offset0.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Offset0)).EndInit();
			this.panel5.ResumeLayout(false);
			this.grpboxAGC_Slope7.ResumeLayout(false);
			this.grpboxAGC_Slope7.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Slope7)).EndInit();
			this.grpboxAGC_Slope6.ResumeLayout(false);
			this.grpboxAGC_Slope6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Slope6)).EndInit();
			this.grpboxAGC_Slope5.ResumeLayout(false);
			this.grpboxAGC_Slope5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Slope5)).EndInit();
			this.grpboxAGC_Slope4.ResumeLayout(false);
			this.grpboxAGC_Slope4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Slope4)).EndInit();
			this.grpboxAGC_Slope3.ResumeLayout(false);
			this.grpboxAGC_Slope3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Slope3)).EndInit();
			this.grpboxAGC_Slope2.ResumeLayout(false);
			this.grpboxAGC_Slope2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Slope2)).EndInit();
			this.grpboxAGC_Slope1.ResumeLayout(false);
			this.grpboxAGC_Slope1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Slope1)).EndInit();
			this.grpboxAGC_Slope0.ResumeLayout(false);
			this.grpboxAGC_Slope0.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sldrAGC_Slope0)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
