namespace WPFBigOAnalyzer {
    using System;
	using System.Linq;
	using System.Reflection;
	using System.Threading;
    using System.Windows.Markup;
	using Performance;
    
    
    /// <summary>
    /// Runs the timing analysis on the selected entry point.
	/// 
    /// Direction of the order is denoted by the infinity property:
    /// if started from a inifniity point (default) it descends from that point back down to zero.
    /// Otherwise -; It ascends to the infinity point from the zero-point.
    /// </summary>
    internal class AnalysisFactory {
		
		private Assembly _asm;
		private Type _targetClass;
		private object _entryPoint;
		private MethodInfo _entryPointMethod;
		private PropertyInfo _entryPointProperty;
		private int _infinityPoint;
		private Stopwatch _sw;
		private double _theCount, _timeIndex = 0.00, _pointIndex = 0.00;
		private Object[] _markerPoints;
        /// <summary>
        /// Static, so all instances share them. Both start at 0; a method run sets them to its
        /// least and greatest readings.
        /// </summary>
        private static double _min, _max;

	    public static double Min {
	        get { return _min; }
	        set { _min = value; }
	    }

	    public static double Max {
	        get { return _max; }
	        set { _max = value; }
	    }

		/// <summary>
		/// The assembly to run the analysis on.
		/// </summary>
		protected internal Assembly TargetAssembly {
			get {
				return _asm;
			}
			set {
				_asm = value;
			}
		}
		
		/// <summary>
		/// The class to run the analysis on.
		/// </summary>
		protected internal Type TargetClass {
			get {
				return _targetClass;
			}
			set {
				_targetClass = value;
			}
		}
		
		/// <summary>
		/// The method or property to run the analysis on.
		/// </summary>
		protected internal object EntryPoint {
			get {
				return _entryPoint;
			}
			set {
				_entryPoint = value;
                // The kind is decided by the runtime type name. A null value throws from GetType
                // before any check. A new entry point of the other kind leaves the earlier method
                // or property field set.
                if (_entryPoint.GetType().FullName.IndexOf("System.Reflection.RuntimeMethodInfo") != -1) {
                    _entryPointMethod = (MethodInfo)value;
                } else if (_entryPoint.GetType().FullName.IndexOf("System.Reflection.RuntimePropertyInfo") != -1) {
                    _entryPointProperty = (PropertyInfo)value;
                } else
                    throw new ArgumentException("You have selected an invalid entry point...");
			}
		}
		
		/// <summary>
		/// How many times should the entery point be executed.
		/// </summary>
		public int InfinityPoint {
			get {
				return _infinityPoint;
			}
			set {
				_infinityPoint = value;
			}
		}
		
		/// <summary>
		/// Loads and pops out a list of all types.
		/// </summary>
		protected internal Type[] LoadAssembly(String AssemblyName)
		{
			try {
			    TargetAssembly = Assembly.LoadFile(AssemblyName);
			} catch (Exception ex) {
			    throw new Exception("Unhandled Exception in 'AnalysisFactory.LoadAssembly()'.", ex);
			}
			// GetTypes runs outside the try, so its exceptions reach the caller unwrapped.
			return TargetAssembly.GetTypes();
		}

		/// <summary>
		/// Given a type, loads the specified class and type.
		/// </summary>
		protected internal MethodInfo[] LoadMethodType(Type TheClass)
		{
            try {
			    TargetClass = TheClass;
			} catch (Exception ex) {
			    throw new Exception("Unhandled Exception in '[MethodInfo] AnalysisFactory.LoadType()'.", ex);
			}
			// Public methods only, inherited ones included.
			return TargetClass.GetMethods();
		}

        protected internal PropertyInfo[] LoadPropertyType(Type TheClass) {
            try {
                TargetClass = TheClass;
            }
            catch (Exception ex) {
                throw new Exception("Unhandled Exception in '[PropertyInfo] AnalysisFactory.LoadType()'.", ex);
            }
            return TargetClass.GetProperties();
        }

		protected internal void LoadEntryPoint(MethodInfo TheMethod) {
			EntryPoint = TheMethod;
		}

        protected internal void LoadEntryPoint(PropertyInfo TheProperty) {
            EntryPoint = TheProperty;
        }
		
		/// <summary>
		/// Runs the analysis.
		/// </summary>
		protected internal void RunAnalysis(bool InfiniteAsy) {
		    // This is restored at the end only on normal completion. Any exception below skips
		    // that line.
		    System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.Highest;
			_timeIndex = 0.00;
			_theCount = 0.00;
			Object[] TheParam = new Object[1];
			if (this.TargetAssembly != null  &&
				this.EntryPoint != null && 
				this.TargetClass != null &&
				this.InfinityPoint != 0) {
				// Slot 0 holds a baseline sample taken while the count is 0. For example,
				// InfinityPoint 5 gives slots 0..4, with inputs 1..4 in slots 1..4.
				this._markerPoints = new object[this.InfinityPoint];
                if (_sw == null)
                    _sw = new Stopwatch();
                else
                    _sw.Reset();
			    this._sw.Start();
                _sw.Stop();
			    this._markerPoints[0] = MarkerPoint;
				if (EntryPoint.GetType().FullName.IndexOf("System.Reflection.RuntimeMethodInfo") != -1 && InfiniteAsy) {
					// An instance method runs on an instance built by the class's full name.
					object Instance = _entryPointMethod.IsStatic ? null : _asm.CreateInstance(TargetClass.FullName);
					for (_theCount = 1; _theCount < InfinityPoint; _theCount++) {
						// The boxed argument is a double, so the target's single parameter must
						// accept a double.
						TheParam[0] = _theCount;
						_sw.Start();
						_entryPointMethod.Invoke(Instance, TheParam);
                        _sw.Stop();
					    System.GC.WaitForPendingFinalizers();
                        this._markerPoints[(int)_theCount] = MarkerPoint;
					    // Each read of MarkerPoint samples the stopwatch again and builds a new
					    // array.
					    if (_theCount == 1 || Min > MarkerPoint[0])
					        Min = MarkerPoint[0];
                        if (_theCount == 1 || Max < MarkerPoint[0])
                            Max = MarkerPoint[0];
					}
                } else if (EntryPoint.GetType().FullName.IndexOf("System.Reflection.RuntimePropertyInfo") != -1 && InfiniteAsy) {
                    object Instance = _asm.CreateInstance(TargetClass.FullName);
                    for (_theCount = 1; _theCount < InfinityPoint; _theCount++) {
                        _sw.Start();
                        _entryPointProperty.SetValue(Instance, _theCount, null);
                        _sw.Stop();
                        System.GC.WaitForPendingFinalizers();
                        this._markerPoints[(int)_theCount] = MarkerPoint;
                    }
                } else if ((EntryPoint.GetType().FullName.IndexOf("System.Reflection.RuntimeMethodInfo") != -1) && !InfiniteAsy) {
                    // This mode makes one parameterless call and records no markers beyond slot 0,
                    // so the later slots stay null.
                    object Instance = _asm.CreateInstance(TargetClass.FullName);
                    System.GC.KeepAlive(Instance);
                    _sw.Start();
                    _entryPointMethod.Invoke(Instance, null);
                    _sw.Stop();
                    System.GC.ReRegisterForFinalize(Instance); 
                }
			}else
				throw new Exception("Bad analysis! in 'AnalysisFactory.RunAnalysis()'");
		    System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.Normal;
		}

        /// <summary>
        /// [0] is the stopwatch reading and [1] is the current input count. After input 3 this
        /// gives {time, 3.0}.
        /// </summary>
        public Double[] MarkerPoint {
            get {
                this._timeIndex = _sw.GetSplitTimeInMicroseconds();
                this._pointIndex = _theCount;
                return new Double[2] {this._timeIndex, this._pointIndex};
            }
        }
		
		/// <summary>
		/// Get all of the markerpoints.
		/// </summary>
		protected internal Object[] MarkerPoints {
			get {
				return this._markerPoints;
			}
			set {
				this._markerPoints = value;
			}
		}
		
		/// <summary>
		/// Generates a DecorateMarker.
		/// </summary>
		public DecoratedMarker DecoratedMarker {
			get {
				// Each read returns a new marker with empty text and a null decorator.
				return new DecoratedMarker(MarkerPoint, "", null);
			}
		}
	}
}
