/*
 * Declares the parts of one chart axis that callers can read or change: its type, scale kind and
 * bounds, and the colors of its fill, line and gridlines.
 */
using System;
using System.Drawing;

namespace NorroRio.ExcelInterop
{
    /// <summary>
    /// An axis of an <see cref="IExcelChart"/>.
    /// </summary>
    public interface IExcelAxis : IDisposable
    {
        /// <summary>
        /// Get-only, so callers change the returned font, which is itself disposable.
        /// </summary>
        IExcelFont Font { get; }

        XlAxisTypeWrap Type { get; set; }

        XlScaleTypeWrap ScaleType { get; set; }

        double MinimumScale { get; set; }

        double MaximumScale { get; set; }

        Color BackColor { get; set; }

        Color LineColor { get; set; }

        Color MajorGridlinesColor { get; set; }

        Color MinorGridlinesColor { get; set; }
    }
}
