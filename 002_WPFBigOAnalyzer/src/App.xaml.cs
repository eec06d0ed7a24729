/*
 * Starts the WPF application: Main builds the App, whose InitializeComponent sets Window1.xaml as
 * the startup window. Run then starts the message loop and opens that window.
 */
namespace WPFBigOAnalyzer {
    using System;
    using System.Windows;
    
    
    /// <summary>
    /// App
    /// </summary>
    public partial class App : System.Windows.Application {
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            
            #line 4 "..\..\App.xaml"
            this.StartupUri = new System.Uri("Window1.xaml", System.UriKind.Relative);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Application Entry Point.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.STAThreadAttribute()]
        public static void Main() {
            WPFBigOAnalyzer.App app = new WPFBigOAnalyzer.App();
            // This must come before Run, or no StartupUri is set when the application starts.
            app.InitializeComponent();
            app.Run();
        }
    }
}
