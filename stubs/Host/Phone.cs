// Stand-in for the phone's screen and finger: starts the app on the stand-in platform, tells what
// a screen would show and carries out typed touches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Syncfusion.SfGauge.XForms;

using Models;
using VelreRex;

namespace Host
{
    public class Phone
    {
        /// <summary>
        /// What the phone was asked besides the screen: alerts, the HUD, links, videos.
        /// </summary>
        public static List<string> Said { get; } = new List<string>();
        public static bool Echo { get; set; }

        static Phone()
        {
            // Answers each alert at once with true, as if its accept button were pressed; on a
            // phone, DisplayAlert waits for the user to choose.
            MessagingCenter.Subscribe<Page, AlertArguments>(Said, Page.AlertSignalName, (page, alert) =>
            {
                Tell("alert: " + alert.Title + " | " + alert.Message);
                alert.SetResult(true);
            });
        }

        public static void Tell(string line)
        {
            Said.Add(line);
            if (Echo)
            {
                Console.WriteLine(line);
            }
        }

        public MainThread MainThread { get; } = new MainThread();
        public PlatformServices Platform { get; }
        public App App { get; private set; }

        public Phone()
        {
            Platform = new PlatformServices(MainThread);
            Device.PlatformServices = Platform;
            Device.SetIdiom(TargetIdiom.Phone);
        }

        /// <summary>
        /// Hands the app a push token, as the phone's push service does at start, then starts it.
        /// </summary>
        public void Start()
        {
            Run(() =>
            {
                var user = UserInfo.GetUserInfo();
                // A new random token on every start, where a phone's push service would supply its
                // own.
                user.DeviceToken = "push-" + Guid.NewGuid().ToString("N");
                user.Save();
                App = new App();
                App.SendStart();
            });
        }

        /// <summary>
        /// Runs the action on the UI thread, then everything it leads to, showing each page.
        /// </summary>
        public void Run(Action action)
        {
            MainThread.Run(action, () =>
            {
                foreach (var page in Pages())
                {
                    // A real renderer sets IsPlatformEnabled when it shows a page; here every
                    // reachable page is marked after each round of queued work, since nothing is
                    // drawn.
                    page.IsPlatformEnabled = true;
                }
            }, TimeSpan.FromSeconds(30));
        }

        IEnumerable<Page> Pages()
        {
            if (App?.MainPage == null)
            {
                return Enumerable.Empty<Page>();
            }
            return new[] { App.MainPage }.Concat(App.MainPage.Navigation.ModalStack).SelectMany(Descend);
        }

        static IEnumerable<Page> Descend(Page page)
        {
            IEnumerable<Page> children = Enumerable.Empty<Page>();
            if (page is MasterDetailPage shell)
            {
                children = new[] { shell.Master, shell.Detail }.Where(p => p != null);
            }
            else if (page is NavigationPage nav)
            {
                children = nav.Navigation.NavigationStack;
            }
            else if (page is MultiPage<Page> multi)
            {
                children = multi.Children;
            }
            return new[] { page }.Concat(children.SelectMany(Descend));
        }

        /// <summary>
        /// The page on top: the last modal, else the main page's detail or navigation top.
        /// </summary>
        public Page CurrentPage => Visible(App.MainPage.Navigation.ModalStack.LastOrDefault() ?? App.MainPage);

        static Page Visible(Page page)
        {
            if (page is MasterDetailPage shell)
            {
                return Visible(shell.Detail);
            }
            if (page is NavigationPage nav)
            {
                return Visible(nav.CurrentPage);
            }
            return page;
        }

        public string Screen()
        {
            var text = new StringBuilder();
            Describe(CurrentPage, text);
            return text.ToString();
        }

        static void Describe(Page page, StringBuilder text)
        {
            text.AppendLine("== " + page.Title + " ==");
            for (int i = 0; i < page.ToolbarItems.Count; i++)
            {
                text.AppendLine("toolbar " + i + ": " + (page.ToolbarItems[i].Text ?? page.ToolbarItems[i].IconImageSource?.ToString()));
            }
            foreach (var element in Elements(page))
            {
                var line = Line(element);
                if (line != null)
                {
                    text.AppendLine(line);
                }
            }
            if (page is MultiPage<Page> multi)
            {
                foreach (var child in multi.Children)
                {
                    Describe(child, text);
                }
            }
        }

        /// <summary>
        /// The visible elements below root, not entering other pages or list rows.
        /// </summary>
        static IEnumerable<Element> Elements(Element root)
        {
            foreach (var child in ((IElementController)root).LogicalChildren)
            {
                if (child is Page || (child is VisualElement visual && !visual.IsVisible))
                {
                    continue;
                }
                yield return child;
                if (!(child is ListView))
                {
                    foreach (var element in Elements(child))
                    {
                        yield return element;
                    }
                }
            }
        }

        static string Line(Element element)
        {
            var name = string.IsNullOrEmpty(element.StyleId) ? "" : " " + element.StyleId;
            switch (element)
            {
                case Label label:
                    return "label" + name + ": " + label.Text;
                case Entry entry:
                    return "entry" + name + ": " + (entry.IsPassword && !string.IsNullOrEmpty(entry.Text) ? "***" : entry.Text) + " (" + entry.Placeholder + ")";
                case Editor editor:
                    return "editor" + name + ": " + editor.Text;
                case Button button:
                    return "button: " + button.Text;
                case Switch toggle:
                    return "switch" + name + ": " + (toggle.IsToggled ? "on" : "off");
                case Image image:
                    return "image" + name + ": " + ImageFile(image);
                case WebView web:
                    return "web" + name + ": " + (web.Source as UrlWebViewSource)?.Url;
                case SfCircularGauge gauge:
                    return "gauge" + name + ": " + string.Join(" ", gauge.Headers.Select(h => h.Text)) + " ["
                        + string.Join(", ", gauge.Scales.SelectMany(s => s.Ranges).Select(r => r.StartValue + "-" + r.EndValue + " " + r.Color.ToHex())) + "]";
                case ListView list:
                    var rows = new StringBuilder("list" + name + ":");
                    int index = 0;
                    foreach (var item in (IEnumerable)list.ItemsSource ?? new object[0])
                    {
                        rows.Append("\n  " + index++ + " " + RowText(list, item));
                    }
                    return rows.ToString();
                default:
                    return null;
            }
        }

        static string RowText(ListView list, object item)
        {
            if (list.ItemTemplate?.CreateContent() is TextCell cell)
            {
                cell.BindingContext = item;
                return string.IsNullOrEmpty(cell.Detail) ? cell.Text : cell.Text + " (" + cell.Detail + ")";
            }
            return item.ToString();
        }

        static string ImageFile(Image image) => (image.Source as FileImageSource)?.File ?? (image.Source as UriImageSource)?.Uri?.ToString();

        /// <summary>
        /// The element of the screen with that name, button text or image file.
        /// </summary>
        public Element Find(string name)
        {
            var page = CurrentPage;
            var pages = page is MultiPage<Page> multi ? new[] { page }.Concat(multi.Children) : new[] { page };
            return pages.SelectMany(Elements).FirstOrDefault(e => e.StyleId == name || (e is Button b && b.Text == name) || (e is Image i && ImageFile(i) == name))
                ?? throw new ArgumentException("nothing named " + name + " on the screen");
        }

        /// <summary>
        /// type NAME TEXT, tap NAME, item NAME INDEX, menu INDEX, toolbar INDEX or back.
        /// </summary>
        public void Do(string touch)
        {
            var words = touch.Trim().Split(' ', 2);
            var rest = words.Length > 1 ? words[1] : "";
            var nameAndText = rest.Split(' ', 2);
            Run(() =>
            {
                switch (words[0])
                {
                    case "type":
                        ((InputView)Find(nameAndText[0])).Text = nameAndText.Length > 1 ? nameAndText[1] : "";
                        break;
                    case "tap":
                        Tap(Find(rest));
                        break;
                    case "item":
                        ((ListView)Find(nameAndText[0])).NotifyRowTapped(int.Parse(nameAndText[1]), null);
                        break;
                    case "menu":
                        ((VelreRex.Menu)((MasterDetailPage)App.MainPage).Master).ListView.NotifyRowTapped(int.Parse(rest), null);
                        break;
                    case "toolbar":
                        ((IMenuItemController)CurrentPage.ToolbarItems[int.Parse(rest)]).Activate();
                        break;
                    case "back":
                        Back();
                        break;
                    default:
                        throw new ArgumentException("unknown touch: " + touch);
                }
            });
        }

        static void Tap(Element element)
        {
            if (element is Button button)
            {
                button.SendClicked();
            }
            else if (element is Switch toggle)
            {
                toggle.IsToggled = !toggle.IsToggled;
            }
            else
            {
                var view = (Xamarin.Forms.View)element;
                foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>())
                {
                    tap.SendTapped(view);
                }
            }
        }

        void Back()
        {
            if (App.MainPage.Navigation.ModalStack.Count > 0)
            {
                // The pop is not awaited here; MainThread.Run keeps running until the pending work
                // finishes.
                App.MainPage.Navigation.PopModalAsync();
                return;
            }
            var nav = Pages().OfType<NavigationPage>().LastOrDefault(n => n.Navigation.NavigationStack.Count > 1)
                ?? throw new InvalidOperationException("nothing to go back to");
            nav.PopAsync();
        }
    }
}
