/*
 * Continues InitializeAgcCompPage: the AGC compensation upside pairs, the IFBW calibration page,
 * the AFC loop stress page and the combiner page up to the first RSSI box, which
 * InitializeAgcSlopePage finishes.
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
		/// Lays out and wires the AGC compensation upside, IFBW calibration, AFC loop stress and combiner
		/// controls.
		/// </summary>
		private void InitializeIfbwAfcCombinerPages()
		{
			this.panelUpside.Location = new System.Drawing.Point(8, 80);
			this.panelUpside.Name = "panelUpside";
			this.panelUpside.Size = new System.Drawing.Size(472, 408);
			this.panelUpside.TabIndex = 2;
			// 
			// groupBox9
			// 
			this.groupBox9.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox9.Controls.Add(this.txtAGC_Comp_Upside9);
			this.groupBox9.Controls.Add(this.sldrAGC_Comp_Upside9);
			this.groupBox9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox9.Location = new System.Drawing.Point(240, 328);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(224, 72);
			this.groupBox9.TabIndex = 10;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "-10 dBm";
			// 
			// txtAGC_Comp_Upside9
			// 
			this.txtAGC_Comp_Upside9.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtAGC_Comp_Upside9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAGC_Comp_Upside9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtAGC_Comp_Upside9.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtAGC_Comp_Upside9.Location = new System.Drawing.Point(84, 16);
			this.txtAGC_Comp_Upside9.Name = "txtAGC_Comp_Upside9";
			this.txtAGC_Comp_Upside9.ReadOnly = true;
			this.txtAGC_Comp_Upside9.Size = new System.Drawing.Size(56, 26);
			this.txtAGC_Comp_Upside9.TabIndex = 172;
			this.txtAGC_Comp_Upside9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAGC_Comp_Upside9.Enter += new System.EventHandler(this.txtAGC_Comp_Upside9_Enter);
			// 
			// sldrAGC_Comp_Upside9
			// 
			this.sldrAGC_Comp_Upside9.AutoSize = false;
			this.sldrAGC_Comp_Upside9.BackColor = System.Drawing.Color.Peru;
			this.sldrAGC_Comp_Upside9.LargeChange = 8;
			this.sldrAGC_Comp_Upside9.Location = new System.Drawing.Point(8, 48);
			this.sldrAGC_Comp_Upside9.Maximum = 255;
			this.sldrAGC_Comp_Upside9.Name = "sldrAGC_Comp_Upside9";
			this.sldrAGC_Comp_Upside9.Size = new System.Drawing.Size(208, 16);
			this.sldrAGC_Comp_Upside9.TabIndex = 171;
			this.sldrAGC_Comp_Upside9.TickFrequency = 16;
			this.sldrAGC_Comp_Upside9.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrAGC_Comp_Upside9.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrCval);
			this.sldrAGC_Comp_Upside9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrCval);
			// 
			// groupBox8
			// 
			this.groupBox8.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox8.Controls.Add(this.txtAGC_Comp_Upside8);
			this.groupBox8.Controls.Add(this.sldrAGC_Comp_Upside8);
			this.groupBox8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox8.Location = new System.Drawing.Point(240, 248);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(224, 72);
			this.groupBox8.TabIndex = 9;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "-15 dBm";
			// 
			// txtAGC_Comp_Upside8
			// 
			this.txtAGC_Comp_Upside8.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtAGC_Comp_Upside8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAGC_Comp_Upside8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtAGC_Comp_Upside8.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtAGC_Comp_Upside8.Location = new System.Drawing.Point(84, 16);
			this.txtAGC_Comp_Upside8.Name = "txtAGC_Comp_Upside8";
			this.txtAGC_Comp_Upside8.ReadOnly = true;
			this.txtAGC_Comp_Upside8.Size = new System.Drawing.Size(56, 26);
			this.txtAGC_Comp_Upside8.TabIndex = 172;
			this.txtAGC_Comp_Upside8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAGC_Comp_Upside8.Enter += new System.EventHandler(this.txtAGC_Comp_Upside8_Enter);
			// 
			// sldrAGC_Comp_Upside8
			// 
			this.sldrAGC_Comp_Upside8.AutoSize = false;
			this.sldrAGC_Comp_Upside8.BackColor = System.Drawing.Color.Peru;
			this.sldrAGC_Comp_Upside8.LargeChange = 8;
			this.sldrAGC_Comp_Upside8.Location = new System.Drawing.Point(8, 48);
			this.sldrAGC_Comp_Upside8.Maximum = 255;
			this.sldrAGC_Comp_Upside8.Name = "sldrAGC_Comp_Upside8";
			this.sldrAGC_Comp_Upside8.Size = new System.Drawing.Size(208, 16);
			this.sldrAGC_Comp_Upside8.TabIndex = 171;
			this.sldrAGC_Comp_Upside8.TickFrequency = 16;
			this.sldrAGC_Comp_Upside8.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrAGC_Comp_Upside8.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrCval);
			this.sldrAGC_Comp_Upside8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrCval);
			// 
			// groupBox7
			// 
			this.groupBox7.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox7.Controls.Add(this.txtAGC_Comp_Upside7);
			this.groupBox7.Controls.Add(this.sldrAGC_Comp_Upside7);
			this.groupBox7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox7.Location = new System.Drawing.Point(240, 168);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(224, 72);
			this.groupBox7.TabIndex = 8;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "-20 dBm";
			// 
			// txtAGC_Comp_Upside7
			// 
			this.txtAGC_Comp_Upside7.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtAGC_Comp_Upside7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAGC_Comp_Upside7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtAGC_Comp_Upside7.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtAGC_Comp_Upside7.Location = new System.Drawing.Point(84, 16);
			this.txtAGC_Comp_Upside7.Name = "txtAGC_Comp_Upside7";
			this.txtAGC_Comp_Upside7.ReadOnly = true;
			this.txtAGC_Comp_Upside7.Size = new System.Drawing.Size(56, 26);
			this.txtAGC_Comp_Upside7.TabIndex = 172;
			this.txtAGC_Comp_Upside7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAGC_Comp_Upside7.Enter += new System.EventHandler(this.txtAGC_Comp_Upside7_Enter);
			// 
			// sldrAGC_Comp_Upside7
			// 
			this.sldrAGC_Comp_Upside7.AutoSize = false;
			this.sldrAGC_Comp_Upside7.BackColor = System.Drawing.Color.Peru;
			this.sldrAGC_Comp_Upside7.LargeChange = 8;
			this.sldrAGC_Comp_Upside7.Location = new System.Drawing.Point(8, 48);
			this.sldrAGC_Comp_Upside7.Maximum = 255;
			this.sldrAGC_Comp_Upside7.Name = "sldrAGC_Comp_Upside7";
			this.sldrAGC_Comp_Upside7.Size = new System.Drawing.Size(208, 16);
			this.sldrAGC_Comp_Upside7.TabIndex = 171;
			this.sldrAGC_Comp_Upside7.TickFrequency = 16;
			this.sldrAGC_Comp_Upside7.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrAGC_Comp_Upside7.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrCval);
			this.sldrAGC_Comp_Upside7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrCval);
			// 
			// groupBox6
			// 
			this.groupBox6.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox6.Controls.Add(this.txtAGC_Comp_Upside6);
			this.groupBox6.Controls.Add(this.sldrAGC_Comp_Upside6);
			this.groupBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox6.Location = new System.Drawing.Point(240, 88);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(224, 72);
			this.groupBox6.TabIndex = 7;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "-25 dBm";
			// 
			// txtAGC_Comp_Upside6
			// 
			this.txtAGC_Comp_Upside6.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtAGC_Comp_Upside6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAGC_Comp_Upside6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtAGC_Comp_Upside6.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtAGC_Comp_Upside6.Location = new System.Drawing.Point(84, 16);
			this.txtAGC_Comp_Upside6.Name = "txtAGC_Comp_Upside6";
			this.txtAGC_Comp_Upside6.ReadOnly = true;
			this.txtAGC_Comp_Upside6.Size = new System.Drawing.Size(56, 26);
			this.txtAGC_Comp_Upside6.TabIndex = 172;
			this.txtAGC_Comp_Upside6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAGC_Comp_Upside6.Enter += new System.EventHandler(this.txtAGC_Comp_Upside6_Enter);
			// 
			// sldrAGC_Comp_Upside6
			// 
			this.sldrAGC_Comp_Upside6.AutoSize = false;
			this.sldrAGC_Comp_Upside6.BackColor = System.Drawing.Color.Peru;
			this.sldrAGC_Comp_Upside6.LargeChange = 8;
			this.sldrAGC_Comp_Upside6.Location = new System.Drawing.Point(8, 48);
			this.sldrAGC_Comp_Upside6.Maximum = 255;
			this.sldrAGC_Comp_Upside6.Name = "sldrAGC_Comp_Upside6";
			this.sldrAGC_Comp_Upside6.Size = new System.Drawing.Size(208, 16);
			this.sldrAGC_Comp_Upside6.TabIndex = 171;
			this.sldrAGC_Comp_Upside6.TickFrequency = 16;
			this.sldrAGC_Comp_Upside6.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrAGC_Comp_Upside6.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrCval);
			this.sldrAGC_Comp_Upside6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrCval);
			// 
			// groupBox5
			// 
			this.groupBox5.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox5.Controls.Add(this.txtAGC_Comp_Upside5);
			this.groupBox5.Controls.Add(this.sldrAGC_Comp_Upside5);
			this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox5.Location = new System.Drawing.Point(240, 8);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(224, 72);
			this.groupBox5.TabIndex = 6;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "-30 dBm";
			// 
			// txtAGC_Comp_Upside5
			// 
			this.txtAGC_Comp_Upside5.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtAGC_Comp_Upside5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAGC_Comp_Upside5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtAGC_Comp_Upside5.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtAGC_Comp_Upside5.Location = new System.Drawing.Point(84, 16);
			this.txtAGC_Comp_Upside5.Name = "txtAGC_Comp_Upside5";
			this.txtAGC_Comp_Upside5.ReadOnly = true;
			this.txtAGC_Comp_Upside5.Size = new System.Drawing.Size(56, 26);
			this.txtAGC_Comp_Upside5.TabIndex = 172;
			this.txtAGC_Comp_Upside5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAGC_Comp_Upside5.Enter += new System.EventHandler(this.txtAGC_Comp_Upside5_Enter);
			// 
			// sldrAGC_Comp_Upside5
			// 
			this.sldrAGC_Comp_Upside5.AutoSize = false;
			this.sldrAGC_Comp_Upside5.BackColor = System.Drawing.Color.Peru;
			this.sldrAGC_Comp_Upside5.LargeChange = 8;
			this.sldrAGC_Comp_Upside5.Location = new System.Drawing.Point(8, 48);
			this.sldrAGC_Comp_Upside5.Maximum = 255;
			this.sldrAGC_Comp_Upside5.Name = "sldrAGC_Comp_Upside5";
			this.sldrAGC_Comp_Upside5.Size = new System.Drawing.Size(208, 16);
			this.sldrAGC_Comp_Upside5.TabIndex = 171;
			this.sldrAGC_Comp_Upside5.TickFrequency = 16;
			this.sldrAGC_Comp_Upside5.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrAGC_Comp_Upside5.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrCval);
			this.sldrAGC_Comp_Upside5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrCval);
			// 
			// groupBox4
			// 
			this.groupBox4.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox4.Controls.Add(this.txtAGC_Comp_Upside4);
			this.groupBox4.Controls.Add(this.sldrAGC_Comp_Upside4);
			this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox4.Location = new System.Drawing.Point(8, 328);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(224, 72);
			this.groupBox4.TabIndex = 5;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "-35 dBm";
			// 
			// txtAGC_Comp_Upside4
			// 
			this.txtAGC_Comp_Upside4.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtAGC_Comp_Upside4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAGC_Comp_Upside4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtAGC_Comp_Upside4.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtAGC_Comp_Upside4.Location = new System.Drawing.Point(84, 16);
			this.txtAGC_Comp_Upside4.Name = "txtAGC_Comp_Upside4";
			this.txtAGC_Comp_Upside4.ReadOnly = true;
			this.txtAGC_Comp_Upside4.Size = new System.Drawing.Size(56, 26);
			this.txtAGC_Comp_Upside4.TabIndex = 172;
			this.txtAGC_Comp_Upside4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAGC_Comp_Upside4.Enter += new System.EventHandler(this.txtAGC_Comp_Upside4_Enter);
			// 
			// sldrAGC_Comp_Upside4
			// 
			this.sldrAGC_Comp_Upside4.AutoSize = false;
			this.sldrAGC_Comp_Upside4.BackColor = System.Drawing.Color.Peru;
			this.sldrAGC_Comp_Upside4.LargeChange = 8;
			this.sldrAGC_Comp_Upside4.Location = new System.Drawing.Point(8, 48);
			this.sldrAGC_Comp_Upside4.Maximum = 255;
			this.sldrAGC_Comp_Upside4.Name = "sldrAGC_Comp_Upside4";
			this.sldrAGC_Comp_Upside4.Size = new System.Drawing.Size(208, 16);
			this.sldrAGC_Comp_Upside4.TabIndex = 171;
			this.sldrAGC_Comp_Upside4.TickFrequency = 16;
			this.sldrAGC_Comp_Upside4.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrAGC_Comp_Upside4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrCval);
			this.sldrAGC_Comp_Upside4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrCval);
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox2.Controls.Add(this.txtAGC_Comp_Upside2);
			this.groupBox2.Controls.Add(this.sldrAGC_Comp_Upside2);
			this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(8, 168);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(224, 72);
			this.groupBox2.TabIndex = 4;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "-45 dBm";
			// 
			// txtAGC_Comp_Upside2
			// 
			this.txtAGC_Comp_Upside2.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtAGC_Comp_Upside2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAGC_Comp_Upside2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtAGC_Comp_Upside2.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtAGC_Comp_Upside2.Location = new System.Drawing.Point(84, 16);
			this.txtAGC_Comp_Upside2.Name = "txtAGC_Comp_Upside2";
			this.txtAGC_Comp_Upside2.ReadOnly = true;
			this.txtAGC_Comp_Upside2.Size = new System.Drawing.Size(56, 26);
			this.txtAGC_Comp_Upside2.TabIndex = 172;
			this.txtAGC_Comp_Upside2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAGC_Comp_Upside2.Enter += new System.EventHandler(this.txtAGC_Comp_Upside2_Enter);
			// 
			// sldrAGC_Comp_Upside2
			// 
			this.sldrAGC_Comp_Upside2.AutoSize = false;
			this.sldrAGC_Comp_Upside2.BackColor = System.Drawing.Color.Peru;
			this.sldrAGC_Comp_Upside2.LargeChange = 8;
			this.sldrAGC_Comp_Upside2.Location = new System.Drawing.Point(8, 48);
			this.sldrAGC_Comp_Upside2.Maximum = 255;
			this.sldrAGC_Comp_Upside2.Name = "sldrAGC_Comp_Upside2";
			this.sldrAGC_Comp_Upside2.Size = new System.Drawing.Size(208, 16);
			this.sldrAGC_Comp_Upside2.TabIndex = 171;
			this.sldrAGC_Comp_Upside2.TickFrequency = 16;
			this.sldrAGC_Comp_Upside2.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrAGC_Comp_Upside2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrCval);
			this.sldrAGC_Comp_Upside2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrCval);
			// 
			// groupBox3
			// 
			this.groupBox3.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox3.Controls.Add(this.txtAGC_Comp_Upside3);
			this.groupBox3.Controls.Add(this.sldrAGC_Comp_Upside3);
			this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox3.Location = new System.Drawing.Point(8, 248);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(224, 72);
			this.groupBox3.TabIndex = 3;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "-40 dBm";
			// 
			// txtAGC_Comp_Upside3
			// 
			this.txtAGC_Comp_Upside3.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtAGC_Comp_Upside3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAGC_Comp_Upside3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtAGC_Comp_Upside3.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtAGC_Comp_Upside3.Location = new System.Drawing.Point(84, 16);
			this.txtAGC_Comp_Upside3.Name = "txtAGC_Comp_Upside3";
			this.txtAGC_Comp_Upside3.ReadOnly = true;
			this.txtAGC_Comp_Upside3.Size = new System.Drawing.Size(56, 26);
			this.txtAGC_Comp_Upside3.TabIndex = 172;
			this.txtAGC_Comp_Upside3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAGC_Comp_Upside3.Enter += new System.EventHandler(this.txtAGC_Comp_Upside3_Enter);
			// 
			// sldrAGC_Comp_Upside3
			// 
			this.sldrAGC_Comp_Upside3.AutoSize = false;
			this.sldrAGC_Comp_Upside3.BackColor = System.Drawing.Color.Peru;
			this.sldrAGC_Comp_Upside3.LargeChange = 8;
			this.sldrAGC_Comp_Upside3.Location = new System.Drawing.Point(8, 48);
			this.sldrAGC_Comp_Upside3.Maximum = 255;
			this.sldrAGC_Comp_Upside3.Name = "sldrAGC_Comp_Upside3";
			this.sldrAGC_Comp_Upside3.Size = new System.Drawing.Size(208, 16);
			this.sldrAGC_Comp_Upside3.TabIndex = 171;
			this.sldrAGC_Comp_Upside3.TickFrequency = 16;
			this.sldrAGC_Comp_Upside3.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrAGC_Comp_Upside3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrCval);
			this.sldrAGC_Comp_Upside3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrCval);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox1.Controls.Add(this.txtAGC_Comp_Upside1);
			this.groupBox1.Controls.Add(this.sldrAGC_Comp_Upside1);
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(8, 88);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(224, 72);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "-50 dBm";
			// 
			// txtAGC_Comp_Upside1
			// 
			this.txtAGC_Comp_Upside1.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtAGC_Comp_Upside1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAGC_Comp_Upside1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtAGC_Comp_Upside1.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtAGC_Comp_Upside1.Location = new System.Drawing.Point(84, 16);
			this.txtAGC_Comp_Upside1.Name = "txtAGC_Comp_Upside1";
			this.txtAGC_Comp_Upside1.ReadOnly = true;
			this.txtAGC_Comp_Upside1.Size = new System.Drawing.Size(56, 26);
			this.txtAGC_Comp_Upside1.TabIndex = 172;
			this.txtAGC_Comp_Upside1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAGC_Comp_Upside1.Enter += new System.EventHandler(this.txtAGC_Comp_Upside1_Enter);
			// 
			// sldrAGC_Comp_Upside1
			// 
			this.sldrAGC_Comp_Upside1.AutoSize = false;
			this.sldrAGC_Comp_Upside1.BackColor = System.Drawing.Color.Peru;
			this.sldrAGC_Comp_Upside1.LargeChange = 8;
			this.sldrAGC_Comp_Upside1.Location = new System.Drawing.Point(8, 48);
			this.sldrAGC_Comp_Upside1.Maximum = 255;
			this.sldrAGC_Comp_Upside1.Name = "sldrAGC_Comp_Upside1";
			this.sldrAGC_Comp_Upside1.Size = new System.Drawing.Size(208, 16);
			this.sldrAGC_Comp_Upside1.TabIndex = 171;
			this.sldrAGC_Comp_Upside1.TickFrequency = 16;
			this.sldrAGC_Comp_Upside1.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrAGC_Comp_Upside1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrCval);
			this.sldrAGC_Comp_Upside1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrCval);
			// 
			// groupBox0
			// 
			this.groupBox0.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox0.Controls.Add(this.txtAGC_Comp_Upside0);
			this.groupBox0.Controls.Add(this.sldrAGC_Comp_Upside0);
			this.groupBox0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox0.Location = new System.Drawing.Point(8, 8);
			this.groupBox0.Name = "groupBox0";
			this.groupBox0.Size = new System.Drawing.Size(224, 72);
			this.groupBox0.TabIndex = 1;
			this.groupBox0.TabStop = false;
			this.groupBox0.Text = "-55 dBm";
			// 
			// txtAGC_Comp_Upside0
			// 
			this.txtAGC_Comp_Upside0.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtAGC_Comp_Upside0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAGC_Comp_Upside0.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtAGC_Comp_Upside0.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtAGC_Comp_Upside0.Location = new System.Drawing.Point(84, 16);
			this.txtAGC_Comp_Upside0.Name = "txtAGC_Comp_Upside0";
			this.txtAGC_Comp_Upside0.ReadOnly = true;
			this.txtAGC_Comp_Upside0.Size = new System.Drawing.Size(56, 26);
			this.txtAGC_Comp_Upside0.TabIndex = 172;
			this.txtAGC_Comp_Upside0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAGC_Comp_Upside0.Enter += new System.EventHandler(this.txtAGC_Comp_Upside0_Enter);
			// 
			// sldrAGC_Comp_Upside0
			// 
			this.sldrAGC_Comp_Upside0.AutoSize = false;
			this.sldrAGC_Comp_Upside0.BackColor = System.Drawing.Color.Peru;
			this.sldrAGC_Comp_Upside0.LargeChange = 8;
			this.sldrAGC_Comp_Upside0.Location = new System.Drawing.Point(8, 48);
			this.sldrAGC_Comp_Upside0.Maximum = 255;
			this.sldrAGC_Comp_Upside0.Name = "sldrAGC_Comp_Upside0";
			this.sldrAGC_Comp_Upside0.Size = new System.Drawing.Size(208, 16);
			this.sldrAGC_Comp_Upside0.TabIndex = 171;
			this.sldrAGC_Comp_Upside0.TickFrequency = 16;
			this.sldrAGC_Comp_Upside0.ValueChanged += new System.EventHandler(this.sldrText);
			this.sldrAGC_Comp_Upside0.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrCval);
			this.sldrAGC_Comp_Upside0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrCval);
			// 
			// tab_IFBW
			// 
			this.tab_IFBW.BackColor = System.Drawing.SystemColors.Control;
			this.tab_IFBW.Controls.Add(this.lblIFBW_Cal);
			this.tab_IFBW.Controls.Add(this.lblIFBW_Cal_ChanSelect);
			this.tab_IFBW.Controls.Add(this.cboIFBW_Cal_ChanSelect);
			this.tab_IFBW.Controls.Add(this.panel9);
			this.tab_IFBW.Location = new System.Drawing.Point(4, 22);
			this.tab_IFBW.Name = "tab_IFBW";
			this.tab_IFBW.Size = new System.Drawing.Size(984, 611);
			this.tab_IFBW.TabIndex = 5;
			this.tab_IFBW.Text = "IFBW Cal";
			// 
			// lblIFBW_Cal
			// 
			this.lblIFBW_Cal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblIFBW_Cal.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblIFBW_Cal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.lblIFBW_Cal.Location = new System.Drawing.Point(352, 8);
			this.lblIFBW_Cal.Name = "lblIFBW_Cal";
			this.lblIFBW_Cal.Size = new System.Drawing.Size(264, 24);
			this.lblIFBW_Cal.TabIndex = 19;
			this.lblIFBW_Cal.Text = "IFBW Gain Calibration";
			this.lblIFBW_Cal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblIFBW_Cal_ChanSelect
			// 
			this.lblIFBW_Cal_ChanSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblIFBW_Cal_ChanSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblIFBW_Cal_ChanSelect.Location = new System.Drawing.Point(432, 40);
			this.lblIFBW_Cal_ChanSelect.Name = "lblIFBW_Cal_ChanSelect";
			this.lblIFBW_Cal_ChanSelect.Size = new System.Drawing.Size(112, 24);
			this.lblIFBW_Cal_ChanSelect.TabIndex = 18;
			this.lblIFBW_Cal_ChanSelect.Text = "Chan. Select";
			this.lblIFBW_Cal_ChanSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cboIFBW_Cal_ChanSelect
			// 
			this.cboIFBW_Cal_ChanSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboIFBW_Cal_ChanSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboIFBW_Cal_ChanSelect.ForeColor = System.Drawing.SystemColors.Highlight;
			this.cboIFBW_Cal_ChanSelect.Location = new System.Drawing.Point(440, 64);
			this.cboIFBW_Cal_ChanSelect.Name = "cboIFBW_Cal_ChanSelect";
			this.cboIFBW_Cal_ChanSelect.Size = new System.Drawing.Size(96, 24);
			this.cboIFBW_Cal_ChanSelect.TabIndex = 17;
			// 
			// panel9
			// 
			this.panel9.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panel9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel9.Controls.Add(this.btnStop);
			this.panel9.Controls.Add(this.btnStart);
			this.panel9.Controls.Add(this.groupBox76);
			this.panel9.Location = new System.Drawing.Point(256, 112);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(472, 144);
			this.panel9.TabIndex = 16;
			// 
			// btnStop
			// 
			this.btnStop.BackColor = System.Drawing.SystemColors.Control;
			this.btnStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnStop.Location = new System.Drawing.Point(260, 92);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(88, 40);
			this.btnStop.TabIndex = 1;
			this.btnStop.Text = "Stop";
			this.btnStop.UseVisualStyleBackColor = false;
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// btnStart
			// 
			this.btnStart.BackColor = System.Drawing.SystemColors.Control;
			this.btnStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnStart.Location = new System.Drawing.Point(124, 92);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(88, 40);
			this.btnStart.TabIndex = 0;
			this.btnStart.Text = "Start";
			this.btnStart.UseVisualStyleBackColor = false;
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// groupBox76
			// 
			this.groupBox76.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox76.Controls.Add(this.txtIFBW_Cal);
			this.groupBox76.Controls.Add(this.sldrIFBW_Cal);
			this.groupBox76.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox76.Location = new System.Drawing.Point(124, 8);
			this.groupBox76.Name = "groupBox76";
			this.groupBox76.Size = new System.Drawing.Size(224, 72);
			this.groupBox76.TabIndex = 2;
			this.groupBox76.TabStop = false;
			this.groupBox76.Text = "IF Gain";
			// 
			// txtIFBW_Cal
			// 
			this.txtIFBW_Cal.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtIFBW_Cal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtIFBW_Cal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtIFBW_Cal.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtIFBW_Cal.Location = new System.Drawing.Point(84, 16);
			this.txtIFBW_Cal.Name = "txtIFBW_Cal";
			this.txtIFBW_Cal.ReadOnly = true;
			this.txtIFBW_Cal.Size = new System.Drawing.Size(56, 26);
			this.txtIFBW_Cal.TabIndex = 172;
			this.txtIFBW_Cal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtIFBW_Cal.Enter += new System.EventHandler(this.txtIFBW_Cal_Enter);
			// 
			// sldrIFBW_Cal
			// 
			this.sldrIFBW_Cal.AutoSize = false;
			this.sldrIFBW_Cal.BackColor = System.Drawing.Color.Peru;
			this.sldrIFBW_Cal.LargeChange = 256;
			this.sldrIFBW_Cal.Location = new System.Drawing.Point(8, 48);
			this.sldrIFBW_Cal.Maximum = 65535;
			this.sldrIFBW_Cal.Name = "sldrIFBW_Cal";
			this.sldrIFBW_Cal.Size = new System.Drawing.Size(208, 16);
			this.sldrIFBW_Cal.SmallChange = 16;
			this.sldrIFBW_Cal.TabIndex = 171;
			this.sldrIFBW_Cal.TickFrequency = 4096;
			this.sldrIFBW_Cal.ValueChanged += new System.EventHandler(this.sldrIFBW_Cal_ValueChanged);
			this.sldrIFBW_Cal.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrIFBW);
			this.sldrIFBW_Cal.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrIFBW);
			// 
			// tabAFC_Loop_Stress
			// 
			this.tabAFC_Loop_Stress.BackColor = System.Drawing.SystemColors.Control;
			this.tabAFC_Loop_Stress.Controls.Add(this.panel13);
			this.tabAFC_Loop_Stress.Controls.Add(this.lblAFC_LoopStress);
			this.tabAFC_Loop_Stress.Controls.Add(this.lblAFC_LoopStress_ChanSelect);
			this.tabAFC_Loop_Stress.Controls.Add(this.cboAFC_LoopStress_ChanSelect);
			this.tabAFC_Loop_Stress.Controls.Add(this.panel8);
			this.tabAFC_Loop_Stress.Location = new System.Drawing.Point(4, 22);
			this.tabAFC_Loop_Stress.Name = "tabAFC_Loop_Stress";
			this.tabAFC_Loop_Stress.Size = new System.Drawing.Size(984, 611);
			this.tabAFC_Loop_Stress.TabIndex = 6;
			this.tabAFC_Loop_Stress.Text = "AFC Loop Stress";
			// 
			// panel13
			// 
			this.panel13.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panel13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel13.Controls.Add(this.sldrAFCOffset);
			this.panel13.Controls.Add(this.lblAFCOffsetValue);
			this.panel13.Controls.Add(this.label15);
			this.panel13.Controls.Add(this.label13);
			this.panel13.Controls.Add(this.btnLowerLimit);
			this.panel13.Controls.Add(this.btnUpperLimit);
			this.panel13.Location = new System.Drawing.Point(232, 272);
			this.panel13.Name = "panel13";
			this.panel13.Size = new System.Drawing.Size(472, 160);
			this.panel13.TabIndex = 20;
			// 
			// sldrAFCOffset
			// 
			this.sldrAFCOffset.AutoSize = false;
			this.sldrAFCOffset.BackColor = System.Drawing.SystemColors.ControlDark;
			this.sldrAFCOffset.LargeChange = 256;
			this.sldrAFCOffset.Location = new System.Drawing.Point(144, 32);
			this.sldrAFCOffset.Maximum = 65535;
			this.sldrAFCOffset.Name = "sldrAFCOffset";
			this.sldrAFCOffset.Size = new System.Drawing.Size(184, 16);
			this.sldrAFCOffset.SmallChange = 16;
			this.sldrAFCOffset.TabIndex = 170;
			this.sldrAFCOffset.TickFrequency = 4096;
			this.sldrAFCOffset.Value = 32768;
			this.sldrAFCOffset.ValueChanged += new System.EventHandler(this.sldrAFCOffset_ValueChanged);
			this.sldrAFCOffset.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sldrAFCOffset_KeyUp);
			this.sldrAFCOffset.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sldrAFCOffset_MouseUp);
			// 
			// lblAFCOffsetValue
			// 
			this.lblAFCOffsetValue.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblAFCOffsetValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblAFCOffsetValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAFCOffsetValue.ForeColor = System.Drawing.Color.Blue;
			this.lblAFCOffsetValue.Location = new System.Drawing.Point(200, 56);
			this.lblAFCOffsetValue.Name = "lblAFCOffsetValue";
			this.lblAFCOffsetValue.Size = new System.Drawing.Size(72, 16);
			this.lblAFCOffsetValue.TabIndex = 169;
			this.lblAFCOffsetValue.Text = "Centered";
			this.lblAFCOffsetValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label15
			// 
			this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label15.Location = new System.Drawing.Point(176, 16);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(120, 16);
			this.label15.TabIndex = 168;
			this.label15.Text = "AFC Clock Adjust";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label13.Location = new System.Drawing.Point(136, 84);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(200, 16);
			this.label13.TabIndex = 167;
			this.label13.Text = "Loop Stress Limits";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnLowerLimit
			// 
			this.btnLowerLimit.BackColor = System.Drawing.SystemColors.Control;
			this.btnLowerLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnLowerLimit.Location = new System.Drawing.Point(240, 108);
			this.btnLowerLimit.Name = "btnLowerLimit";
			this.btnLowerLimit.Size = new System.Drawing.Size(88, 40);
			this.btnLowerLimit.TabIndex = 166;
			this.btnLowerLimit.Text = "Lower Limit";
			this.btnLowerLimit.UseVisualStyleBackColor = false;
			this.btnLowerLimit.Click += new System.EventHandler(this.btnLowerLimit_Click);
			// 
			// btnUpperLimit
			// 
			this.btnUpperLimit.BackColor = System.Drawing.SystemColors.Control;
			this.btnUpperLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnUpperLimit.Location = new System.Drawing.Point(144, 108);
			this.btnUpperLimit.Name = "btnUpperLimit";
			this.btnUpperLimit.Size = new System.Drawing.Size(88, 40);
			this.btnUpperLimit.TabIndex = 165;
			this.btnUpperLimit.Text = "Upper Limit";
			this.btnUpperLimit.UseVisualStyleBackColor = false;
			this.btnUpperLimit.Click += new System.EventHandler(this.btnUpperLimit_Click);
			// 
			// lblAFC_LoopStress
			// 
			this.lblAFC_LoopStress.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblAFC_LoopStress.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAFC_LoopStress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.lblAFC_LoopStress.Location = new System.Drawing.Point(352, 8);
			this.lblAFC_LoopStress.Name = "lblAFC_LoopStress";
			this.lblAFC_LoopStress.Size = new System.Drawing.Size(264, 24);
			this.lblAFC_LoopStress.TabIndex = 19;
			this.lblAFC_LoopStress.Text = "AFC Loop Stress";
			this.lblAFC_LoopStress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblAFC_LoopStress_ChanSelect
			// 
			this.lblAFC_LoopStress_ChanSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblAFC_LoopStress_ChanSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAFC_LoopStress_ChanSelect.Location = new System.Drawing.Point(432, 40);
			this.lblAFC_LoopStress_ChanSelect.Name = "lblAFC_LoopStress_ChanSelect";
			this.lblAFC_LoopStress_ChanSelect.Size = new System.Drawing.Size(112, 24);
			this.lblAFC_LoopStress_ChanSelect.TabIndex = 18;
			this.lblAFC_LoopStress_ChanSelect.Text = "Chan. Select";
			this.lblAFC_LoopStress_ChanSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cboAFC_LoopStress_ChanSelect
			// 
			this.cboAFC_LoopStress_ChanSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAFC_LoopStress_ChanSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboAFC_LoopStress_ChanSelect.ForeColor = System.Drawing.SystemColors.Highlight;
			this.cboAFC_LoopStress_ChanSelect.Location = new System.Drawing.Point(440, 64);
			this.cboAFC_LoopStress_ChanSelect.Name = "cboAFC_LoopStress_ChanSelect";
			this.cboAFC_LoopStress_ChanSelect.Size = new System.Drawing.Size(96, 24);
			this.cboAFC_LoopStress_ChanSelect.TabIndex = 17;
			this.cboAFC_LoopStress_ChanSelect.SelectedIndexChanged += new System.EventHandler(this.cboAFC_LoopStress_ChanSelect_SelectedIndexChanged);
			// 
			// panel8
			// 
			this.panel8.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel8.Controls.Add(this.cboFreqOffset);
			this.panel8.Controls.Add(this.txtRawAFC);
			this.panel8.Controls.Add(this.lblRawAFC);
			this.panel8.Controls.Add(this.label17);
			this.panel8.Controls.Add(this.btnSetAFC);
			this.panel8.Location = new System.Drawing.Point(392, 104);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(200, 144);
			this.panel8.TabIndex = 16;
			// 
			// cboFreqOffset
			// 
			this.cboFreqOffset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFreqOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboFreqOffset.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cboFreqOffset.Items.AddRange(new object[] {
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
			this.cboFreqOffset.Location = new System.Drawing.Point(96, 32);
			this.cboFreqOffset.Name = "cboFreqOffset";
			this.cboFreqOffset.Size = new System.Drawing.Size(96, 21);
			this.cboFreqOffset.TabIndex = 174;
			// 
			// txtRawAFC
			// 
			this.txtRawAFC.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtRawAFC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRawAFC.Enabled = false;
			this.txtRawAFC.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRawAFC.Location = new System.Drawing.Point(36, 100);
			this.txtRawAFC.Name = "txtRawAFC";
			this.txtRawAFC.Size = new System.Drawing.Size(120, 26);
			this.txtRawAFC.TabIndex = 173;
			this.txtRawAFC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblRawAFC
			// 
			this.lblRawAFC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblRawAFC.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRawAFC.Location = new System.Drawing.Point(36, 76);
			this.lblRawAFC.Name = "lblRawAFC";
			this.lblRawAFC.Size = new System.Drawing.Size(124, 24);
			this.lblRawAFC.TabIndex = 19;
			this.lblRawAFC.Text = "Raw AFC";
			this.lblRawAFC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label17
			// 
			this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label17.Location = new System.Drawing.Point(92, 8);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(100, 16);
			this.label17.TabIndex = 4;
			this.label17.Text = "Freq. Offset";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnSetAFC
			// 
			this.btnSetAFC.BackColor = System.Drawing.SystemColors.Control;
			this.btnSetAFC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSetAFC.Location = new System.Drawing.Point(8, 24);
			this.btnSetAFC.Name = "btnSetAFC";
			this.btnSetAFC.Size = new System.Drawing.Size(88, 40);
			this.btnSetAFC.TabIndex = 0;
			this.btnSetAFC.Text = "Set Value For";
			this.btnSetAFC.UseVisualStyleBackColor = false;
			this.btnSetAFC.Click += new System.EventHandler(this.btnSetAFC_Click);
			// 
			// tab_Combiner
			// 
			this.tab_Combiner.BackColor = System.Drawing.SystemColors.Control;
			this.tab_Combiner.Controls.Add(this.pnlVoltageAdjust);
			this.tab_Combiner.Controls.Add(this.pnlRSSI);
			this.tab_Combiner.Controls.Add(this.lblCmbr_Cal);
			this.tab_Combiner.Controls.Add(this.lblCmbr_Cal_ChanSelect);
			this.tab_Combiner.Controls.Add(this.cboCmbr_Cal_ChanSelect);
			this.tab_Combiner.Controls.Add(this.panel10);
			this.tab_Combiner.Location = new System.Drawing.Point(4, 22);
			this.tab_Combiner.Name = "tab_Combiner";
			this.tab_Combiner.Size = new System.Drawing.Size(984, 611);
			this.tab_Combiner.TabIndex = 7;
			this.tab_Combiner.Text = "Combiner Cal";
			this.tab_Combiner.Leave += new System.EventHandler(this.tab_Combiner_Leave);
			// 
			// pnlVoltageAdjust
			// 
			this.pnlVoltageAdjust.BackColor = System.Drawing.SystemColors.ControlLight;
			this.pnlVoltageAdjust.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlVoltageAdjust.Controls.Add(this.lblChan2_4_Out);
			this.pnlVoltageAdjust.Controls.Add(this.lblChan2_4_In);
			this.pnlVoltageAdjust.Controls.Add(this.lblChan1_3_In);
			this.pnlVoltageAdjust.Controls.Add(this.txtBalVoltage_CH2_Out);
			this.pnlVoltageAdjust.Controls.Add(this.txtBalVoltage_CH2_In);
			this.pnlVoltageAdjust.Controls.Add(this.txtBalVoltage_CH1_In);
			this.pnlVoltageAdjust.Controls.Add(this.btnAGCBalance);
			this.pnlVoltageAdjust.Controls.Add(this.label10);
			this.pnlVoltageAdjust.Location = new System.Drawing.Point(232, 424);
			this.pnlVoltageAdjust.Name = "pnlVoltageAdjust";
			this.pnlVoltageAdjust.Size = new System.Drawing.Size(472, 104);
			this.pnlVoltageAdjust.TabIndex = 28;
			// 
			// lblChan2_4_Out
			// 
			this.lblChan2_4_Out.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblChan2_4_Out.Location = new System.Drawing.Point(352, 32);
			this.lblChan2_4_Out.Name = "lblChan2_4_Out";
			this.lblChan2_4_Out.Size = new System.Drawing.Size(104, 16);
			this.lblChan2_4_Out.TabIndex = 7;
			this.lblChan2_4_Out.Text = "Ch. 2/4 Out";
			this.lblChan2_4_Out.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblChan2_4_In
			// 
			this.lblChan2_4_In.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblChan2_4_In.Location = new System.Drawing.Point(232, 32);
			this.lblChan2_4_In.Name = "lblChan2_4_In";
			this.lblChan2_4_In.Size = new System.Drawing.Size(104, 16);
			this.lblChan2_4_In.TabIndex = 6;
			this.lblChan2_4_In.Text = "Ch. 2/4 In";
			this.lblChan2_4_In.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblChan1_3_In
			// 
			this.lblChan1_3_In.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblChan1_3_In.Location = new System.Drawing.Point(112, 32);
			this.lblChan1_3_In.Name = "lblChan1_3_In";
			this.lblChan1_3_In.Size = new System.Drawing.Size(104, 16);
			this.lblChan1_3_In.TabIndex = 5;
			this.lblChan1_3_In.Text = "Ch. 1/3 In";
			this.lblChan1_3_In.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtBalVoltage_CH2_Out
			// 
			this.txtBalVoltage_CH2_Out.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtBalVoltage_CH2_Out.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBalVoltage_CH2_Out.Enabled = false;
			this.txtBalVoltage_CH2_Out.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtBalVoltage_CH2_Out.Location = new System.Drawing.Point(352, 56);
			this.txtBalVoltage_CH2_Out.Name = "txtBalVoltage_CH2_Out";
			this.txtBalVoltage_CH2_Out.Size = new System.Drawing.Size(104, 26);
			this.txtBalVoltage_CH2_Out.TabIndex = 4;
			this.txtBalVoltage_CH2_Out.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtBalVoltage_CH2_In
			// 
			this.txtBalVoltage_CH2_In.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtBalVoltage_CH2_In.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBalVoltage_CH2_In.Enabled = false;
			this.txtBalVoltage_CH2_In.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtBalVoltage_CH2_In.Location = new System.Drawing.Point(232, 56);
			this.txtBalVoltage_CH2_In.Name = "txtBalVoltage_CH2_In";
			this.txtBalVoltage_CH2_In.Size = new System.Drawing.Size(104, 26);
			this.txtBalVoltage_CH2_In.TabIndex = 3;
			this.txtBalVoltage_CH2_In.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtBalVoltage_CH1_In
			// 
			this.txtBalVoltage_CH1_In.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtBalVoltage_CH1_In.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBalVoltage_CH1_In.Enabled = false;
			this.txtBalVoltage_CH1_In.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtBalVoltage_CH1_In.Location = new System.Drawing.Point(112, 56);
			this.txtBalVoltage_CH1_In.Name = "txtBalVoltage_CH1_In";
			this.txtBalVoltage_CH1_In.Size = new System.Drawing.Size(104, 26);
			this.txtBalVoltage_CH1_In.TabIndex = 2;
			this.txtBalVoltage_CH1_In.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// btnAGCBalance
			// 
			this.btnAGCBalance.BackColor = System.Drawing.SystemColors.Control;
			this.btnAGCBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAGCBalance.Location = new System.Drawing.Point(8, 40);
			this.btnAGCBalance.Name = "btnAGCBalance";
			this.btnAGCBalance.Size = new System.Drawing.Size(88, 40);
			this.btnAGCBalance.TabIndex = 0;
			this.btnAGCBalance.Text = "AGC Balance";
			this.btnAGCBalance.UseVisualStyleBackColor = false;
			this.btnAGCBalance.Click += new System.EventHandler(this.btnAGCBalance_Click);
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label10.Location = new System.Drawing.Point(136, 8);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(200, 16);
			this.label10.TabIndex = 1;
			this.label10.Text = "AGC Balance Voltage";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pnlRSSI
			// 
			this.pnlRSSI.BackColor = System.Drawing.SystemColors.ControlLight;
			this.pnlRSSI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlRSSI.Controls.Add(this.panel12);
			this.pnlRSSI.Controls.Add(this.panel11);
			this.pnlRSSI.Controls.Add(this.lblDelta);
			this.pnlRSSI.Controls.Add(this.cboDelta);
			this.pnlRSSI.Controls.Add(this.label12);
			this.pnlRSSI.Controls.Add(this.lblChan2_4);
			this.pnlRSSI.Controls.Add(this.lblChan1_3);
			this.pnlRSSI.Controls.Add(this.txtRSSI_CH2);
			this.pnlRSSI.Controls.Add(this.txtRSSI_CH1);
			this.pnlRSSI.Controls.Add(this.txtRawVoltage_CH2);
			this.pnlRSSI.Controls.Add(this.cboRSSI);
			this.pnlRSSI.Controls.Add(this.txtRawVoltage_CH1);
			this.pnlRSSI.Controls.Add(this.lblRawVoltage);
			this.pnlRSSI.Controls.Add(this.label11);
			this.pnlRSSI.Controls.Add(this.btnSetSlope);
			this.pnlRSSI.Location = new System.Drawing.Point(232, 200);
			this.pnlRSSI.Name = "pnlRSSI";
			this.pnlRSSI.Size = new System.Drawing.Size(472, 208);
			this.pnlRSSI.TabIndex = 27;
			// 
			// panel12
			// 
			this.panel12.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel12.Location = new System.Drawing.Point(8, 88);
			this.panel12.Name = "panel12";
			this.panel12.Size = new System.Drawing.Size(456, 2);
			this.panel12.TabIndex = 186;
			// 
			// panel11
			// 
			this.panel11.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel11.Location = new System.Drawing.Point(256, 8);
			this.panel11.Name = "panel11";
			this.panel11.Size = new System.Drawing.Size(2, 72);
			this.panel11.TabIndex = 185;
			// 
			// lblDelta
			// 
			this.lblDelta.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDelta.Location = new System.Drawing.Point(320, 16);
			this.lblDelta.Name = "lblDelta";
			this.lblDelta.Size = new System.Drawing.Size(96, 16);
			this.lblDelta.TabIndex = 184;
			this.lblDelta.Text = "Delta";
			this.lblDelta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cboDelta
			// 
			this.cboDelta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDelta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboDelta.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cboDelta.Location = new System.Drawing.Point(320, 40);
			this.cboDelta.Name = "cboDelta";
			this.cboDelta.Size = new System.Drawing.Size(96, 21);
			this.cboDelta.TabIndex = 183;
			this.cboDelta.SelectedIndexChanged += new System.EventHandler(this.cboDelta_SelectedIndexChanged);
			// 
			// label12
			// 
			this.label12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label12.Location = new System.Drawing.Point(296, 96);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(152, 24);
			this.label12.TabIndex = 182;
			this.label12.Text = "RSSI (dBm)";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblChan2_4
			// 
			this.lblChan2_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblChan2_4.Location = new System.Drawing.Point(152, 164);
			this.lblChan2_4.Name = "lblChan2_4";
			this.lblChan2_4.Size = new System.Drawing.Size(72, 16);
			this.lblChan2_4.TabIndex = 181;
			this.lblChan2_4.Text = "Ch. 2/4";
			this.lblChan2_4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblChan1_3
			// 
			this.lblChan1_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblChan1_3.Location = new System.Drawing.Point(152, 132);
			this.lblChan1_3.Name = "lblChan1_3";
			this.lblChan1_3.Size = new System.Drawing.Size(72, 16);
			this.lblChan1_3.TabIndex = 180;
			this.lblChan1_3.Text = "Ch. 1/3";
			this.lblChan1_3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtRSSI_CH2
			// 
			this.txtRSSI_CH2.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtRSSI_CH2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRSSI_CH2.Enabled = false;
			this.txtRSSI_CH2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRSSI_CH2.Location = new System.Drawing.Point(312, 160);
			this.txtRSSI_CH2.Name = "txtRSSI_CH2";
			this.txtRSSI_CH2.Size = new System.Drawing.Size(120, 26);
			this.txtRSSI_CH2.TabIndex = 179;
			this.txtRSSI_CH2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtRSSI_CH1
			// 
			this.txtRSSI_CH1.BackColor = System.Drawing.SystemColors.Highlight;
			this.txtRSSI_CH1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRSSI_CH1.Enabled = false;
			this.txtRSSI_CH1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRSSI_CH1.Location = new System.Drawing.Point(312, 128);
			this.txtRSSI_CH1.Name = "txtRSSI_CH1";
			this.txtRSSI_CH1.Size = new System.Drawing.Size(120, 26);
			this.txtRSSI_CH1.TabIndex = 178;
		}
	}
}
