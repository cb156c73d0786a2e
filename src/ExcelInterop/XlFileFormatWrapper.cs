namespace NorroRio.ExcelInterop
{
    /// <summary>
    /// File formats to save a workbook in; the values are Excel's XlFileFormat numbers.
    /// </summary>
    public enum XlFileFormatWrapper
    {
        xlCSV = 6,
        xlOpenXMLWorkbook = 51,
        xlExcel8 = 56
    }
}
