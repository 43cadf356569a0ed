/*
 * Wraps one network adapter so the discovery loop can list its IPv4 unicast addresses, and turns
 * an address and its mask into the subnet broadcast address; ToString gives the adapter name.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace SLTS.Discovery
{
    public class NetIntf
    {
        public readonly NetworkInterface nic;

        public NetIntf(NetworkInterface n)
        {
            nic = n;
        }

        /// <summary>
        /// Builds a new list on each call from the adapter's current unicast addresses, keeping
        /// IPv4 only; the list is empty when the adapter has no IPv4 address.
        /// </summary>
        public List<UnicastIPAddressInformation> getIp4Addresses()
        {
            List<UnicastIPAddressInformation> ip4Addresses = new List<UnicastIPAddressInformation>();
            IPInterfaceProperties adapterProperties = nic.GetIPProperties();
            if (adapterProperties != null)
            {
                foreach (var ip in adapterProperties.UnicastAddresses)
                {
                    if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        ip4Addresses.Add(ip);
                    }
                }
            }
            return ip4Addresses;
        }

        public static IPAddress GetBroadcastAddress(UnicastIPAddressInformation unicastAddress)
        {
            return GetBroadcastAddress(unicastAddress.Address, unicastAddress.IPv4Mask);
        }
        public static IPAddress GetBroadcastAddress(IPAddress address, IPAddress mask)
        {
            uint ipAddress = BitConverter.ToUInt32(address.GetAddressBytes(), 0);
            uint ipMaskV4 = BitConverter.ToUInt32(mask.GetAddressBytes(), 0);
            uint broadCastIpAddress = ipAddress | ~ipMaskV4;

            return new IPAddress(BitConverter.GetBytes(broadCastIpAddress));
        }

        public override string ToString()
        {
            return nic.Name;
        }
    }
}
