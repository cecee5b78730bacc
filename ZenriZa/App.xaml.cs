/*
 * Application root: it loads its XAML, then starts on a new MainPage.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenriZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            MainPage = new MainPage();
        }
    }
}
