// Stand-in for the phone's video player: records the link it was asked to play.
using Xamarin.Forms;
using VelreRex;

[assembly: Dependency(typeof(Host.WorkoutVideo))]

namespace Host
{
    public class WorkoutVideo : IWorkoutVideo
    {
        public void Play(string url) => Phone.Tell("play video: " + url);
    }
}
