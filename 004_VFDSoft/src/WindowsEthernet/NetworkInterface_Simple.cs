using System.Collections.Generic;

namespace WindowsEthernet
{
    /// <summary>
    /// A network adapter as the connection dialog lists it: its name and its IPv4 and DNS addresses.
    /// </summary>
    public class NetworkInterface_Simple
    {
        public string Name;
        public List<string> IP = new List<string>();
        public List<string> DNS = new List<string>();
    }
}
