namespace VelreRex
{
    /// <summary>
    /// The platform's URL of the folder that holds the app's Content/ pages, ending in a slash.
    /// </summary>
    public interface IBaseUrl
    {
        string Get();
    }
}
