using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SLTS
{
	public partial class Calibration : System.Windows.Forms.Form
	{
		private void InitializeAttenCompPage(){
		
		// 
		// sldrRSSI_Comp_Upside7
		//
		sldrRSSI_Comp_Upside7.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
		sldrRSSI_Comp_Upside7.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);

			// 
			// groupBox53
			// 
			groupBox53.BackColor = System.Drawing.SystemColors.Control;
			groupBox53.Controls.Add(this.txtRSSI_Comp_Upside6);
			groupBox53.Controls.Add(this.sldrRSSI_Comp_Upside6);
			groupBox53.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox53.Location = new System.Drawing.Point(240, 88);
			groupBox53.Name = "groupBox53";
			groupBox53.Size = new System.Drawing.Size(224, 72);
			groupBox53.TabIndex = 7;
			groupBox53.TabStop = false;
			groupBox53.Text = "-25 dBm";
			// 
			// txtRSSI_Comp_Upside6
			// 
			txtRSSI_Comp_Upside6.BackColor = System.Drawing.SystemColors.Highlight;
			txtRSSI_Comp_Upside6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtRSSI_Comp_Upside6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtRSSI_Comp_Upside6.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			txtRSSI_Comp_Upside6.Location = new System.Drawing.Point(84, 16);
			txtRSSI_Comp_Upside6.Name = "txtRSSI_Comp_Upside6";
			txtRSSI_Comp_Upside6.ReadOnly = true;
			txtRSSI_Comp_Upside6.Size = new System.Drawing.Size(56, 26);
			txtRSSI_Comp_Upside6.TabIndex = 172;
			txtRSSI_Comp_Upside6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			txtRSSI_Comp_Upside6.Enter += new System.EventHandler(txtRSSI_Comp_Upside6_Enter);
			// 
			// sldrRSSI_Comp_Upside6
			// 
			sldrRSSI_Comp_Upside6.AutoSize = false;
			sldrRSSI_Comp_Upside6.BackColor = System.Drawing.Color.Peru;
			sldrRSSI_Comp_Upside6.LargeChange = 16;
			sldrRSSI_Comp_Upside6.Location = new System.Drawing.Point(8, 48);
			sldrRSSI_Comp_Upside6.Maximum = 65535;
			sldrRSSI_Comp_Upside6.Name = "sldrRSSI_Comp_Upside6";
			sldrRSSI_Comp_Upside6.Size = new System.Drawing.Size(208, 16);
			sldrRSSI_Comp_Upside6.TabIndex = 171;
			sldrRSSI_Comp_Upside6.TickFrequency = 4096;
			sldrRSSI_Comp_Upside6.ValueChanged += new System.EventHandler(sldrText);
			sldrRSSI_Comp_Upside6.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			sldrRSSI_Comp_Upside6.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			// 
			// groupBox54
			// 
			groupBox54.BackColor = System.Drawing.SystemColors.Control;
			groupBox54.Controls.Add(this.txtRSSI_Comp_Upside5);
			groupBox54.Controls.Add(this.sldrRSSI_Comp_Upside5);
			groupBox54.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox54.Location = new System.Drawing.Point(240, 8);
			groupBox54.Name = "groupBox54";
			groupBox54.Size = new System.Drawing.Size(224, 72);
			groupBox54.TabIndex = 6;
			groupBox54.TabStop = false;
			groupBox54.Text = "-30 dBm";
			// 
			// txtRSSI_Comp_Upside5
			// 
			txtRSSI_Comp_Upside5.BackColor = System.Drawing.SystemColors.Highlight;
			txtRSSI_Comp_Upside5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtRSSI_Comp_Upside5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtRSSI_Comp_Upside5.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			txtRSSI_Comp_Upside5.Location = new System.Drawing.Point(84, 16);
			txtRSSI_Comp_Upside5.Name = "txtRSSI_Comp_Upside5";
			txtRSSI_Comp_Upside5.ReadOnly = true;
			txtRSSI_Comp_Upside5.Size = new System.Drawing.Size(56, 26);
			txtRSSI_Comp_Upside5.TabIndex = 172;
			txtRSSI_Comp_Upside5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			txtRSSI_Comp_Upside5.Enter += new System.EventHandler(txtRSSI_Comp_Upside5_Enter);
			// 
			// sldrRSSI_Comp_Upside5
			// 
			sldrRSSI_Comp_Upside5.AutoSize = false;
			sldrRSSI_Comp_Upside5.BackColor = System.Drawing.Color.Peru;
			sldrRSSI_Comp_Upside5.LargeChange = 16;
			sldrRSSI_Comp_Upside5.Location = new System.Drawing.Point(8, 48);
			sldrRSSI_Comp_Upside5.Maximum = 65535;
			sldrRSSI_Comp_Upside5.Name = "sldrRSSI_Comp_Upside5";
			sldrRSSI_Comp_Upside5.Size = new System.Drawing.Size(208, 16);
			sldrRSSI_Comp_Upside5.TabIndex = 171;
			sldrRSSI_Comp_Upside5.TickFrequency = 4096;
			sldrRSSI_Comp_Upside5.ValueChanged += new System.EventHandler(sldrText);
			sldrRSSI_Comp_Upside5.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			sldrRSSI_Comp_Upside5.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			// 
			// groupBox55
			// 
			groupBox55.BackColor = System.Drawing.SystemColors.Control;
			groupBox55.Controls.Add(this.txtRSSI_Comp_Upside4);
			groupBox55.Controls.Add(this.sldrRSSI_Comp_Upside4);
			groupBox55.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox55.Location = new System.Drawing.Point(8, 328);
			groupBox55.Name = "groupBox55";
			groupBox55.Size = new System.Drawing.Size(224, 72);
			groupBox55.TabIndex = 5;
			groupBox55.TabStop = false;
			groupBox55.Text = "-35 dBm";
			// 
			// txtRSSI_Comp_Upside4
			// 
			txtRSSI_Comp_Upside4.BackColor = System.Drawing.SystemColors.Highlight;
			txtRSSI_Comp_Upside4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtRSSI_Comp_Upside4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtRSSI_Comp_Upside4.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			txtRSSI_Comp_Upside4.Location = new System.Drawing.Point(84, 16);
			txtRSSI_Comp_Upside4.Name = "txtRSSI_Comp_Upside4";
			txtRSSI_Comp_Upside4.ReadOnly = true;
			txtRSSI_Comp_Upside4.Size = new System.Drawing.Size(56, 26);
			txtRSSI_Comp_Upside4.TabIndex = 172;
			txtRSSI_Comp_Upside4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			txtRSSI_Comp_Upside4.Enter += new System.EventHandler(txtRSSI_Comp_Upside4_Enter);
			// 
			// sldrRSSI_Comp_Upside4
			// 
			sldrRSSI_Comp_Upside4.AutoSize = false;
			sldrRSSI_Comp_Upside4.BackColor = System.Drawing.Color.Peru;
			sldrRSSI_Comp_Upside4.LargeChange = 16;
			sldrRSSI_Comp_Upside4.Location = new System.Drawing.Point(8, 48);
			sldrRSSI_Comp_Upside4.Maximum = 65535;
			sldrRSSI_Comp_Upside4.Name = "sldrRSSI_Comp_Upside4";
			sldrRSSI_Comp_Upside4.Size = new System.Drawing.Size(208, 16);
			sldrRSSI_Comp_Upside4.TabIndex = 171;
			sldrRSSI_Comp_Upside4.TickFrequency = 4096;
			sldrRSSI_Comp_Upside4.ValueChanged += new System.EventHandler(sldrText);
			sldrRSSI_Comp_Upside4.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			sldrRSSI_Comp_Upside4.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			// 
			// groupBox56
			// 
			groupBox56.BackColor = System.Drawing.SystemColors.Control;
			groupBox56.Controls.Add(this.txtRSSI_Comp_Upside2);
			groupBox56.Controls.Add(this.sldrRSSI_Comp_Upside2);
			groupBox56.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox56.Location = new System.Drawing.Point(8, 168);
			groupBox56.Name = "groupBox56";
			groupBox56.Size = new System.Drawing.Size(224, 72);
			groupBox56.TabIndex = 4;
			groupBox56.TabStop = false;
			groupBox56.Text = "-45 dBm";
			// 
			// txtRSSI_Comp_Upside2
			// 
			txtRSSI_Comp_Upside2.BackColor = System.Drawing.SystemColors.Highlight;
			txtRSSI_Comp_Upside2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtRSSI_Comp_Upside2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtRSSI_Comp_Upside2.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			txtRSSI_Comp_Upside2.Location = new System.Drawing.Point(84, 16);
			txtRSSI_Comp_Upside2.Name = "txtRSSI_Comp_Upside2";
			txtRSSI_Comp_Upside2.ReadOnly = true;
			txtRSSI_Comp_Upside2.Size = new System.Drawing.Size(56, 26);
			txtRSSI_Comp_Upside2.TabIndex = 172;
			txtRSSI_Comp_Upside2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			txtRSSI_Comp_Upside2.Enter += new System.EventHandler(txtRSSI_Comp_Upside2_Enter);
			// 
			// sldrRSSI_Comp_Upside2
			// 
			sldrRSSI_Comp_Upside2.AutoSize = false;
			sldrRSSI_Comp_Upside2.BackColor = System.Drawing.Color.Peru;
			sldrRSSI_Comp_Upside2.LargeChange = 16;
			sldrRSSI_Comp_Upside2.Location = new System.Drawing.Point(8, 48);
			sldrRSSI_Comp_Upside2.Maximum = 65535;
			sldrRSSI_Comp_Upside2.Name = "sldrRSSI_Comp_Upside2";
			sldrRSSI_Comp_Upside2.Size = new System.Drawing.Size(208, 16);
			sldrRSSI_Comp_Upside2.TabIndex = 171;
			sldrRSSI_Comp_Upside2.TickFrequency = 4096;
			sldrRSSI_Comp_Upside2.ValueChanged += new System.EventHandler(sldrText);
			sldrRSSI_Comp_Upside2.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			sldrRSSI_Comp_Upside2.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			// 
			// groupBox57
			// 
			groupBox57.BackColor = System.Drawing.SystemColors.Control;
			groupBox57.Controls.Add(this.txtRSSI_Comp_Upside3);
			groupBox57.Controls.Add(this.sldrRSSI_Comp_Upside3);
			groupBox57.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox57.Location = new System.Drawing.Point(8, 248);
			groupBox57.Name = "groupBox57";
			groupBox57.Size = new System.Drawing.Size(224, 72);
			groupBox57.TabIndex = 3;
			groupBox57.TabStop = false;
			groupBox57.Text = "-40 dBm";
			// 
			// txtRSSI_Comp_Upside3
			// 
			txtRSSI_Comp_Upside3.BackColor = System.Drawing.SystemColors.Highlight;
			txtRSSI_Comp_Upside3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtRSSI_Comp_Upside3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtRSSI_Comp_Upside3.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			txtRSSI_Comp_Upside3.Location = new System.Drawing.Point(84, 16);
			txtRSSI_Comp_Upside3.Name = "txtRSSI_Comp_Upside3";
			txtRSSI_Comp_Upside3.ReadOnly = true;
			txtRSSI_Comp_Upside3.Size = new System.Drawing.Size(56, 26);
			txtRSSI_Comp_Upside3.TabIndex = 172;
			txtRSSI_Comp_Upside3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			txtRSSI_Comp_Upside3.Enter += new System.EventHandler(txtRSSI_Comp_Upside3_Enter);
			// 
			// sldrRSSI_Comp_Upside3
			// 
			sldrRSSI_Comp_Upside3.AutoSize = false;
			sldrRSSI_Comp_Upside3.BackColor = System.Drawing.Color.Peru;
			sldrRSSI_Comp_Upside3.LargeChange = 16;
			sldrRSSI_Comp_Upside3.Location = new System.Drawing.Point(8, 48);
			sldrRSSI_Comp_Upside3.Maximum = 65535;
			sldrRSSI_Comp_Upside3.Name = "sldrRSSI_Comp_Upside3";
			sldrRSSI_Comp_Upside3.Size = new System.Drawing.Size(208, 16);
			sldrRSSI_Comp_Upside3.TabIndex = 171;
			sldrRSSI_Comp_Upside3.TickFrequency = 4096;
			sldrRSSI_Comp_Upside3.ValueChanged += new System.EventHandler(sldrText);
			sldrRSSI_Comp_Upside3.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			sldrRSSI_Comp_Upside3.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			// 
			// groupBox58
			// 
			groupBox58.BackColor = System.Drawing.SystemColors.Control;
			groupBox58.Controls.Add(this.txtRSSI_Comp_Upside1);
			groupBox58.Controls.Add(this.sldrRSSI_Comp_Upside1);
			groupBox58.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox58.Location = new System.Drawing.Point(8, 88);
			groupBox58.Name = "groupBox58";
			groupBox58.Size = new System.Drawing.Size(224, 72);
			groupBox58.TabIndex = 2;
			groupBox58.TabStop = false;
			groupBox58.Text = "-50 dBm";
			// 
			// txtRSSI_Comp_Upside1
			// 
			txtRSSI_Comp_Upside1.BackColor = System.Drawing.SystemColors.Highlight;
			txtRSSI_Comp_Upside1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtRSSI_Comp_Upside1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtRSSI_Comp_Upside1.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			txtRSSI_Comp_Upside1.Location = new System.Drawing.Point(84, 16);
			txtRSSI_Comp_Upside1.Name = "txtRSSI_Comp_Upside1";
			txtRSSI_Comp_Upside1.ReadOnly = true;
			txtRSSI_Comp_Upside1.Size = new System.Drawing.Size(56, 26);
			txtRSSI_Comp_Upside1.TabIndex = 172;
			txtRSSI_Comp_Upside1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			txtRSSI_Comp_Upside1.Enter += new System.EventHandler(txtRSSI_Comp_Upside1_Enter);
			// 
			// sldrRSSI_Comp_Upside1
			// 
			sldrRSSI_Comp_Upside1.AutoSize = false;
			sldrRSSI_Comp_Upside1.BackColor = System.Drawing.Color.Peru;
			sldrRSSI_Comp_Upside1.LargeChange = 16;
			sldrRSSI_Comp_Upside1.Location = new System.Drawing.Point(8, 48);
			sldrRSSI_Comp_Upside1.Maximum = 65535;
			sldrRSSI_Comp_Upside1.Name = "sldrRSSI_Comp_Upside1";
			sldrRSSI_Comp_Upside1.Size = new System.Drawing.Size(208, 16);
			sldrRSSI_Comp_Upside1.TabIndex = 171;
			sldrRSSI_Comp_Upside1.TickFrequency = 4096;
			sldrRSSI_Comp_Upside1.ValueChanged += new System.EventHandler(sldrText);
			sldrRSSI_Comp_Upside1.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			sldrRSSI_Comp_Upside1.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			// 
			// groupBox59
			// 
			groupBox59.BackColor = System.Drawing.SystemColors.Control;
			groupBox59.Controls.Add(this.txtRSSI_Comp_Upside0);
			groupBox59.Controls.Add(this.sldrRSSI_Comp_Upside0);
			groupBox59.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox59.Location = new System.Drawing.Point(8, 8);
			groupBox59.Name = "groupBox59";
			groupBox59.Size = new System.Drawing.Size(224, 72);
			groupBox59.TabIndex = 1;
			groupBox59.TabStop = false;
			groupBox59.Text = "-55 dBm";
			// 
			// txtRSSI_Comp_Upside0
			// 
			txtRSSI_Comp_Upside0.BackColor = System.Drawing.SystemColors.Highlight;
			txtRSSI_Comp_Upside0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtRSSI_Comp_Upside0.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtRSSI_Comp_Upside0.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			txtRSSI_Comp_Upside0.Location = new System.Drawing.Point(84, 16);
			txtRSSI_Comp_Upside0.Name = "txtRSSI_Comp_Upside0";
			txtRSSI_Comp_Upside0.ReadOnly = true;
			txtRSSI_Comp_Upside0.Size = new System.Drawing.Size(56, 26);
			txtRSSI_Comp_Upside0.TabIndex = 172;
			txtRSSI_Comp_Upside0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			txtRSSI_Comp_Upside0.Enter += new System.EventHandler(txtRSSI_Comp_Upside0_Enter);
			// 
			// sldrRSSI_Comp_Upside0
			// 
			sldrRSSI_Comp_Upside0.AutoSize = false;
			sldrRSSI_Comp_Upside0.BackColor = System.Drawing.Color.Peru;
			sldrRSSI_Comp_Upside0.LargeChange = 16;
			sldrRSSI_Comp_Upside0.Location = new System.Drawing.Point(8, 48);
			sldrRSSI_Comp_Upside0.Maximum = 65535;
			sldrRSSI_Comp_Upside0.Name = "sldrRSSI_Comp_Upside0";
			sldrRSSI_Comp_Upside0.Size = new System.Drawing.Size(208, 16);
			sldrRSSI_Comp_Upside0.TabIndex = 171;
			sldrRSSI_Comp_Upside0.TickFrequency = 4096;
			sldrRSSI_Comp_Upside0.ValueChanged += new System.EventHandler(sldrText);
			sldrRSSI_Comp_Upside0.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			sldrRSSI_Comp_Upside0.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);


			// 
			// tabAtten_Comp
			// 
			tabAtten_Comp.BackColor = System.Drawing.SystemColors.Control;
			tabAtten_Comp.Controls.Add(groupBox60);
			tabAtten_Comp.Controls.Add(this.lblAtten_Comp);
			tabAtten_Comp.Controls.Add(this.lblAtten_Comp_ChanSelect);
			tabAtten_Comp.Controls.Add(this.cboAtten_Comp_ChanSelect);
			tabAtten_Comp.Controls.Add(this.btnAtten_Comp_UpToDn);
			tabAtten_Comp.Controls.Add(this.lblAtten_Comp_Downside);
			tabAtten_Comp.Controls.Add(this.lblAtten_Comp_Upside);
			tabAtten_Comp.Controls.Add(this.btnAtten_Comp_DnToUp);
			tabAtten_Comp.Controls.Add(this.panel1);
			tabAtten_Comp.Controls.Add(this.panel2);
			tabAtten_Comp.Location = new System.Drawing.Point(4, 22);
			tabAtten_Comp.Name = "tabAtten_Comp";
			tabAtten_Comp.Size = new System.Drawing.Size(984, 611);
			tabAtten_Comp.TabIndex = 3;
			tabAtten_Comp.Text = "Attenuator Comp Upside/Downside";
			tabAtten_Comp.Visible = false;

			//
			//  groupBox60
			// 
			groupBox60.BackColor = System.Drawing.SystemColors.Control;
			groupBox60.Controls.Add(this.txtAtten_Manual);
			groupBox60.Controls.Add(this.sldrAtten_Manual);
			groupBox60.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox60.Location = new System.Drawing.Point(380, 525);
			groupBox60.Name = "groupBox60";
			groupBox60.Size = new System.Drawing.Size(224, 72);
			groupBox60.TabIndex = 21;
			groupBox60.TabStop = false;
			groupBox60.Text = "Manual Attenuation";
			// 
			// txtAtten_Manual
			// 
			txtAtten_Manual.BackColor = System.Drawing.SystemColors.Highlight;
			txtAtten_Manual.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtAtten_Manual.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtAtten_Manual.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			txtAtten_Manual.Location = new System.Drawing.Point(84, 16);
			txtAtten_Manual.Name = "txtAtten_Manual";
			txtAtten_Manual.ReadOnly = true;
			txtAtten_Manual.Size = new System.Drawing.Size(56, 26);
			txtAtten_Manual.TabIndex = 172;
			txtAtten_Manual.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			txtAtten_Manual.Enter += new System.EventHandler(txtAtten_Manual_Enter);
			// 
			// sldrAtten_Manual
			// 
			sldrAtten_Manual.AutoSize = false;
			sldrAtten_Manual.BackColor = System.Drawing.Color.Peru;
			sldrAtten_Manual.LargeChange = 256;
			sldrAtten_Manual.Location = new System.Drawing.Point(8, 48);
			sldrAtten_Manual.Maximum = 65535;
			sldrAtten_Manual.Name = "sldrAtten_Manual";
			sldrAtten_Manual.Size = new System.Drawing.Size(208, 16);
			sldrAtten_Manual.SmallChange = 16;
			sldrAtten_Manual.TabIndex = 171;
			sldrAtten_Manual.TickFrequency = 4096;
			sldrAtten_Manual.ValueChanged += new System.EventHandler(sldrAtten_Manual_ValueChanged);
			sldrAtten_Manual.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			sldrAtten_Manual.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);


			// 
			// lblAtten_Comp
			// 
			lblAtten_Comp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			lblAtten_Comp.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblAtten_Comp.ForeColor = System.Drawing.Color.FromArgb(192,0,0);
			lblAtten_Comp.Location = new System.Drawing.Point(352, 8);
			lblAtten_Comp.Name = "lblAtten_Comp";
			lblAtten_Comp.Size = new System.Drawing.Size(264, 24);
			lblAtten_Comp.TabIndex = 19;
			lblAtten_Comp.Text = "Attenuator Compensation";
			lblAtten_Comp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblAtten_Comp_ChanSelect
			// 
			lblAtten_Comp_ChanSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			lblAtten_Comp_ChanSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblAtten_Comp_ChanSelect.Location = new System.Drawing.Point(432, 28);
			lblAtten_Comp_ChanSelect.Name = "lblAtten_Comp_ChanSelect";
			lblAtten_Comp_ChanSelect.Size = new System.Drawing.Size(112, 24);
			lblAtten_Comp_ChanSelect.TabIndex = 18;
			lblAtten_Comp_ChanSelect.Text = "Chan. Select";
			lblAtten_Comp_ChanSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cboAtten_Comp_ChanSelect
			// 
			cboAtten_Comp_ChanSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboAtten_Comp_ChanSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			cboAtten_Comp_ChanSelect.ForeColor = System.Drawing.SystemColors.Highlight;
			cboAtten_Comp_ChanSelect.Location = new System.Drawing.Point(440, 52);
			cboAtten_Comp_ChanSelect.Name = "cboAtten_Comp_ChanSelect";
			cboAtten_Comp_ChanSelect.Size = new System.Drawing.Size(96, 24);
			cboAtten_Comp_ChanSelect.TabIndex = 17;
			cboAtten_Comp_ChanSelect.SelectedIndexChanged += new System.EventHandler(cvalCboSelectIndexChanged);
			// 
			// btnAtten_Comp_UpToDn
			// 
			btnAtten_Comp_UpToDn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnAtten_Comp_UpToDn.Location = new System.Drawing.Point(160, 504);
			btnAtten_Comp_UpToDn.Name = "btnAtten_Comp_UpToDn";
			btnAtten_Comp_UpToDn.Size = new System.Drawing.Size(176, 48);
			btnAtten_Comp_UpToDn.TabIndex = 16;
			btnAtten_Comp_UpToDn.Text = "Copy Upside to Downside --------->";
			btnAtten_Comp_UpToDn.Click += new System.EventHandler(btnAtten_Comp_UpToDn_Click);
			// 
			// lblAtten_Comp_Downside
			// 
			lblAtten_Comp_Downside.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			lblAtten_Comp_Downside.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblAtten_Comp_Downside.Location = new System.Drawing.Point(688, 56);
			lblAtten_Comp_Downside.Name = "lblAtten_Comp_Downside";
			lblAtten_Comp_Downside.Size = new System.Drawing.Size(88, 24);
			lblAtten_Comp_Downside.TabIndex = 15;
			lblAtten_Comp_Downside.Text = "Downside";
			lblAtten_Comp_Downside.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblAtten_Comp_Upside
			// 
			lblAtten_Comp_Upside.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			lblAtten_Comp_Upside.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblAtten_Comp_Upside.Location = new System.Drawing.Point(208, 56);
			lblAtten_Comp_Upside.Name = "lblAtten_Comp_Upside";
			lblAtten_Comp_Upside.Size = new System.Drawing.Size(64, 24);
			lblAtten_Comp_Upside.TabIndex = 14;
			lblAtten_Comp_Upside.Text = "Upside";
			lblAtten_Comp_Upside.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnAtten_Comp_DnToUp
			// 
			btnAtten_Comp_DnToUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnAtten_Comp_DnToUp.Location = new System.Drawing.Point(648, 504);
			btnAtten_Comp_DnToUp.Name = "btnAtten_Comp_DnToUp";
			btnAtten_Comp_DnToUp.Size = new System.Drawing.Size(176, 48);
			btnAtten_Comp_DnToUp.TabIndex = 12;
			btnAtten_Comp_DnToUp.Text = "Copy Downside to Upside <---------";
			btnAtten_Comp_DnToUp.Click += new System.EventHandler(btnAtten_Comp_DnToUp_Click);
			// 
			// panel1
			// 
			panel1.BackColor = System.Drawing.SystemColors.ControlLight;
			panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			panel1.Controls.Add(this.groupBox20);
			panel1.Controls.Add(this.groupBox21);
			panel1.Controls.Add(this.groupBox22);
			panel1.Controls.Add(this.groupBox23);
			panel1.Controls.Add(this.groupBox24);
			panel1.Controls.Add(this.groupBox25);
			panel1.Controls.Add(this.groupBox26);
			panel1.Controls.Add(this.groupBox27);
			panel1.Controls.Add(this.groupBox28);
			panel1.Controls.Add(this.groupBox29);
			panel1.Location = new System.Drawing.Point(496, 80);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(472, 408);
			panel1.TabIndex = 11;
			// 
			// groupBox20
			// 
			groupBox20.BackColor = System.Drawing.SystemColors.Control;
			groupBox20.Controls.Add(this.txtAtten_Comp_Downside0);
			groupBox20.Controls.Add(this.sldrAtten_Comp_Downside0);
			groupBox20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox20.Location = new System.Drawing.Point(8, 8);
			groupBox20.Name = "groupBox20";
			groupBox20.Size = new System.Drawing.Size(224, 72);
			groupBox20.TabIndex = 10;
			groupBox20.TabStop = false;
			groupBox20.Text = "-70 dBm";
			// 
			// txtAtten_Comp_Downside0
			// 
			txtAtten_Comp_Downside0.BackColor = System.Drawing.SystemColors.Highlight;
			txtAtten_Comp_Downside0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtAtten_Comp_Downside0.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtAtten_Comp_Downside0.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			txtAtten_Comp_Downside0.Location = new System.Drawing.Point(84, 16);
			txtAtten_Comp_Downside0.Name = "txtAtten_Comp_Downside0";
			txtAtten_Comp_Downside0.ReadOnly = true;
			txtAtten_Comp_Downside0.Size = new System.Drawing.Size(56, 26);
			txtAtten_Comp_Downside0.TabIndex = 172;
			txtAtten_Comp_Downside0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			txtAtten_Comp_Downside0.Enter += new System.EventHandler(txtAtten_Comp_Downside0_Enter);
			// 
			// sldrAtten_Comp_Downside0
			// 
			sldrAtten_Comp_Downside0.AutoSize = false;
			sldrAtten_Comp_Downside0.BackColor = System.Drawing.Color.Peru;
			sldrAtten_Comp_Downside0.LargeChange = 256;
			sldrAtten_Comp_Downside0.Location = new System.Drawing.Point(8, 48);
			sldrAtten_Comp_Downside0.Maximum = 65535;
			sldrAtten_Comp_Downside0.Name = "sldrAtten_Comp_Downside0";
			sldrAtten_Comp_Downside0.Size = new System.Drawing.Size(208, 16);
			sldrAtten_Comp_Downside0.SmallChange = 16;
			sldrAtten_Comp_Downside0.TabIndex = 171;
			sldrAtten_Comp_Downside0.TickFrequency = 4096;
			sldrAtten_Comp_Downside0.ValueChanged += new System.EventHandler(sldrText);
			sldrAtten_Comp_Downside0.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			sldrAtten_Comp_Downside0.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			// 
			// groupBox21
			// 
			groupBox21.BackColor = System.Drawing.SystemColors.Control;
			groupBox21.Controls.Add(this.txtAtten_Comp_Downside1);
			groupBox21.Controls.Add(this.sldrAtten_Comp_Downside1);
			groupBox21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox21.Location = new System.Drawing.Point(8, 88);
			groupBox21.Name = "groupBox21";
			groupBox21.Size = new System.Drawing.Size(224, 72);
			groupBox21.TabIndex = 9;
			groupBox21.TabStop = false;
			groupBox21.Text = "-65 dBm";
			// 
			// txtAtten_Comp_Downside1
			// 
			txtAtten_Comp_Downside1.BackColor = System.Drawing.SystemColors.Highlight;
			txtAtten_Comp_Downside1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtAtten_Comp_Downside1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtAtten_Comp_Downside1.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			txtAtten_Comp_Downside1.Location = new System.Drawing.Point(84, 16);
			txtAtten_Comp_Downside1.Name = "txtAtten_Comp_Downside1";
			txtAtten_Comp_Downside1.ReadOnly = true;
			txtAtten_Comp_Downside1.Size = new System.Drawing.Size(56, 26);
			txtAtten_Comp_Downside1.TabIndex = 172;
			txtAtten_Comp_Downside1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			txtAtten_Comp_Downside1.Enter += new System.EventHandler(txtAtten_Comp_Downside1_Enter);
			// 
			// sldrAtten_Comp_Downside1
			// 
			sldrAtten_Comp_Downside1.AutoSize = false;
			sldrAtten_Comp_Downside1.BackColor = System.Drawing.Color.Peru;
			sldrAtten_Comp_Downside1.LargeChange = 256;
			sldrAtten_Comp_Downside1.Location = new System.Drawing.Point(8, 48);
			sldrAtten_Comp_Downside1.Maximum = 65535;
			sldrAtten_Comp_Downside1.Name = "sldrAtten_Comp_Downside1";
			sldrAtten_Comp_Downside1.Size = new System.Drawing.Size(208, 16);
			sldrAtten_Comp_Downside1.SmallChange = 16;
			sldrAtten_Comp_Downside1.TabIndex = 171;
			sldrAtten_Comp_Downside1.TickFrequency = 4096;
			sldrAtten_Comp_Downside1.ValueChanged += new System.EventHandler(sldrText);
			sldrAtten_Comp_Downside1.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			sldrAtten_Comp_Downside1.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			// 
			// groupBox22
			// 
			groupBox22.BackColor = System.Drawing.SystemColors.Control;
			groupBox22.Controls.Add(this.txtAtten_Comp_Downside2);
			groupBox22.Controls.Add(this.sldrAtten_Comp_Downside2);
			groupBox22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox22.Location = new System.Drawing.Point(8, 168);
			groupBox22.Name = "groupBox22";
			groupBox22.Size = new System.Drawing.Size(224, 72);
			groupBox22.TabIndex = 8;
			groupBox22.TabStop = false;
			groupBox22.Text = "-60 dBm";
			// 
			// txtAtten_Comp_Downside2
			// 
			txtAtten_Comp_Downside2.BackColor = System.Drawing.SystemColors.Highlight;
			txtAtten_Comp_Downside2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtAtten_Comp_Downside2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtAtten_Comp_Downside2.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			txtAtten_Comp_Downside2.Location = new System.Drawing.Point(84, 16);
			txtAtten_Comp_Downside2.Name = "txtAtten_Comp_Downside2";
			txtAtten_Comp_Downside2.ReadOnly = true;
			txtAtten_Comp_Downside2.Size = new System.Drawing.Size(56, 26);
			txtAtten_Comp_Downside2.TabIndex = 172;
			txtAtten_Comp_Downside2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			txtAtten_Comp_Downside2.Enter += new System.EventHandler(txtAtten_Comp_Downside2_Enter);
			// 
			// sldrAtten_Comp_Downside2
			// 
			sldrAtten_Comp_Downside2.AutoSize = false;
			sldrAtten_Comp_Downside2.BackColor = System.Drawing.Color.Peru;
			sldrAtten_Comp_Downside2.LargeChange = 256;
			sldrAtten_Comp_Downside2.Location = new System.Drawing.Point(8, 48);
			sldrAtten_Comp_Downside2.Maximum = 65535;
			sldrAtten_Comp_Downside2.Name = "sldrAtten_Comp_Downside2";
			sldrAtten_Comp_Downside2.Size = new System.Drawing.Size(208, 16);
			sldrAtten_Comp_Downside2.SmallChange = 16;
			sldrAtten_Comp_Downside2.TabIndex = 171;
			sldrAtten_Comp_Downside2.TickFrequency = 4096;
			sldrAtten_Comp_Downside2.ValueChanged += new System.EventHandler(sldrText);
			sldrAtten_Comp_Downside2.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			sldrAtten_Comp_Downside2.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			// 
			// groupBox23
			// 
			groupBox23.BackColor = System.Drawing.SystemColors.Control;
			groupBox23.Controls.Add(this.txtAtten_Comp_Downside3);
			groupBox23.Controls.Add(this.sldrAtten_Comp_Downside3);
			groupBox23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox23.Location = new System.Drawing.Point(8, 248);
			groupBox23.Name = "groupBox23";
			groupBox23.Size = new System.Drawing.Size(224, 72);
			groupBox23.TabIndex = 7;
			groupBox23.TabStop = false;
			groupBox23.Text = "-55 dBm";
			// 
			// txtAtten_Comp_Downside3
			// 
			txtAtten_Comp_Downside3.BackColor = System.Drawing.SystemColors.Highlight;
			txtAtten_Comp_Downside3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtAtten_Comp_Downside3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtAtten_Comp_Downside3.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			txtAtten_Comp_Downside3.Location = new System.Drawing.Point(84, 16);
			txtAtten_Comp_Downside3.Name = "txtAtten_Comp_Downside3";
			txtAtten_Comp_Downside3.ReadOnly = true;
			txtAtten_Comp_Downside3.Size = new System.Drawing.Size(56, 26);
			txtAtten_Comp_Downside3.TabIndex = 172;
			txtAtten_Comp_Downside3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			txtAtten_Comp_Downside3.Enter += new System.EventHandler(txtAtten_Comp_Downside3_Enter);
			// 
			// sldrAtten_Comp_Downside3
			// 
			sldrAtten_Comp_Downside3.AutoSize = false;
			sldrAtten_Comp_Downside3.BackColor = System.Drawing.Color.Peru;
			sldrAtten_Comp_Downside3.LargeChange = 256;
			sldrAtten_Comp_Downside3.Location = new System.Drawing.Point(8, 48);
			sldrAtten_Comp_Downside3.Maximum = 65535;
			sldrAtten_Comp_Downside3.Name = "sldrAtten_Comp_Downside3";
			sldrAtten_Comp_Downside3.Size = new System.Drawing.Size(208, 16);
			sldrAtten_Comp_Downside3.SmallChange = 16;
			sldrAtten_Comp_Downside3.TabIndex = 171;
			sldrAtten_Comp_Downside3.TickFrequency = 4096;
			sldrAtten_Comp_Downside3.ValueChanged += new System.EventHandler(sldrText);
			sldrAtten_Comp_Downside3.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			sldrAtten_Comp_Downside3.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			// 
			// groupBox24
			// 
			groupBox24.BackColor = System.Drawing.SystemColors.Control;
			groupBox24.Controls.Add(this.txtAtten_Comp_Downside4);
			groupBox24.Controls.Add(this.sldrAtten_Comp_Downside4);
			groupBox24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox24.Location = new System.Drawing.Point(8, 328);
			groupBox24.Name = "groupBox24";
			groupBox24.Size = new System.Drawing.Size(224, 72);
			groupBox24.TabIndex = 6;
			groupBox24.TabStop = false;
			groupBox24.Text = "-50 dBm";
			// 
			// txtAtten_Comp_Downside4
			// 
			txtAtten_Comp_Downside4.BackColor = System.Drawing.SystemColors.Highlight;
			txtAtten_Comp_Downside4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtAtten_Comp_Downside4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtAtten_Comp_Downside4.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			txtAtten_Comp_Downside4.Location = new System.Drawing.Point(84, 16);
			txtAtten_Comp_Downside4.Name = "txtAtten_Comp_Downside4";
			txtAtten_Comp_Downside4.ReadOnly = true;
			txtAtten_Comp_Downside4.Size = new System.Drawing.Size(56, 26);
			txtAtten_Comp_Downside4.TabIndex = 172;
			txtAtten_Comp_Downside4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			txtAtten_Comp_Downside4.Enter += new System.EventHandler(txtAtten_Comp_Downside4_Enter);
			// 
			// sldrAtten_Comp_Downside4
			// 
			sldrAtten_Comp_Downside4.AutoSize = false;
			sldrAtten_Comp_Downside4.BackColor = System.Drawing.Color.Peru;
			sldrAtten_Comp_Downside4.LargeChange = 256;
			sldrAtten_Comp_Downside4.Location = new System.Drawing.Point(8, 48);
			sldrAtten_Comp_Downside4.Maximum = 65535;
			sldrAtten_Comp_Downside4.Name = "sldrAtten_Comp_Downside4";
			sldrAtten_Comp_Downside4.Size = new System.Drawing.Size(208, 16);
			sldrAtten_Comp_Downside4.SmallChange = 16;
			sldrAtten_Comp_Downside4.TabIndex = 171;
			sldrAtten_Comp_Downside4.TickFrequency = 4096;
			sldrAtten_Comp_Downside4.ValueChanged += new System.EventHandler(sldrText);
			sldrAtten_Comp_Downside4.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			sldrAtten_Comp_Downside4.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			// 
			// groupBox25
			// 
			groupBox25.BackColor = System.Drawing.SystemColors.Control;
			groupBox25.Controls.Add(this.txtAtten_Comp_Downside5);
			groupBox25.Controls.Add(this.sldrAtten_Comp_Downside5);
			groupBox25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox25.Location = new System.Drawing.Point(240, 8);
			groupBox25.Name = "groupBox25";
			groupBox25.Size = new System.Drawing.Size(224, 72);
			groupBox25.TabIndex = 5;
			groupBox25.TabStop = false;
			groupBox25.Text = "-45 dBm";
			// 
			// txtAtten_Comp_Downside5
			// 
			txtAtten_Comp_Downside5.BackColor = System.Drawing.SystemColors.Highlight;
			txtAtten_Comp_Downside5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtAtten_Comp_Downside5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtAtten_Comp_Downside5.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			txtAtten_Comp_Downside5.Location = new System.Drawing.Point(84, 16);
			txtAtten_Comp_Downside5.Name = "txtAtten_Comp_Downside5";
			txtAtten_Comp_Downside5.ReadOnly = true;
			txtAtten_Comp_Downside5.Size = new System.Drawing.Size(56, 26);
			txtAtten_Comp_Downside5.TabIndex = 172;
			txtAtten_Comp_Downside5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			txtAtten_Comp_Downside5.Enter += new System.EventHandler(txtAtten_Comp_Downside5_Enter);
			// 
			// sldrAtten_Comp_Downside5
			// 
			sldrAtten_Comp_Downside5.AutoSize = false;
			sldrAtten_Comp_Downside5.BackColor = System.Drawing.Color.Peru;
			sldrAtten_Comp_Downside5.LargeChange = 256;
			sldrAtten_Comp_Downside5.Location = new System.Drawing.Point(8, 48);
			sldrAtten_Comp_Downside5.Maximum = 65535;
			sldrAtten_Comp_Downside5.Name = "sldrAtten_Comp_Downside5";
			sldrAtten_Comp_Downside5.Size = new System.Drawing.Size(208, 16);
			sldrAtten_Comp_Downside5.SmallChange = 16;
			sldrAtten_Comp_Downside5.TabIndex = 171;
			sldrAtten_Comp_Downside5.TickFrequency = 4096;
			sldrAtten_Comp_Downside5.ValueChanged += new System.EventHandler(sldrText);
			sldrAtten_Comp_Downside5.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			sldrAtten_Comp_Downside5.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			// 
			// groupBox26
			// 
			groupBox26.BackColor = System.Drawing.SystemColors.Control;
			groupBox26.Controls.Add(this.txtAtten_Comp_Downside6);
			groupBox26.Controls.Add(this.sldrAtten_Comp_Downside6);
			groupBox26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox26.Location = new System.Drawing.Point(240, 88);
			groupBox26.Name = "groupBox26";
			groupBox26.Size = new System.Drawing.Size(224, 72);
			groupBox26.TabIndex = 4;
			groupBox26.TabStop = false;
			groupBox26.Text = "-40 dBm";
			// 
			// txtAtten_Comp_Downside6
			// 
			txtAtten_Comp_Downside6.BackColor = System.Drawing.SystemColors.Highlight;
			txtAtten_Comp_Downside6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtAtten_Comp_Downside6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtAtten_Comp_Downside6.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			txtAtten_Comp_Downside6.Location = new System.Drawing.Point(84, 16);
			txtAtten_Comp_Downside6.Name = "txtAtten_Comp_Downside6";
			txtAtten_Comp_Downside6.ReadOnly = true;
			txtAtten_Comp_Downside6.Size = new System.Drawing.Size(56, 26);
			txtAtten_Comp_Downside6.TabIndex = 172;
			txtAtten_Comp_Downside6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			txtAtten_Comp_Downside6.Enter += new System.EventHandler(txtAtten_Comp_Downside6_Enter);
			// 
			// sldrAtten_Comp_Downside6
			// 
			sldrAtten_Comp_Downside6.AutoSize = false;
			sldrAtten_Comp_Downside6.BackColor = System.Drawing.Color.Peru;
			sldrAtten_Comp_Downside6.LargeChange = 256;
			sldrAtten_Comp_Downside6.Location = new System.Drawing.Point(8, 48);
			sldrAtten_Comp_Downside6.Maximum = 65535;
			sldrAtten_Comp_Downside6.Name = "sldrAtten_Comp_Downside6";
			sldrAtten_Comp_Downside6.Size = new System.Drawing.Size(208, 16);
			sldrAtten_Comp_Downside6.SmallChange = 16;
			sldrAtten_Comp_Downside6.TabIndex = 171;
			sldrAtten_Comp_Downside6.TickFrequency = 4096;
			sldrAtten_Comp_Downside6.ValueChanged += new System.EventHandler(sldrText);
			sldrAtten_Comp_Downside6.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			sldrAtten_Comp_Downside6.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			// 
			// groupBox27
			// 
			groupBox27.BackColor = System.Drawing.SystemColors.Control;
			groupBox27.Controls.Add(this.txtAtten_Comp_Downside7);
			groupBox27.Controls.Add(this.sldrAtten_Comp_Downside7);
			groupBox27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox27.Location = new System.Drawing.Point(240, 168);
			groupBox27.Name = "groupBox27";
			groupBox27.Size = new System.Drawing.Size(224, 72);
			groupBox27.TabIndex = 3;
			groupBox27.TabStop = false;
			groupBox27.Text = "-35 dBm";
			// 
			// txtAtten_Comp_Downside7
			// 
			txtAtten_Comp_Downside7.BackColor = System.Drawing.SystemColors.Highlight;
			txtAtten_Comp_Downside7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtAtten_Comp_Downside7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtAtten_Comp_Downside7.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			txtAtten_Comp_Downside7.Location = new System.Drawing.Point(84, 16);
			txtAtten_Comp_Downside7.Name = "txtAtten_Comp_Downside7";
			txtAtten_Comp_Downside7.ReadOnly = true;
			txtAtten_Comp_Downside7.Size = new System.Drawing.Size(56, 26);
			txtAtten_Comp_Downside7.TabIndex = 172;
			txtAtten_Comp_Downside7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			txtAtten_Comp_Downside7.Enter += new System.EventHandler(txtAtten_Comp_Downside7_Enter);
			// 
			// sldrAtten_Comp_Downside7
			// 
			sldrAtten_Comp_Downside7.AutoSize = false;
			sldrAtten_Comp_Downside7.BackColor = System.Drawing.Color.Peru;
			sldrAtten_Comp_Downside7.LargeChange = 256;
			sldrAtten_Comp_Downside7.Location = new System.Drawing.Point(8, 48);
			sldrAtten_Comp_Downside7.Maximum = 65535;
			sldrAtten_Comp_Downside7.Name = "sldrAtten_Comp_Downside7";
			sldrAtten_Comp_Downside7.Size = new System.Drawing.Size(208, 16);
			sldrAtten_Comp_Downside7.SmallChange = 16;
			sldrAtten_Comp_Downside7.TabIndex = 171;
			sldrAtten_Comp_Downside7.TickFrequency = 4096;
			sldrAtten_Comp_Downside7.ValueChanged += new System.EventHandler(sldrText);
			sldrAtten_Comp_Downside7.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			sldrAtten_Comp_Downside7.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			// 
			// groupBox28
			// 
			groupBox28.BackColor = System.Drawing.SystemColors.Control;
			groupBox28.Controls.Add(this.txtAtten_Comp_Downside8);
			groupBox28.Controls.Add(this.sldrAtten_Comp_Downside8);
			groupBox28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox28.Location = new System.Drawing.Point(240, 248);
			groupBox28.Name = "groupBox28";
			groupBox28.Size = new System.Drawing.Size(224, 72);
			groupBox28.TabIndex = 2;
			groupBox28.TabStop = false;
			groupBox28.Text = "-25 dBm";
			// 
			// txtAtten_Comp_Downside8
			// 
			txtAtten_Comp_Downside8.BackColor = System.Drawing.SystemColors.Highlight;
			txtAtten_Comp_Downside8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtAtten_Comp_Downside8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtAtten_Comp_Downside8.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			txtAtten_Comp_Downside8.Location = new System.Drawing.Point(84, 16);
			txtAtten_Comp_Downside8.Name = "txtAtten_Comp_Downside8";
			txtAtten_Comp_Downside8.ReadOnly = true;
			txtAtten_Comp_Downside8.Size = new System.Drawing.Size(56, 26);
			txtAtten_Comp_Downside8.TabIndex = 172;
			txtAtten_Comp_Downside8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			txtAtten_Comp_Downside8.Enter += new System.EventHandler(txtAtten_Comp_Downside8_Enter);
			// 
			// sldrAtten_Comp_Downside8
			// 
			sldrAtten_Comp_Downside8.AutoSize = false;
			sldrAtten_Comp_Downside8.BackColor = System.Drawing.Color.Peru;
			sldrAtten_Comp_Downside8.LargeChange = 256;
			sldrAtten_Comp_Downside8.Location = new System.Drawing.Point(8, 48);
			sldrAtten_Comp_Downside8.Maximum = 65535;
			sldrAtten_Comp_Downside8.Name = "sldrAtten_Comp_Downside8";
			sldrAtten_Comp_Downside8.Size = new System.Drawing.Size(208, 16);
			sldrAtten_Comp_Downside8.SmallChange = 16;
			sldrAtten_Comp_Downside8.TabIndex = 171;
			sldrAtten_Comp_Downside8.TickFrequency = 4096;
			sldrAtten_Comp_Downside8.ValueChanged += new System.EventHandler(sldrText);
			sldrAtten_Comp_Downside8.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			sldrAtten_Comp_Downside8.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			// 
			// groupBox29
			// 
			groupBox29.BackColor = System.Drawing.SystemColors.Control;
			groupBox29.Controls.Add(this.txtAtten_Comp_Downside9);
			groupBox29.Controls.Add(this.sldrAtten_Comp_Downside9);
			groupBox29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox29.Location = new System.Drawing.Point(240, 328);
			groupBox29.Name = "groupBox29";
			groupBox29.Size = new System.Drawing.Size(224, 72);
			groupBox29.TabIndex = 1;
			groupBox29.TabStop = false;
			groupBox29.Text = "-20 dBm";
			// 
			// txtAtten_Comp_Downside9
			// 
			txtAtten_Comp_Downside9.BackColor = System.Drawing.SystemColors.Highlight;
			txtAtten_Comp_Downside9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtAtten_Comp_Downside9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtAtten_Comp_Downside9.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			txtAtten_Comp_Downside9.Location = new System.Drawing.Point(84, 16);
			txtAtten_Comp_Downside9.Name = "txtAtten_Comp_Downside9";
			txtAtten_Comp_Downside9.ReadOnly = true;
			txtAtten_Comp_Downside9.Size = new System.Drawing.Size(56, 26);
			txtAtten_Comp_Downside9.TabIndex = 172;
			txtAtten_Comp_Downside9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			txtAtten_Comp_Downside9.Enter += new System.EventHandler(txtAtten_Comp_Downside9_Enter);
			// 
			// sldrAtten_Comp_Downside9
			// 
			sldrAtten_Comp_Downside9.AutoSize = false;
			sldrAtten_Comp_Downside9.BackColor = System.Drawing.Color.Peru;
			sldrAtten_Comp_Downside9.LargeChange = 256;
			sldrAtten_Comp_Downside9.Location = new System.Drawing.Point(8, 48);
			sldrAtten_Comp_Downside9.Maximum = 65535;
			sldrAtten_Comp_Downside9.Name = "sldrAtten_Comp_Downside9";
			sldrAtten_Comp_Downside9.Size = new System.Drawing.Size(208, 16);
			sldrAtten_Comp_Downside9.SmallChange = 16;
			sldrAtten_Comp_Downside9.TabIndex = 171;
			sldrAtten_Comp_Downside9.TickFrequency = 4096;
			sldrAtten_Comp_Downside9.ValueChanged += new System.EventHandler(sldrText);
			sldrAtten_Comp_Downside9.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			sldrAtten_Comp_Downside9.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			// 
			// panel2
			// 
			panel2.BackColor = System.Drawing.SystemColors.ControlLight;
			panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			panel2.Controls.Add(this.groupBox30);
			panel2.Controls.Add(this.groupBox31);
			panel2.Controls.Add(this.groupBox32);
			panel2.Controls.Add(this.groupBox33);
			panel2.Controls.Add(this.groupBox34);
			panel2.Controls.Add(this.groupBox35);
			panel2.Controls.Add(this.groupBox36);
			panel2.Controls.Add(this.groupBox37);
			panel2.Controls.Add(this.groupBox38);
			panel2.Controls.Add(this.groupBox39);
			panel2.Location = new System.Drawing.Point(8, 80);
			panel2.Name = "panel2";
			panel2.Size = new System.Drawing.Size(472, 408);
			panel2.TabIndex = 10;
			// 
			// groupBox30
			// 
			groupBox30.BackColor = System.Drawing.SystemColors.Control;
			groupBox30.Controls.Add(this.txtAtten_Comp_Upside9);
			groupBox30.Controls.Add(this.sldrAtten_Comp_Upside9);
			groupBox30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox30.Location = new System.Drawing.Point(240, 328);
			groupBox30.Name = "groupBox30";
			groupBox30.Size = new System.Drawing.Size(224, 72);
			groupBox30.TabIndex = 10;
			groupBox30.TabStop = false;
			groupBox30.Text = "-10 dBm";
			// 
			// txtAtten_Comp_Upside9
			// 
			txtAtten_Comp_Upside9.BackColor = System.Drawing.SystemColors.Highlight;
			txtAtten_Comp_Upside9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtAtten_Comp_Upside9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtAtten_Comp_Upside9.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			txtAtten_Comp_Upside9.Location = new System.Drawing.Point(84, 16);
			txtAtten_Comp_Upside9.Name = "txtAtten_Comp_Upside9";
			txtAtten_Comp_Upside9.ReadOnly = true;
			txtAtten_Comp_Upside9.Size = new System.Drawing.Size(56, 26);
			txtAtten_Comp_Upside9.TabIndex = 172;
			txtAtten_Comp_Upside9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			txtAtten_Comp_Upside9.Enter += new System.EventHandler(txtAtten_Comp_Upside9_Enter);
			// 
			// sldrAtten_Comp_Upside9
			// 
			sldrAtten_Comp_Upside9.AutoSize = false;
			sldrAtten_Comp_Upside9.BackColor = System.Drawing.Color.Peru;
			sldrAtten_Comp_Upside9.LargeChange = 256;
			sldrAtten_Comp_Upside9.Location = new System.Drawing.Point(8, 48);
			sldrAtten_Comp_Upside9.Maximum = 65535;
			sldrAtten_Comp_Upside9.Name = "sldrAtten_Comp_Upside9";
			sldrAtten_Comp_Upside9.Size = new System.Drawing.Size(208, 16);
			sldrAtten_Comp_Upside9.SmallChange = 16;
			sldrAtten_Comp_Upside9.TabIndex = 171;
			sldrAtten_Comp_Upside9.TickFrequency = 4096;
			sldrAtten_Comp_Upside9.ValueChanged += new System.EventHandler(sldrText);
			sldrAtten_Comp_Upside9.KeyUp += new System.Windows.Forms.KeyEventHandler(sldrCval);
			sldrAtten_Comp_Upside9.MouseUp += new System.Windows.Forms.MouseEventHandler(sldrCval);
			// 
			// groupBox31
			// 
			groupBox31.BackColor = System.Drawing.SystemColors.Control;
			groupBox31.Controls.Add(this.txtAtten_Comp_Upside8);
			groupBox31.Controls.Add(this.sldrAtten_Comp_Upside8);
			groupBox31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox31.Location = new System.Drawing.Point(240, 248);
			groupBox31.Name = "groupBox31";
			groupBox31.Size = new System.Drawing.Size(224, 72);
			groupBox31.TabIndex = 9;
			groupBox31.TabStop = false;
			groupBox31.Text = "-15 dBm";
			// 
			// txtAtten_Comp_Upside8
			// 
			txtAtten_Comp_Upside8.BackColor = System.Drawing.SystemColors.Highlight;
		}
	}
}
