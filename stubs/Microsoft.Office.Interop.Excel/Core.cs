// Stands in for Excel's interop assemblies (here: the Office core types) at build time.
// It declares only what NorroRio.ExcelInterop calls; Excel itself is reached by COM on Windows.

namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoFalse = 0,
        msoTrue = -1
    }

    public enum MsoLineStyle
    {
    }

    public enum MsoLineDashStyle
    {
    }

    public enum MsoChartElementType
    {
    }
}
