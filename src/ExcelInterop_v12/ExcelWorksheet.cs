/*
 * Wraps one Excel interop worksheet COM object and exposes cell values, number formats, page
 * setup, charts, pictures, fonts, merging, copying, moving, deleting and printing through it. Most
 * operations fetch the short-lived COM objects they need (PageSetup, Cells, Range, Shapes,
 * ChartObjects) and release them with Marshal.ReleaseComObject in finally blocks, so the
 * long-lived reference is the worksheet itself, released by Dispose. Cell addressing runs through
 * the GetCell overloads, which take a 1-based row plus either a column number or a column letter
 * name, and can widen the cell into a block. The value, format, picture, font and merge methods
 * all build on those ranges. Copy and Print also depend on the parent file, for looking up the new
 * sheet and for visibility and printer settings.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;

namespace NorroRio.ExcelInterop.v12
{
	/// <summary>
	/// Represents a worksheet in the current workbook. This class cannot be inherited.
	/// </summary>
	public sealed class ExcelWorksheet: IExcelWorksheet, IDisposable
	{
		/// <summary>
		/// Owning file; Copy uses it to fetch the newly created sheet and Print uses it for
		/// visibility, printer and copy-count settings.
		/// </summary>
		private readonly ExcelFile _parent;
		/// <summary>
		/// Raw COM worksheet, internal so that Move can reach another instance's sheet; released in
		/// Dispose.
		/// </summary>
		internal readonly Worksheet _xlWorksheet;

		/// <summary>
		/// Gets the zero-based index of this worksheet in its parent file.
		/// </summary>
		/// <value>
		/// An <see cref="Int32"/> value containing the zero-based index of this worksheet in its parent file.
		/// </value>
		public int Index
		{
			// Derived from the 1-based position: a sheet at Excel position 3 has Index 2. Copy
			// relies on this to locate the sheet that follows.
			get { return No - 1; }
		}

		/// <summary>
		/// Gets the starting number of this worksheet in its parent file.
		/// </summary>
		/// <value>
		/// An <see cref="Int32"/> value containing the one-based number of this worksheet in its parent file.
		/// </value>
		public int No
		{
			// Read live from Excel each time, so it reflects moves, copies and deletions made
			// after construction.
			get { return _xlWorksheet.Index; }
		}

		/// <summary>
		/// Gets or sets the name of this worksheet.
		/// </summary>
		/// <value>
		/// A <see cref="String"/> value containing the name of this worksheet.
		/// </value>
		public string Name
		{
			get { return _xlWorksheet.Name; }
			set { _xlWorksheet.Name = value; }
		}

		public string PrintArea
		{
            get
            {
                // PageSetup is fetched fresh on every access and released in the finally block,
                // and the other page-setup properties follow the same pattern.
                var xlSetup = _xlWorksheet.PageSetup;
                try
                {
                    return xlSetup.PrintArea;
                }
                finally
                {
                    Marshal.ReleaseComObject(xlSetup);
                }
            } 

            set
			{
                var xlSetup = _xlWorksheet.PageSetup;
                try
                {
                    xlSetup.PrintArea = value;
                }
                finally
                {
                    Marshal.ReleaseComObject(xlSetup);
                }
            }
		}

		/// <summary>
		/// Horizontal centering of the printed page, read and written through a short-lived
		/// PageSetup object in the same way as PrintArea.
		/// </summary>
		public bool CenterHorizontally
		{
			get
			{
                var xlSetup = _xlWorksheet.PageSetup;
                try
                {
                    return xlSetup.CenterHorizontally;
                }
                finally
                {
                    Marshal.ReleaseComObject(xlSetup);
                }
            }

			set
			{
                var xlSetup = _xlWorksheet.PageSetup;
                try
                {
                    xlSetup.CenterHorizontally = value;
                }
                finally
                {
                    Marshal.ReleaseComObject(xlSetup);
                }
            }
		}

		public bool CenterVertically
		{
			get
			{
                var xlSetup = _xlWorksheet.PageSetup;
                try
                {
                    return xlSetup.CenterVertically;
                }
                finally
                {
                    Marshal.ReleaseComObject(xlSetup);
                }
            }

			set
			{
                var xlSetup = _xlWorksheet.PageSetup;
                try
                {
                    xlSetup.CenterVertically = value;
                }
                finally
                {
                    Marshal.ReleaseComObject(xlSetup);
                }
            }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExcelWorksheet"/> class.
		/// </summary>
		/// <param name="parent">The parent of this worksheet.</param>
		/// <param name="worksheet">The raw <see cref="Worksheet"/> object.</param>
		public ExcelWorksheet(ExcelFile parent, Worksheet worksheet)
		{
			this._parent = parent;
			this._xlWorksheet = worksheet;
		}

		internal Range GetCell(int rowIndex, string columnName)
		{
			// The returned Range is the caller's to release; only the Cells collection is released
			// here, after the indexer has produced the range.
			var xlRanges = _xlWorksheet.Cells;
			try
			{
				return xlRanges[rowIndex, columnName];
			}
			finally
			{
				Marshal.ReleaseComObject(xlRanges);
			}
		}

		internal Range GetCell(int rowIndex, int columnIndex)
		{
			// A single cell is treated as a 1 by 1 block of the general overload.
			return GetCell(rowIndex, columnIndex, 1, 1);
		}

		internal Range GetCell(int rowIndex, int columnIndex, int rowCount, int columnCount)
		{
			// Anchors at (rowIndex, columnIndex) and resizes to rowCount by columnCount: (2, 3, 4,
			// 2) gives C2:D5. The anchor range is released, while the resized range is returned
			// for the caller to release.
			var xlRanges = _xlWorksheet.Cells;
			try
			{
				var xlRange = xlRanges[rowIndex, columnIndex];
				try
				{
					return xlRange.Resize[rowCount, columnCount];
				}
				finally
				{
					Marshal.ReleaseComObject(xlRange);
				}
			}
			finally
			{
				Marshal.ReleaseComObject(xlRanges);
			}
		}

		internal Range GetCell(int rowIndex, string columnName, int rowCount, int columnCount)
		{
			// Same as the numeric overload, but the column is given by its letter name, e.g. (2,
			// "C", 4, 2) also gives C2:D5.
			var xlRanges = _xlWorksheet.Cells;
			try
			{
				var xlRange = xlRanges[rowIndex, columnName];
				try
				{
					return xlRange.Resize[rowCount, columnCount];
				}
				finally
				{
					Marshal.ReleaseComObject(xlRange);
				}
			}
			finally
			{
				Marshal.ReleaseComObject(xlRanges);
			}
		}

		/// <summary>
		/// Get the range of cells that contains data.
		/// </summary>
		/// <returns>Used range.</returns>
		public CellRange GetUsedRange()
		{
			// UsedRange need not start at A1, so the start comes from its own Row and Column and
			// the end from start + count - 1. For a used area of B3:E10, that is columns 2 to 5
			// and rows 3 to 10.
			var xlUsed = _xlWorksheet.UsedRange;
			var startRowIndex = xlUsed.Row;
			var startColIndex = xlUsed.Column;
			var endColIndex = startColIndex;
			var endRowIndex = startRowIndex;
			try
			{
				var xlCols = xlUsed.Columns;
				try
				{
					endColIndex += xlCols.Count - 1;
				}
				finally
				{
					Marshal.ReleaseComObject(xlCols);
				}

				var xlRows = xlUsed.Rows;
				try
				{
					endRowIndex += xlRows.Count - 1;
				}
				finally
				{
					Marshal.ReleaseComObject(xlRows);
				}
			}
			finally
			{
				Marshal.ReleaseComObject(xlUsed);
			}

			// CellRange takes column bounds before row bounds.
			return new CellRange(startColIndex, endColIndex, startRowIndex, endRowIndex);
		}

		/// <summary>
		/// Writes through Value2, which does not use the Currency and Date types. When value is a
		/// 2D array, its shape is expected to match the rowCount by columnCount block.
		/// </summary>
		void SetRangeValue(int rowIndex, int columnIndex, int rowCount, int columnCount, object value)
		{
			var xlRange = GetCell(rowIndex, columnIndex, rowCount, columnCount);
			try
			{
				xlRange.Value2 = value;
			}
			finally
			{
				Marshal.ReleaseComObject(xlRange);
			}
		}

		/// <summary>
		/// Inputs a value to a cell.
		/// </summary>
		/// <param name="rowIndex">Row index / 1-based.</param>
		/// <param name="columnIndex">Column index / 1-based.</param>
		/// <param name="value">Value to be set.</param>
		public void SetValue(int rowIndex, int columnIndex, object value)
		{
			SetRangeValue(rowIndex, columnIndex, 1, 1, value);
		}

		/// <summary>
		/// Inputs values to a range of cells.
		/// </summary>
		/// <param name="rowIndex">Row index / 1-based.</param>
		/// <param name="columnIndex">Column index / 1-based.</param>
		/// <param name="values">Values to be set.</param>
		public void SetValue(int rowIndex, int columnIndex, object[,] values)
		{
			// Block size comes from the array: GetLength(0) rows by GetLength(1) columns, so a 3
			// by 2 array at (1, 1) fills A1:B3.
			SetRangeValue(rowIndex, columnIndex, values.GetLength(0), values.GetLength(1), values);
		}
		
		public void SetValue(int rowIndex, string columnName, object value)
		{
			var xlRange = GetCell(rowIndex, columnName);
			try
			{
				xlRange.Value2 = value;
			}
			finally
			{
				Marshal.ReleaseComObject(xlRange);
			}
		}

		/// <summary>
		/// Value2 of a one-cell range is a scalar, while a multi-cell range yields a 2D array.
		/// </summary>
		object GetRangeValue(int rowIndex, int columnIndex, int rowCount, int columnCount)
		{
			var xlRange = GetCell(rowIndex, columnIndex, rowCount, columnCount);
			try
			{
				return xlRange.Value2;
			}
			finally
			{
				Marshal.ReleaseComObject(xlRange);
			}
		}

		public object GetValue(int rowIndex, int columnIndex)
		{
			return GetRangeValue(rowIndex, columnIndex, 1, 1);
		}

		public object[,] GetValue(int rowIndex, int columnIndex, int rowCount, int columnCount)
		{
			var xlRet = GetRangeValue(rowIndex, columnIndex, rowCount, columnCount);
			// A 1 by 1 request returns a scalar, which is wrapped so callers always get object[,].
			// Arrays coming from Excel are 1-based, but the wrapped one is 0-based.
			if (xlRet is Array)
				return (object[,])xlRet;
			return new object[,] { { xlRet } };
		}

		public object GetValue(int rowIndex, string columnName)
		{
			var xlRange = GetCell(rowIndex, columnName);
			try
			{
				return xlRange.Value2;
			}
			finally
			{
				Marshal.ReleaseComObject(xlRange);
			}
		}


		#region Format
		/// <summary>
		/// NumberFormatLocal interprets the format code in the language of the user's Excel locale.
		/// </summary>
		void SetNumberFormatLocal(Range xlRange, string format)
		{
			xlRange.NumberFormatLocal = format;
		}

		public void SetNumberFormatLocal(int rowIndex, int columnIndex, string format)
		{
			var xlRange = GetCell(rowIndex, columnIndex);
			try
			{
				SetNumberFormatLocal(xlRange, format);
			}
			finally
			{
				Marshal.ReleaseComObject(xlRange);
			}
		}

		public void SetNumberFormatLocal(int rowIndex, string columnName, string format)
		{
			var xlRange = GetCell(rowIndex, columnName);
			try
			{
				SetNumberFormatLocal(xlRange, format);
			}
			finally
			{
				Marshal.ReleaseComObject(xlRange);
			}
		}

		/// <summary>
		/// Applies one format to the whole rowCount by columnCount block anchored at the given
		/// cell.
		/// </summary>
		public void SetNumberFormatLocal(int rowIndex, int columnIndex, int rowCount, int columnCount, string format)
		{
			var xlRange = GetCell(rowIndex, columnIndex, rowCount, columnCount);
			try
			{
				SetNumberFormatLocal(xlRange, format);
			}
			finally
			{
				Marshal.ReleaseComObject(xlRange);
			}
		}

		public void SetNumberFormatLocal(int rowIndex, string columnName, int rowCount, int columnCount, string format)
		{
			var xlRange = GetCell(rowIndex, columnName, rowCount, columnCount);
			try
			{
				SetNumberFormatLocal(xlRange, format);
			}
			finally
			{
				Marshal.ReleaseComObject(xlRange);
			}
		}

		#endregion Format

		#region ExcelChart
		public ExcelChart AddChart(double top, double left, double width, double height)
		{
			// ChartObjects returns object, so the cast is needed; Type.Missing asks for the whole
			// collection.
			var xlChartObjects = (ChartObjects)_xlWorksheet.ChartObjects(Type.Missing);
			try
			{
				// Add takes left before top, while this method takes top first, so the arguments
				// are reordered here.
				var xlChartObject = xlChartObjects.Add(left, top, width, height);
				try
				{
					var xlChart = xlChartObject.Chart;
					// The Chart is handed to ExcelChart unreleased; only the container objects are
					// released on the way out.
					return new ExcelChart(xlChart);
				}
				finally
				{
					Marshal.ReleaseComObject(xlChartObject);
				}
			}
			finally
			{
				Marshal.ReleaseComObject(xlChartObjects);
			}
		}

		/// <summary>
		/// Explicit interface member that forwards to the public method returning the concrete
		/// type.
		/// </summary>
		IExcelChart IExcelWorksheet.AddChart(double top, double left, double width, double height)
		{
			return AddChart(top, left, width, height);
		}
		#endregion ExcelChart

		#region Picture

		public void AddPictureOfPoint(string fileName, float left, float top, float width, float height)
		{
			var xlShapes = _xlWorksheet.Shapes;
			try
			{
				// LinkToFile is false and SaveWithDocument is true, so the image is embedded in
				// the workbook. Position and size are in points.
				xlShapes.AddPicture(fileName,
							Microsoft.Office.Core.MsoTriState.msoFalse,
							Microsoft.Office.Core.MsoTriState.msoTrue,
							left,
							top,
							width,
							height);
			}
			finally
			{
				Marshal.ReleaseComObject(xlShapes);
			}
		}

		public void AddPictureOfCell(string fileName, int rowIndex, int columnIndex, float width, float height)
		{
			var xlRange = GetCell(rowIndex, columnIndex);
			try
			{
				// Places the picture at the cell's top-left corner, with the caller's width and
				// height.
				AddPictureOfPoint(fileName, (float)xlRange.Left, (float)xlRange.Top, width, height);
			}
			finally
			{
				Marshal.ReleaseComObject(xlRange);
			}
		}

		public void AddPictureOfCell(string fileName, int rowIndex, string columnName, float width, float height)
		{
			var xlRange = GetCell(rowIndex, columnName);
			try
			{
				AddPictureOfPoint(fileName, (float)xlRange.Left, (float)xlRange.Top, width, height);
			}
			finally
			{
				Marshal.ReleaseComObject(xlRange);
			}
		}

		public void AddPictureOfRange(string fileName, int rowIndex, int columnIndex, int rowCount, int columnCount)
		{
			var xlRange = GetCell(rowIndex, columnIndex, rowCount, columnCount);
			try
			{
				// Sizes the picture to the block's own width and height, so it covers the whole
				// rowCount by columnCount area.
				AddPictureOfPoint(fileName, (float)xlRange.Left, (float)xlRange.Top, (float)xlRange.Width, (float)xlRange.Height);
			}
			finally
			{
				Marshal.ReleaseComObject(xlRange);
			}
		}

		public void AddPictureOfRange(string fileName, int rowIndex, string columnName, int rowCount, int columnCount)
		{
			var xlRange = GetCell(rowIndex, columnName, rowCount, columnCount);
			try
			{
				AddPictureOfPoint(fileName, (float)xlRange.Left, (float)xlRange.Top, (float)xlRange.Width, (float)xlRange.Height);
			}
			finally
			{
				Marshal.ReleaseComObject(xlRange);
			}
		}
		#endregion Picture

		#region Borders, Font, Alignment, Merge

		public ExcelFont GetFont(int rowIndex, int columnIndex)
		{
			var xlRange = GetCell(rowIndex, columnIndex);
			try
			{
				// The Font object passes to ExcelFont, and only the range is released here.
				return new ExcelFont(xlRange.Font);
			}
			finally
			{
				Marshal.ReleaseComObject(xlRange);
			}
		}

		IExcelFont IExcelWorksheet.GetFont(int rowIndex, int columnIndex)
		{
			return GetFont(rowIndex, columnIndex);
		}

		public ExcelFont GetFont(int rowIndex, string columnName)
		{
			var xlRange = GetCell(rowIndex, columnName);
			try
			{
				return new ExcelFont(xlRange.Font);
			}
			finally
			{
				Marshal.ReleaseComObject(xlRange);
			}
		}

		IExcelFont IExcelWorksheet.GetFont(int rowIndex, string columnName)
		{
			return GetFont(rowIndex, columnName);
		}
		
		public void MergeCell(int rowIndex, int columnIndex, int rowCount, int columnCount)
		{
			var xlRange = GetCell(rowIndex, columnIndex, rowCount, columnCount);
			try
			{
				// Merge with Across left missing combines the whole block into a single cell.
				xlRange.Merge(Type.Missing);
			}
			finally
			{
				Marshal.ReleaseComObject(xlRange);
			}
		}

		public void MergeCell(int rowIndex, string columnName, int rowCount, int columnCount)
		{
			var xlRange = GetCell(rowIndex, columnName, rowCount, columnCount);
			try
			{
				xlRange.Merge(Type.Missing);
			}
			finally
			{
				Marshal.ReleaseComObject(xlRange);
			}
		}
		#endregion Borders, Font, Alignment, Merge

		/// <summary>
		/// Copies this worksheet to a new worksheet that has the specified name inserted after the worksheet represented by this object.
		/// </summary>
		/// <param name="name">Name of the worksheet.</param>
		/// <returns>The new copied worksheet.</returns>
		public ExcelWorksheet Copy(string name)
		{
			// With Before missing and After set to this sheet, the copy lands directly after it,
			// at 1-based position No + 1 (zero-based Index + 1), which is what the parent lookup
			// receives.
			_xlWorksheet.Copy(Type.Missing, _xlWorksheet);

			var copy = _parent.GetWorkSheet(Index + 1);
			// Excel gives the copy a generated name, so it is renamed once found.
			copy.Name = name;

			return copy;
		}

		IExcelWorksheet IExcelWorksheet.Copy(string name)
		{
			return Copy(name);
		}

		/// <summary>
		/// Moves this worksheet to another location within a workbook.
		/// </summary>
		/// <param name="after">The worksheet after which to move this worksheet.</param>
		public void Move(ExcelWorksheet after)
		{
			// Places this sheet immediately after the given sheet in the workbook.
			_xlWorksheet.Move(Type.Missing, after._xlWorksheet);
		}

		void IExcelWorksheet.Move(IExcelWorksheet after)
		{
			// Only this class's instances carry a raw worksheet to move after; any other
			// implementation is ignored without error.
			var excelWorksheet = after as ExcelWorksheet;
			if (!ReferenceEquals(null, excelWorksheet))
				Move(excelWorksheet);
		}

		/// <summary>
		/// Deletes this worksheet.
		/// </summary>
		public void Delete()
		{
			var application = _xlWorksheet.Application;
			try
			{
				var oldDisplayAlerts = application.DisplayAlerts;

				// Turning alerts off stops Excel's delete confirmation from blocking the call, and
				// the previous setting is then restored.
				application.DisplayAlerts = false;
				_xlWorksheet.Delete();
				application.DisplayAlerts = oldDisplayAlerts;
			}
			finally
			{
				Marshal.ReleaseComObject(application);
			}
		}

		/// <summary>
		/// Prints the worksheet.
		/// </summary>
		/// <param name="showPreview">if set to <c>true</c> [show preview].</param>
		public void Print(bool showPreview)
		{
			// The workbook is shown only when a preview is requested while it is hidden, because
			// the preview needs a visible window. The finally block restores the prior visibility
			// in every case.
			var oldVisible = _parent.Visible;
			try
			{
				if (showPreview && !oldVisible)
					_parent.Visible = showPreview;

                object useActivePrinter = _parent.GetUseActivePrinter();
                object usePrintToFile = _parent.GetUsePrintToFile(showPreview);
                object usePrToFileName = _parent.GetUsePrToFileName();
				var printCopies = _parent.PrintCopies;

				// The positional arguments are From, To, Copies, Preview, ActivePrinter,
				// PrintToFile, Collate, PrToFileName and IgnorePrintAreas; Type.Missing leaves
				// page range, collation and print-area handling at Excel's defaults.
				_xlWorksheet.PrintOutEx(Type.Missing, 
					Type.Missing, 
					printCopies, 
					showPreview,
					useActivePrinter,
					usePrintToFile,
					Type.Missing,
					usePrToFileName,
					Type.Missing);
			}
			finally
			{
				_parent.Visible = oldVisible;
			}
		}

		/// <summary>
		/// Releases COM objects.
		/// </summary>
		public void Dispose()
		{
			// Releases only the worksheet; ranges, charts and fonts returned earlier hold their
			// own references.
			if (_xlWorksheet != null)
				Marshal.ReleaseComObject(_xlWorksheet);
		}
	}
}
