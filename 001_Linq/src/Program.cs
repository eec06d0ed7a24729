/*
 * Main only runs InfinityAsy, which counts an index upward from 1 and compares the tail-recursive
 * and loop-based Fibonacci methods at each index. It stops at the first mismatch or when either
 * result overflows to positive infinity. The other Fibonacci methods and the two directory
 * printers use no shared state and are not called from Main. The directory printers sort with LINQ
 * query expressions by full path.
 */
using System;
using System.Linq;
using System.Security.Permissions;
using System.IO;

namespace Linq
{
    class Program
    {
        static void Main(string[] args)
        {
            InfinityAsy();
        }
 
        /// <summary>
        /// Lists only the immediate subdirectories of dir, and under each one only the files
        /// directly inside it; files sitting directly in dir itself are not printed.
        /// </summary>
        private static void ListFiles(DirectoryInfo dir)
        {
            var dirs = from dirs1 in dir.GetDirectories() orderby dirs1.FullName select dirs1;

                foreach (DirectoryInfo diri in dirs)
                {
                    Console.WriteLine("Directory: <" + diri.FullName + "> contains the following files:");
                    var files = from file in diri.GetFiles() orderby file.FullName select file;
                    foreach (FileInfo filei in files)
                    {
                        Console.WriteLine("---" + filei.FullName);
                    }
                }
        }

        private static void ListDirectories(DirectoryInfo dir)
        {
            var dirs = from dirs1 in dir.GetDirectories() orderby dirs1.FullName select dirs1;

            foreach (DirectoryInfo diri in dirs)
            {
                // Begin and End must stay paired, so the End call sits in finally to run for every
                // subdirectory, whether the listing succeeds or throws.
                System.Threading.Thread.BeginCriticalRegion();
                try
                {
                    // This recursive listing can throw partway through; only the two exceptions
                    // below are caught, and the region ends in the finally block either way.
                    var dirsb = from dirs2 in diri.GetDirectories("*", SearchOption.AllDirectories) orderby dirs2.FullName select dirs2;
                    Console.WriteLine("Directory: <" + diri.FullName + "> contains the following directories:");
                    foreach (DirectoryInfo dirj in dirsb)
                    {

                        Console.WriteLine("  --[" + dirj.FullName + "]");
                    }
                }
                catch (AccessViolationException ave)
                {
                    Console.WriteLine("Access Violation for: [" + diri.FullName+"] ave:"+ave.Message);
                }
                catch (UnauthorizedAccessException uave)
                {
                    Console.WriteLine("Unathorized Access Violation for: [" + diri.FullName + "] uave:" + uave.Message);
                }
                finally
                {
                    System.Threading.Thread.EndCriticalRegion();
                }
            }

        }

        /// <summary>
        /// Terminates only when n counts down to exactly 1 or 2, so n must be a positive whole
        /// number; each call makes two more, so work grows exponentially with n.
        /// </summary>
        public static int ExponentialRecursiveFib(double n)
        {
            if (n == 1 || n == 2)
                return 1;
            else
                return ExponentialRecursiveFib(n - 1) + ExponentialRecursiveFib(n - 2); //formula
        }

        public static double LinerRecursiveFib(double n)
        {
            return Fib(n, 1, 1); //defer to helper
        }

        /// <summary>
        /// n1 carries the later of two consecutive Fibonacci values and n2 the earlier; e.g.
        /// Fib(4,1,1) becomes Fib(3,2,1), which returns 2+1=3.
        /// </summary>
        private static double Fib(double n, double n1, double n2)
        {
            if (n == 1 || n == 2) //stopping conditions
            {
                return 1;
            }
            else if (n == 3)
            {
                return n1 + n2;
            }
            else
            {
                return Fib(n - 1, n1 + n2, n1); //reduce recursion
            }
        }
        public static double LinerFib(double n)
        {
            double n2 = -1, n1 = 1, val = 0;
            // Runs n+1 times from the seed pair (-1, 1); for n=2 the iterations produce n1 = 0, 1,
            // 1, so F(2)=1 is returned.
            for (double c = 0; c <= n; c++)
            {
                val = n1 + n2;
                n2 = n1;
                n1 = val;
            }

            return n1;
        }

        public static double ClosedFormFib(double n)
        {
            // The Index setter stores the floored golden-ratio formula result, so reading Index
            // back gives the Fibonacci value rather than n.
            var fibV = new Fibonacci {Index = n};
            return fibV.Index;
        }

        public static void InfinityAsy()
        {
            double infinity = double.PositiveInfinity;

            for (double c = 1; true; c++)
            {
               double val1 = LinerRecursiveFib(c);
               double val2 = LinerFib(c);
               // This is checked before the infinity test; once both values overflow they compare
               // equal, so the loop reaches the infinity branch.
               if (val1 != val2)
               {
                   Console.WriteLine("Computation Error: [" + val1 + "]!=[" + val2 + "]");
                   break;
               }
               if (val1 == infinity || val2 == infinity)
               {
                   Console.WriteLine("Infinity reached at:" + c + ")");
                   break;
               }

            }
        }
    }

    class Fibonacci
    {
        private double n = 0;
        private int n2 = 0;
        public double Index
        {
            get { return n; }
            // Uses Binet's formula, (phi^n - (1-phi)^n)/sqrt(5), floored.
            set { n = Math.Floor((Math.Pow(golden(), value) - Math.Pow(1 - golden(), value))/Math.Sqrt(5)); }
        }
        static double golden()
        {
            return (1 + Math.Sqrt(5))/2;
        }
    }
}
