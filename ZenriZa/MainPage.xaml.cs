/*
 * Start page that preloads an AdMob interstitial when it is built and sends every button to a new
 * root page. The year buttons show that interstitial and then open a Menu for their year, while
 * the other two buttons switch pages without showing an ad.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MarcTron.Plugin;
using MarcTron.Plugin.Controls;
namespace ZenriZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
       
        public MainPage()
        {
            InitializeComponent();
            // Loading in the constructor, before any click, gives ShowInterstitial in the year
            // handlers an ad to display.
            CrossMTAdmob.Current.LoadInterstitial("ca-app-pub-0000000000000000/INTERSTITIAL_AD_UNIT_ID");
        }


        private void s2023_Clicked(object sender, EventArgs e)
        {
            CrossMTAdmob.Current.ShowInterstitial();
            // Assigning Application.Current.MainPage replaces the whole root page rather than
            // pushing onto a navigation stack, so there is no back step to this page.
            Application.Current.MainPage = new Menu(2023);
        }

        private void s2022_Clicked(object sender, EventArgs e)
        {
            CrossMTAdmob.Current.ShowInterstitial();
            Application.Current.MainPage = new Menu(2022);
        }
        private void s2021_Clicked(object sender, EventArgs e)
        {
            CrossMTAdmob.Current.ShowInterstitial();
            Application.Current.MainPage = new Menu(2021);
        }
        private void s2020_Clicked(object sender, EventArgs e)
        {
            CrossMTAdmob.Current.ShowInterstitial();
            Application.Current.MainPage = new Menu(2020);
        }
        private void MaisModelos_Clicked(object sender, EventArgs e)
        {
            // Passes 99 instead of a year and shows no interstitial first.
            Application.Current.MainPage = new Menu(99);
        }

        private void s2024_Clicked(object sender, EventArgs e)
        {
            CrossMTAdmob.Current.ShowInterstitial();
            Application.Current.MainPage = new Menu(2024);
        }

        private void btnAA_Clicked(object sender, EventArgs e)
        {
            Application.Current.MainPage = new AondeAssistir();
        }
    }
}
