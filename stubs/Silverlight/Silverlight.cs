// Stand-in for the Silverlight runtime, with only what the application and the plug-in call.
// Nothing is drawn or heard: elements describe themselves in ToString.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace System.Windows
{
    /// <summary>
    /// Imitates the Silverlight runtime just enough to start the application and inspect its page:
    /// XAML comes from embedded resources, downloads resolve against the plug-in's source address,
    /// and elements describe themselves as text.
    /// </summary>
    public class Application
    {
        public UIElement RootVisual { get; set; }
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        internal void RaiseStartup()
        {
            try
            {
                Startup?.Invoke(this, new StartupEventArgs());
            }
            catch
            {
                var args = new ApplicationUnhandledExceptionEventArgs();
                UnhandledException?.Invoke(this, args);
                if (!args.Handled)
                {
                    throw;
                }
            }
        }

        internal void RaiseExit()
        {
            Exit?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Silverlight applies every XAML attribute, but this stub only fills a UserControl's
        /// Content and names elements by x:Name, ignoring all other attributes.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string name = Path.GetFileName(resourceLocator.OriginalString);
            using (Stream xaml = component.GetType().Assembly.GetManifestResourceStream(name))
            {
                XElement root = XElement.Load(xaml);
                if (component is UserControl userControl)
                {
                    userControl.Content = Build(root.Elements().Single());
                }
            }
        }

        private static UIElement Build(XElement element)
        {
            var built = (FrameworkElement)Activator.CreateInstance(Type.GetType("System.Windows.Controls." + element.Name.LocalName));
            built.Name = (string)element.Attribute(XName.Get("Name", "http://schemas.microsoft.com/winfx/2006/xaml"));
            foreach (XElement child in element.Elements())
            {
                ((Panel)built).Children.Add(Build(child));
            }
            return built;
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public struct Thickness
    {
        private readonly double length;

        public Thickness(double uniformLength)
        {
            length = uniformLength;
        }

        public override string ToString()
        {
            return length.ToString();
        }
    }

    public class UIElement
    {
        internal virtual IEnumerable<UIElement> Elements => Enumerable.Empty<UIElement>();
    }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double MaxWidth { get; set; }
        public Thickness Margin { get; set; }

        public object FindName(string name)
        {
            return Name == name ? this : Elements.OfType<FrameworkElement>().Select(e => e.FindName(name)).FirstOrDefault(e => e != null);
        }

        public override string ToString()
        {
            return (GetType().Name + " " + Name).Trim();
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public UIElement Content { get; set; }
        internal override IEnumerable<UIElement> Elements => new[] { Content };
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
        internal override IEnumerable<UIElement> Elements => Children;
    }

    public class Canvas : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class Image : FrameworkElement
    {
        public BitmapImage Source { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()}: {Source.Bytes.Length} bytes, MaxWidth {MaxWidth}, Margin {Margin}";
        }
    }

    public class TextBox : FrameworkElement
    {
        public double FontSize { get; set; }
        public string Text { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()}: {Width}x{Height}, FontSize {FontSize}: {Text}";
        }
    }

    public class MediaElement : FrameworkElement
    {
        private byte[] audio;

        public void SetSource(Stream stream)
        {
            audio = new BinaryReader(stream).ReadBytes((int)stream.Length);
        }

        /// <summary>
        /// Writes the audio length to the console where Silverlight would play the sound.
        /// </summary>
        public void Play()
        {
            Console.WriteLine($"Playing {audio.Length} bytes of audio");
        }
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage
    {
        internal byte[] Bytes { get; private set; }

        public void SetSource(Stream stream)
        {
            Bytes = new BinaryReader(stream).ReadBytes((int)stream.Length);
        }
    }
}

namespace System.Net
{
    public delegate void OpenReadCompletedEventHandler(object sender, OpenReadCompletedEventArgs e);

    public class OpenReadCompletedEventArgs : EventArgs
    {
        public Stream Result { get; internal set; }
        public Exception Error { get; internal set; }
    }

    public class WebClient
    {
        public event OpenReadCompletedEventHandler OpenReadCompleted;

        /// <summary>
        /// Silverlight's WebClient completes on a later callback, but this stub downloads
        /// synchronously, raises OpenReadCompleted before returning and never sets Error, so a
        /// failed request throws here.
        /// </summary>
        public void OpenReadAsync(Uri address)
        {
            var result = new MemoryStream();
            using (WebResponse response = WebRequest.Create(new Uri(Silverlight.Plugin.Source, address)).GetResponse())
            {
                response.GetResponseStream().CopyTo(result);
            }
            result.Position = 0;
            OpenReadCompleted?.Invoke(this, new OpenReadCompletedEventArgs { Result = result });
        }
    }
}
