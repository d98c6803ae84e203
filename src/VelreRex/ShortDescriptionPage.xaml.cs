/*
 * Shows the localized short-description HTML page as a modal. The toolbar back item and
 * OnBackPress both pop it, and the content address joins the platform base URL with the current
 * user's language.
 */
using System;
using Xamarin.Forms;
using Models;

namespace VelreRex
{
    public partial class ShortDescriptionPage : ContentPage
    {
        public ShortDescriptionPage()
        {
            InitializeComponent();

            var navItem = new ToolbarItem
            {
                Icon = "chevron_left.png"
            };

            navItem.Clicked += async (sender, e) =>
            { await Navigation.PopModalAsync(true); };
            ToolbarItems.Add(navItem);

            string baseURL = DependencyService.Get<IBaseUrl>().Get();
            UserInfo userInfo = UserInfo.GetUserInfo();
            // For example, a CurrLang of "fr" gives the base URL followed by
            // "Content/ShortDescription_fr.html".
            local.Source = baseURL + string.Format("Content/ShortDescription_{0}.html", userInfo.CurrLang);
        }

        async void OnBackPress(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }

    }
}
