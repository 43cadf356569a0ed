/*
 * Window showing one demodulator's eye data. It opens on two scopes, the I channel above the Q
 * channel, and the I scope's Constellation button swaps them for a constellation of the same data;
 * the constellation's button swaps back. Each view is built fresh when shown, and the view taken
 * out unloads, which stops its timer, so only the shown view polls the demodulator's eye data.
 * Closing the window clears the setup window's reference to it, so the scope button opens a new
 * one.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for Oscilloscope.xaml
    /// </summary>
    public partial class Oscilloscope : Window
    {
        public SystemLine SystemCreator;
        /// <summary>
        /// Index of the demodulator in SystemCreator.DD and demodChannel.
        /// </summary>
        int iDemod;

        public Oscilloscope(SystemLine myCreator, int intTag)
        {
            InitializeComponent();
            SystemCreator = myCreator;
            iDemod = intTag;
            this.Title = "Oscilloscope - Demod " + (SystemCreator.DD_indexToDmdNum.Count > iDemod ? SystemCreator.DD_indexToDmdNum[iDemod] : iDemod + 1);
            showScopes();
        }

        /// <summary>
        /// Tag 0 makes the I scope, which alone shows the Constellation button; tag 1 the Q scope.
        /// </summary>
        private void showScopes()
        {
            Grid grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition());
            grid.RowDefinitions.Add(new RowDefinition());

            ucScope scopeI = new ucScope(SystemCreator, iDemod, 0);
            scopeI.Constell += Scope_Constell;
            Grid.SetRow(scopeI, 0);
            grid.Children.Add(scopeI);

            ucScope scopeQ = new ucScope(SystemCreator, iDemod, 1);
            Grid.SetRow(scopeQ, 1);
            grid.Children.Add(scopeQ);

            ScopeHost.Content = grid;
        }

        private void showConstellation()
        {
            ucConstellation constellation = new ucConstellation(SystemCreator, iDemod);
            constellation.ConstEvent += Constellation_Scope;
            ScopeHost.Content = constellation;
        }

        private void Scope_Constell(object sender, RoutedEventArgs e)
        {
            showConstellation();
        }

        private void Constellation_Scope(object sender, RoutedEventArgs e)
        {
            showScopes();
        }

        /// <summary>
        /// Clears the same Demod and Demod1 entries the scope button filled.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            if (SystemCreator.setupWindow != null)
            {
                if (iDemod < SystemCreator.setupWindow.Demod.Count && SystemCreator.setupWindow.Demod[iDemod] != null && SystemCreator.setupWindow.Demod[iDemod].scope == this)
                {
                    SystemCreator.setupWindow.Demod[iDemod].scope = null;
                }
                if (iDemod < SystemCreator.setupWindow.Demod1.Count && SystemCreator.setupWindow.Demod1[iDemod] != null && SystemCreator.setupWindow.Demod1[iDemod].scope == this)
                {
                    SystemCreator.setupWindow.Demod1[iDemod].scope = null;
                }
            }
        }
    }
}
