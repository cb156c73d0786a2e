using System;

namespace NorroRio.ExcelInterop
{
    /// <summary>
    /// Names the version of Excel that a class is written for, such as "12.0" for Excel 2007.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExcelVersionAttribute : Attribute
    {
        public string Version { get; private set; }

        public ExcelVersionAttribute(string version)
        {
            Version = version;
        }
    }
}
