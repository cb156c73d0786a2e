/*
 * Twelve structs, nine over Excel enums and three over Office core enums, are each built the same
 * way: one private enum field that only the conversion from the enum assigns and only the
 * conversion back reads. Because both conversions are implicit, a caller passes an enum member
 * wherever an interface here takes a wrap, and an implementation can hand a wrap straight to an
 * interop member typed with the enum. A wrap never converts to a wrap of another kind. A plain int
 * needs an explicit cast to the enum before it converts.
 */
using Core = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace NorroRio.ExcelInterop
{
    // Each *Wrap holds the value of an Excel or Office enum and converts implicitly to it and from it,
    // so that the interfaces of this namespace name no version's enum.

    public struct XlChartTypeWrap
    {
        /// <summary>
        /// In default(XlChartTypeWrap) or new XlChartTypeWrap() this field stays at the enum value
        /// 0, whether or not the enum names that value.
        /// </summary>
        private Excel.XlChartType _value;

        /// <summary>
        /// The object initializer may set the private field because it runs inside the struct,
        /// which has no constructor taking the value.
        /// </summary>
        public static implicit operator XlChartTypeWrap(Excel.XlChartType value)
        {
            return new XlChartTypeWrap { _value = value };
        }

        /// <summary>
        /// Returns the stored value unchanged, so going from enum to wrap and back gives the same
        /// member.
        /// </summary>
        public static implicit operator Excel.XlChartType(XlChartTypeWrap wrap)
        {
            return wrap._value;
        }
    }

    public struct XlAxisTypeWrap
    {
        private Excel.XlAxisType _value;

        /// <summary>
        /// C# lifts these conversions to nullable forms, so an Excel.XlAxisType? converts to
        /// XlAxisTypeWrap? and back, with null staying null.
        /// </summary>
        public static implicit operator XlAxisTypeWrap(Excel.XlAxisType value)
        {
            return new XlAxisTypeWrap { _value = value };
        }

        public static implicit operator Excel.XlAxisType(XlAxisTypeWrap wrap)
        {
            return wrap._value;
        }
    }

    /// <summary>
    /// No Equals, GetHashCode or operators are declared, so two wraps compare by ValueType's
    /// default, field by field.
    /// </summary>
    public struct XlAxisGroupWrap
    {
        private Excel.XlAxisGroup _value;

        public static implicit operator XlAxisGroupWrap(Excel.XlAxisGroup value)
        {
            return new XlAxisGroupWrap { _value = value };
        }

        public static implicit operator Excel.XlAxisGroup(XlAxisGroupWrap wrap)
        {
            return wrap._value;
        }
    }

    public struct XlScaleTypeWrap
    {
        private Excel.XlScaleType _value;

        public static implicit operator XlScaleTypeWrap(Excel.XlScaleType value)
        {
            return new XlScaleTypeWrap { _value = value };
        }

        public static implicit operator Excel.XlScaleType(XlScaleTypeWrap wrap)
        {
            return wrap._value;
        }
    }

    public struct XlLegendPositionWrap
    {
        private Excel.XlLegendPosition _value;

        public static implicit operator XlLegendPositionWrap(Excel.XlLegendPosition value)
        {
            return new XlLegendPositionWrap { _value = value };
        }

        public static implicit operator Excel.XlLegendPosition(XlLegendPositionWrap wrap)
        {
            return wrap._value;
        }
    }

    public struct XlMarkerStyleWrap
    {
        private Excel.XlMarkerStyle _value;

        public static implicit operator XlMarkerStyleWrap(Excel.XlMarkerStyle value)
        {
            return new XlMarkerStyleWrap { _value = value };
        }

        public static implicit operator Excel.XlMarkerStyle(XlMarkerStyleWrap wrap)
        {
            return wrap._value;
        }
    }

    public struct XlColorIndexWrap
    {
        private Excel.XlColorIndex _value;

        public static implicit operator XlColorIndexWrap(Excel.XlColorIndex value)
        {
            return new XlColorIndexWrap { _value = value };
        }

        public static implicit operator Excel.XlColorIndex(XlColorIndexWrap wrap)
        {
            return wrap._value;
        }
    }

    /// <summary>
    /// IExcelFont.Background is typed XlBackgroundWrap?, so a null there holds no enum value at
    /// all.
    /// </summary>
    public struct XlBackgroundWrap
    {
        private Excel.XlBackground _value;

        public static implicit operator XlBackgroundWrap(Excel.XlBackground value)
        {
            return new XlBackgroundWrap { _value = value };
        }

        public static implicit operator Excel.XlBackground(XlBackgroundWrap wrap)
        {
            return wrap._value;
        }
    }

    public struct XlUnderlineStyleWrap
    {
        private Excel.XlUnderlineStyle _value;

        public static implicit operator XlUnderlineStyleWrap(Excel.XlUnderlineStyle value)
        {
            return new XlUnderlineStyleWrap { _value = value };
        }

        public static implicit operator Excel.XlUnderlineStyle(XlUnderlineStyleWrap wrap)
        {
            return wrap._value;
        }
    }

    public struct MsoChartElementTypeWrap
    {
        /// <summary>
        /// Goes through the Core alias, so this wraps a Microsoft.Office.Core enum rather than an
        /// Excel one; IExcelChart.SetElement takes it.
        /// </summary>
        private Core.MsoChartElementType _value;

        public static implicit operator MsoChartElementTypeWrap(Core.MsoChartElementType value)
        {
            return new MsoChartElementTypeWrap { _value = value };
        }

        public static implicit operator Core.MsoChartElementType(MsoChartElementTypeWrap wrap)
        {
            return wrap._value;
        }
    }

    public struct MsoLineStyleWrap
    {
        private Core.MsoLineStyle _value;

        public static implicit operator MsoLineStyleWrap(Core.MsoLineStyle value)
        {
            return new MsoLineStyleWrap { _value = value };
        }

        public static implicit operator Core.MsoLineStyle(MsoLineStyleWrap wrap)
        {
            return wrap._value;
        }
    }

    public struct MsoLineDashStyleWrap
    {
        private Core.MsoLineDashStyle _value;

        public static implicit operator MsoLineDashStyleWrap(Core.MsoLineDashStyle value)
        {
            return new MsoLineDashStyleWrap { _value = value };
        }

        public static implicit operator Core.MsoLineDashStyle(MsoLineDashStyleWrap wrap)
        {
            return wrap._value;
        }
    }
}
