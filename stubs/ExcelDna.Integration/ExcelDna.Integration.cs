// Stand-in for Excel-DNA's integration library (ExcelDna.Integration), which is not served here.
// It holds only the members the add-in uses: the host's Application object and the attributes
// that name its commands. The host (here the Excel stand-in in stubs/Excel) sets Application.
using System;

namespace ExcelDna.Integration
{
    public static class ExcelDnaUtil
    {
        /// <summary>Excel's Application object, used late-bound by the add-in.</summary>
        public static dynamic Application { get; set; }
    }

    /// <summary>Names the menu item and the shortcut that run a command.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ExcelCommandAttribute : Attribute
    {
        public string MenuName { get; set; }
        public string MenuText { get; set; }
        public string ShortCut { get; set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ExcelFunctionAttribute : Attribute
    {
        public bool IsHidden { get; set; }
    }
}
