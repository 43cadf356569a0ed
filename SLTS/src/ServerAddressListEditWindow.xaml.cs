/*
 * Edits the server entries of GeneralInfo.txt, each "ID:IP:Port:EyePort:SpecPort" on its own line
 * between the ServerAddressesStart and ServerAddressesEnd lines; the caller gives the path of the
 * file the main window reads. Opening it loads the entries and starts a DiscoveryHandler; every
 * system discovery reports is added once, keyed by its IP. Remove drops the selected entry, and
 * Save writes the list back between the two markers, keeping every other line of the file, and
 * closes with a true DialogResult, so the window is shown with ShowDialog. Closing disposes the
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using SLTS.Discovery;
using System_Level_Telemetry_Library;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for ServerAddressListEditWindow.xaml
    /// </summary>
    public partial class ServerAddressListEditWindow : Window
    {
        /// <summary>
        /// One server entry; ToString gives the line written to GeneralInfo.txt.
        /// </summary>
        public class ServerAddress
        {
            public string ID { get; set; }
            public string IP { get; set; }
            public string Port { get; set; }
            public string EyePort { get; set; }
            public string SpecPort { get; set; }

            public override string ToString()
            {
                return string.Join(":", ID, IP, Port, EyePort, SpecPort);
            }
        }

        private string generalInfoPath;
        private ObservableCollection<ServerAddress> servers = new ObservableCollection<ServerAddress>();
        private DiscoveryHandler discoveryHandler;

        public ServerAddressListEditWindow(string generalInfoPath)
        {
            InitializeComponent();
            this.generalInfoPath = generalInfoPath;
            LoadServerAddresses();
            lvServers.ItemsSource = servers;
            StartDiscovery();
        }

        /// <summary>
        /// Every line strictly between the two markers is an entry; missing fields stay empty.
        /// </summary>
        private void LoadServerAddresses()
        {
            if (!File.Exists(generalInfoPath))
                return;

            bool inServerList = false;
            foreach (string line in File.ReadAllLines(generalInfoPath).Select(l => l.Trim()))
            {
                if (line == GeneralInfoFileFields.ServerAddressesStart)
                {
                    inServerList = true;
                }
                else if (line == GeneralInfoFileFields.ServerAddressesEnd)
                {
                    inServerList = false;
                }
                else if (inServerList && line.Length > 0)
                {
                    string[] fields = line.Split(':');
                    servers.Add(new ServerAddress
                    {
                        ID = fields[0],
                        IP = fields.Length > 1 ? fields[1] : "",
                        Port = fields.Length > 2 ? fields[2] : "",
                        EyePort = fields.Length > 3 ? fields[3] : "",
                        SpecPort = fields.Length > 4 ? fields[4] : ""
                    });
                }
            }
        }

        private void StartDiscovery()
        {
            discoveryHandler = new DiscoveryHandler(this);
            discoveryHandler.StartSearch();
        }

        /// <summary>
        /// Called by DiscoveryHandler from its UDP and TCP threads, once per reply and every search
        /// round. A system already listed under the same IP keeps its values and only has its empty
        /// fields filled, since a UDP reply carries the address alone and the TCP record adds the
        /// name and ports.
        /// </summary>
        public void ReceiveIPAddress(string name, string ip, string portA, string portB, string portC)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                ServerAddress found = new ServerAddress { ID = name, IP = ip, Port = portA, EyePort = portB, SpecPort = portC };
                int index = servers.ToList().FindIndex(s => s.IP == ip);
                if (index < 0)
                {
                    servers.Add(found);
                }
                else
                {
                    ServerAddress listed = servers[index];
                    servers[index] = new ServerAddress
                    {
                        ID = string.IsNullOrEmpty(listed.ID) ? found.ID : listed.ID,
                        IP = listed.IP,
                        Port = string.IsNullOrEmpty(listed.Port) ? found.Port : listed.Port,
                        EyePort = string.IsNullOrEmpty(listed.EyePort) ? found.EyePort : listed.EyePort,
                        SpecPort = string.IsNullOrEmpty(listed.SpecPort) ? found.SpecPort : listed.SpecPort
                    };
                }
            }));
        }

        private void RemoveButton_Click(object sender, RoutedEventArgs e)
        {
            ServerAddress selected = lvServers.SelectedItem as ServerAddress;
            if (selected != null)
            {
                servers.Remove(selected);
            }
        }

        /// <summary>
        /// Lines before ServerAddressesStart and after ServerAddressesEnd are written back as they
        /// were; a file without the markers gets them, with the entries, at its end.
        /// </summary>
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            List<string> before = new List<string>();
            List<string> after = new List<string>();
            if (File.Exists(generalInfoPath))
            {
                List<string> lines = File.ReadAllLines(generalInfoPath).ToList();
                int start = lines.FindIndex(l => l.Trim() == GeneralInfoFileFields.ServerAddressesStart);
                int end = lines.FindIndex(l => l.Trim() == GeneralInfoFileFields.ServerAddressesEnd);
                if (start >= 0 && end > start)
                {
                    before = lines.Take(start).ToList();
                    after = lines.Skip(end + 1).ToList();
                }
                else
                {
                    before = lines;
                }
            }

            List<string> output = new List<string>(before);
            output.Add(GeneralInfoFileFields.ServerAddressesStart);
            output.AddRange(servers.Select(s => s.ToString()));
            output.Add(GeneralInfoFileFields.ServerAddressesEnd);
            output.AddRange(after);

            File.WriteAllLines(generalInfoPath, output);

            DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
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
