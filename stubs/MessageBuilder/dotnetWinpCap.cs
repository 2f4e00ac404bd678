// Stand-in for the WinPcap wrapper "dotnetWinpCap" (namespace MessageBuilder) that ECAT.cs uses.
// It holds only the members its callers use, and hands the real work on to SharpPcap over libpcap.
using System;
using System.Collections;
using System.Collections.Concurrent;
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
        private BlockingCollection<byte[]> received;
        private int timeout;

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

        /// <summary>
        /// Opens the named adapter and captures its EtherCAT frames in the background; each read
        /// waits at most readTimeout ms for the next one.
        /// </summary>
        public bool Open(string name, int readTimeout)
        {
            Close();
            foreach (LibPcapLiveDevice dev in LibPcapLiveDeviceList.New())
            {
                if (dev.Name == name)
                {
                    try
                    {
                        dev.Open(new DeviceConfiguration { Mode = DeviceModes.Promiscuous, ReadTimeout = readTimeout, Immediate = true });
                        dev.Filter = "ether proto 0x88a4";
                    }
                    catch (PcapException)
                    {
                        // An adapter that can't carry Ethernet frames (such as "nflog"): not opened.
                        dev.Close();
                        return false;
                    }
                    var queue = received = new BlockingCollection<byte[]>();
                    dev.OnPacketArrival += (sender, e) => queue.Add(e.Data.ToArray());
                    dev.StartCapture();
                    timeout = readTimeout;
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
            try
            {
                live.SendPacket(data);
            }
            catch (PcapException)
            {
                // An adapter that can't send (such as "any"): the caller sees a failed send.
                return false;
            }
            return true;
        }

        public PCAP_NEXT_EX_STATE ReadNextInternal(ref PacketHeader header, ref byte[] data)
        {
            if (live == null)
                return PCAP_NEXT_EX_STATE.PCAP_NEXT_EX_ERROR;
            if (!received.TryTake(out byte[] frame, timeout))
                return PCAP_NEXT_EX_STATE.PCAP_NEXT_EX_NONEW;
            header = new PacketHeader();
            data = frame;
            return PCAP_NEXT_EX_STATE.PCAP_NEXT_EX_OK;
        }
    }
}
