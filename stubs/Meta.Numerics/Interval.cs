// Stand-in for Meta.Numerics (not served here): the interval a distribution's Support gives.
namespace Meta.Numerics {

    public struct Interval {
        private readonly double _left, _right;

        public Interval(double left, double right) {
            _left = left;
            _right = right;
        }

        public override string ToString() {
            return "[" + _left + "," + _right + "]";
        }
    }
}
