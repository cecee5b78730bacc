/*
 * Shows a season-specific menu page. The constructor stores the season number and reveals the
 * matching stack and title label. Each button replaces the app's main page, either returning to a
 * new MainPage or opening Manto with a shirt code of 1, 2 or 3 and the stored season.
 */
using System;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenriZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Menu : ContentPage
    {
        /// <summary>
        /// Set once in the constructor and passed unchanged to every Manto page opened from here.
        /// </summary>
        int temporada;
        public Menu(int Temporada)
        {
            // Must run before MontaTela, which uses the XAML elements Stack2024 and LabelTitulo
            // that this call creates.
            InitializeComponent();
            temporada = Temporada;
            MontaTela();
        }

        private void MontaTela()
        {
            // Unlisted seasons change nothing and keep the XAML defaults, while 99 only hides the
            // title and reveals no stack.
            switch (temporada)
            {
                case 2024:
                    Stack2024.IsVisible = true;
                    LabelTitulo.IsVisible = true;
                    LabelTitulo.Text = "SUPER CAMPEAO DO BRASIL - 2024";
                    break;
                case 2023:
                    Stack2023.IsVisible = true;
                    LabelTitulo.IsVisible = true;
                    LabelTitulo.Text = "CAMPEAO COPA DO BRASIL - 2023";
                    break;
                case 2022:
                    Stack2022.IsVisible = true;
                    LabelTitulo.IsVisible = false;
                    break;
                case 2021:
                    Stack2021.IsVisible = true;
                    LabelTitulo.Text = "CAMPEAO PAULISTA - 2021";
                    LabelTitulo.IsVisible = true;
                    break;
                case 2020:
                    Stack2020.IsVisible = true;
                    LabelTitulo.IsVisible = false;
                    break;
                case 99:
                    LabelTitulo.IsVisible = false;
                    break;
            }
        }
        private void BotaoVoltar_Clicked(object sender, EventArgs e)
        {
            // Assigning MainPage swaps the whole page instead of navigating, so no back stack is
            // kept and a fresh MainPage is built.
            Application.Current.MainPage =  new MainPage();
        }

        private void BotaoBranca_Clicked(object sender, EventArgs e)
        {
            // The first argument picks the shirt: 1 here, 2 and 3 in the two handlers below.
            Application.Current.MainPage = new Manto(1,temporada);
        }


        private void BotaoTricolor_Clicked(object sender, EventArgs e)
        {
            Application.Current.MainPage = new Manto(2,temporada);
        }

        private void TerceiraCamisa_Clicked(object sender, EventArgs e)
        {
            Application.Current.MainPage = new Manto(3,temporada);
        }
    }
}
