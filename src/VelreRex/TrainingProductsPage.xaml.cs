/*
 * Lists training modules whose images get string binding contexts from a platform-specific link
 * dictionary. The tap handlers read the sending image's context string to pick a route: a modal
 * description page or a video. Description pages are wrapped in a NavigationPage with the app's
 * bar colors so their toolbar item can show.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Models;

namespace VelreRex
{
    public partial class TrainingProductsPage : ContentPage
    {
        public TrainingProductsPage()
        {

            Dictionary<string, string> trainingProdLinks;
            if (Device.OS == TargetPlatform.Android)
            {
                trainingProdLinks = Utils.GeneralUtils.GetTrainingProductLinks();
            }
            else
            {
                trainingProdLinks = Utils.GeneralUtils.GetTrainingProductLinksIOS();
            }

            InitializeComponent();

            // The dictionary must contain module1, module2 and module3, or the indexer throws
            // KeyNotFoundException.
            module1.BindingContext = trainingProdLinks["module1"];
            module2.BindingContext = trainingProdLinks["module2"];
            module3.BindingContext = trainingProdLinks["module3"];

            if (Device.OS == TargetPlatform.Android)
            {
                Title = Resx.AppResources.lbl_home;
            }
        }

        async void ImageTapped(object sender, EventArgs e)
        {
            string clickedLinkType = ((Image)sender).BindingContext.ToString();
            // Only the exact context "ShortDesc" opens the short page, and every other value falls
            // through to the full description.
            if (clickedLinkType.Equals("ShortDesc"))
            {
                var nav = new NavigationPage(new ShortDescriptionPage());
                nav.BarBackgroundColor = Color.FromHex(App.BarBackgroundColor);
                nav.BarTextColor = App.BarTextColor;

                await Navigation.PushModalAsync(nav);
            }
            else
            {
                var nav = new NavigationPage(new FullDescriptionPage());
                nav.BarBackgroundColor = Color.FromHex(App.BarBackgroundColor);
                nav.BarTextColor = App.BarTextColor;

                await Navigation.PushModalAsync(nav);
            }
        }

        void PlayVideo(object sender, EventArgs e)
        {
            Image clickedItem = (Image)sender;
            // On Android the context string goes to the platform video service. Elsewhere a
            // VideoView is pushed onto the current stack, not modally, and that push is not
            // awaited.
            if (Device.OS == TargetPlatform.Android)
            {
                DependencyService.Get<IWorkoutVideo>().Play(clickedItem.BindingContext.ToString());
            }
            else
            {
                Navigation.PushAsync(new VideoView(clickedItem.BindingContext.ToString()));
            }
        }

    }
}
