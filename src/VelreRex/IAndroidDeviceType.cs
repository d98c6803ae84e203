namespace VelreRex
{
    /// <summary>
    /// The server's device type id of this Android phone.
    /// </summary>
    public interface IAndroidDeviceType
    {
        int GetDeviceTypeID();
    }
}
