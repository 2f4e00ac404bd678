namespace VFD_Soft.Connector
{
    /// <summary>
    /// Outcome of a TCPConnector receive. Callers name success both Pass and 相符 ("matches"): one value.
    /// </summary>
    public enum Status
    {
        Pass,
        相符 = Pass,
        Timeout,
        Closed
    }
}
