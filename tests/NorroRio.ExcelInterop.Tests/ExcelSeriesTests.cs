/*
 * Checks that ExcelSeries refuses line transparency values outside 0 to 1.
 */
using System;
using System.Runtime.Serialization;
using NorroRio.ExcelInterop.v12;
using Xunit;

namespace NorroRio.ExcelInterop.Tests
{
    public class ExcelSeriesTests
    {
        [Fact]
        public void LineTransparencyRefusesValuesOutsideZeroToOne()
        {
            // ExcelSeries's constructor reads Excel's series, so the instance is made without it.
            var series = (ExcelSeries)FormatterServices.GetUninitializedObject(typeof(ExcelSeries));
            // -0.1 lies just below the range and 1.5 just above it; since no series was read in,
            // the setter has to throw before it touches Excel.
            Assert.Throws<ArgumentOutOfRangeException>(() => series.LineTransparency = -0.1f);
            Assert.Throws<ArgumentOutOfRangeException>(() => series.LineTransparency = 1.5f);
        }
    }
}
