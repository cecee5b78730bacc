using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace ZenriZa.Tests
{
    public class NavigationTests : PhoneTest
    {
        [Fact]
        public void StartsOnMainPageWithTheSeasons()
        {
            Assert.IsType<MainPage>(Screen);
            Assert.Equal(new[] { "2024", "2023", "2022", "2021", "2020", "Aonde Assistir o Tricolor" }, Buttons);
        }

        /// <summary>
        /// The 2022 menu shows no line containing CAMPEAO, so SingleOrDefault gives null; two such
        /// lines would fail the test.
        /// </summary>
        [Theory]
        [InlineData("2024", "SUPER CAMPEAO DO BRASIL - 2024")]
        [InlineData("2022", null)]
        public void SeasonButtonPutsUpItsMenu(string season, string title)
        {
            Tap(season);

            Assert.IsType<Menu>(Screen);
            Assert.Equal(new[] { "Branca", "Tricolor", "Alternativa", "Voltar" }, Buttons);
            Assert.Equal(title, Lines.SingleOrDefault(line => line.Contains("CAMPEAO")));
        }

        [Theory]
        [InlineData("2024", "Branca", "brancaFaixa", "#000000")]
        [InlineData("2024", "Alternativa", "terceira2024", "#FFFFFF")]
        [InlineData("2023", "Branca", "brancaFaixa", "#DA020E")]
        [InlineData("2023", "Tricolor", "todaTricolor", "#FFFFFF")]
        [InlineData("2021", "Tricolor", "vermelhaTricolor", "#FFFFFF")]
        public void JerseyButtonPutsUpItsJersey(string season, string jersey, string background, string colour)
        {
            Tap(season);
            Tap(jersey);

            Assert.IsType<Manto>(Screen);
            // The background line is always first, because the screen lists the page background
            // before its children.
            Assert.Equal("[background] " + background, Lines[0]);
            Assert.Equal(new[] { "DIGITE SEU NOME AQUI", "10" }, Entries.Select(entry => entry.Text));
            // The entry text colour depends on both season and jersey: the Branca jersey has black
            // text in 2024 and red text in 2023.
            Assert.All(Entries, entry => Assert.Equal(Color.FromHex(colour), entry.TextColor));
        }

        [Fact]
        public void VoltarGoesBackAPage()
        {
            Tap("2023");
            Tap("Alternativa");

            // Going back from the jersey returns to the chosen season's menu, which the 2023 title
            // confirms.
            Tap("Voltar");
            Assert.IsType<Menu>(Screen);
            Assert.Contains("CAMPEAO COPA DO BRASIL - 2023", Lines);

            Tap("Voltar");
            Assert.IsType<MainPage>(Screen);
        }

        [Fact]
        public void AondeAssistirOpensAndGoesBack()
        {
            Tap("Aonde Assistir o Tricolor");
            Assert.IsType<AondeAssistir>(Screen);
            Assert.Contains("Aonde Assistir o Tricolor", Lines);

            Tap("Voltar");
            Assert.IsType<MainPage>(Screen);
        }
    }
}
