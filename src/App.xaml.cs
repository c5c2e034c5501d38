/*
 * Silverlight application entry point. The constructor hooks the startup, exit and
 * unhandled-exception events, then loads the XAML. At startup, a new Page becomes the root visual.
 */
using System;
using System.Windows;

namespace SLSharpZipLib
{
    public partial class App : Application
    {

        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Page starts downloading the archive as soon as it is built.
            this.RootVisual = new Page();
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {

        }
    }
}
