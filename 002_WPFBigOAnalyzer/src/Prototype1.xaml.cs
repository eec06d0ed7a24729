namespace WPFBigOAnalyzer {
    using System; 
    using System.Linq;
	using System.Reflection;
    using System.Windows;
    using System.Windows.Threading;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Shapes;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using Microsoft.Win32;
    using Performance;

	
	
	/// <summary>
	/// Prototype1.
	/// </summary>
	public partial class Prototype1 : System.Windows.Window,
		System.Windows.Markup.IComponentConnector {
        
        internal System.Windows.Controls.TextBlock textBlock1;
        
        internal System.Windows.Controls.TextBox tbAssembly;
        
        internal System.Windows.Controls.TextBlock textBlock2;
        
        internal System.Windows.Controls.ComboBox cbClass;
        
        internal System.Windows.Controls.TextBlock textBlock3;
        
        internal System.Windows.Controls.ComboBox cbEntryMethod;
        
        internal System.Windows.Controls.Button btnAsmbly;
        
        internal System.Windows.Controls.TextBlock textBlock4;
        
        internal System.Windows.Controls.TextBox tbInfinityPoint;
        
        internal System.Windows.Controls.TextBlock txtBigO;
        
        internal System.Windows.Controls.TextBlock textBlock6;
        
        internal System.Windows.Controls.ComboBox cbGraph;
        
        internal System.Windows.Controls.Button btnRunAnalysis;
        
        internal System.Windows.Controls.RadioButton rbtnInfinite;
        
        internal System.Windows.Controls.RadioButton rbtnInstrimented;
        
        internal System.Windows.Controls.ProgressBar progressBar;
        
        internal System.Windows.Controls.Canvas cv;
        
        internal System.Windows.Shapes.Rectangle PointRulerRec1;
        
        internal System.Windows.Shapes.Rectangle TimeRulerRec1;
        
        internal System.Windows.Controls.Canvas cvGrid;
        
        private bool _contentLoaded;

        private AnalysisFactory _af;
		private static Window _thisWindow;
		private bool _infiniteAsy;
		private System.Windows.Controls.Canvas _canvasCache;

		private List<DecoratedMarker> DecoratedMarkers = new List<DecoratedMarker>();
        
        public Prototype1() {
			_af = new AnalysisFactory();
			this.InitializeComponent();
			InfiniteAsy = rbtnInfinite.IsChecked.Value;
			_thisWindow = this;
			_canvasCache = cv;
        }

		/// <summary>
		/// Direction of the time scope.
		/// </summary>
		protected internal bool InfiniteAsy {
            get {
                return _infiniteAsy;
            }
            set {
                _infiniteAsy = value;
            }
        }

		/// <summary>
		/// Returns: the WPFBigOAnalyser window instance "Main Context".
		/// </summary>
		internal static System.Windows.Window WPFBigOAnalyser {
            get {
				return _thisWindow;
            }
        }
		
		/// <summary>
		/// Returns: the AnalysisFactory context.
		/// </summary>
        internal AnalysisFactory AnalysisFactory {
            get {
                return _af;
            }
        }
		
		/// <summary>
		/// Generates a DecorateMarker.
		/// </summary>
        internal DecoratedMarker DecoratedMarker {
            set {
				DecoratedMarkers.Add(value);
            }
        }
		
		/// <summary>
		/// Event handler for getting the trget assmebly.
		/// </summary>
		protected void btnAssemblyClick(object sender, RoutedEventArgs e) {
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.FileName = "*";
			dialog.DefaultExt = ".dll";
			dialog.Filter = "Dynamic Link Libabries (.dll)|*.dll|Executable (.exe)|*.exe";
			bool? result = dialog.ShowDialog();
			if (result == true) {
			    string filename = dialog.FileName;
				this.InitializeComponent();
				tbAssembly.Text = filename;
			    this.LoadClasses(_af.LoadAssembly(filename));
			}
		}

		/// <summary>
		/// Grabs all types in the assembly, then injects them into the target context cbClass.
		/// </summary>
		private void LoadClasses(Type[] type) {
			cbClass.ItemsSource = type;
		}

		/// <summary>
		/// Event handler for getting the class type.
		/// </summary>
		private void cbClassSelectionChanged(object sender, SelectionChangedEventArgs e) {
		    MethodInfo[] M = _af.LoadMethodType((Type)cbClass.SelectedValue);
		    PropertyInfo[] P = _af.LoadPropertyType((Type)cbClass.SelectedValue);
		    Object[] O = new Object[M.Length + P.Length];
			Array.Copy(M, O, M.Length);
			Array.Copy(P, 0, O, M.Length, P.Length);
		    this.cbEntryMethod.ItemsSource = O;
		}

		/// <summary>
		/// Event handler for selecting entry point.
		/// </summary>
		private void cbEntryPointSelectionChanged(object sender, SelectionChangedEventArgs e) {
		    if (cbEntryMethod.SelectedItem == null)
		        return;

            if (cbEntryMethod.SelectedItem.GetType().FullName.IndexOf("System.Reflection.RuntimeMethodInfo") != -1) {
                _af.LoadEntryPoint((MethodInfo)cbEntryMethod.SelectedValue);
			} else if (cbEntryMethod.SelectedItem.GetType().FullName.IndexOf("System.Reflection.RuntimePropertyInfo") != -1) {
                _af.LoadEntryPoint((PropertyInfo)cbEntryMethod.SelectedValue);
			} else
                MessageBox.Show("Please select a diffrent entry point only properties and methods are supported.");
		}

		/// <summary>
		/// Event handler for getting the infinity point.
		/// </summary>
		private void tbInfinityPointTextChanged(object sender, TextChangedEventArgs e) {
			try {
                int TestInput = 0;
                Int32.TryParse(this.tbInfinityPoint.Text, out TestInput);
                if (TestInput != 0) _af.InfinityPoint = TestInput;
			    else if (this.tbInfinityPoint.Text.Length > 0) this.tbInfinityPoint.Text = this.tbInfinityPoint.Text.Substring(0, this.tbInfinityPoint.Text.Length - 1);
			} catch {
                this.tbInfinityPoint.Text = this.tbInfinityPoint.Text.Substring(0, this.tbInfinityPoint.Text.Length - 1);
            }
		}

		/// <summary>
		/// Event handler for getting the infinity point.
		/// </summary>
		private void rbtnInfiniteAsy(object sender, RoutedEventArgs e) {
            InfiniteAsy = true;
			tbInfinityPoint.Focusable = true;
			tbInfinityPoint.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
        }

		/// <summary>
		/// Event handler for getting the infinity point.
		/// </summary>
		private void rbtnIstrimented(object sender, RoutedEventArgs e) {
            InfiniteAsy = false;
			tbInfinityPoint.Focusable = false;
			tbInfinityPoint.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(120, 120, 120));
        }

		/// <summary>
		/// Event handler for getting the grapth type.
		/// </summary>
		private void cbGraphSelectionChanged(object sender, SelectionChangedEventArgs e) {
			this.txtBigO.Text = "Adjusting Graph...";
			this.txtBigO.Text = "Graphing Functions...";
			this.txtBigO.Text = "Generating Report...";
			this.txtBigO.Text = "Waiting Analysis";
		}

		/// <summary>
		/// Event handler for Running the analysis.
		/// </summary>
		private void btnRunAnalysisClick(object sender, RoutedEventArgs e) {
		    this.DecoratedMarkers = new List<DecoratedMarker>();
			this.txtBigO.Text = "Running Analysis...";
			_af.RunAnalysis(InfiniteAsy);
            this.txtBigO.Text = "Indexing Markers...";
            this.IndexMarkers();
            this.txtBigO.Text = "Rendering Graph...";
            RenderGraph();
			this.txtBigO.Text = "Finding Big O Functions...";
			this.txtBigO.Text = "Adjusting Graph...";
			this.txtBigO.Text = "Graphing Functions...";
			this.txtBigO.Text = "Generating Report...";
			this.txtBigO.Text = "Waiting Analysis";
        }

		private void IndexMarkers() {
            String EntryMethod = _af.EntryPoint.ToString();
            double[] Point;
		    foreach(object obj in _af.MarkerPoints) {
                Point = (double[])obj;
                DecoratedMarkers.Add(new DecoratedMarker(
                    Point,
                    "[" + Point[0].ToString() + 
                    "][" + Point[1].ToString() + "]",
                    EntryMethod)
                );
		    }
		}

        private void RenderGraph() {
		    cv.Children.RemoveRange(5, cv.Children.Count - 5);
            cvGrid.Children.RemoveRange(0, cvGrid.Children.Count);
		    double InfinityPoint = _af.InfinityPoint;
            double InfinityRatioScale = Math.Abs(100.00 / InfinityPoint);
            double YDivision = (PointRulerRec1.RenderedGeometry.Bounds.Bottom / 100.00) * 10.00;
            DecoratedMarker[] DecoratedMarkersArray = DecoratedMarkers.ToArray();
            double SumTime = DecoratedMarkersArray.Sum(p => p.Point[0]);
            double InfinityRatioScaleTime = Math.Abs(100.00 / SumTime);
            double XDivision = (TimeRulerRec1.RenderedGeometry.Bounds.Right / 100.00) * 10.00;
            double position = 0.0;
            foreach (DecoratedMarker marker in DecoratedMarkers) {
                position += marker.Point[0];
                if (marker.MarkerText.IndexOf("[") != -1) {
                    if ((((marker.Point[1] * InfinityRatioScale) % InfinityPoint) % 10.00) == 0.00) {
                        Line lp1 = new Line();
                        lp1.Y1 = (this.PointRulerRec1.RenderedGeometry.Bounds.Bottom + 25) - 
                            (((((marker.Point[1] * InfinityRatioScale) % InfinityPoint) / 10.00) * YDivision));
                        lp1.Y2 = lp1.Y1;
                        lp1.X1 = 5;
                        lp1.X2 = 20;
                        lp1.Stroke = System.Windows.Media.Brushes.Black;
                        lp1.StrokeThickness = 3;
                        lp1.ToolTip = "[" + marker.Point[1] + "]";
                        cv.Children.Add(lp1);
                        Line lp2 = new Line();
                        lp2.Y1 = (((((marker.Point[1] * InfinityRatioScale) % InfinityPoint) / 10.00) * YDivision));
                        lp2.Y2 = lp2.Y1;
                        lp2.X1 = 0;
                        lp2.X2 = cvGrid.ActualWidth;
                        lp2.Stroke = System.Windows.Media.Brushes.White;
                        lp2.StrokeThickness = 2;
                        lp2.ToolTip = "[" + marker.Point[1] + "]";
                        cvGrid.Children.Add(lp2);
                        Line lt1 = new Line();
                        lt1.Y1 = 470;
                        lt1.Y2 = 485;
                        lt1.X1 = (this.TimeRulerRec1.RenderedGeometry.Bounds.Left + 25) + 
                            (((((position * InfinityRatioScaleTime) % SumTime) / 10.00) * XDivision));
                        lt1.X2 = lt1.X1;
                        lt1.Stroke = System.Windows.Media.Brushes.Black;
                        lt1.StrokeThickness = 3;
                        lt1.ToolTip = "[" + position + "]";
                        cv.Children.Add(lt1);
                        Line lt2 = new Line();
                        lt2.Y1 = 0;
                        lt2.Y2 = cvGrid.ActualHeight;
                        lt2.X1 = (((((position * InfinityRatioScaleTime) % SumTime) / 10.00) * XDivision));
                        lt2.X2 = lt2.X1;
                        lt2.Stroke = System.Windows.Media.Brushes.White;
                        lt2.StrokeThickness = 2;
                        lt2.ToolTip = "[" + position + "]";
                        cvGrid.Children.Add(lt2);
                    }
                }
                Ellipse p = new Ellipse();
                p.Width = 3;
                p.Height = 3;
                p.ToolTip = "[" + marker.Point[1] + "][" + position + "]";
                p.Fill = System.Windows.Media.Brushes.Black;
                Canvas.SetBottom(p, (((((marker.Point[1] * InfinityRatioScale) % InfinityPoint) / 10.00) * YDivision)));
                Canvas.SetLeft(p, (((((position * InfinityRatioScaleTime) % SumTime) / 10.00) * XDivision)));
                cvGrid.Children.Add(p);
            }
            // Dress Lines on Rulers
		    Line l1 = new Line();
            l1.Y1 = PointRulerRec1.RenderedGeometry.Bounds.Top - 25;
		    l1.Y2 = l1.Y1;
            l1.X1 = 5;
            l1.X2 = 20;
            l1.Stroke = System.Windows.Media.Brushes.Black;
            l1.StrokeThickness = 1;
            l1.ToolTip = "[" + DecoratedMarkersArray[DecoratedMarkersArray.Length - 1].Point[1] + "]";
            cv.Children.Add(l1);
            Line l2 = new Line();
            l2.Y1 = 470;
            l2.Y2 = 485;
            l2.X1 = TimeRulerRec1.RenderedGeometry.Bounds.Left + 25 + 
                (((((position * InfinityRatioScaleTime) % SumTime) / 10.00) * XDivision));
            l2.X2 = l2.X1;
            l2.Stroke = System.Windows.Media.Brushes.Black;
            l2.StrokeThickness = 1;
            l2.ToolTip = "[" + position + "]";
            cv.Children.Add(l2);
        }        

		/// <summary>
		/// InitializeComponent
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            
            #line 7 "..\..\Prototype1.xaml"
            System.Uri resourceLocater = new System.Uri("/WPFBigOAnalyzer;component/prototype1.xaml", System.UriKind.Relative);
            
            #line default
            #line hidden
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "3.0.0.0")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.textBlock1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 2:
            this.tbAssembly = ((System.Windows.Controls.TextBox)(target));
            return;
            case 3:
            this.textBlock2 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 4:
            this.cbClass = ((System.Windows.Controls.ComboBox)(target));
            
            #line 24 "..\..\Prototype1.xaml"
            this.cbClass.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.cbClassSelectionChanged);
            
            #line default
            #line hidden
            return;
            case 5:
            this.textBlock3 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 6:
            this.cbEntryMethod = ((System.Windows.Controls.ComboBox)(target));
            
            #line 24 "..\..\Prototype1.xaml"
            this.cbEntryMethod.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.cbEntryPointSelectionChanged);
            
            #line default
            #line hidden
            return;
            case 7:
            this.btnAsmbly = ((System.Windows.Controls.Button)(target));
            
            #line 3 "..\..\Prototype1.xaml"
            this.btnAsmbly.Click += new System.Windows.RoutedEventHandler(this.btnAssemblyClick);
            
            #line default
            #line hidden
            return;
            case 8:
            this.textBlock4 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 9:
            this.tbInfinityPoint = ((System.Windows.Controls.TextBox)(target));
            
            #line 24 "..\..\Prototype1.xaml"
            this.tbInfinityPoint.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.tbInfinityPointTextChanged);
            
            #line default
            #line hidden
            return;
            case 10:
            this.txtBigO = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 11:
            this.textBlock6 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 12:
            this.cbGraph = ((System.Windows.Controls.ComboBox)(target));
            
            #line 44 "..\..\Prototype1.xaml"
            this.cbGraph.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.cbGraphSelectionChanged);
            
            #line default
            #line hidden
            return;
            case 13:
            this.btnRunAnalysis = ((System.Windows.Controls.Button)(target));
            
            #line 3 "..\..\Prototype1.xaml"
            this.btnRunAnalysis.Click += new System.Windows.RoutedEventHandler(this.btnRunAnalysisClick);
            
            #line default
            #line hidden
            return;
            case 14:
            this.rbtnInfinite = ((System.Windows.Controls.RadioButton)(target));
            
            #line 51 "..\..\Prototype1.xaml"
            this.rbtnInfinite.Click += new System.Windows.RoutedEventHandler(this.rbtnInfiniteAsy);
            
            #line default
            #line hidden
            return;
            case 15:
            this.rbtnInstrimented = ((System.Windows.Controls.RadioButton)(target));
            
            #line 52 "..\..\Prototype1.xaml"
            this.rbtnInstrimented.Click += new System.Windows.RoutedEventHandler(this.rbtnIstrimented);
            
            #line default
            #line hidden
            return;
            case 16:
            this.progressBar = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 17:
            this.cv = ((System.Windows.Controls.Canvas)(target));
            return;
            case 18:
            this.PointRulerRec1 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 19:
            this.TimeRulerRec1 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 20:
            this.cvGrid = ((System.Windows.Controls.Canvas)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
