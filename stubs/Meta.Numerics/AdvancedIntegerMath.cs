// Stand-in for Meta.Numerics (not served here): the factorial the analyzer's O(n!) curve calls.
namespace Meta.Numerics.Functions {

    public static class AdvancedIntegerMath {

        /// <summary>
        /// n! as a double; +Infinity past 170, where a double overflows.
        /// </summary>
        public static double Factorial(int n) {
            return MathNet.Numerics.SpecialFunctions.Factorial(n);
        }
    }
}
