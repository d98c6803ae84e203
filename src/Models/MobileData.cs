/*
 * Plain data holder for a mobile number with two integer status fields and a text status.
 */
namespace Models
{
    public class MobileData
    {
        public int ContactStaus { get; set; }
        public int StatusCode { get; set; }
        public string MobileNumber { get; set; }

        public string NumberStatus { get; set; }
        public MobileData() { }
    }
}
