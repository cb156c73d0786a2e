using NorroRio.ExcelInterop;
using NorroRio.ExcelInterop.v12;

namespace Report
{
    // Writes a small sales table with a chart over it and saves it to the path given as the argument.
    // Needs Excel 2007 or later on Windows.
    internal static class Program
    {
        private static void Main(string[] args)
        {
            using (IExcelFile file = new ExcelFile())
            {
                file.CreateNew();
                using (var sheet = file.GetWorkSheet(0))
                {
                    sheet.Name = "Sales";
                    sheet.SetValue(1, 1, new object[,] { { "Month", "Sales" }, { "Jan", 1200 }, { "Feb", 1500 }, { "Mar", 900 } });
                    sheet.SetNumberFormatLocal(2, 2, 3, 1, "#,##0");
                    using (var chart = sheet.AddChart(10, 150, 360, 220))
                    {
                        chart.SetSourceData(sheet, 1, 1, 4, 2);
                        chart.HasTitle = true;
                        using (var title = chart.GetTitle())
                        {
                            title.Text = "Sales by month";
                        }
                    }
                }
                file.Save(args[0], XlFileFormatWrapper.xlOpenXMLWorkbook);
            }
        }
    }
}
