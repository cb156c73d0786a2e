/*
 * Checks CellRange's corner and its size, with both ends counted.
 */
using Xunit;

namespace NorroRio.ExcelInterop.Tests
{
    public class CellRangeTests
    {
        [Fact]
        public void CountsBothEnds()
        {
            // The arguments are start column, end column, start row and end row, so columns 2 to 4
            // count 3 and rows 3 to 7 count 5.
            var range = new CellRange(2, 4, 3, 7);
            Assert.Equal(2, range.Left);
            Assert.Equal(3, range.Top);
            Assert.Equal(3, range.Columns);
            Assert.Equal(5, range.Rows);
        }
    }
}
