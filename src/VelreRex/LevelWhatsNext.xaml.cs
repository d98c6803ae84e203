/*
 * Works out whether every tracked journey level is done and binds the page to itself so the XAML
 * can read the result.
 */
using System;
using Xamarin.Forms;
using Models;

namespace VelreRex
{
    public partial class LevelWhatsNext : ContentPage
    {
        public string AreLevelsCompleted { get; set; }

        public LevelWhatsNext()
        {
            InitializeComponent();

            // The flag is "1" only when Level1, Level2 and Platinum all equal "1". It is set
            // before BindingContext because the auto-property raises no change notice.
            if (JourneyCacheData.Parent.Level1.Equals("1") && JourneyCacheData.Parent.Level2.Equals("1") && JourneyCacheData.Parent.Platinum.Equals("1"))
            {
                AreLevelsCompleted = "1";
            }
            else{
                AreLevelsCompleted = "0";
            }

            this.BindingContext = this;
        }

    }
}
