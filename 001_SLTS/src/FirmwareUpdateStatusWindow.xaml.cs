/*
 * Lists the firmware status of each board that answers discovery in firmware mode. Opening it
 * starts a DiscoveryHandler for this window, which asks for board status every search round;
 * each report replaces the row of the same IP and board index, or adds one. Closing disposes the
 * handler.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using SLTS.Discovery;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for FirmwareUpdateStatusWindow.xaml
    /// </summary>
    public partial class FirmwareUpdateStatusWindow : Window
    {
        /// <summary>
        /// One board's latest report.
        /// </summary>
        public class BoardStatus
        {
            public string IP { get; set; }
            public int Board { get; set; }
            public int MsgType { get; set; }
            public int Byte1 { get; set; }
            public int Byte2 { get; set; }
        }

        private ObservableCollection<BoardStatus> boards = new ObservableCollection<BoardStatus>();
        private DiscoveryHandler discoveryHandler;
        private Thread discoveryThread;

        public FirmwareUpdateStatusWindow()
        {
            InitializeComponent();
            lvBoards.ItemsSource = boards;
            StartDiscovery();
        }

        /// <summary>
        /// Same order as the server list window: UDP listener, then the Start loop on its own
        /// thread, then the TCP listener, whose accept loop runs only while Start's run flag is set.
        /// </summary>
        private void StartDiscovery()
        {
            discoveryHandler = new DiscoveryHandler(this);
            discoveryHandler.StartUdpListener();
            discoveryThread = new Thread(discoveryHandler.Start);
            discoveryThread.Name = "DiscoveryThread";
            discoveryThread.IsBackground = true;
            discoveryThread.Start();
            discoveryHandler.StartTcpListener();
        }

        /// <summary>
        /// Called by DiscoveryHandler from its UDP and TCP threads; the UDP path passes its three
        /// status bytes in the places of msgType, byte1 and byte2.
        /// </summary>
        public void ReceiveStatusInfo(string ip, int boardIndex, int msgType, int byte1, int byte2)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                BoardStatus status = new BoardStatus { IP = ip, Board = boardIndex, MsgType = msgType, Byte1 = byte1, Byte2 = byte2 };
                int index = boards.ToList().FindIndex(b => b.IP == ip && b.Board == boardIndex);
                if (index < 0)
                {
                    boards.Add(status);
                }
                else
                {
                    boards[index] = status;
                }
            }));
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            if (discoveryHandler != null)
            {
                discoveryHandler.Dispose();
                discoveryHandler = null;
            }
        }
    }
}
