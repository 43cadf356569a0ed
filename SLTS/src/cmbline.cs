using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace SLTS
{
	public class CmbLine : UserControl, IComponentConnector
	{
		public CmbLine(SystemLine myCreator, int intTag)
		{
			this.InitializeComponent();
			this.SystemCreator = myCreator;
		}

		public event MouseButtonEventHandler CmbMouseDblClick;

		private void UserControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			this.SystemCreator.intRow = this.iRow;
		}

		public int xiDemodTag
		{
			get
			{
				return this.iDemodTag;
			}
			set
			{
				this.iDemodTag = value;
			}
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
			Uri resourceLocator = new Uri("/SLTS;component/user%20controls/cmbline.xaml", UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			int num = connectionId;
			if (num == 1)
			{
				((CmbLine)target).MouseDoubleClick += this.UserControl_MouseDoubleClick;
				return;
			}
			if (num != 2)
			{
				this._contentLoaded = true;
				return;
			}
			this.cmbStatusGrid = (Grid)target;
		}

		public int iRow;

		private int iTag;

		private int iDemodTag = -1;

		private SystemLine SystemCreator;

		internal Grid cmbStatusGrid;

		private bool _contentLoaded;
	}
}
