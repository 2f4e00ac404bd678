/*
 * Runs ECAT's bus jobs against a drive reached through the adapter named by ECAT_IF. All tests
 * share one opened ECAT through the Bus class fixture. Each test's constructor first asserts that
 * Initial passes, so every test starts from a drive that Initial accepts. Tests that change shared
 * state put it back themselves: the static SDO_Setting.SM1_Pos is restored, and boot mode is left
 * again before the test ends.
 */
using System;
using System.IO;
using System.Linq;
using ECATspace;
using MessageBuilder;
using Xunit;
using static ECATspace.ECAT;

/// <summary>
/// ECAT's bus jobs against the drive stand-in (stubs/EcatDrive), which tests/run.sh starts on the
/// far end of the veth pair whose near end ECAT_IF names.
/// </summary>
public class EcatDriveTests : IClassFixture<EcatDriveTests.Bus>
{
    /// <summary>
    /// xunit builds one Bus for the whole test class and disposes it after the last test, so the
    /// adapter is opened once and closed once.
    /// </summary>
    public class Bus : IDisposable
    {
        public readonly ECAT Ecat = Open();

        /// <summary>Lists the adapters and opens the one ECAT_IF names, as the updater's form does.</summary>
        public static ECAT Open()
        {
            var ecat = new ECAT();
            ecat.EthercatInit();
            // Single throws if ECAT_IF is unset or matches no adapter, or more than one, in the
            // list EthercatInit filled, so a wrong interface name fails here and not in a later
            // bus job.
            ecat.device = ecat.FilteredDevList.Cast<Device>().Single(d => d.Name == Environment.GetEnvironmentVariable("ECAT_IF"));
            // A false return fails fixture creation, and with it every test in the class.
            Assert.True(ecat.wcap.Open(ecat.device.Name, 1000));
            return ecat;
        }

        public void Dispose() => Ecat.wcap.Close();
    }

    /// <summary>
    /// Sent as a normal download to 0x3FFF subindex 4; after the next Initial, Mode reads 0 instead
    /// of 1.
    /// </summary>
    static readonly byte[] EnterBootCommand = { 0x01, 0x01, 0x00, 0x01, 0x00, 0x06, 0x55, 0x55, 0x55, 0x55, 0x00, 0x01 };
    readonly ECAT ecat;

    /// <summary>
    /// xunit makes a new instance for each test but passes the same Bus, so this Initial runs
    /// before every test on the one shared ECAT.
    /// </summary>
    public EcatDriveTests(Bus bus)
    {
        ecat = bus.Ecat;
        Assert.Equal(InitSta.PASS, ecat.Initial());
    }

    /// <summary>
    /// Returns the fourth byte of the four read from 0x3FFF:1, which reads 00 00 00 01 in normal
    /// operation, so Mode is 1 there and 0 after EnterBootCommand.
    /// </summary>
    byte Mode() => ecat.GetObj(0x3FFF, 1, 1, 4).Item2[3];

    [Fact]
    public void EthercatInitListsTheAdapter()
    {
        Assert.True(ecat.CapDeviceDone);
        // Each description ends with a space and the adapter name, which ties the listed
        // descriptions to the device Open picked.
        Assert.Contains(ecat.DeviceDescriptionLst, s => ((string)s).EndsWith(" " + ecat.device.Name));
    }

    [Fact]
    public void InitialFailsWhileTheDriveStaysInInit()
    {
        SDO_Setting.SM1_Pos = 0x1100; // a mailbox the drive does not accept: it refuses Pre-Op
        try
        {
            Assert.Equal(InitSta.Fail, ecat.Initial());
        }
        finally
        {
            // SM1_Pos is static, so it is restored even when the assertion throws; otherwise every
            // later constructor's Initial would use the refused mailbox.
            SDO_Setting.SM1_Pos = 0x10C0;
        }
        // A second Initial passing shows the failure came only from the mailbox address.
        Assert.Equal(InitSta.PASS, ecat.Initial());
    }

    [Fact]
    public void ObjectsAreDownloadedAndUploaded()
    {
        Assert.True(ecat.SetObj(0x2000, 1, 0x1234));
        // The 0x1234 written comes back as four little-endian bytes: 34 12 00 00.
        Assert.Equal(new byte[] { 0x34, 0x12, 0, 0 }, ecat.GetObj(0x2000, 1).Item2);
        byte[] ten = Enumerable.Range(1, 10).Select(i => (byte)i).ToArray();
        // Ten bytes exceed the four an expedited transfer carries, so a normal transfer is used,
        // and the upload returns all ten.
        Assert.True(ecat.SDO_Down(0x2000, 2, ten, SDOHeader.TranType.NormalTran));
        Assert.Equal(ten, ecat.GetObj(0x2000, 2).Item2);
        Assert.Equal(new byte[] { 0, 0, 0, 1 }, ecat.GetObj(0x3FFF, 1, 1, 4).Item2);

        Assert.False(ecat.GetObj(0x2FFF, 9).Item1);
        // PktRecv keeps the drive's last reply, so the abort and its code can be checked after
        // GetObj returns false.
        Assert.Equal(SDO_Comm.AbortTransfer, ecat.PktRecv.SDO_Resp);
        Assert.Equal(0x06020000u, ecat.PktRecv.AbortCode);
        Assert.False(ecat.SDO_Down(0x3FFF, 1, new byte[4], SDOHeader.TranType.ExpedTran));
    }

    [Fact]
    public void GetVariousLenObjReturnsTheDecryptedChallenge()
    {
        // XTEA test vector: key 00 01 .. 0F, cipher 497DF3D0 72612CB5, plain "ABCDEFGH"
        byte[] challenge = Enumerable.Range(0, 16).Select(i => (byte)i).Concat(new byte[] { 0x49, 0x7D, 0xF3, 0xD0, 0x72, 0x61, 0x2C, 0xB5 }).ToArray();
        // One 24-byte normal download carries the key followed by the cipher block; subindex 5 is
        // then read back with GetVariousLenObj, which returns the plain text.
        Assert.True(ecat.SDO_Down(0x3FFF, 4, challenge, SDOHeader.TranType.NormalTran));
        var (ok, plain) = ecat.GetVariousLenObj(0x3FFF, 5);
        Assert.True(ok);
        Assert.Equal("ABCDEFGH", System.Text.Encoding.ASCII.GetString(plain));
    }

    [Fact]
    public void UpdateCarriesTheImage()
    {
        Assert.Equal(UpdateSta.PASS, ecat.Update(Enumerable.Range(0, 130).Select(i => (byte)i).ToArray()));
        Assert.Equal(new byte[] { 0x03, 0x02, 0, 0 }, ecat.GetObj(0x2200, 0, 1, 4).Item2);
    }

    [Fact]
    public void UpdateVer2CarriesTheImageInBootModeAndRefusesBadPackets()
    {
        Assert.True(ecat.SDO_Down(0x3FFF, 4, EnterBootCommand, SDOHeader.TranType.NormalTran));
        Assert.Equal(InitSta.PASS, ecat.Initial());
        Assert.Equal(0, Mode());
        var fw = Enumerable.Range(0, 256).Select(i => (byte)(i * 7)).ToList();

        // 200-byte packets overflow the 192-byte mailbox: they arrive cut, and their checksum fails.
        Assert.Equal(UpdateSta.Fail, ecat.UpdateVer2(fw, 200, 2));
        // A third 128-byte packet lies past the 256-byte image.
        Assert.Equal(UpdateSta.Fail, ecat.UpdateVer2(fw, 128, 3));
        // FindAbortCode maps the abort code of the last reply, the refused third packet, to
        // AddressError.
        Assert.Equal(UpdateSta.AddressError, ecat.FindAbortCode(ecat.PktRecv.AbortCode));
        // SDO_DownWtthCode returns the success flag and the abort code, so the drive's refusal of
        // 0xDD at 0x2200 can be mapped directly.
        Assert.Equal(UpdateSta.Fail, ecat.FindAbortCode(ecat.SDO_DownWtthCode(0x2200, 0, new byte[] { 0xDD, 0, 0, 0 }, SDOHeader.TranType.ExpedTran).Item2));

        // 2 packets of 128 bytes cover the 256-byte image exactly.
        Assert.Equal(UpdateSta.PASS, ecat.UpdateVer2(fw, 128, 2));
        Assert.Equal(new byte[] { 0x03, 0x02, 0, 0 }, ecat.GetObj(0x2200, 0, 1, 4).Item2);
        var wrong = ecat.SDO_DownWtthCode(0x2202, 0, new byte[] { 0xFF, 0xFF, 0x88, 0xA3 }, SDOHeader.TranType.NormalTran);
        Assert.Equal((false, UpdateSta.CheckSumError), (wrong.Item1, ecat.FindAbortCode(wrong.Item2)));
        // The value differs from the refused one only in its last byte (A2 instead of A3); the
        // drive accepts it and returns abort code 0.
        Assert.Equal((true, 0u), ecat.SDO_DownWtthCode(0x2202, 0, new byte[] { 0xFF, 0xFF, 0x88, 0xA2 }, SDOHeader.TranType.NormalTran));
        Assert.Equal(InitSta.PASS, ecat.Initial());
        // Mode 1 after a fresh Initial shows the drive has left boot mode, so later tests see
        // normal operation.
        Assert.Equal(1, Mode());
    }

    [Fact]
    public void EepromIsWrittenReadBackAndScanned()
    {
        byte[] locked = Enumerable.Range(0, 16).Select(i => (byte)(i * 3)).ToArray();
        byte[] unlocked = Enumerable.Range(0, 16).Select(i => (byte)(0xF0 - i)).ToArray();
        Assert.Equal(EEP_LockSta.PASS, ecat.EEP_Lock(locked));
        // Here index 2 is paired with bytes 4 to 7 of the 16 written, and index 6 with bytes 12 to
        // 15.
        Assert.Equal(ScanDeviceSta.PASS, ecat.ScanDevice(2, locked.Skip(4).Take(4).ToArray()));
        Assert.Equal(EEP_UnlockSta.PASS, ecat.EEP_Unlock(unlocked));
        // EEP_Unlock overwrote the 16 bytes, so the earlier comparison now fails.
        Assert.Equal(ScanDeviceSta.Compare_Fail, ecat.ScanDevice(2, locked.Skip(4).Take(4).ToArray()));
        Assert.Equal(ScanDeviceSta.PASS, ecat.ScanDevice(6, unlocked.Skip(12).Take(4).ToArray()));
    }

    [Fact]
    public void CommErrClrAndCommTestPass()
    {
        Assert.Equal(CommTestStatus.PASS, ecat.CommErrClr());
        Assert.Equal(Status.PASS, ecat.CommTest());
        // A single CommTest call leaves PASSCnt at 1000.
        Assert.Equal(1000, ecat.PASSCnt);
    }

    [Fact]
    public void StoreLoggerWritesTheExchangedFrames()
    {
        string dir = Path.Combine(Path.GetTempPath(), "ecat-store-" + Guid.NewGuid());
        string cwd = Environment.CurrentDirectory;
        Directory.CreateDirectory(dir);
        try
        {
            Environment.CurrentDirectory = dir;
            ecat.StoreLogger();
            // StoreLogger writes under ECAT_Log in the current directory; the fresh temporary
            // directory makes Single find exactly one file.
            var frames = EcatFrameTests.PcapngPackets(File.ReadAllBytes(Directory.GetFiles("ECAT_Log").Single())).Select(p => p.Item2).ToList();
            // The last exchange, Initial's read of AL status 0x130: the request, then the drive's
            // reply with Pre-Op (02) and working counter 1.
            Assert.Equal(new byte[] { 0x01, 0x00, 0x00, 0x00, 0x30, 0x01, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }, frames[frames.Count - 2].Skip(16));
            // Skip(16) drops the 14-byte Ethernet header and the 2-byte EtherCAT header. The reply
            // differs from the request at byte 10 (state 02) and byte 12 (working counter 1).
            Assert.Equal(new byte[] { 0x01, 0x00, 0x00, 0x00, 0x30, 0x01, 0x02, 0x00, 0x00, 0x00, 0x02, 0x00, 0x01, 0x00 }, frames.Last().Skip(16));
        }
        finally
        {
            // The working directory is process-wide, so it is restored before the directory is
            // deleted.
            Environment.CurrentDirectory = cwd;
            Directory.Delete(dir, true);
        }
    }
}
