// Stands in for Syncfusion's Xamarin list view (paid licence, not served): a Xamarin.Forms
// ListView whose tap is raised again with the item as ItemData.
using System;

namespace Syncfusion.ListView.XForms
{
    public class SfListView : Xamarin.Forms.ListView
    {
        public new event EventHandler<ItemTappedEventArgs> ItemTapped;

        public SfListView()
        {
            base.ItemTapped += (sender, e) => ItemTapped?.Invoke(this, new ItemTappedEventArgs { ItemData = e.Item });
        }
    }
}
