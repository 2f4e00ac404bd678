namespace VFD_Soft
{
    /// <summary>
    /// Data type codes of the monitor channels, as PublicFunction.Update_Data_Type_Text names them.
    /// </summary>
    public enum Data_Type : byte
    {
        UNSIGNED_8_bits = 1,
        SIGNED_8_bits = 2,
        UNSIGNED_16_bits = 3,
        SIGNED_16_bits = 4,
        UNSIGNED_32_bits = 5,
        SIGNED_32_bits = 6,
        SINGLE_FLOAT = 7
    }
}
