/*
 * Hosts the side menu and the detail area, routing each tapped menu item to a page by its
 * TargetType. Most items replace only Detail and close the menu. Log sending, logout and team
 * management call services or swap the whole root page through GeneralUtils.SetMainPage. The
 * team-management route builds a fresh MainPage of its own, and a non-success response there sends
 * the user to a login page that logs out first.
 */
using System;
using Xamarin.Forms;
using Syncfusion.ListView.XForms;

using Models;
using VelreRex.Models;
using VelreRex.Interfaces;
using VelreRex.Resx;
using Data;
using Utils;

namespace VelreRex
{
    public partial class MainPage : MasterDetailPage
    {
        /// <summary>
        /// Page-wide HUD used by the ManageMyTeams route; the log-sending route declares a local
        /// HUD of its own instead.
        /// </summary>
        IHud hud = DependencyService.Get<IHud>();
        public MainPage()
        {
            InitializeComponent();
            Title = AppResources.lbl_menu;

            ((Menu)this.Master).ListView.ItemTapped += (sender, e) =>
            { 
                // Tapped data that is not a MenuPageItem becomes null, and NavigateTo then does
                // nothing.
                NavigateTo(e.ItemData as MenuPageItem); 
            };
        }

        async void NavigateTo(MenuPageItem menu)
        {
            if (menu != null)
            {
                // An instance of TargetType is created for every item, though only the final else
                // branch shows it. A type that lacks a public parameterless constructor, or that
                // does not derive from Page, throws here.
                Page displayPage = (Page)Activator.CreateInstance(menu.TargetType);

                if (menu.TargetType == typeof(SendLogs))
                {
                    if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                    {
                        await DisplayAlert(AppResources.err_title, AppResources.err_no_internet, AppResources.msg_ok);
                        return;
                    }

                    var hud = DependencyService.Get<IHud>();
                    hud.Show("");

                    var logSendReq = await WSRecruitment.CheckLogEnableRequest();
                    // The server's answer is compared with the string "true". Any other value
                    // shows the log-failure message without sending anything.
                    if (logSendReq.Equals("true"))
                    {
                        var user_info = UserInfo.GetUserInfo();
                        // CanSendLog is saved as 1 before SendEmail runs.
                        user_info.CanSendLog = 1;
                        user_info.Save();
                        var tStatus = await SendLogs.SendEmail();
                        //Displaying Success or fail message 
                        if (tStatus.Code.Equals((int)Vars.QueryReturnEnum.SUCCESS))
                        {
                            hud.Dismiss();
                            await DisplayAlert(AppResources.dialog_title_success, tStatus.Message, AppResources.msg_ok);
                        }
                        else if (tStatus.Code.Equals((int)Vars.QueryReturnEnum.SESSION_EXPIRE))
                        {
                            // An expired session only hides the HUD and shows no alert.
                            hud.Dismiss();
                        }
                        else
                        {
                            hud.Dismiss();
                            await DisplayAlert(AppResources.txt_information, tStatus.Message, AppResources.msg_ok);
                       }
                    }
                    else
                    {
                        hud.Dismiss();
                        await DisplayAlert(AppResources.txt_information, AppResources.msg_log_failure, AppResources.msg_ok);
                    }
                    
                }
                else if (menu.TargetType == typeof(ContactsMainPage))
                {
                    var cdp = new NavigationPage(new ContactsMainPage("New"))
                    {
                        BarTextColor = App.BarTextColor,
                    };
                    Detail = cdp;
                    IsPresented = false;
                }
                else if (menu.TargetType == typeof(BRAREVEL_EcosystemPage))
                {
                    // Only iOS and Android get a page here. On any other platform nothing changes
                    // and the menu stays open.
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        var cdp = new NavigationPage(new BRAREVEL_EcosystemPage())
                        {
                            BarTextColor = App.BarTextColor,
                        };
                        Detail = cdp;
                        IsPresented = false;
                    }
                    else if (Device.RuntimePlatform == Device.Android)
                    {
                        var cdp = new NavigationPage(new BRAREVEL_EcosystemPage_Droid())
                        {
                            BarTextColor = App.BarTextColor,
                        };
                        Detail = cdp;
                        IsPresented = false;
                    }
                }
                else if (menu.TargetType == typeof(BRAREVELCoin_EcosystemPage))
                {
                    // Uses the same platform split as above, read through Device.OS instead of
                    // Device.RuntimePlatform.
                    if (Device.OS == TargetPlatform.iOS)
                    {
                        var cdp = new NavigationPage(new BRAREVELCoin_EcosystemPage())
                        {
                            BarTextColor = App.BarTextColor,
                        };
                        Detail = cdp;
                        IsPresented = false;
                    }
                    else if (Device.OS == TargetPlatform.Android)
                    {
                        var cdp = new NavigationPage(new BRAREVELCoin_EcosystemPage_Droid())
                        {
                            BarTextColor = App.BarTextColor,
                        };
                        Detail = cdp;
                        IsPresented = false;
                    }
                }
                else if (menu.TargetType == typeof(VelreRex.View.BRAREVELNewsPage))
                {
                    // Hands off to a platform service and closes the menu; Detail keeps its
                    // current page.
                    DependencyService.Get<IOpenBrarevelNewsApp>().OpenVelreRex();

                    IsPresented = false;
                }
                else if (menu.TargetType == typeof(Logout))
                {
                    // The session is cleared first, and then the root becomes a login page with no
                    // alert.
                    GeneralUtils.Logout();
                    await GeneralUtils.SetMainPage(new LoginPage());
                }
                else if (menu.TargetType == typeof(Gamification))
                {
                    var cdp = new NavigationPage(new Gamification(true))
                    {
                        BarTextColor = App.BarTextColor,
                    };
                    Detail = cdp;
                    IsPresented = false;
                }
                else if (menu.TargetType == typeof(VelreRex.View.BRAREVEL.BPpage))
                {
                    var cdp = new NavigationPage(new VelreRex.View.BRAREVEL.BPpage())
                    {
                        BarTextColor = App.BarTextColor,
                    };
                    Detail = cdp;
                    IsPresented = false;
                }
                else if (menu.TargetType == typeof(ManageMyTeams))
                {
                    // The HUD is shown before the connectivity check, so the offline path must
                    // dismiss it.
                    hud.Show("");
                    if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                    {
                        hud.Dismiss();
                        await DisplayAlert(AppResources.err_title, AppResources.err_no_internet, AppResources.msg_ok);
                        return;
                    }

                    try
                    {
                        var myBrarevelJourney = await WSGaming.GetBrarevelJourney(String.Empty);
                        MyTeamJourney myTeamJourney = await WSGaming.GetMyTeamJourney();
                        // The left and right counts come from the general journey, so both
                        // requests must succeed before the team page opens.
                        myTeamJourney.LeftCount = myBrarevelJourney.Parent.LeftCount;
                        myTeamJourney.RightCount = myBrarevelJourney.Parent.RightCount;

                        // Any code other than SUCCESS is treated as an expired session: the login page
                        // opens with its invalid-session alert.
                        if (myTeamJourney.Response.Code.Equals((int)Vars.QueryReturnEnum.SUCCESS))
                        {
                            hud.Dismiss();
                            // The root is replaced with a new MainPage rather than just Detail, so
                            // the team page opens under a fresh menu.
                            var nav = new MainPage();
                            nav.Detail = new NavigationPage(new ManageMyTeams(myTeamJourney)) { BarBackgroundColor = Color.FromHex(App.BarBackgroundColor), BarTextColor = App.BarTextColor, };
                            nav.IsPresented = false;
                            await GeneralUtils.SetMainPage(nav);
                        }
                        else
                        {
                            hud.Dismiss();
                            await GeneralUtils.SetMainPage(new LoginPage(true));
                        }
                    }
                    catch (Exception)
                    {
                        hud.Dismiss();
                        await DisplayAlert(AppResources.err_title, AppResources.err_no_response, AppResources.msg_ok);
                    }
                }
                else
                {
 
                    // Fallback items show the instance created above. Only BarTextColor is set
                    // here, unlike the root pages built for SetMainPage, which also set
                    // BarBackgroundColor.
                    var cdp = new NavigationPage(displayPage)
                    {
                        BarTextColor = App.BarTextColor,
                    };
                    Detail = cdp;
                    IsPresented = false;
                }
            }
        }
     }
}
