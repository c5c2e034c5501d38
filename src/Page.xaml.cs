/*
 * Downloads a zip archive addressed relative to the page and unpacks each entry into memory. Each
 * entry is shown in DisplayPanel according to its extension: images as pictures, text in a text
 * box, and mp3 audio played in a media element. The constructor starts the asynchronous download,
 * and the completion handler walks the entries in archive order. Entries with any other extension
 * are read and dropped.
 */
using System;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Windows.Media.Imaging;

namespace SLSharpZipLib
{
    public partial class Page : UserControl
    {
        public Page()
        {
            InitializeComponent();

            WebClient webClient = new WebClient();
            webClient.OpenReadCompleted += new OpenReadCompletedEventHandler(webClient_OpenReadCompleted);
            webClient.OpenReadAsync(new Uri("../data.zip", UriKind.Relative));
        }


        private void webClient_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            // A failed download leaves the panel empty, and e.Result is read only after this
            // check.
            if (e.Error != null)
            {
                return;
            }
            using ZipInputStream zipInputStream = new ZipInputStream(e.Result);
            // GetNextEntry returns null after the last entry, which ends the loop.
            ZipEntry zipEntry = zipInputStream.GetNextEntry();
            while (zipEntry != null)
            {
                byte[] buffer = new byte[2048];
                int size;
                // Extract the file
                using (MemoryStream outputStream = new MemoryStream())
                {
                    // Read returns 0 at the end of the current entry, so this copies exactly one
                    // entry, 2048 bytes at a time.
                    while ((size = zipInputStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        outputStream.Write(buffer, 0, size);
                    }
                    // Rewind so the helpers read the copied bytes from the start.
                    outputStream.Position = 0;
                    int dotIndex = zipEntry.Name.LastIndexOf(".");
                    // The extension includes the dot and is case-sensitive. "photo.JPG" yields
                    // ".JPG" and matches no case, and a name with no dot yields an empty string.
                    string ext = dotIndex >= 0 ? zipEntry.Name.Substring(dotIndex) : "";
                    switch (ext)
                    {
                        case ".jpg":
                        case ".jpeg":
                        case ".png":
                            AddImage(outputStream);
                            break;
                        case ".txt":
                             AddTextBlock(outputStream);
                            break;
                        case ".mp3":
                              // Audio gets its own copy because the using block disposes
                              // outputStream after this case, while the media element may still
                              // read its source later.
                              AddAudioFile(new MemoryStream(outputStream.ToArray()));
                            break;
                    }
                }
                
                zipEntry = zipInputStream.GetNextEntry();
            }
        }
        private void AddImage(MemoryStream outputStream)
        {
            BitmapImage image = new BitmapImage();
            image.SetSource(outputStream);
            var img = new Image();
            img.Source = image;
            img.MaxWidth = 250;
            img.Margin = new Thickness(10);
            DisplayPanel.Children.Add(img);
        }

        private void AddTextBlock(MemoryStream outputStream)
        {
            string txt = "";
            using (StreamReader sr = new StreamReader(outputStream))
            {
                txt = sr.ReadToEnd();
            }
            TextBox tb = new TextBox();
            tb.FontSize = 9;
            tb.Width=400;
            tb.Height=100;
            tb.Text = txt;
            DisplayPanel.Children.Add(tb);
        }

        private void AddAudioFile(MemoryStream outputStream)
        {
            MediaElement mediaCntrl = new MediaElement();
            DisplayPanel.Children.Add(mediaCntrl);
            mediaCntrl.SetSource(outputStream);
            mediaCntrl.Play();
        }
    }
}
