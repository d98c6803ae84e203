/*
 * Mirrors the level-one page for level two. The constructor reads the cached Level2 flag once and
 * shows either the congratulations elements or the title, star, invite, follow-up and teams
 * elements, never both sets.
 */
using System;
using Xamarin.Forms;
using Models;

namespace VelreRex
{
    public partial class LevelTwoPage : ContentPage
    {
        public LevelTwoPage()
        {
            InitializeComponent();
            // Only the exact string "1" selects the congratulations layout. Level2 must be
            // non-null for Equals to be called, and a later change to the flag needs a new page
            // instance to show.
            if (JourneyCacheData.Parent.Level2.Equals("1"))
            {
                Level2CongratulationsScreen.IsVisible = true;
                level2_cong_title.IsVisible = true;
                level2_footer.IsVisible = true;
                level2_page_title.IsVisible = false;
                Level2PageStar.IsVisible = false;
                Level2PageInvite100.IsVisible = false;
                Level2PageFollowUp.IsVisible = false;
                Level2PageInvite10.IsVisible = false;
                Level2PageMyTeams.IsVisible = false;
            } 
            else
            {
                Level2CongratulationsScreen.IsVisible = false;
                level2_cong_title.IsVisible = false;
                level2_footer.IsVisible = false;
                level2_page_title.IsVisible = true;
                Level2PageStar.IsVisible = true;
                Level2PageInvite100.IsVisible = true;
                Level2PageFollowUp.IsVisible = true;
                Level2PageInvite10.IsVisible = true;
                Level2PageMyTeams.IsVisible = true;
            }
        }

    }
}
