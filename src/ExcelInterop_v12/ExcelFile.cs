/*
 * Drives one hidden Excel instance, started in the constructor, through a single workbook. Open or
 * CreateNew attaches the workbook, AddWorksheet and GetWorkSheet return ExcelWorksheet wrappers
 * that get a reference to this object, and Save and Print act on the whole workbook. Each COM
 * collection it uses (Workbooks, Sheets) is fetched, used and released within the same call, so
 * only the application and the workbook are held between calls. Close, and Dispose through it,
 * closes the workbook without saving, quits Excel and nulls both fields, after which members that
 * use them fail.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;

namespace NorroRio.ExcelInterop.v12
{
    [ExcelVersion("12.0")]
    public sealed class ExcelFile : IExcelFile
    {
        /// <summary>
        /// Created in the constructor; released and set to null only in Close.
        /// </summary>
        private Excel.Application _xlApplication;
        /// <summary>
        /// Null until Open or CreateNew succeeds; while it is set, both of those throw.
        /// </summary>
        private Excel.Workbook _xlWorkbook;
        
        public bool DisplayAlerts
        {
            get
            {
                return _xlApplication.DisplayAlerts;
            }
            set
            {
                _xlApplication.DisplayAlerts = value;
            }
        }

        /// <summary>
        /// Empty means no ActivePrinter is passed to PrintOutEx; see GetUseActivePrinter.
        /// </summary>
        public string PrinterName { get; set; }

        public bool PrintToFile { get; set; }

        /// <summary>
        /// Empty means no output file name is passed to PrintOutEx.
        /// </summary>
        public string PrToFileName { get; set; }

        public int PrintCopies { get; set; }

        public int SheetCount
        {
            get
            {
                // The Sheets collection is fetched on every read and released in finally, so
                // nothing is cached and each read is a COM round trip.
                var xlSheets = _xlWorkbook.Sheets;
                try
                {
                    return xlSheets.Count;
                }
                finally
                {
                    Marshal.ReleaseComObject(xlSheets);
                }
            }
        }

        public bool Visible
        {
            get
            {
                return _xlApplication.Visible;
            }
            set
            {
                _xlApplication.Visible = value;
            }
        }

        public ExcelFile()
        {
            var classID = new Guid("00024500-0000-0000-C000-000000000046");   //Application の ClassId
            _xlApplication = (Excel.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(classID));  // Application オブジェクトの動的生成
            _xlApplication.DisplayAlerts = false;   // 通知を非表示
            _xlApplication.Visible = false;         // ブック オブジェクトを表示しない
            
            // These defaults print once to the current printer, not to a file.
            PrinterName = string.Empty;
            PrintToFile = false;
            PrToFileName = string.Empty;
            PrintCopies = 1;
        }
  
        public void Open(string fileName)
        {
            // One workbook per instance: a second Open or CreateNew throws rather than overwriting
            // the field.
            if (_xlWorkbook != null)
            {
                throw new InvalidOperationException();
            }
            var xlWorkbooks = _xlApplication.Workbooks;
            try
            {
                try
                {
                    // All optional Open arguments are Missing, so Excel uses its own defaults.
                    _xlWorkbook = xlWorkbooks.Open(fileName, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                }
                catch
                {
                    // A failed open tears down the whole instance. Close quits Excel and nulls
                    // both fields, so the Dispose that follows calls Close again and finds nothing
                    // to do. The original exception is then rethrown, and this object cannot be
                    // used again.
                    Close();
                    Dispose();
                    throw;
                }
            }
            finally
            {
                // The collection is needed only for the call; the opened workbook is held
                // separately in _xlWorkbook.
                Marshal.ReleaseComObject(xlWorkbooks);
            }
        }

        public void CreateNew()
        {
            if (_xlWorkbook != null)
            {
                throw new InvalidOperationException();
            }
            var xlWorkbooks = _xlApplication.Workbooks;
            try
            {
                _xlWorkbook = xlWorkbooks.Add(Missing.Value);
            }
            finally
            {
                Marshal.ReleaseComObject(xlWorkbooks);
            }
        }

        public ExcelWorksheet AddWorksheet(string name)
        {
            var xlSheets = _xlWorkbook.Sheets;
            try
            {
                // With every argument Missing, Excel decides where the single new sheet goes.
                var newSheet = xlSheets.Add(System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                // If assigning the name throws, the new sheet has already been added to the
                // workbook under its default name.
                newSheet.Name = name;
                // The new sheet COM object passes to the wrapper and is not released here; only
                // the Sheets collection is.
                return new ExcelWorksheet(this, newSheet);
            }
            finally
            {
                Marshal.ReleaseComObject(xlSheets);
            }
        }

        IExcelWorksheet IExcelFile.AddWorksheet(string name)
        {
            return AddWorksheet(name);
        }

        public ExcelWorksheet GetWorkSheet(int sheetIndex)
        {
            // Indexes here are zero-based but Excel's Sheets collection is one-based. With 3
            // sheets, 0 to 2 are accepted, 3 throws, and index 0 reads xlSheets[1].
            if (sheetIndex < 0)
            {
                throw new ArgumentOutOfRangeException("sheetIndex", "sheetIndex が 0 未満です。");
            }
            if (sheetIndex >= this.SheetCount)
            {
                throw new ArgumentOutOfRangeException("sheetIndex", "sheetIndex がシート数を超えています。");
            }
            var xlSheets = _xlWorkbook.Sheets;
            try
            {
                return new ExcelWorksheet(this, xlSheets[sheetIndex + 1]);
            }
            finally
            {
                Marshal.ReleaseComObject(xlSheets);
            }
        }

        IExcelWorksheet IExcelFile.GetWorkSheet(int sheetIndex)
        {
            return GetWorkSheet(sheetIndex);
        }

        public ExcelWorksheet GetWorkSheet(string sheetName)
        {
            var xlSheets = _xlWorkbook.Sheets;
            try
            {
                // The name is not checked here, so an unknown name fails inside the Sheets indexer
                // itself.
                return new ExcelWorksheet(this, xlSheets[sheetName]);
            }
            finally
            {
                Marshal.ReleaseComObject(xlSheets);
            }
        }

        IExcelWorksheet IExcelFile.GetWorkSheet(string sheetName)
        {
            return GetWorkSheet(sheetName);
        }

        public void Close()
        {
            if (_xlWorkbook != null)
            {
                try
                {
                    // SaveChanges is false, so unsaved edits are discarded; call Save first to
                    // keep them.
                    _xlWorkbook.Close(false, Missing.Value, Missing.Value);
                }
                finally
                {
                    // Runs even if Close threw, so the reference is always dropped and a later
                    // call skips this block.
                    Marshal.ReleaseComObject(_xlWorkbook);
                    _xlWorkbook = null;
                }
            }
            if (_xlApplication != null)
            {
                try
                {
                    // Undoes the constructor's DisplayAlerts = false right before Quit.
                    _xlApplication.DisplayAlerts = true;
                    _xlApplication.Quit();
                }
                finally
                {
                    Marshal.ReleaseComObject(_xlApplication);
                    _xlApplication = null;
                }
            }
        }

        public void Save()
        {
            // Needs a workbook from Open or CreateNew; the field is otherwise null.
            _xlWorkbook.Save();
        }

        public void Save(string fileName)
        {
            // Passes no format and uses access mode xlNoChange; the other SaveAs options keep
            // Excel's defaults.
            _xlWorkbook.SaveAs(fileName, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Excel.XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
        }

        public void Save(string fileName, XlFileFormatWrapper format)
        {
            _xlWorkbook.SaveAs(fileName, format, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Excel.XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
        }

        public void Print(bool showPreview)
        {
            // Visibility is captured first so that the finally block can restore it whatever
            // happens.
            var wasVisible = this.Visible;
            var xlWorksheets = _xlWorkbook.Sheets;
            try
            {
                // A hidden instance is shown only when a preview is asked for; a plain print
                // leaves visibility alone.
                if (showPreview && !wasVisible)
                {
                    this.Visible = showPreview;
                }
                var xlActivePrinter = this.GetUseActivePrinter();
                var xlPrintToFile = this.GetUsePrintToFile(showPreview);
                var xlPrToFileName = this.GetUsePrToFileName();
                // Printing the Sheets collection with From and To Missing prints every sheet of
                // the workbook.
                xlWorksheets.PrintOutEx(Missing.Value, Missing.Value, this.PrintCopies, showPreview, xlActivePrinter, xlPrintToFile, Missing.Value, xlPrToFileName, Missing.Value);
            }
            finally
            {
                // Restores the captured visibility, also after a failed print.
                this.Visible = wasVisible;
                Marshal.ReleaseComObject(xlWorksheets);
            }
        }

        public void Print(string sheetName, bool showPreview)
        {
            // Prints only the named sheet through the worksheet wrapper, which is disposed
            // afterwards.
            using (var sheet = this.GetWorkSheet(sheetName))
            {
                sheet.Print(showPreview);
            }
        }

        internal object GetUseActivePrinter()
        {
            // A null or empty PrinterName yields Missing, so PrintOutEx keeps Excel's current
            // printer; otherwise the name is passed as ActivePrinter.
            if (!string.IsNullOrEmpty(this.PrinterName))
            {
                return this.PrinterName;
            }
            return Missing.Value;
        }

        internal object GetUsePrintToFile(bool showPreview)
        {
            // While previewing, this is always Missing; for example, PrintToFile true with
            // showPreview true still passes Missing.
            if (showPreview)
            {
                return System.Type.Missing;
            }
            return this.PrintToFile;
        }

        internal object GetUsePrToFileName()
        {
            // An empty name becomes Missing rather than an empty file name.
            if (string.IsNullOrEmpty(this.PrToFileName))
            {
                return System.Type.Missing;
            }
            return this.PrToFileName;
        }

        public void Dispose()
        {
            // Disposing quits Excel as well as closing the workbook.
            this.Close();
        }
    }
}
