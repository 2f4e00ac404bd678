using System;

namespace VFD_Soft
{
    /// <summary>
    /// One drive parameter as read from its 15-register record: value, max, min, attribute, default,
    /// description and unit. A struct, so the elements of Form1.prtb can be written without creating
    /// them first.
    /// </summary>
    public struct ParameterTable
    {
        public double DataContent;
        public double DataMax;
        public double DataMin;
        public ushort Attribute;
        public double DataDefault;
        public String PrDescription;
        public String DataUint;
        public byte DecimalPoint;
        public bool ReadOnly;
        public bool RunSet;
    }
}
