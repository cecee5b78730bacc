using System;
using System.Globalization;
using System.IO;
using Xunit;

namespace ZenriZa.Tests
{
    public class WallpaperTests : PhoneTest
    {
        string Pictures => Path.Combine(Home, "Pictures");

        void OpenJerseyAndType()
        {
            Tap("2022");
            Tap("Tricolor");
            // Entries come in screen order: the name first, then the number.
            Entries[0].Text = "FULANO";
            Entries[1].Text = "7";
        }

        static void AssertIsWallpaper(string file)
        {
            Assert.Equal(new[] { "[background] pretaTricolor", "FULANO", "7" }, File.ReadAllLines(file));
        }

        [Fact]
        public void SaveOnAndroid9GoesThroughTheImageService()
        {
            Environment.SetEnvironmentVariable("ANDROID_VERSION", "9");
            CultureInfo.CurrentCulture = new CultureInfo("pt-BR"); // dates as 13/12/2026 00:00:00
            OpenJerseyAndType();

            Tap("Salvar");

            // Assert.Single returns the one matching file and fails on none or on several.
            AssertIsWallpaper(Assert.Single(Directory.GetFiles(Pictures, "tellerex_wpp*.jpg")));
            Assert.Contains("Compartilhar", Buttons);
            Assert.Contains("Fundo de tela salvo na galeria com sucesso.", Output.ToString());
        }

        [Fact]
        public void SaveOnAndroid13GoesThroughScreenshot()
        {
            OpenJerseyAndType();

            Tap("Salvar");

            AssertIsWallpaper(Assert.Single(Directory.GetFiles(Pictures)));
            Assert.Contains("Compartilhar", Buttons);
        }

        [Fact]
        public void SaveWithPermissionRefusedDoesNothing()
        {
            Environment.SetEnvironmentVariable("STORAGE_PERMISSION", "denied");
            OpenJerseyAndType();
            var before = Lines;

            Tap("Salvar");

            Assert.False(Directory.Exists(Pictures));
            Assert.Equal(before, Lines);
        }

        [Fact]
        public void SaveFailureAlertsAndGoesBackToMenu()
        {
            Environment.SetEnvironmentVariable("ANDROID_VERSION", "9");
            // A plain file where the Pictures folder belongs makes the save fail.
            File.WriteAllText(Pictures, "not a folder");
            OpenJerseyAndType();

            Tap("Salvar");

            Assert.Contains("[alert] Erro", Output.ToString());
            Assert.IsType<Menu>(Screen);
        }

        [Fact]
        public void ShareHandsOnTheWallpaperAndResetsThePage()
        {
            OpenJerseyAndType();
            Tap("Salvar");

            Tap("Compartilhar");

            AssertIsWallpaper(Path.Combine(Home, "Compartilhados", "temp_image.jpg"));
            // Home/.local/share is LocalApplicationData on Unix, so the temporary copy made for
            // sharing must be gone.
            Assert.False(File.Exists(Path.Combine(Home, ".local", "share", "temp_image.jpg")));
            // ConvertAll works because Entries is a List.
            Assert.Equal(new[] { "DIGITE SEU NOME AQUI", "10" }, Entries.ConvertAll(entry => entry.Text));
            Assert.DoesNotContain("Compartilhar", Buttons);
        }
    }
}
