// Replacement for the Xam.Plugin.Screenshot package on the stand-in device (stubs/AndroidDevice):
// the screen there is text, one line for each visible element of the main page, top to bottom.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Plugin.Screenshot
{
    public class CrossScreenshot
    {
        public static CrossScreenshot Current { get; } = new CrossScreenshot();

        /// <summary>
        /// What the screen shows now: the page's background image, then its visible images,
        /// label and entry texts, button texts and banner, each with the element that shows it.
        /// </summary>
        public static IEnumerable<(Element Element, string Text)> Screen()
        {
            var page = Application.Current.MainPage;
            if (page.BackgroundImageSource is FileImageSource background)
                yield return (page, "[background] " + background.File);
            foreach (var line in VisibleLines(page))
                yield return line;
        }

        static IEnumerable<(Element Element, string Text)> VisibleLines(Element parent)
        {
            foreach (var child in ((IElementController)parent).LogicalChildren)
            {
                if (child is VisualElement visual && !visual.IsVisible)
                    continue;
                switch (child)
                {
                    case Image image:
                        yield return (image, "[image] " + (image.Source as FileImageSource)?.File);
                        break;
                    case Label label:
                        yield return (label, label.Text);
                        break;
                    case Entry entry:
                        yield return (entry, entry.Text);
                        break;
                    case Button button:
                        yield return (button, "[" + button.Text + "]");
                        break;
                }
                foreach (var line in VisibleLines(child))
                    yield return line;
            }
        }

        public Task<byte[]> CaptureAsync()
        {
            var lines = Screen().Select(line => line.Text + "\n");
            return Task.FromResult(Encoding.UTF8.GetBytes(string.Concat(lines)));
        }

        public async Task<string> CaptureAndSaveAsync()
        {
            var pictures = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures, Environment.SpecialFolderOption.Create);
            var path = Path.Combine(pictures, "Screenshot_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fffffff") + ".jpg");
            File.WriteAllBytes(path, await CaptureAsync());
            return path;
        }
    }
}
