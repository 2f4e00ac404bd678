/*
 * Declares the calls a client uses to initialise the device, read and write indexed objects,
 * download SDO data and update firmware; reads return a success flag alongside the bytes.
 */
using ECAT_Library.Logger;
using System.Collections.Generic;

namespace ECATspace
{
    public interface IECAT
    {
        ECAT.InitSta Initial();
        (bool, byte[]) GetObj(ushort objInd, byte subObjInd, int DataStartIndex, int DataEndIndex);
        (bool, byte[]) GetObj(ushort objInd, byte subObjInd);
        bool SetObj(ushort ObjIndex, byte ObjSubIndex, int data);
        /// <summary>
        /// The transfer type defaults to normal and the delay to zero, so callers may pass only the
        /// index, subindex and data.
        /// </summary>
        bool SDO_Down(ushort ind, byte subIndex, byte[] data, SDOHeader.TranType type = SDOHeader.TranType.NormalTran, int delay = 0);
        (bool, uint) SDO_DownWtthCode(ushort ind, byte subIndex, byte[] data, SDOHeader.TranType type = SDOHeader.TranType.NormalTran, int delay = 0);

        ECAT.UpdateSta FindAbortCode(uint abortCode);
        ECAT.UpdateSta Update(byte[] fwData);
        ECAT.UpdateSta UpdateVer2(List<byte> fwData, int fwPackLen, int PackNum);
    }
}
