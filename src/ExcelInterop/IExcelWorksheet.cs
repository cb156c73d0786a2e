/*
 * Declares a worksheet whose cells are read, written, formatted and merged by row with a column
 * number or a column name, plus charts, pictures, fonts, print settings, copy, move and delete.
 * Block methods take the top-left cell, then a row count and a column count.
 */
using System;

namespace NorroRio.ExcelInterop
{
    /// <summary>
    /// A worksheet of an <see cref="IExcelFile"/>.
    /// </summary>
    public interface IExcelWorksheet : IDisposable
    {
        int Index { get; }

        int No { get; }

        string Name { get; set; }

        string PrintArea { get; set; }

        bool CenterHorizontally { get; set; }

        bool CenterVertically { get; set; }

        CellRange GetUsedRange();

        void SetValue(int rowIndex, int columnIndex, object value);

        /// <summary>
        /// Program writes a 4-by-2 array at (1, 1); its first dimension, 4 long, matches the row
        /// count it then passes to SetSourceData.
        /// </summary>
        void SetValue(int rowIndex, int columnIndex, object[,] values);

        void SetValue(int rowIndex, string columnName, object value);

        object GetValue(int rowIndex, int columnIndex);

        object[,] GetValue(int rowIndex, int columnIndex, int rowCount, int columnCount);

        object GetValue(int rowIndex, string columnName);

        void SetNumberFormatLocal(int rowIndex, int columnIndex, string format);

        void SetNumberFormatLocal(int rowIndex, string columnName, string format);

        /// <summary>
        /// Program's call (2, 2, 3, 1, "#,##0") covers rows 2 to 4 of column 2, the three sales
        /// numbers below the header.
        /// </summary>
        void SetNumberFormatLocal(int rowIndex, int columnIndex, int rowCount, int columnCount, string format);

        void SetNumberFormatLocal(int rowIndex, string columnName, int rowCount, int columnCount, string format);

        /// <summary>
        /// Top comes before left here, while ChartObjects.Add in the interop types takes Left
        /// first; Program's AddChart(10, 150, 360, 220) asks for top 10 and left 150.
        /// </summary>
        IExcelChart AddChart(double top, double left, double width, double height);

        void AddPictureOfPoint(string fileName, float left, float top, float width, float height);

        void AddPictureOfCell(string fileName, int rowIndex, int columnIndex, float width, float height);

        void AddPictureOfCell(string fileName, int rowIndex, string columnName, float width, float height);

        void AddPictureOfRange(string fileName, int rowIndex, int columnIndex, int rowCount, int columnCount);

        void AddPictureOfRange(string fileName, int rowIndex, string columnName, int rowCount, int columnCount);

        IExcelFont GetFont(int rowIndex, int columnIndex);

        IExcelFont GetFont(int rowIndex, string columnName);

        void MergeCell(int rowIndex, int columnIndex, int rowCount, int columnCount);

        void MergeCell(int rowIndex, string columnName, int rowCount, int columnCount);

        IExcelWorksheet Copy(string name);

        void Move(IExcelWorksheet after);

        void Delete();

        void Print(bool showPreview);
    }
}
