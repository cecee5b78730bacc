/*
 * Code-behind for the where-to-watch page.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenriZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AondeAssistir : ContentPage
    {
        public AondeAssistir()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Swaps the whole main page for a fresh MainPage rather than popping a navigation stack.
        /// </summary>
        private void BotaoVoltar_Clicked(object sender, EventArgs e)
        {
            Application.Current.MainPage = new MainPage();
        }
    }
}
