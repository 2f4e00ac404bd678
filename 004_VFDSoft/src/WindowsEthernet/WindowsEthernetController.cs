/*
 * Lists the machine's Ethernet adapters, skipping any whose description contains "VMware" or
 * "Bluetooth". For each kept adapter it gathers the IPv4 DNS servers and IPv4 unicast addresses,
 * leaving out self-assigned 169.254.x.x addresses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;


namespace WindowsEthernet
{
    class WindowsEthernetController
    {


        public List<NetworkInterface_Simple> GetEthernetInterface()
        {
            List<NetworkInterface_Simple> LIST_NetInterface = new List<NetworkInterface_Simple>();

            string[] INFs_toIgnore = { "VMware", "Bluetooth" };
            NetworkInterface_Simple nsi;

            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                // An object is built for every interface, but only matching ones are added; Name
                // joins name and description, e.g. "Ethernet:Intel Adapter".
                nsi = new NetworkInterface_Simple();
                nsi.Name = ni.Name + ":" + ni.Description;
                // The substring match is case-sensitive, so "bluetooth" in lower case would not be
                // skipped.
                if (ni.NetworkInterfaceType == NetworkInterfaceType.Ethernet && !(INFs_toIgnore.Any(ni.Description.Contains)))
                {


                    IPInterfaceProperties ipprop = ni.GetIPProperties();

                    foreach(IPAddress ip in ipprop.DnsAddresses)
                        if (ip.AddressFamily == AddressFamily.InterNetwork)
                            nsi.DNS.Add(ip.ToString());

                    foreach (UnicastIPAddressInformation ip in ipprop.UnicastAddresses)
                        if ((ip.Address.AddressFamily == AddressFamily.InterNetwork) && !(ip.Address.ToString().StartsWith("169.254.")))
                            nsi.IP.Add(ip.Address.ToString());
                    
                    LIST_NetInterface.Add(nsi);                    
                }
            }




            // An empty list is returned when no adapter matches.
            return LIST_NetInterface;
            



        }

        
    }
}
