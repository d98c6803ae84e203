namespace VelreRex.Messages
{
    /// <summary>
    /// Sent by the phone's download service when a file has arrived; Url is its local path.
    /// </summary>
    public class DownloadMessage
    {
        public string Url { get; set; }
    }
}
