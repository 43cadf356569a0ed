using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System_Level_Telemetry_Library;
using Abt.Controls.SciChart;

namespace SLTS
{
	public class CmbrStatusDemod : UserControl, IComponentConnector
	{
		public CmbrStatusDemod(SystemLine myCreator, int iTag)
		{
			this.InitializeComponent();
			this.systemCreator = myCreator;
			this.dd = this.systemCreator.DD[iTag];
			base.DataContext = this.dd;
		}

		private void txtDemod_TextChanged(object sender, TextChangedEventArgs e)
		{
			switch (this.txtDemod.Text)
			{
			case "FM":
			case "PCM-FM":
			case "WBPCM FM":
				this.BVisible(false);
				return;
			case "NTSC":
			case "NTSC-Video":
				this.BVisible(false);
				return;
			case "GMSK":
				this.BVisible(false);
				return;
			case "TRELLIS FM":
			case "Trellis FM":
				this.BVisible(false);
				return;
			case "PM":
				this.BVisible(false);
				return;
			case "BPSK":
				this.BVisible(false);
				return;
			case "QPSK":
				this.BVisible(false);
				return;
			case "UQPSK":
				this.BVisible(false);
				return;
			case "AUQPSK":
				this.BVisible(true);
				return;
			case "AQPSK":
				this.BVisible(true);
				return;
			case "SOQPSK":
				this.BVisible(false);
				return;
			case "SOQPSK-STC":
				this.BVisible(false);
				return;
			case "SOQPSK/LDPC":
				this.BVisible(false);
				return;
			case "MULTI-H CPM":
			case "Multi-h CPM":
				this.BVisible(false);
				return;
			}
		}

		private void BVisible(bool bVis)
		{
			if (bVis)
			{
				this.txtRateB.Visibility = Visibility.Visible;
				this.lblRateB.Visibility = Visibility.Visible;
				return;
			}
			this.txtRateB.Visibility = Visibility.Collapsed;
			this.lblRateB.Visibility = Visibility.Collapsed;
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
			Uri resourceLocator = new Uri("/SLTS;component/user%20controls/cmbrstatusdemod.xaml", UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				this.lblFirBw = (TextBlock)target;
				return;
			case 2:
				this.txtFIR_BWC = (TextBox)target;
				return;
			case 3:
				this.lblDemod = (Label)target;
				return;
			case 4:
				this.txtDemod = (TextBox)target;
				this.txtDemod.TextChanged += this.txtDemod_TextChanged;
				return;
			case 5:
				this.txtDeviation = (TextBox)target;
				return;
			case 6:
				this.GridRow2 = (UniformGrid)target;
				return;
			case 7:
				this.txtRateA = (TextBox)target;
				return;
			case 8:
				this.txtAnalogA_BW1 = (TextBox)target;
				return;
			case 9:
				this.GridRow3 = (UniformGrid)target;
				return;
			case 10:
				this.lblRateB = (TextBlock)target;
				return;
			case 11:
				this.txtRateB = (TextBox)target;
				return;
			default:
				this._contentLoaded = true;
				return;
			}
		}

		private SystemLine systemCreator;

		private DemodData dd = new DemodData("");

		internal TextBlock lblFirBw;

		internal TextBox txtFIR_BWC;

		internal Label lblDemod;

		internal TextBox txtDemod;

		internal TextBox txtDeviation;

		internal UniformGrid GridRow2;

		internal TextBox txtRateA;

		internal TextBox txtAnalogA_BW1;

		internal UniformGrid GridRow3;

		internal TextBlock lblRateB;

		internal TextBox txtRateB;

		private bool _contentLoaded;
	}
}
