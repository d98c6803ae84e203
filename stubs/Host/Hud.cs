// Stand-in for the phone's progress HUD: records when it is shown and dismissed.
using Xamarin.Forms;
using VelreRex;

[assembly: Dependency(typeof(Host.Hud))]

namespace Host
{
    public class Hud : IHud
    {
        public static bool Showing { get; private set; }

        public void Show(string message)
        {
            Showing = true;
            Phone.Tell("hud shown");
        }

        public void Dismiss()
        {
            Showing = false;
            Phone.Tell("hud dismissed");
        }
    }
}
