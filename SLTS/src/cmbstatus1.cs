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
	public class CmbStatus1 : UserControl, IComponentConnector
	{
		public CmbStatus1(SystemLine myCreator, int iTag)
		{
			this.InitializeComponent();
			this.SystemCreator = myCreator;
			this.cd = this.SystemCreator.CD[iTag];
			base.DataContext = this.cd;
		}

		public int xiDemodTag
		{
			get
			{
				return this.intDemod;
			}
			set
			{
				this.intDemod = value;
				this.setDemod(this.intDemod);
			}
		}

		private void setDemod(int intDemodNo)
		{
			if (intDemodNo > -1)
			{
				this.cmbStatusDemod = new CmbrStatusDemod(this.SystemCreator, intDemodNo);
				Grid.SetRow(this.cmbStatusDemod, 3);
				Grid.SetRowSpan(this.cmbStatusDemod, 4);
				this.cmbrGrid.Children.Add(this.cmbStatusDemod);
			}
		}

		private void UserControl_Unloaded(object sender, RoutedEventArgs e)
		{
		}

		private void AGC1_Click(object sender, RoutedEventArgs e)
		{
			this.cd.xdAGC1Max = -100.0;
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
			Uri resourceLocator = new Uri("/SLTS;component/user%20controls/cmbstatus1.xaml", UriKind.Relative);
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
				((CmbStatus1)target).Unloaded += this.UserControl_Unloaded;
				return;
			case 2:
				this.cmbrGrid = (Grid)target;
				return;
			case 3:
				this.btnLock = (ToggleButton)target;
				return;
			case 4:
				this.txtOutput = (TextBox)target;
				return;
			case 5:
				this.txtAGCMan = (ToggleButton)target;
				return;
			case 6:
				this.txtIFBW = (TextBox)target;
				return;
			case 7:
				this.pbAGC1 = (ProgressBar)target;
				return;
			case 8:
				((MenuItem)target).Click += this.AGC1_Click;
				return;
			case 9:
				this.bdAGC1Max = (Border)target;
				return;
			case 10:
				this.bdAGC1Avg = (Border)target;
				return;
			default:
				this._contentLoaded = true;
				return;
			}
		}

		private CombinerData cd;

		private CmbrStatusDemod cmbStatusDemod;

		public SystemLine SystemCreator;

		private int intDemod = -1;

		internal Grid cmbrGrid;

		internal ToggleButton btnLock;

		internal TextBox txtOutput;

		internal ToggleButton txtAGCMan;

		internal TextBox txtIFBW;

		internal ProgressBar pbAGC1;

		internal Border bdAGC1Max;

		internal Border bdAGC1Avg;

		private bool _contentLoaded;
	}
}
