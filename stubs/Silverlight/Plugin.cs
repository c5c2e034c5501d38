// Stand-in for the Silverlight browser plug-in: starts the application from the address of its XAP
// and prints the root visual's tree where the real plug-in would draw it.
using System;
using System.Windows;

namespace Silverlight
{
    public static class Plugin
    {
        internal static Uri Source { get; private set; }

        public static void Main(string[] args)
        {
            Application application = Start(new Uri(args[0]));
            Print((FrameworkElement)application.RootVisual, "");
            application.RaiseExit();
        }

        public static Application Start(Uri source)
        {
            Source = source;
            var application = new SLSharpZipLib.App();
            application.RaiseStartup();
            return application;
        }

        private static void Print(FrameworkElement element, string indent)
        {
            Console.WriteLine(indent + element);
            foreach (FrameworkElement child in element.Elements)
            {
                Print(child, indent + "    ");
            }
        }
    }
}
