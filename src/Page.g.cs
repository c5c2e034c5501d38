// Written in place of what Silverlight's build generates from Page.xaml.
using System;
using System.Windows;
using System.Windows.Controls;

namespace SLSharpZipLib
{
    public partial class Page
    {
        internal Canvas LayoutRoot;
        internal StackPanel DisplayPanel;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/SLSharpZipLib;component/Page.xaml", UriKind.Relative));
            this.LayoutRoot = (Canvas)this.FindName("LayoutRoot");
            this.DisplayPanel = (StackPanel)this.FindName("DisplayPanel");
        }
    }
}
