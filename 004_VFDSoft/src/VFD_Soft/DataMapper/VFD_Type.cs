namespace VFD_Soft.DataMapper
{
    /// <summary>
    /// Drive families by the control-board code in the high byte of register 0x2110, the codes that
    /// Com_Port.Mapping_Controll_Board_Version tells apart.
    /// </summary>
    public enum VFD_Type : byte
    {
        GS4 = 0x01,
        GS30 = 0x1F,
        GS20 = 0x20,
        /// <summary>The board that Com_Port maps to model ID 255.</summary>
        Model255 = 0x21
    }
}
