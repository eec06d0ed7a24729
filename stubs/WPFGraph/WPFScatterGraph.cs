// Stand-in for the WPFGraph control library (not served): a plain scatter graph that draws each
// series' points as ellipses joined by lines on a canvas. No axes, legends or styling.
namespace DNBSoft.WPF.WPFGraph {
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;

    public class WPFGraphDataPoint {
        public double X { get; set; }
        public double Y { get; set; }
    }

    public class WPFGraphSeries {
        private readonly List<WPFGraphDataPoint> _points = new List<WPFGraphDataPoint>();

        public List<WPFGraphDataPoint> Points {
            get { return _points; }
        }
    }

    public class WPFScatterGraph : UserControl {
        private readonly Canvas _canvas = new Canvas();
        private readonly ObservableCollection<WPFGraphSeries> _series = new ObservableCollection<WPFGraphSeries>();

        public event RoutedEventHandler RefreshEvt;

        public WPFScatterGraph() {
            Content = _canvas;
            _series.CollectionChanged += SeriesChanged;
            // Series drawn before the first layout, as on a tab not yet shown, had no size to fit.
            SizeChanged += delegate(object sender, SizeChangedEventArgs e) {
                if (e.PreviousSize.Width == 0)
                    Refresh();
            };
        }

        public Canvas GraphCanvas {
            get { return _canvas; }
        }

        public ObservableCollection<WPFGraphSeries> Series {
            get { return _series; }
        }

        public string XAxisTitle { get; set; }
        public string YAxisTitle { get; set; }
        public double IntervalXRange { get; set; }
        public double IntervalYRange { get; set; }
        public double MaxXRange { get; set; }
        public double MaxYRange { get; set; }
        public double MinXRange { get; set; }

        /// <summary>
        /// Draws every series again and raises RefreshEvt.
        /// </summary>
        public void Refresh() {
            _canvas.Children.Clear();
            foreach (WPFGraphSeries s in _series)
                Draw(s);
            if (RefreshEvt != null)
                RefreshEvt(this, new RoutedEventArgs());
        }

        private void SeriesChanged(object sender, NotifyCollectionChangedEventArgs e) {
            if (e.Action == NotifyCollectionChangedAction.Reset)
                _canvas.Children.Clear();
            else if (e.Action == NotifyCollectionChangedAction.Add)
                foreach (WPFGraphSeries s in e.NewItems)
                    Draw(s);
        }

        /// <summary>
        /// Adds the series' ellipses, then the lines joining consecutive points.
        /// </summary>
        private void Draw(WPFGraphSeries s) {
            List<Point> at = new List<Point>();
            foreach (WPFGraphDataPoint p in s.Points) {
                Point c = new Point(
                    (p.X - MinXRange) / (MaxXRange - MinXRange) * _canvas.ActualWidth,
                    _canvas.ActualHeight - p.Y / MaxYRange * _canvas.ActualHeight);
                Ellipse e = new Ellipse();
                e.Width = 4;
                e.Height = 4;
                e.Fill = Brushes.Black;
                Canvas.SetLeft(e, c.X - 2);
                Canvas.SetTop(e, c.Y - 2);
                _canvas.Children.Add(e);
                at.Add(c);
            }
            for (int i = 1; i < at.Count; i++) {
                Line l = new Line();
                l.X1 = at[i - 1].X;
                l.Y1 = at[i - 1].Y;
                l.X2 = at[i].X;
                l.Y2 = at[i].Y;
                l.Stroke = Brushes.Black;
                _canvas.Children.Add(l);
            }
        }
    }
}
