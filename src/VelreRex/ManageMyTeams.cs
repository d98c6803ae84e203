/*
 * Builds a page showing the user's two teams. Each side gets a label with that side's count,
 * followed by a list whose rows show each member's Name, with RankTitle beneath it. The
 * parameterless constructor builds the page from a newly constructed MyTeamJourney.
 */
using System.Collections.Generic;
using Xamarin.Forms;

using Models;
using VelreRex.Resx;

namespace VelreRex
{
    /// <summary>
    /// The user's left and right teams: each side's count and members.
    /// </summary>
    public class ManageMyTeams : ContentPage
    {
        public ManageMyTeams() : this(new MyTeamJourney())
        {
        }

        public ManageMyTeams(MyTeamJourney team)
        {
            Title = AppResources.lbl_my_teams;
            Content = new StackLayout
            {
                Padding = 20,
                Children =
                {
                    new Label { Text = AppResources.lbl_left_team + ": " + team.LeftCount },
                    Members("left", team.Left),
                    new Label { Text = AppResources.lbl_right_team + ": " + team.RightCount },
                    Members("right", team.Right)
                }
            };
        }

        static ListView Members(string name, List<BRAREVELSide> members)
        {
            var list = new ListView { StyleId = name, ItemsSource = members };
            list.ItemTemplate = new DataTemplate(() =>
            {
                var cell = new TextCell();
                cell.SetBinding(TextCell.TextProperty, "Name");
                cell.SetBinding(TextCell.DetailProperty, "RankTitle");
                return cell;
            });
            return list;
        }
    }
}
