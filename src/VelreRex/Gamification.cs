using System;
using Xamarin.Forms;

using Data;
using VelreRex.Resx;

namespace VelreRex
{
    /// <summary>
    /// The journey: LevelOnePage, LevelTwoPage and LevelWhatsNext, which read JourneyCacheData.
    /// </summary>
    public class Gamification : TabbedPage
    {
        public Gamification()
        {
            Title = AppResources.lbl_journey;
        }

        /// <summary>
        /// With loadJourney the journey is fetched before the levels are built: after a restart
        /// JourneyCacheData is empty and the level pages would throw on it.
        /// </summary>
        public Gamification(bool loadJourney) : this()
        {
            if (loadJourney)
            {
                Load();
            }
            else
            {
                AddLevels();
            }
        }

        async void Load()
        {
            var journey = await WSGaming.GetBrarevelJourney(String.Empty);
            if (journey.Response.Code.Equals((int)Vars.QueryReturnEnum.SUCCESS))
            {
                AddLevels();
            }
            else if (!journey.Response.Code.Equals((int)Vars.QueryReturnEnum.SESSION_EXPIRE))
            {
                await DisplayAlert(AppResources.err_title, journey.Response.Message, AppResources.msg_ok);
            }
        }

        void AddLevels()
        {
            Children.Add(new LevelOnePage());
            Children.Add(new LevelTwoPage());
            Children.Add(new LevelWhatsNext());
        }
    }
}
