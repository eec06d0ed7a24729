// Stand-in for Meta.Numerics (not served here): the sample, Pearson r test and null distribution
// the analyzer's TraditionalStatistical calls; MathNet.Numerics does the numerics.
namespace Meta.Numerics.Statistics {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MathNet.Numerics.Distributions;
    using MathNet.Numerics.Statistics;

    public class MultivariateSample {
        private readonly List<double[]> _rows = new List<double[]>();

        public MultivariateSample(int dimension) {
        }

        public void Clear() {
            _rows.Clear();
        }

        public void Add(params double[] values) {
            _rows.Add(values);
        }

        /// <summary>
        /// Pearson's r of columns d1 and d2, tested against no correlation.
        /// </summary>
        public TestResult PearsonRTest(int d1, int d2) {
            double r = Correlation.Pearson(_rows.Select(row => row[d1]), _rows.Select(row => row[d2]));
            return new TestResult(r, new PearsonRDistribution(_rows.Count));
        }
    }

    public class TestResult {
        private readonly PearsonRDistribution _distribution;

        internal TestResult(double statistic, PearsonRDistribution distribution) {
            Statistic = statistic;
            _distribution = distribution;
        }

        public double Statistic { get; }

        public Distribution Distribution {
            get { return _distribution; }
        }

        /// <summary>
        /// P(r' &lt; r) under the null distribution.
        /// </summary>
        public double LeftProbability {
            get { return _distribution.LeftProbability(Statistic); }
        }

        /// <summary>
        /// P(r' &gt; r) under the null distribution.
        /// </summary>
        public double RightProbability {
            get { return 1.0 - LeftProbability; }
        }
    }

    public abstract class Distribution {
        public abstract double Mean { get; }
        public abstract double Median { get; }
        public abstract double StandardDeviation { get; }
        public abstract Meta.Numerics.Interval Support { get; }
    }

    /// <summary>
    /// The distribution of Pearson's r over n uncorrelated pairs: t = r sqrt((n-2)/(1-r^2)) follows
    /// Student's t with n-2 degrees of freedom.
    /// </summary>
    internal class PearsonRDistribution : Distribution {
        private readonly int _n;

        internal PearsonRDistribution(int n) {
            _n = n;
        }

        public override double Mean {
            get { return 0.0; }
        }

        public override double Median {
            get { return 0.0; }
        }

        public override double StandardDeviation {
            get { return 1.0 / Math.Sqrt(_n - 1); }
        }

        public override Meta.Numerics.Interval Support {
            get { return new Meta.Numerics.Interval(-1.0, 1.0); }
        }

        internal double LeftProbability(double r) {
            double t = r * Math.Sqrt((_n - 2) / (1.0 - r * r));
            return StudentT.CDF(0.0, 1.0, _n - 2, t);
        }
    }
}
