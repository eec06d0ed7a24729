/*
 * Tests AnalysisFactory by loading types from Linq.dll, picking an entry point by name (a method
 * first, else a property) and running the analysis. It checks the marker points each timed run
 * yields, the single console line an instrumented run prints, and the errors for a zero infinity
 * point and for a constructor entry point. Console.Out is swapped and restored around the
 * instrumented run, so these tests rely on not running in parallel.
 */
using System;
using System.IO;
using System.Linq;
using WPFBigOAnalyzer;
using Xunit;

namespace Tests
{
    public class AnalysisFactoryTests
    {
        private static AnalysisFactory Factory(string className, string entryPoint, int infinityPoint)
        {
            AnalysisFactory af = new AnalysisFactory();
            Type type = LinqTests.LinqType(af, className);
            // FirstOrDefault gives null when no method has the name, as for "Index", so the lookup
            // falls back to a property; Single then throws unless exactly one property matches.
            var method = af.LoadMethodType(type).FirstOrDefault(m => m.Name == entryPoint);
            if (method != null)
                af.LoadEntryPoint(method);
            else
                af.LoadEntryPoint(af.LoadPropertyType(type).Single(p => p.Name == entryPoint));
            af.InfinityPoint = infinityPoint;
            return af;
        }

        private static void AssertMarkers(AnalysisFactory af)
        {
            // Ten markers are expected, and marker k must hold k as its second value and a
            // non-negative first value.
            Assert.Equal(10, af.MarkerPoints.Length);
            for (int k = 0; k < 10; k++)
            {
                double[] point = (double[])af.MarkerPoints[k];
                Assert.True(point[0] >= 0);
                Assert.Equal(k, point[1]);
            }
        }

        [Fact]
        public void InfiniteAsymptoteTimesAMethodForEachInput()
        {
            AnalysisFactory af = Factory("Linq.Program", "LinerFib", 10);
            af.RunAnalysis(true);
            AssertMarkers(af);
            // Max and Min are static, so they keep the values left by the latest run.
            Assert.True(AnalysisFactory.Max >= AnalysisFactory.Min);

            // An instance method is timed on an instance of its class.
            af = Factory("Linq.Fibonacci", "set_Index", 10);
            af.RunAnalysis(true);
            AssertMarkers(af);
        }

        [Fact]
        public void InfiniteAsymptoteTimesAPropertyForEachInput()
        {
            AnalysisFactory af = Factory("Linq.Fibonacci", "Index", 10);
            af.RunAnalysis(true);
            AssertMarkers(af);
        }

        [Fact]
        public void InstrumentedRunCallsTheEntryPointOnce()
        {
            AnalysisFactory af = Factory("Linq.Program", "InfinityAsy", 10);
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                af.RunAnalysis(false);
            }
            finally
            {
                // Restored in finally so a throwing run does not leave later tests writing into
                // this buffer.
                Console.SetOut(console);
            }
            // Exactly one line is expected, so the entry point must have run once.
            Assert.Equal("Infinity reached at:1477)" + Environment.NewLine, output.ToString());
        }

        [Fact]
        public void BadAnalysesAndEntryPointsAreRefused()
        {
            AnalysisFactory af = Factory("Linq.Program", "LinerFib", 0);
            // Assert.Throws needs the exact Exception type; a derived exception fails the test.
            Exception bad = Assert.Throws<Exception>(() => af.RunAnalysis(true));
            Assert.StartsWith("Bad analysis!", bad.Message);

            Type program = LinqTests.LinqType(af, "Linq.Program");
            // A constructor is not accepted as an entry point and must give ArgumentException.
            Assert.Throws<ArgumentException>(() => af.EntryPoint = program.GetConstructors()[0]);
        }
    }
}
