namespace NorroRio.ExcelInterop
{
    /// <summary>
    /// Represents a rectangular range of cells by its first and last column and row / 1-based.
    /// </summary>
    public sealed class CellRange
    {
        private readonly int _startColumn;
        private readonly int _endColumn;
        private readonly int _startRow;
        private readonly int _endRow;

        /// <summary>
        /// Gets the first column of the range.
        /// </summary>
        public int Left
        {
            get { return _startColumn; }
        }

        /// <summary>
        /// Gets the first row of the range.
        /// </summary>
        public int Top
        {
            get { return _startRow; }
        }

        /// <summary>
        /// Gets the number of columns, both ends included.
        /// </summary>
        public int Columns
        {
            get { return _endColumn - _startColumn + 1; }
        }

        /// <summary>
        /// Gets the number of rows, both ends included.
        /// </summary>
        public int Rows
        {
            get { return _endRow - _startRow + 1; }
        }

        public CellRange(int startColumn, int endColumn, int startRow, int endRow)
        {
            _startColumn = startColumn;
            _endColumn = endColumn;
            _startRow = startRow;
            _endRow = endRow;
        }
    }
}
