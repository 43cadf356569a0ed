using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace SLTS
{
	public class ucCard : UserControl, IComponentConnector
	{
		public ucCard(SystemLine myCreator, int intTag)
		{
			this.InitializeComponent();
			this.SystemCreator = myCreator;
			this.iTag = intTag;
			base.DataContext = this.SystemCreator.CRD[this.iTag];
		}

		public ucCard(CardData cd)
		{
			this.InitializeComponent();
			base.DataContext = cd;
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
			Uri resourceLocator = new Uri("/SLTS;component/user%20controls/uccard.xaml", UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			this._contentLoaded = true;
		}

		private int iTag;

		private SystemLine SystemCreator;

		private bool _contentLoaded;
	}
}
