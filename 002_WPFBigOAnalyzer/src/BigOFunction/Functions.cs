/*
 * Generates reference curves for common growth rates so they can be compared against measured
 * data. Each public ...Line method fills an array of n samples by evaluating its private helper at
 * indexes 0 through n-1. It then wraps the array in a DecoratedMarker labelled with the
 * growth-rate text and a null third argument. The helpers built on Log, Pow or Factorial replace
 * NaN or infinite results with 0. The O(1) curve instead draws seeded random values between
 * AnalysisFactory.Min and AnalysisFactory.Max and stores their running total.
 */
using System;

namespace WPFBigOAnalyzer.BigOFunction
{
    class Functions
    {
        //O(1)
        static double n1(int n)
        {
            // Seeding with the index makes each value repeatable: index 4 yields the same number
            // on every call, so rebuilt curves match.
            Random r = new Random(n);

            // Convert.ToInt32 rounds the factory's bounds to integers; Next excludes the upper
            // bound and throws if the lower bound exceeds it.
            return r.Next(System.Convert.ToInt32(AnalysisFactory.Min), System.Convert.ToInt32(AnalysisFactory.Max));
        }

        public static DecoratedMarker n1Line(int n)
        {
            double[] af = new double[n];


            // Each slot holds the sum of all random values up to its index, so draws of 5, 3 and 7
            // for indexes 0, 1 and 2 are stored as 5, 8 and 15.
            for (int i = 0; i < n; i++)
            {
                if (i == 0)
                    af[i] = n1(i);
                else
                    af[i] = n1(i) + af[i - 1];
            }

            return new DecoratedMarker(af, "O(1)", null);
        }

        //O(n)
        static double n(int n)
        {
            // Doubles the index, so indexes 0, 1, 2 and 3 give 0, 2, 4 and 6.
            return (n * 2);
        }
        public static DecoratedMarker nLine(int n)
        {
            double[] af = new double[n];

            for (int i = 0; i < n; i++)
                af[i] = Functions.n(i);


            return new DecoratedMarker(af, "O(n)", null);
        }

        //O(n log n)
        static double nLogn(int n)
        {
            double a = Math.Log(n) * n;

            // Math.Log(0) is negative infinity, so index 0 becomes 0; index 1 gives 0 anyway and
            // index 2 gives about 1.386.
            if (a.ToString() == "NaN" || a.ToString().IndexOf("Infinity") != -1)
                return 0;
            else
                return a;
        }
        public static DecoratedMarker nLognLine(int n)
        {
            double[] af = new double[n];

            for (int i = 0; i < n; i++)
                af[i] = nLogn(i);


            return new DecoratedMarker(af, "O(n log n)", null);
        }

        //O(log n)
        static double logn(int n)
        {
            double a = Math.Log(n);

            if (a.ToString() == "NaN" || a.ToString().IndexOf("Infinity") != -1)
                return 0;
            else
                return a;
        }
        public static DecoratedMarker lognLine(int n)
        {
            double[] af = new double[n];

            for (int i = 0; i < n; i++)
                af[i] = logn(i);

            return new DecoratedMarker(af, "O(log n)", null);
        }

        //O(log log n)
        static double loglogn(int n)
        {
            // Index 0 takes Log of negative infinity, which is NaN, and index 1 takes Log(0),
            // which is negative infinity; both become 0. Index 2 yields Log(0.693), about -0.367,
            // which is kept.
            double a = Math.Log(Math.Log(n));

            if (a.ToString() == "NaN" || a.ToString().IndexOf("Infinity") != -1)
                return 0;
            else
                return a;
        }
        public static DecoratedMarker loglognLine(int n)
        {
            double[] af = new double[n];

            for (int i = 0; i < n; i++)
                af[i] = loglogn(i);

            return new DecoratedMarker(af, "O(log log n)", null);
        }

        //O(n^2)
        static double nPow2(int n)
        {
            double a = Math.Pow(n, 2);

            if (a.ToString() == "NaN" || a.ToString().IndexOf("Infinity") != -1)
                return 0;
            else
                return a;
        }
        public static DecoratedMarker nPow2Line(int n)
        {
            double[] af = new double[n];

            for (int i = 0; i < n; i++)
                af[i] = nPow2(i);

            return new DecoratedMarker(af, "O(n^2)", null);
        }

        //O(n^3)
        static double nPow3(int n)
        {
            double a = Math.Pow(n, 3);

            if (a.ToString() == "NaN" || a.ToString().IndexOf("Infinity") != -1)
                return 0;
            else
                return a;
        }
        public static DecoratedMarker nPow3Line(int n)
        {
            double[] af = new double[n];

            for (int i = 0; i < n; i++)
                af[i] = nPow3(i);

            return new DecoratedMarker(af, "O(n^3)", null);
        }

        //O(n^n)
        static double nPown(int n)
        {
            // Math.Pow(0, 0) is 1, so index 0 stores 1; large indexes such as 200 overflow double
            // to infinity and are stored as 0.
            double a = Math.Pow(n, n);

            if (a.ToString() == "NaN" || a.ToString().IndexOf("Infinity") != -1)
                return 0;
            else
                return a;
        }
        public static DecoratedMarker nPownLine(int n)
        {
            double[] af = new double[n];

            for (int i = 0; i < n; i++)
                af[i] = nPown(i);

            return new DecoratedMarker(af, "O(n^n)", null);
        }

        //O(n!)
        static double nFractorial(int n)
        {
            double a = Meta.Numerics.Functions.AdvancedIntegerMath.Factorial(n);

            if (a.ToString() == "NaN" || a.ToString().IndexOf("Infinity") != -1)
                return 0;
            else
                return a;
        }
        public static DecoratedMarker nFractorialLine(int n)
        {
            double[] af = new double[n];

            for (int i = 0; i < n; i++)
                af[i] = nFractorial(i);

            return new DecoratedMarker(af, "O(n!)", null);
        }
    }
}
