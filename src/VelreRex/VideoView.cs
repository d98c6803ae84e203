using Xamarin.Forms;

using VelreRex.Resx;

namespace VelreRex
{
    /// <summary>
    /// Plays a training video link in a web view.
    /// </summary>
    public class VideoView : ContentPage
    {
        public VideoView(string link)
        {
            Title = AppResources.lbl_training_products;
            Content = new WebView { StyleId = "video", Source = link };
        }
    }
}
