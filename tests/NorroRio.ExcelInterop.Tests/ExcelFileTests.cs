/*
 * Tests ExcelFile members that work without a running Excel: print options that give Missing.Value
 * until they are set, and the index check in GetWorkSheet.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using NorroRio.ExcelInterop.v12;
using Xunit;

namespace NorroRio.ExcelInterop.Tests
{
    // ExcelFile's constructor starts Excel, so these tests take an instance that it never made.
    public class ExcelFileTests
    {
        private static ExcelFile NewFileWithoutExcel()
        {
            // GetUninitializedObject runs no constructor, so every field starts at its default
            // value.
            return (ExcelFile)FormatterServices.GetUninitializedObject(typeof(ExcelFile));
        }

        [Fact]
        public void PrintOptionsGiveExcelMissingUntilSetAndPrintToFileOnlyWithoutPreview()
        {
            var file = NewFileWithoutExcel();
            file.PrinterName = string.Empty;
            file.PrToFileName = string.Empty;
            // Empty names give Missing.Value, which a COM call treats as an omitted optional
            // argument.
            Assert.Same(Missing.Value, file.GetUseActivePrinter());
            Assert.Same(Missing.Value, file.GetUsePrToFileName());

            file.PrinterName = "Office Printer";
            file.PrToFileName = "report.prn";
            file.PrintToFile = true;
            Assert.Equal("Office Printer", file.GetUseActivePrinter());
            Assert.Equal("report.prn", file.GetUsePrToFileName());
            // PrintToFile comes back only when the argument is false; with true it becomes
            // Missing.Value.
            Assert.Equal(true, file.GetUsePrintToFile(false));
            Assert.Same(Missing.Value, file.GetUsePrintToFile(true));
        }

        [Fact]
        public void GetWorkSheetRefusesNegativeIndex()
        {
            var file = NewFileWithoutExcel();
            // The test expects the exception naming sheetIndex even though no Excel stands behind
            // this instance.
            var e = Assert.Throws<ArgumentOutOfRangeException>(() => file.GetWorkSheet(-1));
            Assert.Equal("sheetIndex", e.ParamName);
        }
    }
}
