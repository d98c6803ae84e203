/*
 * Builds MainPage's side menu as a Syncfusion list of ten MenuPageItem entries, each showing its
 * localized Title. The list is created once and exposed through ListView, so whoever owns the menu
 * can react to row taps by reading the tapped item's TargetType.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Syncfusion.ListView.XForms;

using VelreRex.Models;
using VelreRex.Resx;

namespace VelreRex
{
    /// <summary>
    /// The side menu of MainPage: Dashboard as home, then each page type MainPage.NavigateTo
    /// handles.
    /// </summary>
    public class Menu : ContentPage
    {
        public SfListView ListView { get; } = new SfListView { StyleId = "menu" };

        public Menu()
        {
            Title = AppResources.lbl_menu;
            ListView.ItemTemplate = new DataTemplate(() =>
            {
                var cell = new TextCell();
                // Only Title is bound; TargetType is never displayed.
                cell.SetBinding(TextCell.TextProperty, "Title");
                return cell;
            });
            // Row order is the row index. Menu 0 opens Dashboard and menu 9 is Logout, so
            // inserting an entry shifts every later index.
            ListView.ItemsSource = new List<MenuPageItem>
            {
                new MenuPageItem { Title = AppResources.lbl_home, TargetType = typeof(Dashboard) },
                new MenuPageItem { Title = AppResources.lbl_journey, TargetType = typeof(Gamification) },
                new MenuPageItem { Title = AppResources.lbl_my_teams, TargetType = typeof(ManageMyTeams) },
                new MenuPageItem { Title = AppResources.pg_add_member, TargetType = typeof(ContactsMainPage) },
                new MenuPageItem { Title = AppResources.lbl_buy_products, TargetType = typeof(View.BRAREVEL.BPpage) },
                new MenuPageItem { Title = AppResources.lbl_brarevel_ecosystem, TargetType = typeof(BRAREVEL_EcosystemPage) },
                new MenuPageItem { Title = AppResources.lbl_leocoin_ecosystem, TargetType = typeof(BRAREVELCoin_EcosystemPage) },
                new MenuPageItem { Title = AppResources.pg_brarevel_news, TargetType = typeof(View.BRAREVELNewsPage) },
                new MenuPageItem { Title = AppResources.lbl_send_logs, TargetType = typeof(SendLogs) },
                new MenuPageItem { Title = AppResources.lbl_logout, TargetType = typeof(Logout) }
            };
            Content = ListView;
        }
    }
}
