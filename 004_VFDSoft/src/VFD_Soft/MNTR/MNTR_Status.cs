namespace VFD_Soft.MNTR
{
    /// <summary>
    /// State of the communication card's high-speed monitor mode as the routine task sees it.
    /// </summary>
    public enum MNTR_Status
    {
        None,
        NoAck,
        HighSpeed,
        LowSpeed,
        TaskNotReady
    }
}
