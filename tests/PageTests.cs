/*
 * Builds a zip archive in a temporary folder, starts the application from a XAP address under that
 * folder, and checks the page built from the archive, capturing the console to see which audio was
 * played.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Controls;
using Silverlight;
using SLSharpZipLib;
using Xunit;

public class PageTests
{
    [Fact]
    public void ShowsTextsAndPicturesInArchiveOrderPlaysAudioAndSkipsTheRest()
    {
        string site = Directory.CreateTempSubdirectory().FullName;
        string text = new string('x', 3000) + "end";
        byte[] picture = { 137, 80, 78, 71, 13, 10, 26, 10, 1, 2, 3 };
        using (ZipArchive zip = ZipFile.Open(Path.Combine(site, "data.zip"), ZipArchiveMode.Create))
        {
            // The panel must hold exactly three children, so LICENSE, with no extension, and
            // photo.JPG, with an upper-case extension, must produce nothing, while a.b.png,
            // despite its extra dot, must show as a picture.
            foreach (var (name, bytes) in new[] { ("note.txt", Encoding.UTF8.GetBytes(text)), ("LICENSE", new byte[5]), ("photo.JPG", new byte[6]), ("a.b.png", picture), ("clip.mp3", new byte[7]) })
            {
                using (Stream entry = zip.CreateEntry(name).Open())
                {
                    entry.Write(bytes);
                }
            }
        }
        var console = new StringWriter();
        Console.SetOut(console);

        var page = (Page)Plugin.Start(new Uri(Path.Combine(site, "ClientBin", "SLSharpZipLib.xap"))).RootVisual;

        Assert.Collection(page.DisplayPanel.Children,
            e => Assert.Equal(text, ((TextBox)e).Text),
            e => Assert.Equal(picture, ((Image)e).Source.Bytes),
            e => Assert.IsType<MediaElement>(e));
        Assert.Equal("Playing 7 bytes of audio", console.ToString().Trim());
    }
}
