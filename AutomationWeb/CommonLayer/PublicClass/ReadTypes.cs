namespace AutomationWeb.CommonLayer.PublicClass
{
    /// <summary>
    /// Read state of a record for its receiver.
    /// </summary>
    public enum ReadAbyariType : byte
    {
        Nakhande = 0
    }

    /// <summary>
    /// State of a statement referral for its sender.
    /// </summary>
    public enum ReadTypeUserAbyariStatus : byte
    {
        EercalShode = 1
    }
}
