// Written in place of what Silverlight's build generates from App.xaml.
using System;
using System.Windows;

namespace SLSharpZipLib
{
    public partial class App
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/SLSharpZipLib;component/App.xaml", UriKind.Relative));
        }
    }
}
