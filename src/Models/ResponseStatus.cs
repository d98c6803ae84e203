/*
 * Defines the result shape of web-service calls: a status text, an integer code, the request URL
 * and a message. A generic variant also carries a payload of type T.
 */
using SQLite;
using Xamarin.Forms;

namespace Models
{
    public class ResponseStatus
    {
        public string Status { get; set; }
        /// <summary>
        /// WSUtils fills this with a Vars.QueryReturnEnum value cast to int.
        /// </summary>
        public int Code { get; set; }
        public string Url { get; set; }
        public string Message { get; set; }

        public ResponseStatus()
        {

        }
    }
    public class ResponseStatusGen<T>
    {
        public string Status { get; set; }
        public int Code { get; set; }
        public string Url { get; set; }
        public string Message { get; set; }
        public T GenProp { get; set; }
    }
}
