/*
 * Starts the WPF application: Main builds an Application, sets its start page to MainWindow.xaml
 * through InitializeComponent, then runs it. Info exposes details of the assembly that holds this
 * code.
 */
using System;
using Microsoft.VisualBasic.ApplicationServices;
using System.Reflection;

namespace Anwendung {
    public class Application : System.Windows.Application
    {
        public Application() : base()
        {
        }

        /// <summary>
        /// Builds a fresh AssemblyInfo from the executing assembly on each read, and nothing is
        /// cached between reads.
        /// </summary>
        internal AssemblyInfo Info {
            [global::System.Diagnostics.DebuggerHidden]
            get {
                return new AssemblyInfo(Assembly.GetExecutingAssembly());
            }
        }
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            this.StartupUri = new System.Uri("MainWindow.xaml", System.UriKind.Relative);
        }
        
        /// <summary>
        /// Application Entry Point.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.STAThreadAttribute()]
        public static void Main() {
            Anwendung.Application app = new Anwendung.Application();
            // InitializeComponent has to run before Run so that StartupUri is set. Run then opens
            // MainWindow.xaml and returns only when the application shuts down.
            app.InitializeComponent();
            app.Run();
        }
    }
}
