namespace VelreRex
{
    /// <summary>
    /// Plays a video link in the phone's own player.
    /// </summary>
    public interface IWorkoutVideo
    {
        void Play(string url);
    }
}
