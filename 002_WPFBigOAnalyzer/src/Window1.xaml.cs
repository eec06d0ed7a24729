/*
 * Drives an analysis of a chosen assembly member and plots the results. The user picks an
 * assembly, a class, a method or property entry point and a mode, and the infinity point is edited
 * in a text box; each of these feeds the AnalysisFactory held in _af. A run asks the factory for
 * marker points and wraps them in DecoratedMarkers. It then plots them as a new series with a
 * 21-element overlay of a gradient rectangle and grid lines, runs the statistical tests and plots
 * the best-guess marker on a second graph. The refresh handler tags newly drawn point ellipses
 * with tooltips and click handlers, and a click swaps the overlay at the end of the canvas for
 * that series's overlay, looked up by its "SeriesN" key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Reflection;
using Microsoft.Win32;
using Meta.Numerics.Statistics;
using System.Threading;
using System.Windows.Threading;
using DNBSoft.WPF.WPFGraph;


namespace WPFBigOAnalyzer
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        AnalysisFactory _af = null;
        /// <summary>
        /// Static so other code can reach the window and its report document through the static
        /// properties without holding an instance.
        /// </summary>
        static Window _thisWindow = null;
        static FlowDocument _reportDocument = null;
        bool _infiniteAsy = false;
        Thread _background = null;
        Canvas _canvasCache = null;
        List<DecoratedMarker> DecoratedMarkers = new List<DecoratedMarker>();
        /// <summary>
        /// Keyed "Series" plus the series count at the moment of rendering; InitGraph replaces this
        /// and SeriesGridLines with empty dictionaries.
        /// </summary>
        Dictionary<string, DecoratedMarker[]> MarkersDictionary = new Dictionary<string, DecoratedMarker[]>();
        Dictionary<string, FrameworkElement[]> SeriesGridLines = new Dictionary<string, FrameworkElement[]>();

        //Constructor
        public Window1()
        {
            // The factory exists before InitializeComponent so any handler that fires while the
            // XAML loads finds it set.
            _af = new AnalysisFactory();
            InitializeComponent();
            // IsChecked is a nullable bool; Value throws if the radio button's state is null.
            InfiniteAsy = rbtnInfinite.IsChecked.Value;
            _thisWindow = this;
            InitGraph();
        }

        void InitGraph()
        {
            MarkersDictionary = new Dictionary<string, DecoratedMarker[]>();
            SeriesGridLines = new Dictionary<string, FrameworkElement[]>();
            _canvasCache = graphCanvas;
            graph.Series.Clear();
            // Removing before adding leaves exactly one refresh subscription per graph however
            // often InitGraph runs; removing a handler that is not attached does nothing.
            graph.RefreshEvt -= new RoutedEventHandler(refresh);
            graph.RefreshEvt += new RoutedEventHandler(refresh);
            heursticGraph.RefreshEvt -= new RoutedEventHandler(refresh);
            heursticGraph.RefreshEvt+=new RoutedEventHandler(refresh);
            _reportDocument = reportDocument;
        }

        public static FlowDocument Document
        {
            get { return _reportDocument; }
        }
        //Functions that create the UI's self reference;

        
        protected internal bool InfiniteAsy
        {
            get { return _infiniteAsy; }
            set { _infiniteAsy = value; }
        }

        public Dictionary<string, DecoratedMarker[]> TargetData
        {
            get { return MarkersDictionary; }
        }

        public WPFScatterGraph Graph
        {
            get { return graph; }

        }
        internal static Window WPFBigOAnalyser
        {
            get { return _thisWindow; }
        }

        internal AnalysisFactory AnalysisFactory
        {
            get { return _af; }
        }

        internal DecoratedMarker DecoratedMarker
        {
            // Write-only: each assignment appends to the marker list instead of replacing it.
            set { DecoratedMarkers.Add(value); }
        }
        //Functions that bind to events from the UI


        //Reusable Low Level functions to reuse for any object that uses an microsoft.win32 common dialog.
        protected void btnAssemblyClick(object sender, RoutedEventArgs e)
        {
            //Sets a filter for opening files only.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FileName = "*";
            ofd.DefaultExt = ".dll";
            ofd.Filter = "Dynamic Link Libabries (.dll)|*.dll|Executable (.exe)|*.exe";

            //Checks if the dialog box returns true, if it does then checks if it is safely given a boolean value.
            bool? result = ofd.ShowDialog();
            string asmPath;
            // GetValueOrDefault is already false for a null result, so only an accepted dialog
            // gets through.
            if (result.GetValueOrDefault() && result.HasValue)
            {
                asmPath = ofd.FileName;
                InitializeComponent();
                this.tbAssembly.Text = asmPath;
                LoadClasses(_af.LoadAssembly(asmPath));
            }
        }

        void LoadClasses(Type[] type)
        {
            //Binds the class names to the ui's combo box
            this.cbClass.ItemsSource = type;
        }

        //Functions that bind to event changes from the UI

        //Detects a change in the class combo box, triggers or resets the data its binded to
        private void cbClassSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //Gets the currently selected class and returns an array of all its methods, then does the same for its peroperties
            MethodInfo[] mi = _af.LoadMethodType((Type)this.cbClass.SelectedValue);
            PropertyInfo[] pi = _af.LoadPropertyType((Type)this.cbClass.SelectedValue);

            //Binds the combined arrays to the entrypoint ui's combo box
            object[] miA = new object[mi.Length + pi.Length];
            // Methods fill the front of the combined array and properties follow, so 3 methods and
            // 2 properties land at indexes 0-2 and 3-4.
            Array.Copy(mi, miA, mi.Length);
            Array.Copy(pi, 0, miA, mi.Length, pi.Length);
            this.cbEntryMethod.ItemsSource = miA;
        }

        //Detects a change in the Entrypoint combo box, triggers or resets the data its binded to
        private void cbEntryPointSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbEntryMethod.SelectedItem == null)
                return;

            // The runtime type name decides which LoadEntryPoint overload receives the selection.
            if (cbEntryMethod.SelectedItem.GetType().FullName.IndexOf("System.Reflection.RuntimeMethodInfo") != -1)
                _af.LoadEntryPoint((MethodInfo)this.cbEntryMethod.SelectedValue);

            else if (cbEntryMethod.SelectedItem.GetType().FullName.IndexOf("System.Reflection.RuntimePropertyInfo") != -1)
                _af.LoadEntryPoint((PropertyInfo)this.cbEntryMethod.SelectedValue);
            else
                MessageBox.Show("Please select a diffrent entry point only properties and methods are supported.");
        }
        
        //Dectects changes in the infinity point, updates the UI
        private void tbInfinityPointTextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                int i = 0;
                // TryParse leaves i at 0 for text that is empty, non-numeric or "0", and each of
                // these drops the last character. Typing "12a" becomes "12", which raises
                // TextChanged again and parses to 12. On empty text Substring(0, -1) throws, and
                // both catch blocks swallow it.
                int.TryParse(this.tbInfinityPoint.Text, out i);

                if (i != 0)
                    _af.InfinityPoint = i;
                else
                    tbInfinityPoint.Text = tbInfinityPoint.Text.Substring(0, tbInfinityPoint.Text.Length - 1);
            }
            catch
            {
                try { tbInfinityPoint.Text = tbInfinityPoint.Text.Substring(0, tbInfinityPoint.Text.Length - 1); }
                catch { }
            }
            // Every edit of the infinity point discards stored series and overlays before the
            // graph is redrawn.
            InitGraph();
            
            graph.Refresh();
        }

        //Updates the UI, sets ui element binding.
        private void rbtnInfiniteAsy(object sender, RoutedEventArgs e)
        {
            // Infinite mode makes the point box editable and white; instrumented mode below greys
            // it out and leaves the graph state as it is.
            InfiniteAsy = true;
            tbInfinityPoint.Focusable = true;
            tbInfinityPoint.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            InitGraph();
            
        }

        //Updates the UI, sets ui element bindings
        private void rbtnIstrimented(object sender, RoutedEventArgs e)
        {
            InfiniteAsy = false;

            tbInfinityPoint.Focusable = false;
            tbInfinityPoint.Background = new SolidColorBrush(Color.FromRgb(120, 120, 120));
        }

        private void cbGraphSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the last assignment remains in the box once the handler returns.
            txtBigO.Text = "Adjusting Graph...";
            txtBigO.Text = "Graphing Functions...";
            txtBigO.Text = "Generating Report...";
            txtBigO.Text = "Waiting Analysis";
        }

        /// <summary>
        /// The steps run in a fixed order on the UI thread. RunAnalysis fills MarkerPoints before
        /// IndexMarkers reads them, RenderGraph consumes the indexed markers, and RunTests must
        /// finish before the second RenderGraph reads BestGuessMarker. Each refresh call in between
        /// re-tags any ellipses drawn so far.
        /// </summary>
        private void btnRunAnalysisClick(object sender, RoutedEventArgs e)
        {
            //Resets the report tab controller
            tbc.SelectedIndex = 0;

            // A fresh list keeps markers from an earlier run out of the sums in RenderGraph.
            DecoratedMarkers = new List<DecoratedMarker>();
            txtBigO.Text = "Running Analysis...";
            refresh(this, null);
            _af.RunAnalysis(InfiniteAsy);
            txtBigO.Text = "Indexing Markers...";
            refresh(this, null);
            IndexMarkers();
            txtBigO.Text = "Rendering Graph...";
            refresh(this, null);
            RenderGraph();
            txtBigO.Text = "Finding Big O Functions...";
            refresh(this, null);
            Heurstics.TraditionalStatistical ts = new Heurstics.TraditionalStatistical();
            txtBigO.Text = "Generating Report...";
            refresh(this, null);

            Heurstics.TraditionalStatistical.RunTests();


            txtBigO.Text = "Adjusting Graph...";
            refresh(this, null);
            txtBigO.Text = "Graphing Functions...";
            refresh(this, null);
            RenderGraph(ts);
            txtBigO.Text = "Waiting Analysis";
            refresh(this, null);


        }

        //Draws lines over the given points for analysis
        private void pointClick(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                // Tooltips read "SeriesK: [y][x]", so the text before the colon, e.g. "Series1"
                // from "Series1: [5][12]", is the key into SeriesGridLines.
                string seriesName = ((Ellipse)sender).ToolTip.ToString();
                seriesName = seriesName.Substring(0, seriesName.IndexOf(":"));

                // The current overlay is assumed to be the last 21 canvas children (rectangle plus
                // 20 lines), as RenderGraph places it. The Dictionary indexer below throws if the
                // series has no stored overlay.
                graph.GraphCanvas.Children.RemoveRange(graph.GraphCanvas.Children.Count - 21, 21);
                FrameworkElement[] aFe = SeriesGridLines[seriesName];

                foreach (FrameworkElement fe in aFe)
                    graph.GraphCanvas.Children.Add(fe);
            }
        }

        private void refresh(object sender, RoutedEventArgs e)
        {
            _canvasCache = graphCanvas;

            graph.XAxisTitle = "Time in micro seconds";
            graph.YAxisTitle = "Data point index";
            heursticGraph.XAxisTitle ="f(x) for Big O";
            heursticGraph.YAxisTitle = "Data point index";

            Ellipse ep = null;

            // i indexes points within the current series, and k numbers the series from 1.
            int i = -1;
            int k = 1;
            bool canEnableOnClick = false;
            bool firstElement = true;

            // Untagged ellipses in a row belong to one series; a Line right after such a run moves
            // to the next series, and any other child resets the point index. Children Line, E, E,
            // E, Line, E, E tag the first three ellipses Series1 points 0-2 and the last two
            // Series2 points 0-1. Ellipses already tagged also reset the index.
            foreach (FrameworkElement fe in graph.GraphCanvas.Children)
            {
                if (canEnableOnClick && fe.GetType().FullName == typeof(Line).FullName)
                {
                    canEnableOnClick = false;
                    k += 1;
                }

                if ((fe.GetType().FullName == typeof(Ellipse).FullName) && (fe.ToolTip == null))
                {
                    canEnableOnClick = true;

                    ((Ellipse)fe).ToolTip = "Series" + k + ": [" + graph.Series[k - 1].Points[++i].Y + "][" + graph.Series[k - 1].Points[i].X + "]";
                    ((Ellipse)fe).MouseDown+=new MouseButtonEventHandler(pointClick);
                    if (firstElement)
                    {
                        ep = (Ellipse)fe;
                        firstElement = false;
                    }
                } 
                else
                {
                    canEnableOnClick = false;
                    i = -1;
                }
            }

            // Shows the overlay of the first newly tagged point; if nothing was tagged, ep is null
            // and pointClick does nothing.
            pointClick(ep, null);
        }

        private void IndexMarkers()
        {
            string entryPoint = _af.EntryPoint.ToString();

            // Each entry must be a double[], or the cast throws; its first two values form the
            // "[a][b]" label, and the entry point text is stored alongside.
            foreach (object o in _af.MarkerPoints)
            {
                double[] da = (double[])o;
                this.DecoratedMarkers.Add(new DecoratedMarker(da, "[" + da[0].ToString() + "][" + da[1].ToString() + "]", entryPoint));
            }
        }
        
        //renders graph and colurs
        void RenderGraph()
        {
            double InfinityPoint = _af.InfinityPoint;

            DecoratedMarker[] markers = DecoratedMarkers.ToArray();
            // x is the rounded total of all markers' first values; xConvert then scales positions
            // to percent, so a total of 200 gives 0.5.
            double x = Math.Round(DecoratedMarkers.Sum(p => p.Point[0]),0);
            double xConvert = Math.Abs(100 / x);
            double xCalc = 0;

            WPFGraphSeries ws = new WPFGraphSeries();
            
            // The interval divides the range by its remainder into 10: an infinity point of 100
            // gives 100 / 10 = 10, and 4 gives 4 / 2 = 2.
            graph.IntervalYRange = InfinityPoint / (10 % InfinityPoint);
            graph.IntervalXRange = x / (10 % x);
            graph.MaxYRange = InfinityPoint;
            graph.MaxXRange = x;
            // Reads the second marker, so at least two markers are required.
            graph.MinXRange = Math.Round(markers[1].Point[0]);
            // Stored before the new series is added, so the first run is keyed "Series0", while
            // its tooltips and grid lines use "Series1".
            MarkersDictionary.Add("Series" + graph.Series.Count, markers);

            // Once a series exists, an overlay occupies the canvas end and is removed before the
            // new one is built.
            if (graph.Series.Count != 0)
                graph.GraphCanvas.Children.RemoveRange(graph.GraphCanvas.Children.Count - 21, 21);


            foreach (DecoratedMarker p in DecoratedMarkers)
            {
                // Markers with a zero second value are skipped, and their first value does not
                // advance xCalc. Markers with x values 3, 4 and 5, where the second has y 0, plot
                // at x 3 and 8.
                if (!(p.Point[1] == 0))
                {
                    WPFGraphDataPoint pa = new WPFGraphDataPoint();
                    pa.Y = p.Point[1];
                    pa.X = xCalc += p.Point[0];
                    ws.Points.Add(pa);
                }
            }

            this.graph.Series.Add(ws);

            Canvas graphCanvas = this.graph.GraphCanvas;
            int i = -1;
            foreach (FrameworkElement fe in graphCanvas.Children)
            {
                bool isAnEllipse = fe.GetType().FullName == typeof(Ellipse).FullName;
                bool hasADefinedTooltip = fe.ToolTip != null;
                if (isAnEllipse && (!hasADefinedTooltip))
                {
                    // Only as many untagged ellipses are tagged as the newest series has points,
                    // and they take its 1-based series number.
                    bool isEndOfPointsCollection = i+1 == this.graph.Series[this.graph.Series.Count - 1].Points.Count;
                    if (!isEndOfPointsCollection)
                    {
                        ((Ellipse)fe).ToolTip = "Series" + this.graph.Series.Count + ": [" + this.graph.Series[this.graph.Series.Count - 1].Points[++i].Y + "][" + this.graph.Series[this.graph.Series.Count - 1].Points[i].X + "]";
                        ((Ellipse)fe).MouseDown += new MouseButtonEventHandler(pointClick);
                    }
                }
            }


            // Width and height are split into tenths; heightConvertion scales y values to percent
            // of the infinity point.
            double widthConvertion = graphCanvas.ActualWidth / 100 * 10;
            double heightConvertion = Math.Abs(100 / InfinityPoint);
            double heightCanvas = graphCanvas.ActualHeight / 100 * 10;
            FrameworkElement[] GridLines = new FrameworkElement[21];

            //Rendering the grid lines
            xCalc = 0;
            i = 0;

            foreach (DecoratedMarker p in DecoratedMarkers)
            {
                // Unlike the plotted series, this total includes markers whose y is 0.
                xCalc += p.Point[0];
                if (!(p.MarkerText.IndexOf("[") == -1))
                {
                    // With an infinity point of 100, y 30 scales to 30, and 30 % 100 % 10 is 0, so
                    // lines go 3 tenths down and at the matching x; y 35 leaves 5 and draws
                    // nothing.
                    if ((p.Point[1] * heightConvertion ) % (InfinityPoint) % 10 == 0)
                    {
                        Line l = new Line();

                        l.Y1 = (p.Point[1] * heightConvertion) % (InfinityPoint) / 10 * heightCanvas;
                        l.Y2 = l.Y1;
                        l.X1 = 0;
                        l.X2 = graphCanvas.ActualWidth;
                        l.Stroke = Brushes.White;
                        l.StrokeThickness = 2;
                        l.ToolTip = "[" + p.Point[1] + "]";

                        graphCanvas.Children.Add(l);

                        Line l2 = new Line();
                        l2.Y1 = 0;
                        l2.Y2 = graphCanvas.ActualHeight;
                        l2.X1 = ((xCalc) * xConvert) % (x) / 10 * widthConvertion;
                        l2.X2 = l2.X1;
                        l2.Stroke = Brushes.White;
                        l2.StrokeThickness = 2;
                        l2.ToolTip = "[" + xCalc + "]";

                        graphCanvas.Children.Add(l2);

                        // Slot 0 is kept for the hint rectangle; horizontal lines take odd slots
                        // and vertical lines even slots. An eleventh qualifying marker would index
                        // past slot 20 and throw.
                        GridLines[++i] = l;
                        GridLines[++i] = l2;
                    }
                }
            }
            // Fewer than ten markers meet the grid rule for most Infinity Points; empty lines fill
            // the rest, so the hint reads no null slot and every overlay keeps its 21 children.
            while (i < 20)
                graphCanvas.Children.Add(GridLines[++i] = new Line());

            Rectangle r = GetPerformanceHint(GridLines);
            GridLines[0] = r;
            // Inserting before the last 20 children draws the rectangle beneath the grid lines and
            // keeps the whole overlay as the final 21 children that pointClick and RenderGraph
            // remove.
            this.graph.GraphCanvas.Children.Insert(this.graph.GraphCanvas.Children.Count - 20, r);
            // The key matches the tooltip prefix given to this series's ellipses, which is how
            // pointClick finds it.
            this.SeriesGridLines.Add("Series" + this.graph.Series.Count, GridLines);

        }

        //Carries out gradient transforms
        private Rectangle GetPerformanceHint(FrameworkElement[] GridLines)
        {
            GradientStopCollection myGradientStopCollection = new GradientStopCollection(10);
            GradientStop myGradientStop;
            Color GradientColor;
            int Magnitude = 0;

            // Visits the vertical lines in slots 2 to 18, giving nine stops whose offsets are each
            // line's share of the canvas width.
            for (int i = 2; i < 20; i = i + 2)
            {
                double Gradient = ((Line)GridLines[i]).X1 / graphCanvas.ActualWidth;


                // Magnitude reduces to X[i+2] - X[i-2], computed for slots 4 to 16: lines at 10,
                // 30 and 70 give 60 at slot 4. Slot 2 uses 0, and slot 18 reuses the value from
                // slot 16.
                if (i + 2 < 20 && i != 2)
                {
                    double XCalc2 = ((Line)GridLines[i - 2]).X1 + ((Line)GridLines[i]).X1;
                    double XCalc1 = ((Line)GridLines[i + 2]).X1 + ((Line)GridLines[i]).X1;
                    Magnitude = System.Convert.ToInt32(((XCalc1) - (XCalc2)));
                }

                GradientColor = LuminanceTransform(Colors.Red, Magnitude, 100);
                // Zero-offset stops, which include the empty padding lines, become translucent
                // white at 0. A nonzero slot 2 starts the gradient green, and the rest get red
                // lightened by Magnitude.
                if (Gradient == 0 && i != 20)
                    myGradientStop = new GradientStop(Color.FromArgb(100, 255, 255, 255), (0));
                else if (i == 2)
                {    GradientColor = Colors.Green;
                    GradientColor.A = 100;
                    myGradientStop = new GradientStop(GradientColor, (0));
                }
                else
                    myGradientStop = new GradientStop(GradientColor, (Gradient));
                myGradientStopCollection.Add(myGradientStop);
            }

            // An angle of 0 runs the gradient horizontally across the rectangle.
            System.Windows.Media.Brush myBrush = new LinearGradientBrush(myGradientStopCollection, 0);
            Rectangle r = new Rectangle();

            r.Height = graph.GraphCanvas.ActualHeight;
            r.Width = graph.GraphCanvas.ActualWidth;
            r.Fill = myBrush;

            return r;
        }
       
        /// <summary>
        /// Plots each value of the best-guess marker as x against its index as y, so values 0, 0.69
        /// and 1.1 give points (0,0), (0.69,1) and (1.1,2). The last value sets the x range and the
        /// first the minimum. For 1.1, 10 % 1.1 is about 0.1, giving an x interval of about 11.
        /// </summary>
        void RenderGraph(Heurstics.TraditionalStatistical ts)
        {
            double InfinityPoint = _af.InfinityPoint;
            DecoratedMarker Marker = Heurstics.TraditionalStatistical.BestGuessMarker;
            double xMax = Marker.Point[Marker.Point.Length - 1];
            WPFGraphSeries ws = new WPFGraphSeries();
            
            heursticGraph.IntervalYRange = InfinityPoint / (10 % InfinityPoint);
            heursticGraph.IntervalXRange = xMax / (10 % xMax);
            heursticGraph.MaxYRange = InfinityPoint;
            heursticGraph.MaxXRange = xMax;
            heursticGraph.MinXRange = Math.Round(Marker.Point[0]);

            
            WPFGraphDataPoint pa;
            int cntr = -1;
            foreach (double x in Marker.Point)
            {
                pa = new WPFGraphDataPoint();
                pa.Y = ++cntr;
                pa.X = x;

                ws.Points.Add(pa);
            }
            heursticGraph.Series.Add(ws);
            heursticGraph.Refresh();
        }

        //Transforms the colors for Magnitude offset
        private static Color LuminanceTransform(Color SampleColor, Int32 Weight, byte Alpha)
        {
            // Converts to luma and chroma with integer weights and shifts, brightens only the luma
            // by Weight (capped at 255), then converts back with each channel clamped to 0-255.
            // Pure red with weight 0 comes back as (255, 1, 0) and with weight 60 as (255, 71,
            // 70).
            byte Y = (byte)(((66 * SampleColor.R + 129 * SampleColor.G + 25 * SampleColor.B + 128) >> 8) + 16);
            byte U = (byte)(((-38 * SampleColor.R - 74 * SampleColor.G + 112 * SampleColor.B + 128) >> 8) + 128);
            byte V = (byte)(((112 * SampleColor.R - 94 * SampleColor.G - 18 * SampleColor.B + 128) >> 8) + 128);

            // Only the upper end is capped: a negative sum wraps in the byte cast, so -10 becomes
            // 246.
            Y = (byte)Math.Min(Y + Weight, 255);

            Int32 C = Y - 16;
            Int32 D = U - 128;
            Int32 E = V - 128;

            SampleColor.R = (byte)Math.Max(Math.Min(((298 * C + 409 * E + 128) >> 8), 255), 0);
            SampleColor.G = (byte)Math.Max(Math.Min(((298 * C - 100 * D - 208 * E + 128) >> 8), 255), 0);
            SampleColor.B = (byte)Math.Max(Math.Min(((298 * C + 516 * D + 128) >> 8), 255), 0);
            SampleColor.A = Alpha;

            return SampleColor;
        }
    }
}
