using Xamarin.Forms;
using VelreRex.Resx;

namespace VelreRex
{
    /// <summary>
    /// Marks the menu entry that logs out; MainPage.NavigateTo acts on it and never shows it.
    /// </summary>
    public class Logout : ContentPage
    {
        public Logout()
        {
            Title = AppResources.lbl_logout;
        }
    }
}
