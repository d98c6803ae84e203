namespace VelreRex
{
    public static class Vars
    {
        /// <summary>
        /// The Code of a ResponseStatus.
        /// </summary>
        public enum QueryReturnEnum
        {
            FAILED = -1,
            ERROR = 0,
            SUCCESS = 1,
            SESSION_EXPIRE = 2
        }
    }
}
