/*
 * Checks the Linq sample assembly the other tests load: run directly, it must print the infinity
 * line and exit with 0. Each Fibonacci method and the Index property must give F(n) for n from 1
 * to 12. Parallel runs are turned off because tests share static AnalysisFactory state and
 * Console.Out.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using WPFBigOAnalyzer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class LinqTests
    {
        /// <summary>
        /// Linq.dll is expected to sit next to the test binaries.
        /// </summary>
        internal static readonly string LinqPath = Path.Combine(AppContext.BaseDirectory, "Linq.dll");

        internal static Type LinqType(AnalysisFactory af, string name)
        {
            // Single throws if the name matches no type or more than one type.
            return af.LoadAssembly(LinqPath).Single(t => t.FullName == name);
        }

        [Fact]
        public void ConsoleRunReachesInfinityAt1477()
        {
            // Runs the sample through the dotnet host; the quotes keep a path with spaces as one
            // argument.
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + LinqPath + "\"");
            start.RedirectStandardOutput = true;
            using (Process linq = Process.Start(start))
            {
                // Output is read to the end before WaitForExit, because waiting first can block
                // once the pipe's buffer fills.
                string output = linq.StandardOutput.ReadToEnd();
                linq.WaitForExit();
                Assert.Equal("Infinity reached at:1477)" + Environment.NewLine, output);
                Assert.Equal(0, linq.ExitCode);
            }
        }

        [Fact]
        public void FibonacciEntryPointsGiveFn()
        {
            // F(0) to F(12); the loop starts at n = 1, so F(0) is never checked.
            double[] fib = { 0, 1, 1, 2, 3, 5, 8, 13, 21, 34, 55, 89, 144 };
            AnalysisFactory af = new AnalysisFactory();
            MethodInfo[] methods = af.LoadMethodType(LinqType(af, "Linq.Program"));
            Type fibonacci = LinqType(af, "Linq.Fibonacci");
            PropertyInfo index = af.LoadPropertyType(fibonacci).Single(p => p.Name == "Index");
            object instance = Activator.CreateInstance(fibonacci);

            for (int n = 1; n < fib.Length; n++)
            {
                foreach (string name in new[] { "LinerFib", "LinerRecursiveFib", "ExponentialRecursiveFib", "ClosedFormFib" })
                {
                    object value = methods.Single(m => m.Name == name).Invoke(null, new object[] { (double)n });
                    Assert.True(fib[n] == Convert.ToDouble(value), name + "(" + n + ") = " + value);
                }
                index.SetValue(instance, (double)n);
                Assert.Equal(fib[n], index.GetValue(instance));
            }
        }
    }
}
