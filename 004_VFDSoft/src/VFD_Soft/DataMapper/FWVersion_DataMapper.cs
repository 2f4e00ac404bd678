using System;
using System.Collections.Generic;

namespace VFD_Soft.DataMapper
{
    /// <summary>
    /// Where each drive family keeps its firmware version, and the firmware releases this program
    /// supports for it (each list ascending, the newest last).
    /// </summary>
    public class FWVersion_DataMapper
    {
        public Dictionary<VFD_Type, double[]> DriveReleaseFw = new Dictionary<VFD_Type, double[]>
        {
            { VFD_Type.GS4, new double[] { 1.00 } },
            { VFD_Type.GS20, new double[] { 1.00 } },
            { VFD_Type.GS30, new double[] { 1.00 } },
            { VFD_Type.Model255, new double[] { 1.00 } },
        };

        /// <summary>
        /// The firmware version read at connect: P9.39 on GS4, P0.06 on the others, scaled by the
        /// decimal places in bits 8-9 of its attribute.
        /// </summary>
        public double Get_FW_Version(ParameterTable[,] prtb, VFD_Type vfdType)
        {
            ParameterTable pr = (vfdType == VFD_Type.GS4) ? prtb[9, 39] : prtb[0, 6];
            return pr.DataContent / Math.Pow(10, (pr.Attribute & 0x0300) >> 8);
        }
    }
}
