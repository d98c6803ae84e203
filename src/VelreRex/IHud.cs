namespace VelreRex
{
    /// <summary>
    /// The phone's progress indicator, shown over the page while a request runs.
    /// </summary>
    public interface IHud
    {
        void Show(string message);
        void Dismiss();
    }
}
