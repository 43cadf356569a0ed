/*
 * Lists the firmware status of each board that answers discovery in firmware mode. Opening it
 * starts a DiscoveryHandler for this window, which asks for board status every search round;
 * each report replaces the row of the same IP and board index, or adds one. Closing disposes the
 * handler.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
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

        public FirmwareUpdateStatusWindow()
        {
            InitializeComponent();
            lvBoards.ItemsSource = boards;
            StartDiscovery();
        }

        private void StartDiscovery()
        {
            discoveryHandler = new DiscoveryHandler(this);
            discoveryHandler.StartSearch();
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
