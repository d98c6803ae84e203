/*
 * Switches the level-one page between two layouts based on the cached journey flag. It shows a
 * congratulations view when the level is marked done, and otherwise the title, star and task
 * elements.
 */
using System;
using Xamarin.Forms;
using Models;

namespace VelreRex
{
    public partial class LevelOnePage : ContentPage
    {
        public LevelOnePage()
        {
            InitializeComponent();
            HandleGamingVisibility();
        }

        private void HandleGamingVisibility(){
            // Only the exact string "1" counts as completed, and any other value shows the task
            // list. Level1 must not be null, because Equals is called on it. The check runs only
            // from the constructor, so a later flag change is not reflected on this page instance.
            if (JourneyCacheData.Parent.Level1.Equals("1"))
            {
                Level1CongratulationsScreen.IsVisible = true;
                level1_cong_title.IsVisible = true;
                level1_footer.IsVisible = true;
                level1_page_title.IsVisible = false;
                Level1PageStar.IsVisible = false;
                Level1PageInvite.IsVisible = false;
                Level1PageBRAREVELMember.IsVisible = false;       
                Level1PageVerifyEmail.IsVisible = false;
                Level1PageGetBRAREVEL.IsVisible = false;
            } 
            else
            {
                Level1CongratulationsScreen.IsVisible = false;
                level1_cong_title.IsVisible = false;
                level1_footer.IsVisible = false;
                level1_page_title.IsVisible = true;
                Level1PageStar.IsVisible = true;
                Level1PageInvite.IsVisible = true;
                Level1PageBRAREVELMember.IsVisible = true;
                Level1PageVerifyEmail.IsVisible = true;
                Level1PageGetBRAREVEL.IsVisible = true;
            }
        }

    }
}
