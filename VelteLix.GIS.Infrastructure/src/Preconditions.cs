namespace VelteLix.GIS.Infrastructure
{
    public static class Preconditions
    {
        /// <summary>
        /// Returns the value, so a check can stand where a constructor argument is passed on.
        /// </summary>
        public static string CheckNotNullOrEmpty(string value, string name)
        {
            Throw.IfArgumentNullOrEmpty(value, name);
            return value;
        }
    }
}
