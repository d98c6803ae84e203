/*
 * Holds a user's coin total and per-item coin details, with every figure kept as a string.
 */
using System.Collections.Generic;

namespace Models
{
    public class BRAREVELCoinBalance
    {
        public string MemberName { get; set; }
        public string Description { get; set; }
        public string Quantity { get; set; }
        public string SmallImageURL { get; set; }
        public string MediumImageURL { get; set; }
        public string LargeImageURL { get; set; }
        public string FrameName { get; set; }
    }

    public class UserBalance
    {
        public string TotalCoins { get; set; }
        /// <summary>
        /// Starts as an empty string, while TotalCoins and CoinDetails stay null until assigned.
        /// </summary>
        public string Status { get; set; } = "";
        public List<BRAREVELCoinBalance> CoinDetails { get; set; }

    }
}
