/*
 * Builds the status row and setup tabs for one receiver card, fed either by a bit-sync channel or
 * by demodulator data. Each constructor stores its source object, makes it the DataContext, and
 * then calls a builder. The builder fills the tab grids with child setup controls and appends
 * FSYNC and BERT status boxes to the single-row UniformGrid, adding one column per box. Lamps and
 * readouts are bound in code to named source properties; each lamp's multi-binding combines an
 * enable flag with a lock flag. On the demodulator path, the F-Sync tab's visibility is
 * re-evaluated whenever the demod mode or framer availability changes, and double-clicking any
 * status box shows or hides the tab control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using ATSCL;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for ucBSstat2.xaml
    /// </summary>
    public partial class ucBSstat2 : UserControl
    {
        /// <summary>
        /// Card tag taken from the constructor; it is passed on to the frame-sync and BERT child
        /// controls.
        /// </summary>
        public int iCard;
        /// <summary>
        /// Only the bit-sync constructor sets BSD, and only the demod constructor sets DMD and
        /// DmdCh, so one side is always null; addBERTStatus tests DMD to pick its binding source.
        /// </summary>
        System_Level_Telemetry_Library.BitSyncChannel BSD;
        DemodData DMD;
        System_Level_Telemetry_Library.DemodChannel DmdCh;

        /// <summary>
        /// Slots 0, 1 and 2 hold the controls for the Setup 1, Setup 2 and Dual tabs. The demod
        /// path fills at most slot 0, and hideCh2 leaves slots 1 and 2 null.
        /// </summary>
        private ucBitSync[] ucBS = new ucBitSync[3];
        private ucFrameSync ucFS;
        private ucBERT ucBert;
        private ucBsTurboDecoder ucTurbo;
        /// <summary>
        /// Holds every single-value binding made in code; each builder appends a new Binding and
        /// configures it through the last index (Count - 1).
        /// </summary>
        private List<Binding> cardBinding = new List<Binding>();
        /// <summary>
        /// Lamp binding for the FSYNC box, filled by whichever frame-sync builder runs. Each
        /// instance runs at most one of them, so its two inner bindings are added only once.
        /// </summary>
        private MultiBinding cardMultiBinding = new MultiBinding();
        /// <summary>
        /// Lamp binding for the BERT SYNC lamp, filled once by addBERTStatus from BTEN and BTLK.
        /// </summary>
        MultiBinding cardMultiBinding2 = new MultiBinding();

        /// <summary>
        /// Bit-sync constructor. BSD and iCard must be assigned before loadControls, because the
        /// builders read both; hideCh2 defaults to false, which builds both channels and the dual
        /// setup.
        /// </summary>
        public ucBSstat2(System_Level_Telemetry_Library.BitSyncChannel bsc, int intTag, bool hideCh2 = false)
        {
            this.InitializeComponent();
            this.DataContext = bsc;
            iCard = intTag;
            BSD = bsc;

            loadControls(hideCh2);
        }

        /// <summary>
        /// Demodulator constructor. DMD and DmdCh must be set before loadControlsDemod, which reads
        /// DMD's availability flags and hands both objects to the child controls.
        /// </summary>
        public ucBSstat2(DemodData dmc, int intTag, System_Level_Telemetry_Library.DemodChannel dc)
        {
            this.InitializeComponent();
            this.DataContext = dmc;
            iCard = intTag;
            DMD = dmc;
            DmdCh = dc;

            loadControlsDemod();
        }

        /// <summary>
        /// Builds the bit-sync layout. Because the frame-sync box is added before the BERT box, the
        /// status row reads BS1, BS2, FSYNC, BERT across four columns.
        /// </summary>
        private void loadControls(bool hideCh2)
        {
            ucBS[0] = new ucBitSync(BSD, 0);
            setup1Grid.Children.Add(ucBS[0]);

            // Channels 1 and 2 share BSD with channel 0; only the index passed to ucBitSync
            // differs.
            if (!hideCh2)
            {
                ucBS[1] = new ucBitSync(BSD, 1);
                setup2Grid.Children.Add(ucBS[1]);

                ucBS[2] = new ucBitSync(BSD, 2);
                setupDual.Children.Add(ucBS[2]);
            }
            else
            {
                // Hidden, unlike Collapsed, keeps layout space, so the BS2 box still occupies its
                // cell and the row keeps four columns.
                tabDual.Visibility = Visibility.Hidden;
                tabSetup2.Visibility = Visibility.Hidden;
                GrpBitSync2.Visibility = Visibility.Hidden;
            }

            ucTurbo = new ucBsTurboDecoder(BSD);
            setupTurbo.Children.Add(ucTurbo);

            // Each status box is built just before its setup control, and this call order sets the
            // left-to-right order of the boxes.
            addFrameSyncStatus();
            ucFS = new ucFrameSync(BSD, iCard);
            fsGrid.Children.Add(ucFS);

            addBERTStatus();
            ucBert = new ucBERT(BSD, iCard);
            bertGrid.Children.Add(ucBert);
        }
        /// <summary>
        /// Builds the demodulator layout. The BERT setup is always created; the bit-sync and
        /// frame-sync parts depend on the extBitSync_Avail and framer_Avail flags.
        /// </summary>
        private void loadControlsDemod()
        {
            ucBert = new ucBERT(DMD, iCard, DmdCh);
            bertGrid.Children.Add(ucBert);

            // Index 1 is GrpBitSync2, the second XAML child. Removing it and setting one column
            // leaves only BS1, and every status box added later widens the row by one column.
            UnifGrid.Children.RemoveAt(1);
            UnifGrid.Columns = 1;

            // The four flag combinations: neither flag removes BS1 and hides its tabs; both flags
            // give an external bit-sync box plus FSYNC; framer only gives FSYNC; external bit sync
            // only gives the bit-sync box and hides F-Sync.
            if (!DMD.extBitSync_Avail && !DMD.framer_Avail)
            {
                UnifGrid.Children.RemoveAt(0);
                UnifGrid.Columns = 0;
                tabFS.Visibility = Visibility.Hidden;
                tabSetup1.Visibility = Visibility.Hidden;
            }
            else if (DMD.extBitSync_Avail && DMD.framer_Avail)
            {
                GrpBitSync1.Visibility = Visibility.Visible;
                GrpBitSync1.Header = "Ext Bit Sync";
                // The Eb/No label is hidden for the external bit-sync case; Hidden keeps its row
                // in the box.
                stkEbNo1.Visibility = Visibility.Hidden;
                ucBS[0] = new ucBitSync(DmdCh, DMD, 0);
                setup1Grid.Children.Add(ucBS[0]);
                addFrameSyncStatusDemod();
                ucFS = new ucFrameSync(DmdCh, DMD, iCard);
                fsGrid.Children.Add(ucFS);
                tabSetup1.Header = "Ext BS";
            }
            else if (DMD.framer_Avail)
            {
                // The BS1 box is hidden rather than removed, so its cell stays empty and the row
                // reads blank, FSYNC, BERT across three columns.
                GrpBitSync1.Visibility = Visibility.Hidden;
                addFrameSyncStatusDemod();
                ucFS = new ucFrameSync(DmdCh, DMD, iCard);
                fsGrid.Children.Add(ucFS);
                tabSetup1.Visibility = Visibility.Hidden;
            }
            else
            {
                GrpBitSync1.Visibility = Visibility.Visible;
                GrpBitSync1.Header = "Ext Bit Sync";
                stkEbNo1.Visibility = Visibility.Hidden;
                ucBS[0] = new ucBitSync(DmdCh, DMD, 0);
                setup1Grid.Children.Add(ucBS[0]);
                tabSetup1.Header = "Ext BS";
                tabFS.Visibility = Visibility.Hidden;
            }

            // These tabs are always hidden on the demod path, whatever the flags.
            tabDual.Visibility = Visibility.Hidden;
            tabSetup2.Visibility = Visibility.Hidden;
            tabTurbo.Visibility = Visibility.Hidden;

            addBERTStatus();

            // Runs once now so the F-Sync tab matches the current framer state, then again on load
            // and on each matching property change while loaded. It replaces the Hidden set in the
            // branches above with Visible or Collapsed.
            UpdateFsyncTabState(DMD.xstrDemodMode);
            Loaded += (s, e) =>
            {
                DMD.PropertyChanged -= DMD_FsyncTab_PropertyChanged;
                DMD.PropertyChanged += DMD_FsyncTab_PropertyChanged;
                UpdateFsyncTabState(DMD.xstrDemodMode);
            };
            Unloaded += (s, e) => DMD.PropertyChanged -= DMD_FsyncTab_PropertyChanged;

            // Index 5 is the BERT tab, the sixth TabItem in the XAML and the one tab this path
            // always fills.
            BSTab.SelectedIndex = 5;
        }

        /// <summary>
        /// Uses Collapsed rather than Hidden, so a tab without a framer leaves no gap in the tab
        /// header strip.
        /// </summary>
        private void UpdateFsyncTabState(string mode)
        {
            // Enable the F-Sync tab and show it only when a framer is available

            tabFS.IsEnabled = true;
            tabFS.Visibility = DMD.framer_Avail ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Reacts only to the two properties that decide the tab's state; a sender that is not a
        /// DemodData is ignored.
        /// </summary>
        private void DMD_FsyncTab_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(DemodData.xstrDemodMode) || e.PropertyName == nameof(DemodData.framer_Avail))
            {
                if (sender is DemodData dmd)
                {
                    UpdateFsyncTabState(dmd.xstrDemodMode);
                }
            }
        }

        /// <summary>
        /// Shared double-click handler for the XAML group boxes and the code-built status boxes.
        /// Any state other than Visible, Collapsed included, becomes Visible; otherwise the tabs
        /// become Hidden, which keeps their space below the status row.
        /// </summary>
        private void BSTab_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (BSTab.Visibility != Visibility.Visible)
                BSTab.Visibility = Visibility.Visible;
            else
                BSTab.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Builds the FSYNC box for the bit-sync path: a lock lamp above a row holding the
        /// frame-sync source readout and the sync pattern, all bound to BSD.
        /// </summary>
        private void addFrameSyncStatus()
        {
            int i;

            GroupBox gbGrp = new GroupBox();
            gbGrp.Header = "FSYNC";
            gbGrp.HorizontalAlignment = HorizontalAlignment.Center;
            gbGrp.VerticalAlignment = VerticalAlignment.Top;
            gbGrp.Height = 114;
            gbGrp.Width = 130;
            gbGrp.HorizontalContentAlignment = HorizontalAlignment.Center;
            gbGrp.MouseDoubleClick += BSTab_MouseDoubleClick;

            StackPanel stkPanel = new StackPanel();
            stkPanel.Orientation = Orientation.Vertical;


            Label lblLock = new Label();
            lblLock.Height = 23;
            lblLock.HorizontalAlignment = HorizontalAlignment.Center;
            lblLock.Content = "Lock";


            TextBox txtFsSource = new TextBox();
            txtFsSource.HorizontalAlignment = HorizontalAlignment.Center;
            txtFsSource.Name = "lblFsSource";
            // Looked up in the application-level resources only, not in this control's own
            // resources.
            txtFsSource.Style = (System.Windows.Style)Application.Current.Resources["DisplayTextBoxStyle"];
            txtFsSource.HorizontalAlignment = HorizontalAlignment.Center;
            txtFsSource.Margin = new Thickness(0, 0, 0, 2);
            txtFsSource.IsReadOnly = true;

            cardBinding.Add(new Binding());
            i = cardBinding.Count - 1;
            cardBinding[i].Source = BSD;
            cardBinding[i].Path = new System.Windows.PropertyPath("FMUX");
            cardBinding[i].Mode = BindingMode.OneWay;
            cardBinding[i].UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            // FMUX is shown as the MuxIn entry at that index, through InputListConv.
            cardBinding[i].ConverterParameter = System_Level_Telemetry_Library.BitSyncChannel.MuxIn.ToArray();
            cardBinding[i].Converter = new InputListConv();
            BindingOperations.SetBinding(txtFsSource, TextBox.TextProperty, cardBinding[i]);

            ucRoundLED ledFS = new ucRoundLED();
            ledFS.Name = "ledFS";
            ledFS.HorizontalAlignment = HorizontalAlignment.Center;
            ledFS.VerticalAlignment = VerticalAlignment.Top;
            ledFS.Height = 46;

            // The converter receives the values in the order they are added, FSEN first and FSLK
            // second, so reordering these lines changes what it reads.
            cardMultiBinding.Bindings.Add(new Binding("FSEN") { Source = BSD, Mode = BindingMode.OneWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            cardMultiBinding.Bindings.Add(new Binding("FSLK") { Source = BSD, Mode = BindingMode.OneWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            cardMultiBinding.Converter = new BoolBooltoLedColorConverter();
            cardMultiBinding.NotifyOnSourceUpdated = true;
            BindingOperations.SetBinding(ledFS, ucRoundLED.ledColorProperty, cardMultiBinding);

            TextBox txtFSPat = new TextBox();
            txtFSPat.Name = "txtFSPat";
            txtFSPat.IsReadOnly = true;
            txtFSPat.Style = (System.Windows.Style)Application.Current.Resources["DisplayTextBoxStyle"];
            txtFSPat.HorizontalAlignment = HorizontalAlignment.Center;
            txtFSPat.Margin = new Thickness(0, 0, 0, 2);

            cardBinding.Add(new Binding());
            i = cardBinding.Count - 1;
            cardBinding[i].Source = BSD;
            cardBinding[i].Path = new System.Windows.PropertyPath("FSPT");
            cardBinding[i].Mode = BindingMode.OneWay;
            // Shown as uppercase hex; for example, an FSPT of 255 displays as FF.
            cardBinding[i].StringFormat = "{0:X}";
            cardBinding[i].UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            BindingOperations.SetBinding(txtFSPat, TextBox.TextProperty, cardBinding[i]);

            StackPanel stk2Panel = new StackPanel();
            stk2Panel.Orientation = Orientation.Horizontal;

            gbGrp.Content = stkPanel;
            stkPanel.Children.Add(lblLock);
            stkPanel.Children.Add(ledFS);
            stk2Panel.Children.Add(txtFsSource);
            stk2Panel.Children.Add(txtFSPat);

            stkPanel.Children.Add(stk2Panel);
            
            // The column count grows before the box is added, so the fixed single row has a cell
            // for it.
            UnifGrid.Columns += 1;
            UnifGrid.Children.Add(gbGrp);
        }

        /// <summary>
        /// Demod variant of the FSYNC box, bound to DMD. It has only the lock lamp and the pattern
        /// readout, with no source readout; its stack panel is centered.
        /// </summary>
        private void addFrameSyncStatusDemod()
        {
            int i;

            GroupBox gbGrp = new GroupBox();
            gbGrp.Header = "FSYNC";
            gbGrp.HorizontalAlignment = HorizontalAlignment.Center;
            gbGrp.VerticalAlignment = VerticalAlignment.Top;
            gbGrp.Height = 114;
            gbGrp.Width = 130;
            gbGrp.HorizontalContentAlignment = HorizontalAlignment.Center;
            gbGrp.MouseDoubleClick += BSTab_MouseDoubleClick;

            StackPanel stkPanel = new StackPanel();
            stkPanel.Orientation = Orientation.Vertical;
            stkPanel.HorizontalAlignment = HorizontalAlignment.Center;

            Label lblLock = new Label();
            lblLock.Height = 23;
            lblLock.HorizontalAlignment = HorizontalAlignment.Center;
            lblLock.Content = "Lock";

            ucRoundLED ledFS = new ucRoundLED();
            ledFS.Name = "ledFS";
            ledFS.HorizontalAlignment = HorizontalAlignment.Center;
            ledFS.VerticalAlignment = VerticalAlignment.Top;
            ledFS.Height = 46;

            // FSEN and FSLK are added in the same order as on the bit-sync path, so the converter
            // reads the same positions.
            cardMultiBinding.Bindings.Add(new Binding("FSEN") { Source = DMD, Mode = BindingMode.OneWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            cardMultiBinding.Bindings.Add(new Binding("FSLK") { Source = DMD, Mode = BindingMode.OneWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            cardMultiBinding.Converter = new BoolBooltoLedColorConverter();
            cardMultiBinding.NotifyOnSourceUpdated = true;
            BindingOperations.SetBinding(ledFS, ucRoundLED.ledColorProperty, cardMultiBinding);

            TextBox txtFSPat = new TextBox();
            txtFSPat.Name = "txtFSPat";
            txtFSPat.IsReadOnly = true;
            txtFSPat.Style = (System.Windows.Style)Application.Current.Resources["DisplayTextBoxStyle"];
            txtFSPat.HorizontalAlignment = HorizontalAlignment.Center;
            txtFSPat.VerticalAlignment = VerticalAlignment.Top;

            cardBinding.Add(new Binding());
            i = cardBinding.Count - 1;
            cardBinding[i].Source = DMD;
            cardBinding[i].Path = new System.Windows.PropertyPath("FSPT");
            cardBinding[i].Mode = BindingMode.OneWay;
            cardBinding[i].StringFormat = "{0:X}";
            cardBinding[i].UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            BindingOperations.SetBinding(txtFSPat, TextBox.TextProperty, cardBinding[i]);

            StackPanel stk2Panel = new StackPanel();
            stk2Panel.Orientation = Orientation.Horizontal;

            gbGrp.Content = stkPanel;
            stkPanel.Children.Add(lblLock);
            stkPanel.Children.Add(ledFS);

            stk2Panel.Children.Add(txtFSPat);

            stkPanel.Children.Add(stk2Panel);

            UnifGrid.Columns += 1;
            UnifGrid.Children.Add(gbGrp);
        }

        /// <summary>
        /// Builds the BERT box on a three-row, two-column grid: labels in row 0, the SYNC and LOSS
        /// lamps in row 1, and the input and pattern readouts in row 2 on the bit-sync path only.
        /// </summary>
        private void addBERTStatus()
        {
            int i;

            GroupBox gbGrp = new GroupBox();
            gbGrp.Header = "BERT";
            gbGrp.HorizontalAlignment = HorizontalAlignment.Center;
            gbGrp.VerticalAlignment = VerticalAlignment.Top;
            gbGrp.Height = 114;
            gbGrp.Width = 120;
            gbGrp.HorizontalContentAlignment = HorizontalAlignment.Center;
            gbGrp.MouseDoubleClick += BSTab_MouseDoubleClick;

            StackPanel stkPanel = new StackPanel();
            stkPanel.Orientation = Orientation.Vertical;

            Grid gridPanel = new Grid();
            RowDefinition rwDef1 = new RowDefinition();
            RowDefinition rwDef2 = new RowDefinition();
            RowDefinition rwDef3 = new RowDefinition();
            ColumnDefinition cwDef1 = new ColumnDefinition();
            ColumnDefinition cwDef2 = new ColumnDefinition();

            gridPanel.RowDefinitions.Add(rwDef1);
            gridPanel.RowDefinitions.Add(rwDef2);
            gridPanel.RowDefinitions.Add(rwDef3);

            gridPanel.ColumnDefinitions.Add(cwDef1);
            gridPanel.ColumnDefinitions.Add(cwDef2);

            Label lblSync = new Label();
            lblSync.Content = "SYNC";
            lblSync.HorizontalAlignment = HorizontalAlignment.Center;
            lblSync.Height = 23;
            Grid.SetColumn(lblSync, 0);
            Grid.SetRow(lblSync, 0);
            gridPanel.Children.Add(lblSync);

            ucRoundLED ledSYNC = new ucRoundLED();
            ledSYNC.HorizontalAlignment = HorizontalAlignment.Center;
            ledSYNC.VerticalAlignment = VerticalAlignment.Top;
            ledSYNC.Height = 46;
            Grid.SetColumn(ledSYNC, 0);
            Grid.SetRow(ledSYNC, 1);
            gridPanel.Children.Add(ledSYNC);

            // DMD is null only when the bit-sync constructor was used, so this branch follows the
            // constructor choice.
            if (DMD != null)
            {
                cardMultiBinding2.Bindings.Add(new Binding("BTEN") { Source = DMD, Mode = BindingMode.OneWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
                cardMultiBinding2.Bindings.Add(new Binding("BTLK") { Source = DMD, Mode = BindingMode.OneWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            }
            else
            {
                cardMultiBinding2.Bindings.Add(new Binding("BTEN") { Source = BSD, Mode = BindingMode.OneWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
                cardMultiBinding2.Bindings.Add(new Binding("BTLK") { Source = BSD, Mode = BindingMode.OneWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            }

            cardMultiBinding2.Converter = new BoolBooltoLedColorConverter();
            cardMultiBinding2.NotifyOnSourceUpdated = true;
            BindingOperations.SetBinding(ledSYNC, ucRoundLED.ledColorProperty, cardMultiBinding2);

            Label lblLoss = new Label();
            lblLoss.Content = "LOSS";
            lblLoss.HorizontalAlignment = HorizontalAlignment.Center;
            lblLoss.Height = 23;
            Grid.SetColumn(lblLoss, 1);
            Grid.SetRow(lblLoss, 0);
            gridPanel.Children.Add(lblLoss);

            ucRoundLED ledLOSS = new ucRoundLED();
            ledLOSS.HorizontalAlignment = HorizontalAlignment.Center;
            ledLOSS.VerticalAlignment = VerticalAlignment.Top;
            ledLOSS.Height = 46;
            Grid.SetColumn(ledLOSS, 1);
            Grid.SetRow(ledLOSS, 1);
            gridPanel.Children.Add(ledLOSS);

            cardBinding.Add(new Binding());
            i = cardBinding.Count - 1;
            if (DMD != null)
            {
                cardBinding[i].Source = DMD;
            }
            else { cardBinding[i].Source = BSD; }
            
            cardBinding[i].Path = new System.Windows.PropertyPath("BTLS");
            cardBinding[i].Mode = BindingMode.OneWay;
            cardBinding[i].UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            cardBinding[i].Converter = new BooltoLedColorConverter();
            // The LOSS lamp uses the single-value BooltoLedColorConverter on BTLS with parameter
            // 2, unlike the SYNC lamp's two-flag multi-binding.
            cardBinding[i].ConverterParameter = 2;
            BindingOperations.SetBinding(ledLOSS, ucRoundLED.ledColorProperty, cardBinding[i]);

            // Row 2 is filled only on the bit-sync path; in the demod layout the grid's third row
            // stays empty.
            if (BSD != null)
            {
                TextBox txtInput = new TextBox();
                txtInput.Text = "IN: BS1";
                txtInput.IsReadOnly = true;
                txtInput.HorizontalAlignment = HorizontalAlignment.Center;
                txtInput.Style = (System.Windows.Style)Application.Current.Resources["DisplayTextBoxStyle"];

                Grid.SetColumn(txtInput, 0);
                Grid.SetRow(txtInput, 2);
                gridPanel.Children.Add(txtInput);

                cardBinding.Add(new Binding());
                i = cardBinding.Count - 1;
                cardBinding[i].Source = BSD;
                // BMUX is shown as the MuxIn entry at that index, the same list the frame-sync
                // source readout uses.
                cardBinding[i].Path = new System.Windows.PropertyPath("BMUX");
                cardBinding[i].Mode = BindingMode.OneWay;
                cardBinding[i].UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                cardBinding[i].ConverterParameter = System_Level_Telemetry_Library.BitSyncChannel.MuxIn.ToArray();
                cardBinding[i].Converter = new InputListConv();
                BindingOperations.SetBinding(txtInput, TextBox.TextProperty, cardBinding[i]);

                TextBox txtPRBS = new TextBox();
                txtPRBS.IsReadOnly = true;
                txtPRBS.HorizontalAlignment = HorizontalAlignment.Center;
                txtPRBS.Style = (System.Windows.Style)Application.Current.Resources["DisplayTextBoxStyle"];
    
                Grid.SetColumn(txtPRBS, 1);
                Grid.SetRow(txtPRBS, 2);
                gridPanel.Children.Add(txtPRBS);

                cardBinding.Add(new Binding());
                i = cardBinding.Count - 1;
                cardBinding[i].Source = BSD;
                // BTMO is used as an index into PRBSList rather than MuxIn.
                cardBinding[i].Path = new System.Windows.PropertyPath("BTMO");
                cardBinding[i].Mode = BindingMode.OneWay;
                cardBinding[i].UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                cardBinding[i].Converter = new InputListConv();
                cardBinding[i].ConverterParameter = System_Level_Telemetry_Library.BitSyncChannel.PRBSList.ToArray();
                BindingOperations.SetBinding(txtPRBS, TextBox.TextProperty, cardBinding[i]);

            }
            // The grid sits inside the vertical stack panel, which becomes the box content; the
            // column grows before the box joins the row.
            gbGrp.Content = stkPanel;
            stkPanel.Children.Add(gridPanel);
            UnifGrid.Columns += 1;
            UnifGrid.Children.Add(gbGrp);
        }

        /// <summary>
        /// converter to convert index to List item
        /// </summary>
        public class InputListConv : IValueConverter
        {
            /// <summary>
            /// Maps an index to display text. The parameter supplies the list as a string[] or a
            /// List&lt;string&gt;; for example, a value of 1 with the list A, B, C gives B.
            /// </summary>
            public object Convert(object value, Type targetType,
                object parameter, System.Globalization.CultureInfo culture)
            {
                string[] strInput = new string[0];

                // Any other parameter type leaves the list empty, so every value then maps to an
                // empty string.
                if (parameter.GetType() == typeof(string[]))
                    strInput = parameter as string[];
                else if (parameter.GetType() == typeof(List<string>))
                    strInput = (parameter as List<string>).ToArray();

                string value2 = "";

                // The unboxing cast needs a boxed int and throws InvalidCastException for other
                // types. Indices outside the list, such as -1, or 3 with three entries, give an
                // empty string.
                if ((int)value >= 0 && (int)value < strInput.Count())
                    value2 = strInput[(int)value];

                return value2;
            }

            /// <summary>
            /// Accepts only a string[] parameter, and returns the matching entry itself or an empty
            /// string if there is no match. Every binding in this file is OneWay, so they never
            /// call it.
            /// </summary>
            public object ConvertBack(object value, Type targetType,
                object parameter, System.Globalization.CultureInfo culture)
            {
                string[] strInput = new string[0];

                if (parameter.GetType() == typeof(string[]))
                    strInput = parameter as string[];

                int index = 0;
                index = Array.IndexOf(strInput, value);

                if (index >= 0 && index < strInput.Length)
                    return strInput[index];
                else
                    return "";
            }
        }
    }

    /// <summary>
    /// converter for visibility
    /// </summary>
    public class BitSyncModeVisConv : IValueConverter
    {
        /// <summary>
        /// System.Convert.ToInt32 accepts any convertible value, such as an int, an enum or a
        /// numeric string. A value of 2 or more gives Visible; 1 or 0 gives Collapsed.
        /// </summary>
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            if (System.Convert.ToInt32(value) > 1) //EC is 0 and PR is 1
                return Visibility.Visible;
            else
                return Visibility.Collapsed;
        }

        /// <summary>
        /// One-way only; a two-way binding that writes back through this converter throws
        /// NotSupportedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
