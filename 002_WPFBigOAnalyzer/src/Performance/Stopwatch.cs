namespace Performance {

    /// <summary>
    /// Times one Start/Stop interval on the high-resolution clock.
    /// </summary>
    public class Stopwatch {
        private long _start, _stop;

        /// <summary>
        /// Begins a new interval.
        /// </summary>
        public void Start() {
            _start = System.Diagnostics.Stopwatch.GetTimestamp();
        }

        /// <summary>
        /// Ends the interval begun by the latest Start.
        /// </summary>
        public void Stop() {
            _stop = System.Diagnostics.Stopwatch.GetTimestamp();
        }

        public void Reset() {
            _start = 0;
            _stop = 0;
        }

        /// <summary>
        /// The microseconds of the latest Start to Stop interval.
        /// </summary>
        public double GetSplitTimeInMicroseconds() {
            return (_stop - _start) * 1000000.0 / System.Diagnostics.Stopwatch.Frequency;
        }
    }
}
