/*
 * Lists the contacts stored on the device that have one status, showing each contact's name and
 * mobile number; the parameterless constructor uses "New".
 */
using Xamarin.Forms;

using Models;
using VelreRex.Resx;

namespace VelreRex
{
    /// <summary>
    /// The phone contacts stored with the given status.
    /// </summary>
    public class ContactsMainPage : ContentPage
    {
        public ContactsMainPage() : this("New")
        {
        }

        public ContactsMainPage(string status)
        {
            Title = AppResources.pg_add_member;
            // The query runs once, when the page is built, so contacts saved later show up only on
            // a newly created page.
            var contacts = new ListView { StyleId = "contacts", ItemsSource = UserContacts.GetUserContactsByStatus(status) };
            contacts.ItemTemplate = new DataTemplate(() =>
            {
                var cell = new TextCell();
                // The binding paths name properties of the UserContacts items.
                cell.SetBinding(TextCell.TextProperty, "ContactName");
                cell.SetBinding(TextCell.DetailProperty, "MobileNumber");
                return cell;
            });
            Content = contacts;
        }
    }
}
