/*
 * Tests the string extension ParseCoordinates in both forms: the one returning an array and the
 * one filling two ref values. The tests cover separators, culture and guard behaviour.
 */
using System;
using System.Globalization;
using System.Threading;
using VelteLix.GIS.Infrastructure;
using Xunit;

namespace MPACT.Tests
{
    public class ValidationExtensionsTests
    {
        [Theory]
        [InlineData("1.5, -2")]
        [InlineData("1.5||-2")]
        [InlineData(" 1.5 ,| -2 ")]
        public void ParseCoordinatesSplitsOnAnyRunOfSeparators(string coordinates)
        {
            double x = 0, y = 0;
            Assert.Equal(new[] { 1.5, -2 }, coordinates.ParseCoordinates());
            Assert.True(coordinates.ParseCoordinates(ref x, ref y));
            Assert.Equal(new[] { 1.5, -2 }, new[] { x, y });
        }

        [Fact]
        public void ParseCoordinatesReadsPointDecimalsUnderACommaDecimalCulture()
        {
            double x = 0, y = 0;
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as its decimal separator, so a parse that followed the current
            // culture would misread "1.5". The finally block restores the thread's culture for
            // later tests.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(new[] { 1.5, -2 }, "1.5, -2".ParseCoordinates());
                "1.5|-2".ParseCoordinates(ref x, ref y);
                Assert.Equal(new[] { 1.5, -2 }, new[] { x, y });
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ParseCoordinatesRejectsNullOrEmpty()
        {
            double x = 0, y = 0;
            Assert.Throws<ArgumentNullException>(() => ((string)null).ParseCoordinates());
            // Assert.Throws matches the exact type, so an empty string must throw a plain
            // ArgumentException, not the derived ArgumentNullException that null throws.
            Assert.Throws<ArgumentException>(() => string.Empty.ParseCoordinates(ref x, ref y));
        }
    }
}
