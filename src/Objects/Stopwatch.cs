using System.Diagnostics;

namespace ObsaVik.Dimensions.Objects
{
    /// <summary>
    /// Writes the time since it was created, and since the last mark, to the debug output.
    /// </summary>
    public class Stopwatch
    {
        private readonly System.Diagnostics.Stopwatch _stopwatch = System.Diagnostics.Stopwatch.StartNew();
        private long _lastMark;

        public void Mark(string label)
        {
            var now = _stopwatch.ElapsedMilliseconds;
            Debug.WriteLine($"{label}: {now} ms (+{now - _lastMark} ms)");
            _lastMark = now;
        }
    }
}
