// Stand-in for the maker's logging (BrariVan.Utility.Common.Logging): writes to System.Diagnostics.Trace.
using System;
using System.Diagnostics;

namespace BrariVan.Utility.Common.Logging
{
    public class LoggingCategory
    {
        public LoggingCategory(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public static class Log
    {
        public static void Debug(string format, params object[] args)
        {
            Trace.WriteLine(string.Format(format, args), "Debug");
        }

        public static void Warn(string format, params object[] args)
        {
            Trace.TraceWarning(format, args);
        }

        public static void Warn(LoggingCategory category, string message)
        {
            Trace.TraceWarning("{0}: {1}", category.Name, message);
        }

        public static void Error(LoggingCategory category, Exception exception)
        {
            Trace.TraceError("{0}: {1}", category.Name, exception);
        }

        public static BrariVan.Utility.Common.Stopwatch TraceIn(LoggingCategory category)
        {
            Trace.WriteLine("enter", category.Name);
            return BrariVan.Utility.Common.Stopwatch.StartNew();
        }

        public static void TraceOut(LoggingCategory category, BrariVan.Utility.Common.Stopwatch stopwatch)
        {
            Trace.WriteLine("leave after " + stopwatch.ElapsedMilliseconds + " ms", category.Name);
        }
    }
}
