namespace VelreRex.Models
{
    /// <summary>
    /// One Dashboard list entry; pg_name is the text shown.
    /// </summary>
    public class BRAREVELDashboardM
    {
        public string pg_name { get; set; }
    }
}
