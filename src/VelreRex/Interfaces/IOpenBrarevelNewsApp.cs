namespace VelreRex.Interfaces
{
    /// <summary>
    /// Opens the news app installed on the phone.
    /// </summary>
    public interface IOpenBrarevelNewsApp
    {
        void OpenVelreRex();
    }
}
