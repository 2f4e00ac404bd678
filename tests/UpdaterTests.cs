/*
 * Runs the updater's firmware update against a drive reached through adapters named by environment
 * variables. It uses the updater's own static Configure state: its ecat object, message list and
 * update status, all read by reflection. One fixture opens the adapter for the whole class. Each
 * test clears the shared message list and builds a firmware file whose header checksum either
 * matches its image or is off by one. It then checks the messages, the final status and the mode
 * the drive reports afterwards. Tests that swap the ecat object or the adapter put the originals
 * back in finally, so later tests see them.
 */
extern alias updater;
using System;
using System.ComponentModel;
using System.Linq;
using ECATspace;
using updater::FW_Update_Tool;
using MessageBuilder;
using Xunit;
using static ECATspace.ECAT;

/// <summary>
/// The updater's whole update, ECAT_Handshaker.InitHandShakeAndBurning, against the drive stand-in
/// that tests/run.sh starts behind ECAT_IF (and behind ECAT_IF_WRONG, one whose 0x3FFF:5 plaintext
/// is wrong), through the ECAT object and message list of the updater's own Configure.
/// </summary>
public class UpdaterTests : IClassFixture<UpdaterTests.Updater>
{
    public class Updater : IDisposable
    {
        /// <summary>
        /// Configure is found by its full name in the updater assembly; Get reads its public static
        /// fields by name.
        /// </summary>
        static readonly Type Configure = typeof(ECAT_Handshaker).Assembly.GetType("FW_Update_Tool.Configure");
        public static object Get(string name) => Configure.GetField(name).GetValue(null);
        public readonly ECAT Ecat = (ECAT)Get("ecat");

        public Updater()
        {
            // EthercatInit fills FilteredDevList, which Open searches, so it must run first.
            Ecat.EthercatInit();
            Open(Environment.GetEnvironmentVariable("ECAT_IF"));
        }

        /// <summary>Opens the named adapter from EthercatInit's list, as the main form does.</summary>
        public void Open(string name)
        {
            // Single throws unless exactly one adapter has this name, so an unset or wrong
            // variable fails here.
            Ecat.device = Ecat.FilteredDevList.Cast<Device>().Single(d => d.Name == name);
            Assert.True(Ecat.wcap.Open(Ecat.device.Name, 100));
        }

        public void Dispose() => Ecat.wcap.Close();
    }

    readonly Updater updater;
    /// <summary>
    /// The list is static in the updater and keeps its messages across tests; the constructor
    /// clears it because xUnit builds a new instance for every test.
    /// </summary>
    readonly BindingList<object> messages = (BindingList<object>)Updater.Get("BCBMsgColc");

    public UpdaterTests(Updater updater)
    {
        this.updater = updater;
        messages.Clear();
    }

    /// <summary>
    /// A firmware file: a 128-byte header whose bytes 38..41 hold the image checksum (big-endian),
    /// then the image. The checksum is taken over the image padded with 0xFF to 128-byte packets,
    /// XTEA-decrypted with an all-zero key: the two's complement of its byte sum.
    /// </summary>
    static byte[] FirmwareFile(int imageLength, uint checksumOffset = 0)
    {
        byte[] image = Enumerable.Range(0, imageLength).Select(i => (byte)(i * 13 + 5)).ToArray();
        // -imageLength & 127 is the padding up to the next multiple of 128: for 300, 300 = 2 × 128
        // + 44, so 84 bytes of 0xFF make 384.
        byte[] padded = image.Concat(Enumerable.Repeat((byte)0xFF, -imageLength & 127)).ToArray();
        uint sum = 0;
        // Each 8 bytes become two big-endian words, decrypted in 32 rounds, and the bytes of the
        // result are added up; 384 bytes make 48 such blocks.
        for (int i = 0; i < padded.Length; i += 8)
        {
            uint[] v = { PacketOperation.BytesOperation.combine4bytes(padded.Skip(i).Take(4).ToArray()), PacketOperation.BytesOperation.combine4bytes(padded.Skip(i + 4).Take(4).ToArray()) };
            new updater::EncryptedMethods.XTEA().Decrypt(32, v, new uint[4]);
            sum += (uint)v.SelectMany(PacketOperation.BytesOperation.split).Sum(b => b);
        }
        byte[] file = new byte[128 + imageLength];
        // ~sum + 1 is the two's-complement negation, and a checksumOffset of 1 makes the checksum
        // wrong by one. Header bytes 0..37 and 42..127 stay zero.
        PacketOperation.BytesOperation.split(~sum + 1 + checksumOffset).CopyTo(file, 38);
        image.CopyTo(file, 128);
        return file;
    }

    byte Mode()
    {
        Assert.Equal(InitSta.PASS, updater.Ecat.Initial());
        // Item2[3] of the 0x3FFF:1 upload is the mode byte: the tests expect 1 after a finished
        // update and 0 for a drive left in boot mode.
        return updater.Ecat.GetObj(0x3FFF, 1, 1, 4).Item2[3];
    }

    [Fact]
    public void InitHandShakeAndBurningUpdatesTheDrive()
    {
        Assert.True(new ECAT_Handshaker().InitHandShakeAndBurning(FirmwareFile(300)));
        Assert.Equal(new object[] { "VFD in App Mode", "Update Protocol Ver:2", "Enter Boot Mode", "Start Burning FW", "Waiting VFD Restart(About 10s)", "0", "Finish" }, messages);
        Assert.Equal(UpdateSta.Update_Ok, (UpdateSta)Updater.Get("UpdateStatus"));
        Assert.Equal(1, Mode());
        Assert.Equal(new byte[] { 0x03, 0x02, 0, 0 }, updater.Ecat.GetObj(0x2200, 0, 1, 4).Item2);
    }

    [Fact]
    public void WrongChecksumEndsWithItsAbortAndADriveLeftInBootModeIsBurntWithoutHandshake()
    {
        // Order matters here: the failed first run leaves the drive in boot mode, which the second
        // run finds and burns without the handshake.
        Assert.False(new ECAT_Handshaker().InitHandShakeAndBurning(FirmwareFile(300, 1)));
        Assert.Equal("SendTotalFWCheckSum Fail", messages.Last());
        Assert.Equal(UpdateSta.CheckSumError, (UpdateSta)Updater.Get("UpdateStatus"));
        Assert.Equal(0, Mode());

        messages.Clear();
        Assert.True(new ECAT_Handshaker().InitHandShakeAndBurning(FirmwareFile(300)));
        Assert.Equal(new object[] { "VFD in Boot Mode", "Start Burning FW", "Waiting VFD Restart(About 10s)", "0", "Finish" }, messages);
        Assert.Equal(1, Mode());
    }

    /// <summary>A drive that passes Initial but answers no upload, so the mode poll fails.</summary>
    class SilentDrive : IECAT
    {
        public InitSta Initial() => InitSta.PASS;
        public (bool, byte[]) GetObj(ushort objInd, byte subObjInd, int DataStartIndex, int DataEndIndex) => (false, new byte[0]);
        public (bool, byte[]) GetObj(ushort objInd, byte subObjInd) => (false, new byte[0]);
        public bool SetObj(ushort ObjIndex, byte ObjSubIndex, int data) => false;
        public bool SDO_Down(ushort ind, byte subIndex, byte[] data, SDOHeader.TranType type, int delay) => false;
        public (bool, uint) SDO_DownWtthCode(ushort ind, byte subIndex, byte[] data, SDOHeader.TranType type, int delay) => (false, 0);
        public UpdateSta FindAbortCode(uint abortCode) => UpdateSta.Fail;
        public UpdateSta Update(byte[] fwData) => UpdateSta.Fail;
        public UpdateSta UpdateVer2(System.Collections.Generic.List<byte> fwData, int fwPackLen, int PackNum) => UpdateSta.Fail;
    }

    [Fact]
    public void FailedModePollIsNotTakenForAppMode()
    {
        // The static ecat field is replaced so that the handshake talks to SilentDrive; finally
        // puts the fixture's object back for the other tests.
        var field = typeof(ECAT_Handshaker).Assembly.GetType("FW_Update_Tool.Configure").GetField("ecat");
        field.SetValue(null, new SilentDrive());
        try
        {
            Assert.False(new ECAT_Handshaker().InitHandShakeAndBurning(FirmwareFile(300)));
            // The only message is the poll failure: the run stops there instead of going on as if
            // the drive were in app mode.
            Assert.Equal(new object[] { "PollingStatus1 Fail" }, messages);
        }
        finally
        {
            field.SetValue(null, updater.Ecat);
        }
    }

    [Fact]
    public void WrongPlaintextStopsTheHandshakeBeforeBootMode()
    {
        // Opens the drive whose 0x3FFF:5 plaintext is wrong; finally switches the shared adapter
        // back.
        updater.Open(Environment.GetEnvironmentVariable("ECAT_IF_WRONG"));
        try
        {
            Assert.False(new ECAT_Handshaker().InitHandShakeAndBurning(FirmwareFile(300)));
            Assert.Equal(new object[] { "VFD in App Mode", "Update Protocol Ver:2", "RecvDecryptedValue Fail" }, messages);
            // The mode is still 1, not the 0 of boot mode, because the handshake stopped before
            // boot mode.
            Assert.Equal(1, Mode());
        }
        finally
        {
            updater.Open(Environment.GetEnvironmentVariable("ECAT_IF"));
        }
    }
}
