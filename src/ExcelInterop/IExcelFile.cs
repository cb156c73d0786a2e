/*
 * Declares a workbook that can be created or opened, reached sheet by sheet, saved, printed and
 * closed. Program calls CreateNew, then GetWorkSheet, then Save with a format, all inside using so
 * that Dispose runs last.
 */
using System;

namespace NorroRio.ExcelInterop
{
    /// <summary>
    /// An Excel workbook file, whatever the version of Excel that opens it.
    /// </summary>
    public interface IExcelFile : IDisposable
    {
        bool DisplayAlerts { get; set; }

        string PrinterName { get; set; }

        bool PrintToFile { get; set; }

        string PrToFileName { get; set; }

        int PrintCopies { get; set; }

        int SheetCount { get; }

        bool Visible { get; set; }

        void Open(string fileName);

        void CreateNew();

        IExcelWorksheet AddWorksheet(string name);

        IExcelWorksheet GetWorkSheet(int sheetIndex);

        IExcelWorksheet GetWorkSheet(string sheetName);

        void Close();

        void Save();

        void Save(string fileName);

        /// <summary>
        /// XlFileFormatWrapper values are Excel's XlFileFormat numbers, so Program's
        /// xlOpenXMLWorkbook is 51.
        /// </summary>
        void Save(string fileName, XlFileFormatWrapper format);

        void Print(bool showPreview);

        void Print(string sheetName, bool showPreview);
    }
}
