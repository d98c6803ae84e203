// Stands in for Syncfusion's Xamarin circular gauge (paid licence, not served): a view holding
// scales of coloured ranges and header texts; nothing draws it here.
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.SfGauge.XForms
{
    public class SfCircularGauge : Xamarin.Forms.View
    {
        public ObservableCollection<Scale> Scales { get; } = new ObservableCollection<Scale>();
        public ObservableCollection<Header> Headers { get; } = new ObservableCollection<Header>();
    }

    public class Scale
    {
        public double StartValue { get; set; }
        public double EndValue { get; set; } = 100;
        public ObservableCollection<Range> Ranges { get; } = new ObservableCollection<Range>();
    }

    public class Range
    {
        public double StartValue { get; set; }
        public double EndValue { get; set; }
        public Color Color { get; set; }
        public double Thickness { get; set; }
    }

    public class Header
    {
        public string Text { get; set; }
    }
}
