// Stands in for Syncfusion's Xamarin list view (paid licence, not served): the tap's arguments.
using System;

namespace Syncfusion.ListView.XForms
{
    public class ItemTappedEventArgs : EventArgs
    {
        public object ItemData { get; set; }
    }
}
