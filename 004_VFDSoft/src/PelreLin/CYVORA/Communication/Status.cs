namespace PelreLin.CYVORA.Communication
{
    /// <summary>
    /// Outcome of a receive: 相符 ("matches") when the reply came as expected, 逾時 ("timed out") when
    /// it did not come in time.
    /// </summary>
    public enum Status
    {
        相符,
        逾時
    }
}
