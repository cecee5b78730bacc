using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AndroidDevice;
using Plugin.Screenshot;
using Xamarin.Forms;
using Xunit;

// Xamarin.Forms keeps static state (Application.Current, DependencyService, MessagingCenter).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenriZa.Tests
{
    /// <summary>Starts the app on the stand-in phone, in a home folder of its own, and uses it as a person would.</summary>
    public abstract class PhoneTest : IDisposable
    {
        protected readonly string Home = Directory.CreateTempSubdirectory("zenriza").FullName;
        protected readonly StringWriter Output = new StringWriter();

        protected PhoneTest()
        {
            // On Unix, .NET derives special folders such as MyPictures and LocalApplicationData
            // from HOME. The XDG variables are cleared so they cannot point those folders outside
            // Home.
            Environment.SetEnvironmentVariable("HOME", Home);
            foreach (var name in new[] { "XDG_DATA_HOME", "XDG_CONFIG_HOME", "ANDROID_VERSION", "STORAGE_PERMISSION" })
                Environment.SetEnvironmentVariable(name, null);
            // Alerts, gallery listings and share notices go to Output, where tests look for them.
            Console.SetOut(Output);
            Phone.Start();
        }

        protected static Page Screen => Application.Current.MainPage;

        protected static List<string> Lines => CrossScreenshot.Screen().Select(line => line.Text).ToList();

        static IEnumerable<Element> Elements => CrossScreenshot.Screen().Select(line => line.Element);

        protected static List<Entry> Entries => Elements.OfType<Entry>().ToList();

        protected static List<string> Buttons => Elements.OfType<Button>().Select(button => button.Text).ToList();

        /// <summary>
        /// Single throws if no visible button has the text, or if several do, so tapping a hidden
        /// button fails the test.
        /// </summary>
        protected static void Tap(string text) =>
            ((IButtonController)Elements.OfType<Button>().Single(button => button.Text == text)).SendClicked();

        public void Dispose() => Directory.Delete(Home, true);
    }
}
