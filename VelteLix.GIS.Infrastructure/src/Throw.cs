/*
 * Argument guards that throw exceptions naming the parameter. Null is checked before length, so
 * null gives ArgumentNullException and "" gives ArgumentException.
 */
using System;

namespace VelteLix.GIS.Infrastructure
{
    public static class Throw
    {
        public static void IfArgumentNull(object value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }

        public static void IfArgumentNullOrEmpty(string value, string name)
        {
            IfArgumentNull(value, name);
            if (value.Length == 0)
            {
                throw new ArgumentException("The value must not be empty.", name);
            }
        }
    }
}
