/*
 * Shows the privacy policy HTML for the user's current language, loaded from the platform base
 * URL. Its toolbar back button replaces the main page with MarketingSlider(true), and RedirectTo
 * pops a modal page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VelreRex.Resx;
using Utils;
using VelreRex.View;

namespace VelreRex
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class PrivacyAndPolicy : ContentPage
	{
        public PrivacyAndPolicy()
		{
			InitializeComponent();

            var backButton = new ToolbarItem
            {
                Icon = "chevron_left.png",
            };

            backButton.Clicked += async (sender, e) => {
                // Android and iOS go to the same page; on any other platform the back button does
                // nothing.
                if (Device.RuntimePlatform == "Android")
                {
                    await GeneralUtils.SetMainPage(new MarketingSlider(true));
                }
                else if (Device.RuntimePlatform == "iOS")
                {
                    await GeneralUtils.SetMainPage(new MarketingSlider(true));
                }
            };

            ToolbarItems.Add(backButton);

			var baseUrl = DependencyService.Get<IBaseUrl>().Get();
			var user = global::Models.UserInfo.GetUserInfo();
			// The path is appended directly to the base URL, so a CurrLang of "en" gives baseUrl
			// followed by "Content/PrivacyPolicy_en.html".
			local.Source = baseUrl + string.Format("Content/PrivacyPolicy_{0}.html", user.CurrLang); 

		}	

		async void RedirectTo (object sender, EventArgs e)
		{
			// Pops this page off the modal stack with animation, unlike the back button, which
			// replaces the main page.
			await this.Navigation.PopModalAsync (true);
		}

	}
}
