/*
 * Holds one timing reading with a label and an arbitrary decorator. The analysis window builds
 * these from marker points and reads Point and MarkerText to place and label graph dots.
 */
namespace WPFBigOAnalyzer {
    using System;

    
    
    /// <summary>
    /// A measured point with its marker text and decorator.
    /// </summary>
	public class DecoratedMarker {
	    /// <summary>
	    /// Point[0] is elapsed microseconds and Point[1] the iteration count; the array is stored
	    /// by reference.
	    /// </summary>
	    private double[] _point;
        private string _markerText;
		private object _decorator;

		protected internal double[] Point {
            get {
                return _point;
            }
            set {
                _point = value;
            }
        }
		
		public string MarkerText {
            get {
				return _markerText;
            }
            set {
				_markerText = value;
            }
        }

		public object Decorator {
            get {
				return _decorator;
            }
            set {
                _decorator = value;
            }
        }

        protected internal DecoratedMarker(double[] Point, String MarkerText, Object Decorator) {
            _point = Point;
            _markerText = MarkerText;
            _decorator = Decorator;
        }
    }
}
