/*
 * Extension methods that split a coordinate string into two doubles, returning them as an array or
 * through ref parameters.
 */
using System;
using System.Globalization;

namespace VelteLix.GIS.Infrastructure
{
    public static class ValidationExtensions
    {
        /// <summary>
        /// With empty entries removed, "1.5, 2" splits into "1.5" and "2".
        /// </summary>
        internal static char[] SplitChars = new[] {',', ' ', '|'};

        public static Double[] ParseCoordinates(this String coordinates)
        {
            Throw.IfArgumentNullOrEmpty(coordinates, "coordinates");

            String[] xy = coordinates.Split(SplitChars, StringSplitOptions.RemoveEmptyEntries);
            // Invariant culture keeps the dot as the decimal mark in any locale; tokens after the
            // second are ignored.
            Double x = Convert.ToDouble(xy[0], CultureInfo.InvariantCulture);
            Double y = Convert.ToDouble(xy[1], CultureInfo.InvariantCulture);
        
            return new []{x, y};
        }

        public static Boolean ParseCoordinates(this String coordinates, ref Double x, ref Double y)
        {
            Throw.IfArgumentNullOrEmpty(coordinates, "coordinates");

            String[] xy = coordinates.Split(SplitChars, StringSplitOptions.RemoveEmptyEntries);
            x = Convert.ToDouble(xy[0], CultureInfo.InvariantCulture);
            y = Convert.ToDouble(xy[1], CultureInfo.InvariantCulture);

            return true;
        }
    }
}
