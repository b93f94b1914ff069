// Stand-in for the maker's utilities (BrariVan.Utility.Common): a timer that Log.TraceIn starts and Log.TraceOut reads.
namespace BrariVan.Utility.Common
{
    public class Stopwatch
    {
        private readonly System.Diagnostics.Stopwatch _inner = System.Diagnostics.Stopwatch.StartNew();

        public static Stopwatch StartNew()
        {
            return new Stopwatch();
        }

        public long ElapsedMilliseconds
        {
            get { return _inner.ElapsedMilliseconds; }
        }
    }
}
