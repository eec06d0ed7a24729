/*
 * Correlates each target data series held by the main window against a family of reference curves
 * and reports which curve matches best. Constructing an instance resets the shared static state
 * and loads the targets, so it must come before the static RunTests. For each target, RunTests
 * rebuilds the reference curves at the target's length through reflection, turns the target into a
 * running total and runs a Pearson r test of that total against every curve. GenerateReport then
 * formats all results, picks the highest r as the best guess and writes the text into the window's
 * document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Documents;
using System.Reflection;
using Meta.Numerics;
using Meta.Numerics.Statistics;
using System.Threading;
using System.Windows.Threading;
using WPFBigOAnalyzer.BigOFunction;

namespace WPFBigOAnalyzer.Heurstics
{
    /// <summary>
    /// All state is static, so every instance and every call shares one set of targets, references
    /// and results.
    /// </summary>
    internal class TraditionalStatistical
    {
        #region member variables
        private static double _maxExtent = 0;
        private static DecoratedMarker _bestGuess;
        /// <summary>
        /// Reference curves keyed by marker text; rebuilt for each target, so after RunTests it
        /// holds the curves built for the last target.
        /// </summary>
        private static Dictionary<string, DecoratedMarker> _RefrenceData = new Dictionary<string, DecoratedMarker>();
        private static Dictionary<string, DecoratedMarker[]> _TargetData;
        /// <summary>
        /// Results keyed "target:reference", each value a Dictionary&lt;string, object&gt; of test
        /// outputs; only the constructor empties it.
        /// </summary>
        private static Dictionary<string, Object> _ResultData = new Dictionary<string, object>();
        static StringBuilder sb = new StringBuilder(1000);
        #endregion

        #region properties
        public static StringBuilder Report
        {
            get
            {
                return sb;
            }
            private set
            {
                sb = value;
            }
        }
        public static double MaxExtent
        {
            get { return _maxExtent; }
            private set { _maxExtent = value; }
        }
        public static Dictionary<string, DecoratedMarker> RefrenceData 
        { 
            get 
            { 
                return _RefrenceData; 
            } 
        }
        public static string BestGuess { get; private set; }
        public static DecoratedMarker BestGuessMarker
        {
            get { return _bestGuess; }
            set { _bestGuess = value; }
        }
        #endregion

        #region methods
        /// <summary>
        /// constructor
        /// </summary>
        public TraditionalStatistical()
        {
            Report = null;
            _TargetData = new Dictionary<string, DecoratedMarker[]>();
            _ResultData = new Dictionary<string, object>();
            GetTargetData();
        }

        /// <summary>
        /// Generates the report of the results from the statistical correlation tests.
        /// </summary>
        private static void GenerateReport()
        {
            BestGuess = "Not Found!";
            double result = -1;
            sb = new StringBuilder(1000);
            Dictionary<string, Object> d;
            // A result missing a key (NaN r or a failed test) throws at its first absent lookup;
            // the empty catch swallows it, so that block keeps only the lines already appended and
            // never competes for best guess.
            foreach (string fname in _ResultData.Keys)
            {
                d = (Dictionary<string, Object>)_ResultData[fname];
                sb.Append("~~~~~~~~~~~~~~~~").Append(fname).Append("~~~~~~~~~~~~~~~~").Append("\r\n");
                try
                {
                    sb.Append("Persons r Test: ").Append(d["Persons r Test: "]).Append("\r\n");
                    sb.Append("P(r' < r): ").Append(d["P(r' < r): "]).Append("\r\n");
                    sb.Append("P(r' > r): ").Append(d["P(r' > r): "]).Append("\r\n");
                    sb.Append("r Mean Distribution: ").Append(((Distribution)d["r Distribution: "]).Mean).Append("\r\n");
                    sb.Append("r Median: ").Append(((Distribution)d["r Distribution: "]).Median).Append("\r\n");
                    sb.Append("r Standard Deviation: ").Append(((Distribution)d["r Distribution: "]).StandardDeviation).Append("\r\n");
                    sb.Append("r Nonvanishing Interval: ").Append(((Distribution)d["r Distribution: "]).Support).Append("\r\n");
                    // Keeps the largest r; the -1 check lets the first complete entry win
                    // unconditionally. For r values 0.4, 0.9, 0.7 the result ends at 0.9.
                    if (result < (double)d["Persons r Test: "] || result == -1)
                    {
                        result = (double)d["Persons r Test: "];
                        BestGuess = fname;
                        // Keys are "target:reference", so split[1] is the marker text used to
                        // fetch the winning curve.
                        string[] split = fname.Split(':');
                        BestGuessMarker = _RefrenceData[split[1]];
                    }
                }
                catch {}
                sb.Append("\r\n").Append("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~").Append("\r\n\r\n");
            }
            // The header is inserted afterwards because the best guess is known only once every
            // result is seen; result prints -1 when nothing qualified.
            sb.Insert(0, "~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~\r\nBest Guess: " + BestGuess + "\r\n" + result+ "\r\n~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~\r\n\r\n");
            Report = sb;
            Window1.Document.Blocks.Clear();
            Window1.Document.Blocks.Add(new Paragraph(new Run(Report.ToString())));
        }
        /// <summary>
        /// Get the target Data from the UI
        /// </summary>
        private static void GetTargetData()
        {
            _TargetData = ((Window1)Window1.WPFBigOAnalyser).TargetData;
        }
        /// <summary>
        /// Builds the Reference Data used to do a statistical calculation to determine the best guess.
        /// </summary>
        private static void GetRefrenceData(int infinityPoint)
        {
            
            _RefrenceData = new Dictionary<string, DecoratedMarker>();
            // grab the Reflection info we need to get BigO functions.
            Assembly functions = Assembly.GetExecutingAssembly();
            Type t = functions.GetType("WPFBigOAnalyzer.BigOFunction.Functions");
            
            // test all of our BigO funcitonss
            DecoratedMarker decor;
            // Each public method of Functions whose name contains "Line" is invoked with the point
            // count and must return a DecoratedMarker; Add throws if two return the same
            // MarkerText.
            foreach (MethodInfo method in t.GetMethods())
            {
                 //Make sure we will not run any none BigO functions
                // at this time (should only be methods that are lines)
                if (method.Name.IndexOf("Line") == -1)
                    continue;
                decor = (DecoratedMarker)method.Invoke(t, new object[] { infinityPoint});
                _RefrenceData.Add(decor.MarkerText, decor);
            }
        }
        protected internal static void RunTests()
        {
            int runAt = 0;
            double[,] calcData = null;
            Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;
            Thread.BeginCriticalRegion();
            MultivariateSample data;
            DecoratedMarker[] target;
            int j, k, i2;
            int n, z;
            Dictionary<string, Object> d;
            foreach (string fname in _TargetData.Keys)
            {
                data = new MultivariateSample(2);
                target = _TargetData[fname];
                // runAt is this target's length, the width of its calcData below.
                runAt = target.Length;
                GetRefrenceData(target.Length);
                // Row 0 holds the target's running total, row 1 stays unused, and rows 2 to
                // Count+1 hold the curves in dictionary order.
                calcData = new double[_RefrenceData.Count + 2, target.Length];
                // Running total of Point[0]: values 2, 3, 5 give 2, 5, 10.
                for (j = 0; j < target.Length; j++)
                {
                    if (j == 0)
                        calcData[0, j] = target[j].Point[0];
                    else
                        calcData[0, j] = target[j].Point[0] + calcData[0, j - 1];
                }
                // k is bumped before use, so the first curve lands in row 2.
                k = 1;
                foreach(string key in _RefrenceData.Keys)
                {
                    k++;
                    i2 = 0;
                    foreach (double point in _RefrenceData[key].Point)
                    {
                        calcData[k, i2++] = point;
                    }
                }
                Thread.EndCriticalRegion();
                // Curve n sits in row n+1 and is named by key n-1; the dictionary is unchanged
                // between filling and reading, so both orders agree.
                for(n = 1; n < _RefrenceData.Count+1; n++)
                {
                    data.Clear();
                    for (z = 0; z < runAt; z++)
                    {
                        data.Add(new double[] { calcData[0, z], calcData[n+1, z] });
                    }
                    d = new Dictionary<string,object>();
                    try
                    {
                        Thread.BeginCriticalRegion();
                        TestResult r = data.PearsonRTest(0, 1);
                        // A NaN statistic stores only itself, so the report prints just that
                        // entry's r line.
                        if (r.Statistic.ToString() != "NaN")
                        {
                            d.Add("Persons r Test: ", r.Statistic);
                            d.Add("P(r' < r): ", r.LeftProbability);
                            d.Add("P(r' > r): ", r.RightProbability);
                            d.Add("r Distribution: ", r.Distribution);
                        }
                        else
                        {
                            d.Add("Persons r Test: ", r.Statistic);
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                    }
                    finally
                    {
                        Thread.EndCriticalRegion();
                    }
                    _ResultData.Add(fname + ":" + _RefrenceData.Keys.ElementAt(n - 1), d);
                }
                
            }
            // Runs once after all targets, so the report covers every target-reference pair.
            GenerateReport();
        }
        #endregion
    }
}
