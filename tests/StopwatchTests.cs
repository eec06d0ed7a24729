/*
 * Checks that a reading covers the latest Start to Stop interval in microseconds and that reading
 * it twice gives the same value.
 */
using System.Threading;
using Xunit;

namespace Tests
{
    public class StopwatchTests
    {
        [Fact]
        public void AReadingIsTheLatestIntervalInMicroseconds()
        {
            Performance.Stopwatch sw = new Performance.Stopwatch();
            sw.Start();
            Thread.Sleep(20);
            sw.Stop();
            double slept = sw.GetSplitTimeInMicroseconds();
            // A 20 ms sleep is at least 20000 µs.
            Assert.True(slept >= 20000, slept + " µs");
            Assert.Equal(slept, sw.GetSplitTimeInMicroseconds());

            sw.Start();
            sw.Stop();
            // A back-to-back Start and Stop replaces the longer interval.
            Assert.True(sw.GetSplitTimeInMicroseconds() < slept);
        }
    }
}
