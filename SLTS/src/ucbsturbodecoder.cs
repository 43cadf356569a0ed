using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System_Level_Telemetry_Library;

namespace SLTS
{
	public class ucBsTurboDecoder : UserControl, IComponentConnector
	{
		public ucBsTurboDecoder(BitSyncChannel bsc)
		{
			this.InitializeComponent();
			this.bitSync = bsc;
			if (bsc != null)
			{
				base.DataContext = bsc;
			}
		}

		private void txtASM_TextEntered(object sender, NumTextBox.TextEnteredArg e)
		{
			if (this.bitSync != null)
			{
				try
				{
					this.bitSync.TASW = Convert.ToUInt32(e.Text, 16);
				}
				catch
				{
					MessageBox.Show(((TextBox)sender).Text + " is out of Range \nMust be 32 Hexidecmal Value", "Invalid Value", MessageBoxButton.OK, MessageBoxImage.Hand);
					this.txtASM.Text = this.bitSync.TASW.ToString("X");
				}
			}
		}

		private void txtMaxIteration_TextEntered(object sender, NumTextBox.TextEnteredArg e)
		{
			if (this.bitSync != null)
			{
				ushort tCMI;
				if (ushort.TryParse(e.Text, out tCMI))
				{
					if (tCMI < 16)
					{
						this.bitSync.TCMI = (int)tCMI;
						return;
					}
					MessageBox.Show(((TextBox)sender).Text + " is out of Range \nMust be 0 and 15", "Invalid Value", MessageBoxButton.OK, MessageBoxImage.Hand);
					this.txtMaxIteration.Text = this.bitSync.TCMI.ToString();
					return;
				}
				else
				{
					MessageBox.Show(((TextBox)sender).Text + " is out of Range \nMust be 0 and 15", "Invalid Value", MessageBoxButton.OK, MessageBoxImage.Hand);
					this.txtMaxIteration.Text = this.bitSync.TCMI.ToString();
				}
			}
		}

		private void txtClocksPerBit_TextEntered(object sender, NumTextBox.TextEnteredArg e)
		{
			ushort num;
			if (this.bitSync != null && ushort.TryParse(e.Text, out num))
			{
				this.bitSync.TCPB = (uint)num;
			}
		}

		private void cmbCodeRate_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (this._contentLoaded)
			{
				return;
			}
			this._contentLoaded = true;
			Uri resourceLocator = new Uri("/SLTS;component/user%20controls/ucbsturbodecoder.xaml", UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		internal Delegate _CreateDelegate(Type delegateType, string handler)
		{
			return Delegate.CreateDelegate(delegateType, this, handler);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				this.gpBS = (GroupBox)target;
				return;
			case 2:
				this.Grid1 = (Grid)target;
				return;
			case 3:
				this.lblASM = (Label)target;
				return;
			case 4:
				this.txtASM = (NumTextBox)target;
				return;
			case 5:
				this.lblCodeRate = (Label)target;
				return;
			case 6:
				this.cmbCodeRate = (ComboBox)target;
				this.cmbCodeRate.SelectionChanged += this.cmbCodeRate_SelectionChanged;
				return;
			case 7:
				this.lblCodeInterleaveDepth = (Label)target;
				return;
			case 8:
				this.cmbCodeIntDepth = (ComboBox)target;
				return;
			case 9:
				this.lblMaxIterations = (Label)target;
				return;
			case 10:
				this.txtMaxIteration = (NumTextBox)target;
				return;
			case 11:
				this.lblClockPerBit = (Label)target;
				return;
			case 12:
				this.txtClocksPerBit = (NumTextBox)target;
				return;
			case 13:
				this.lblTurboRate0 = (Label)target;
				return;
			case 14:
				this.lblTurboOutRate0 = (Label)target;
				return;
			default:
				this._contentLoaded = true;
				return;
			}
		}

		private BitSyncChannel bitSync;

		internal GroupBox gpBS;

		internal Grid Grid1;

		internal Label lblASM;

		internal NumTextBox txtASM;

		internal Label lblCodeRate;

		internal ComboBox cmbCodeRate;

		internal Label lblCodeInterleaveDepth;

		internal ComboBox cmbCodeIntDepth;

		internal Label lblMaxIterations;

		internal NumTextBox txtMaxIteration;

		internal Label lblClockPerBit;

		internal NumTextBox txtClocksPerBit;

		internal Label lblTurboRate0;

		internal Label lblTurboOutRate0;

		private bool _contentLoaded;
	}
}
