using System;

namespace VelreRex.Models
{
    /// <summary>
    /// One side menu entry: its text and the page type MainPage.NavigateTo dispatches on.
    /// </summary>
    public class MenuPageItem
    {
        public string Title { get; set; }
        public Type TargetType { get; set; }
    }
}
