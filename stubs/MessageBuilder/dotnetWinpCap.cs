// Stand-in for the WinPcap wrapper "dotnetWinpCap" (namespace MessageBuilder) that ECAT.cs uses.
// It holds only the members its callers use, and hands the real work on to SharpPcap over libpcap.
using System;
using System.Collections;
using SharpPcap;
using SharpPcap.LibPcap;

namespace MessageBuilder
{
    public class Device
    {
        public string Name;
        public string Description;
    }

    public class PacketHeader
    {
    }

    public class dotnetWinpCap
    {
        public enum PCAP_NEXT_EX_STATE
        {
            PCAP_NEXT_EX_OK,
            PCAP_NEXT_EX_EOF,
            PCAP_NEXT_EX_ERROR,
            PCAP_NEXT_EX_NONEW,
            PCAP_NEXT_EX_NOPACKETS,
        }

        public delegate void ReceivePacket(object sender, PacketHeader p, byte[] s);
        public event ReceivePacket OnReceivePacket;

        private LibPcapLiveDevice live;

        public static ArrayList FindAllDevs()
        {
            ArrayList list = new ArrayList();
            try
            {
                foreach (LibPcapLiveDevice dev in LibPcapLiveDeviceList.New())
                    list.Add(new Device { Name = dev.Name, Description = dev.Description ?? "" });
            }
            catch (Exception)
            {
                // No capture library or no rights: no adapters.
            }
            return list;
        }

        /// <summary>Opens the named adapter; each read waits at most readTimeout ms.</summary>
        public bool Open(string name, int readTimeout)
        {
            Close();
            foreach (LibPcapLiveDevice dev in LibPcapLiveDeviceList.New())
            {
                if (dev.Name == name)
                {
                    dev.Open(new DeviceConfiguration { Mode = DeviceModes.Promiscuous, ReadTimeout = readTimeout, Immediate = true });
                    dev.Filter = "ether proto 0x88a4";
                    live = dev;
                    return true;
                }
            }
            return false;
        }

        public void Close()
        {
            if (live != null)
            {
                live.Close();
                live = null;
            }
        }

        public bool SendPacket(byte[] data)
        {
            if (live == null)
                return false;
            live.SendPacket(data);
            return true;
        }

        public PCAP_NEXT_EX_STATE ReadNextInternal(ref PacketHeader header, ref byte[] data)
        {
            if (live == null)
                return PCAP_NEXT_EX_STATE.PCAP_NEXT_EX_ERROR;
            GetPacketStatus status = live.GetNextPacket(out PacketCapture capture);
            switch (status)
            {
                case GetPacketStatus.PacketRead:
                    header = new PacketHeader();
                    data = capture.Data.ToArray();
                    return PCAP_NEXT_EX_STATE.PCAP_NEXT_EX_OK;
                case GetPacketStatus.ReadTimeout:
                    return PCAP_NEXT_EX_STATE.PCAP_NEXT_EX_NONEW;
                case GetPacketStatus.NoRemainingPackets:
                    return PCAP_NEXT_EX_STATE.PCAP_NEXT_EX_EOF;
                default:
                    return PCAP_NEXT_EX_STATE.PCAP_NEXT_EX_ERROR;
            }
        }
    }
}
