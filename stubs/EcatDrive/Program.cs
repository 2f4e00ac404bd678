// Stand-in for the drive as an EtherCAT slave (a device that is not here). It opens the named
// interface through libpcap (SharpPcap) and answers each EtherCAT frame from the drive state that
// Drive keeps in memory. Start: mono EcatDrive.exe <interface> [--wrong-plaintext]
using System;
using SharpPcap;
using SharpPcap.LibPcap;

namespace EcatDrive
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1 && !(args.Length == 2 && args[1] == "--wrong-plaintext"))
            {
                Console.Error.WriteLine("usage: mono EcatDrive.exe <interface> [--wrong-plaintext]");
                return 2;
            }
            LibPcapLiveDevice dev = null;
            foreach (LibPcapLiveDevice d in LibPcapLiveDeviceList.New())
                if (d.Name == args[0])
                    dev = d;
            if (dev == null)
            {
                Console.Error.WriteLine("no capture interface named " + args[0]);
                return 1;
            }
            dev.Open(new DeviceConfiguration { Mode = DeviceModes.Promiscuous, ReadTimeout = 500, Immediate = true });
            dev.Filter = "ether proto 0x88a4";
            var drive = new Drive { WrongPlaintext = args.Length == 2 };
            Console.WriteLine("EcatDrive answering on " + args[0]);
            while (true)
            {
                if (dev.GetNextPacket(out PacketCapture e) != GetPacketStatus.PacketRead)
                    continue;
                byte[] reply = drive.Answer(e.Data.ToArray());
                if (reply != null)
                    dev.SendPacket(reply);
            }
        }
    }
}
