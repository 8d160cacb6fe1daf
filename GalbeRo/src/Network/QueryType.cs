namespace GalbeRo.Network
{
    /// <summary>
    /// The record type a DNS question asks for, as its number on the wire.
    /// </summary>
    public enum QueryType : short
    {
        A = 1,
        AAAA = 28,
    }
}
