using Xamarin.Forms;
using VelreRex.Resx;

namespace VelreRex.View
{
    /// <summary>
    /// Marks the menu entry that opens the news app; MainPage.NavigateTo acts on it and never shows it.
    /// </summary>
    public class BRAREVELNewsPage : ContentPage
    {
        public BRAREVELNewsPage()
        {
            Title = AppResources.pg_brarevel_news;
        }
    }
}
