/*
 * Builds every reference curve the way the analyzer finds them, by reflection over the public
 * methods of Functions whose names contain "Line", and checks their shared length and values at
 * chosen points.
 */
using System.Linq;
using WPFBigOAnalyzer;
using Xunit;

namespace Tests
{
    public class FunctionsTests
    {
        private static DecoratedMarker[] Curves(int points)
        {
            // As TraditionalStatistical.GetRefrenceData reaches them.
            return typeof(DecoratedMarker).Assembly.GetType("WPFBigOAnalyzer.BigOFunction.Functions").GetMethods()
                .Where(m => m.Name.IndexOf("Line") != -1)
                .Select(m => (DecoratedMarker)m.Invoke(null, new object[] { points }))
                .ToArray();
        }

        [Fact]
        public void NineReferenceCurvesFollowTheirRules()
        {
            // Min and Max are static and shared, so they are fixed before the curves are built.
            AnalysisFactory.Min = 0;
            AnalysisFactory.Max = 50;
            DecoratedMarker[] curves = Curves(175);
            Assert.Equal(9, curves.Select(c => c.MarkerText).Distinct().Count());
            Assert.All(curves, c => Assert.Equal(175, c.Point.Length));

            double[] factorial = curves.Single(c => c.MarkerText == "O(n!)").Point;
            // 5! = 120.
            Assert.Equal(120, factorial[5]);
            // 171! overflows a double, and the curve is expected to hold 0 there rather than
            // infinity.
            Assert.Equal(0, factorial[171]);
            double[] logn = curves.Single(c => c.MarkerText == "O(log n)").Point;
            double[] loglogn = curves.Single(c => c.MarkerText == "O(log log n)").Point;
            // Both log curves are expected to hold 0 at n = 0 and n = 1.
            Assert.Equal(new double[] { 0, 0 }, logn.Take(2));
            Assert.Equal(new double[] { 0, 0 }, loglogn.Take(2));
            Assert.Equal(0, curves.Single(c => c.MarkerText == "O(n log n)").Point[0]);

            // Two separate builds must give identical O(1) values.
            Assert.Equal(curves.Single(c => c.MarkerText == "O(1)").Point, Curves(175).Single(c => c.MarkerText == "O(1)").Point);
        }
    }
}
