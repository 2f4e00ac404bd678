/*
 * Drives a firmware update of a device over EtherCAT SDO transfers through the shared
 * Configure.ecat object. InitHandShakeAndBurning runs a state machine: initialise, poll the device
 * mode, and if it is in application mode ask the protocol version, run an encrypted
 * challenge-response, command boot mode and poll again. It then sends the padded image, reads a
 * finish acknowledgement, sends the checksum taken from the file, waits for the device to come
 * back in application mode and writes a finish flag. Progress text goes into Configure.BCBMsgColc,
 * and the burn and checksum steps also set Configure.UpdateStatus. Each state gets a few retries
 * before the run fails.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace FW_Update_Tool
{
    public class ECAT_Handshaker
    {
        #region variables

        /// <summary>
        /// Object index shared by the handshake commands; the subindex picks the command (1 poll, 2
        /// version, 3 finish flag, 4 encrypted value or enter boot, 5 decrypted value).
        /// </summary>
        private readonly ushort BurningObjIndex = 0x3fff;

        private readonly byte[] blankArr = new byte[4];

        /// <summary>
        /// Plaintext of the last challenge, kept so RecvDecryptedValue can compare the device's
        /// answer with it.
        /// </summary>
        private uint[] originVal = new uint[2];
        public uint[] OriginVal { get { return originVal; } }

        private uint[] keyVal = new uint[4];
        public uint[] KeyVal { get { return keyVal; } }

        private uint[] encVal = new uint[2];
        public uint[] EncVal { get { return encVal; } }

        /// <summary>
        /// Values start at 1 and follow declaration order, because most states advance with
        /// currStatus++; inserting or reordering members changes the sequence the run takes.
        /// </summary>
        private enum SM : int
        {
            InitSDO = 1,
            PollingStatus1,
            AskVersion,
            SendEncryptedValue,
            RecvDecryptedValue,
            SendEnterBootCMD,
            PollingStatus2,
            BurningFW,
            ReadBurningFinishAck,
            SendTotalFWCheckSum,
            PollingStatus3,
            SetBurningFinishFlag,//write to 0x3fff 4byte random
            pass
        }

        /// <summary>
        /// Values match byte 3 of the subindex-1 poll reply, which PollingBootStatus compares
        /// against.
        /// </summary>
        private enum VFD_Mode : int
        {
            APP_Mode = 0x01,
            Boot_Mode = 0x00,
            None = 0x02
        }

        private ECATspace.IECAT ecat;

        private List<byte> fwList = null;

        #endregion

        /// <summary>
        /// The SM0/SM1 lengths are static settings on ECAT, so building a handshaker changes them
        /// for every user of that class.
        /// </summary>
        public ECAT_Handshaker()
        {
            ecat = Configure.ecat;
            ECATspace.ECAT.SDO_Setting.SM0_Length = 192;
            ECATspace.ECAT.SDO_Setting.SM1_Length = 192;
        }

        /// <summary>
        /// Reads 4 bytes from subindex 2; a failed read returns 0, which the AskVersion state
        /// treats as a failed attempt, so a real version of 0 could never pass.
        /// </summary>
        private uint AskVersion()
        {
            byte versionCMD = 2;
            (var isSuccess, var ackBytes) =
                ecat.GetObj(BurningObjIndex, versionCMD, 1, 4);
            if (isSuccess)
            {
                return PacketOperation.BytesOperation.combine4bytes(ackBytes);
            }
            else return 0;
        }

        /// <summary>
        /// Draws six random 32-bit words: the first two are the plaintext, the last four the key.
        /// </summary>
        private bool SendEncryptedValue()
        {
            byte encryptedCMD = 4;
            var xt = new EncryptedMethods.XTEA();
            var rand = new System.Security.Cryptography.RNGCryptoServiceProvider();
            uint[] orgVal = new uint[2];
            uint[] key = new uint[4];
            for (int i = 0; i < (orgVal.Length + key.Length); i++)
            {
                var randomBytes = new byte[4];
                rand.GetBytes(randomBytes);
                uint val = PacketOperation.BytesOperation.combine4bytes(randomBytes);

                if (i < 2)
                {
                    orgVal[i] = val;
                }
                else
                {
                    key[i - 2] = val;
                }
            }
            // ToArray copies both arrays so originVal and keyVal keep the values from before
            // Encrypt is called on orgVal.
            originVal = orgVal.ToArray();
            keyVal = key.ToArray();

            xt.Encrypt(32, orgVal, key);
            encVal = orgVal;

            // Payload is 24 bytes: the 16 key bytes first, then the 8 bytes of encVal, each word
            // laid out by BytesOperation.split.
            var encList = new List<byte>();
            foreach (var b in key)
            {
                encList.AddRange(PacketOperation.BytesOperation.split(b));
            }
            foreach (var b in encVal)
            {
                encList.AddRange(PacketOperation.BytesOperation.split(b));
            }

            return ecat.SDO_Down(BurningObjIndex, encryptedCMD, encList.ToArray());
        }

        /// <summary>
        /// Passes only when the first 8 reply bytes, read as two 4-byte words, equal both originVal
        /// words; any mismatch or failed read returns false.
        /// </summary>
        private bool RecvDecryptedValue()
        {
            byte decryptedCMD = 5;
            // The cast is needed because GetVariousLenObj is called on ECAT rather than through
            // IECAT; Configure.ecat must therefore be an ECAT instance.
            var ecatObj = (ECATspace.ECAT)ecat;
            (var isSuccess, var ackBytes) = ecatObj.GetVariousLenObj(BurningObjIndex, decryptedCMD);
            if (isSuccess)
            {
                for (int i = 0; i < 2; i++)
                {
                    var decVal = PacketOperation.BytesOperation.combine4bytes(ackBytes.Skip(i * 4).Take(4).ToArray());
                    if (decVal != originVal[i])
                    {
                        return false;
                    }
                }
                return true;
            }
            else return false;
        }

        private bool EnterBoot()
        {
            byte enterBootCMD = 4;
            byte[] enterBootMode = new byte[]
                                            {
                                                0x01, 0x01, 0x00, 0x01, 0x00, 0x06,
                                                0x55, 0x55, 0x55, 0x55, 0x00, 0x01
                                            };
            return ecat.SDO_Down(BurningObjIndex, enterBootCMD, enterBootMode);
        }

        /// <summary>
        /// Any failed read, or a byte 3 other than 0x01 or 0x00, gives VFD_Mode.None, which no
        /// state accepts, so that state is retried.
        /// </summary>
        private VFD_Mode PollingBootStatus()
        {
            byte pollingCMD = 1;
            byte pollingApp = 0x01;
            byte pollingBoot = 0x00;
            (var isSuccess, var ackBytes) = 
                ecat.GetObj(BurningObjIndex, pollingCMD, 1, 4);
            if (isSuccess)
            {
                if (ackBytes[3] == pollingApp)
                {
                    return VFD_Mode.APP_Mode;
                }
                else if (ackBytes[3] == pollingBoot)
                {
                    return VFD_Mode.Boot_Mode;
                }
            }
            return VFD_Mode.None;
        }

        /// <summary>
        /// Appends 0xFF bytes in place to the list passed in, and returns that same list.
        /// </summary>
        private List<byte> FillRemainFWData(List<byte> fwList, int fwPackLen, int mod)
        {
            for (int i = 0; i < (fwPackLen - mod); i++)
            {
                fwList.Add(0xFF);
            }
            return fwList;
        }

        /// <summary>
        /// Pads the image with 0xFF to a whole number of 128-byte packs. Example: 300 bytes gives 2
        /// full packs and mod 44, so 84 bytes are added, making 384 bytes and PackCount 3.
        /// </summary>
        private bool StartBurning(byte[] fwData)
        {
            int fwPackLen = 128;
            int PackCount = fwData.Length / fwPackLen;
            var mod = (fwData.Length % fwPackLen);
            fwList = fwData.ToList();

            if (mod > 0)
            {
                FillRemainFWData(fwList, fwPackLen, mod);
                ++PackCount;
            }

            Configure.UpdateStatus = ecat.UpdateVer2(fwList, fwPackLen, PackCount);

            // On failure the status name and a restart note are posted, and the state machine
            // repeats BurningFW from the start of the image.
            if (Configure.UpdateStatus != ECATspace.ECAT.UpdateSta.Update_Ok)
            {
                Configure.BCBMsgColc.Add(Configure.UpdateStatus.ToString());
                Configure.BCBMsgColc.Add("Restart Burning");
                return false;
            }
            else
            {
                return true;
            }
        }

        private bool ReadBurningFinishAck()
        {
            ushort finishAckObjIndex = 0x2200;
            (var isSuccess, var ackBytes) = ecat.GetObj(finishAckObjIndex, 0, 1, 4);
            if (isSuccess)
            {
                // Bytes are combined in reverse order (ackBytes[3] first), and the result must be
                // exactly 0x00000203 to count as finished.
                var response = PacketOperation.BytesOperation.combine4bytes(
                        ackBytes[3],
                        ackBytes[2],
                        ackBytes[1],
                        ackBytes[0]
                    );
                if (response == 0x00000203)
                {
                    return true;
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        private bool SendTotalFWCheckSum(byte[] finalCheckSum)
        {
            ushort checkSumObjIndex = 0x2202;
            (var isSuccess, var abortCode) =
                ecat.SDO_DownWtthCode(checkSumObjIndex, 0, finalCheckSum);

            if (isSuccess)
            {
                return true;
            }
            else
            {
                // The SDO abort code is translated into an UpdateSta so the cause stays in
                // Configure.UpdateStatus.
                Configure.UpdateStatus = ecat.FindAbortCode(abortCode);
                return false;
            }
        }

        /// <summary>
        /// Decrypts the data in 8-byte blocks with the XTEA class, sums every decrypted byte and
        /// returns the two's complement of the sum, so that sum plus result wraps to 0. Example:
        /// bytes summing to 10 give 0xFFFFFFF6.
        /// </summary>
        private uint CalcTotalFWCheckSum(IEnumerable<byte> fwData)
        {
            var xt = new EncryptedMethods.XTEA();
            var key = new uint[] { 0x00000000, 0x00000000, 0x00000000, 0x00000000 };
            var checkSumInput1 = new List<byte>();
            var rawData = new uint[2];
            var encData = new uint[2];
            for (int i = 0; i < fwData.Count(); i += 8)
            {
                encData[0] = PacketOperation.BytesOperation.combine4bytes(fwData.Skip(i + 0).Take(4).ToArray());
                encData[1] = PacketOperation.BytesOperation.combine4bytes(fwData.Skip(i + 4).Take(4).ToArray());
                xt.Decrypt(32, encData, key);
                checkSumInput1.AddRange(PacketOperation.BytesOperation.split(encData[0]));
                checkSumInput1.AddRange(PacketOperation.BytesOperation.split(encData[1]));
            }
            uint checkSum = 0;
            foreach (var item in checkSumInput1)
            {
                checkSum += item;
            }

            return ~checkSum + 1;
        }

        /// <summary>
        /// Writes 4 random bytes, waits 200 ms, then writes their bitwise complement (0x12 becomes
        /// 0xED); only the result of the second write is returned.
        /// </summary>
        private bool SetBurningFinishFlag()
        {
            byte finishFlagCMD = 3;
            var randVal = new Random();
            var randomBytes = new byte[4];
            randVal.NextBytes(randomBytes);
            ecat.SDO_Down(BurningObjIndex, finishFlagCMD, randomBytes);
            for (int i = 0; i < randomBytes.Length; i++)
            {
                randomBytes[i] = (byte)(randomBytes[i] ^ 0xFF);
            }
            System.Threading.Thread.Sleep(200);
            return ecat.SDO_Down(BurningObjIndex, finishFlagCMD, randomBytes);
        }

        /// <summary>
        /// Adds one "0" line and overwrites that same entry with a seconds count about once per
        /// second until WaitBootToAppDelay ms have passed. With a delay of 0 it returns at once,
        /// and because the check comes after each 1 s sleep it may overrun by up to a second.
        /// </summary>
        private void WaitAndShowLog()
        {
            var watch = new Stopwatch();
            watch.Start();
            Configure.BCBMsgColc.Add("0");
            int idx = (Configure.BCBMsgColc.Count - 1);
            int k = 1;
            while (watch.ElapsedMilliseconds < Configure.WaitBootToAppDelay)
            {
                System.Threading.Thread.Sleep(1000);//delay about 1s
                Configure.BCBMsgColc[idx] = k.ToString();
                k++;
            }
        }

        /// <summary>
        /// On entry, the file's bytes 38 to 41 are taken as the checksum and everything from offset
        /// 128 on is taken as the image.
        /// </summary>
        public bool InitHandShakeAndBurning(byte[] fileData)
        {
            var currStatus = SM.InitSDO;
            var prevStatus = SM.InitSDO;
            uint retryCnt = 0;
            var chkSum = fileData.Skip(38).Take(4).ToArray();
            var fwData = fileData.Skip(128).Take(fileData.Length - 128).ToArray();

            while (true)
            {
                switch (currStatus)
                {
                    case SM.InitSDO:
                        if (ecat.Initial() == ECATspace.ECAT.InitSta.PASS)
                        {
                            currStatus++;
                        }
                        break;
                    case SM.PollingStatus1:
                        // A device already in boot mode skips the version, challenge and
                        // enter-boot states and goes straight to BurningFW.
                        var pollingMODE = PollingBootStatus();
                        if (pollingMODE == VFD_Mode.Boot_Mode)
                        {
                            Configure.BCBMsgColc.Add("VFD in Boot Mode");
                            currStatus = SM.BurningFW;
                        }
                        else if (pollingMODE == VFD_Mode.APP_Mode)
                        {
                            Configure.BCBMsgColc.Add("VFD in App Mode");
                            currStatus++;
                        }
                        break;
                    case SM.AskVersion:
                        var version = AskVersion();
                        if (version != 0)
                        {
                            Configure.BCBMsgColc.Add(String.Format("Update Protocol Ver:{0}", version));
                            currStatus++;
                        }
                        break;
                    case SM.SendEncryptedValue:
                        if (SendEncryptedValue())
                        {
                            currStatus++;
                        }
                        break;
                    case SM.RecvDecryptedValue:
                        if (RecvDecryptedValue())
                        {
                            currStatus++;
                        }
                        break;
                    case SM.SendEnterBootCMD:
                        if (EnterBoot())
                        {
                            Configure.BCBMsgColc.Add("Enter Boot Mode");
                            currStatus++;
                        }
                        break;
                    case SM.PollingStatus2:
                        // Waits 1 s so the device can restart into boot mode, then needs a fresh
                        // Initial() before polling.
                        System.Threading.Thread.Sleep(1000);
                        if (ecat.Initial() == ECATspace.ECAT.InitSta.PASS)
                        {
                            if (PollingBootStatus() == VFD_Mode.Boot_Mode)
                            {
                                currStatus++;
                            }
                        }

                        break;
                    case SM.BurningFW:
                        Configure.BCBMsgColc.Add("Start Burning FW");
                        if (StartBurning(fwData))
                        {
                            currStatus++;
                        }
                        break;
                    case SM.ReadBurningFinishAck:
                        System.Threading.Thread.Sleep(1000);
                        if (ReadBurningFinishAck())
                        {
                            currStatus++;
                        }
                        break;
                    case SM.SendTotalFWCheckSum:
                        if (SendTotalFWCheckSum(chkSum))
                        {
                            currStatus++;
                        }
                        break;
                    case SM.PollingStatus3:
                        Configure.BCBMsgColc.Add("Waiting VFD Restart(About 10s)");
                        // The device must come back in application mode; boot mode or no reply
                        // counts as a retry.
                        WaitAndShowLog();
                        if (ecat.Initial() == ECATspace.ECAT.InitSta.PASS)
                        {
                            if (PollingBootStatus() == VFD_Mode.APP_Mode)
                            {
                                currStatus++;
                            }
                        }
                        break;
                    case SM.SetBurningFinishFlag:
                        if (SetBurningFinishFlag())
                        {
                            Configure.BCBMsgColc.Add("Finish");
                            currStatus++;
                        }
                        break;
                    case SM.pass:
                        return true;
                    default:
                        return false;
                }

                // Any state change resets the counter. A state that does not advance runs once and
                // then up to 3 more times with 100 ms between tries; on the fourth failure the
                // loop exits.
                if (currStatus != prevStatus)
                {
                    prevStatus = currStatus;
                    retryCnt = 0;
                }
                else
                {
                    if (retryCnt < 3)
                    {
                        retryCnt++;
                        System.Threading.Thread.Sleep(100);
                    }
                    else
                    {
                        break;
                    }
                }
            }

            // The loop only exits this way on failure, since reaching SM.pass returns true inside
            // the loop; the message names the state that failed.
            if (currStatus != SM.pass)
            {
                Configure.BCBMsgColc.Add(String.Format("{0} Fail", currStatus.ToString()));
                return false;
            }

            return false;
        }
    }
}
