// Stand-in for the Plugin.MtAdmob package's banner: it shows no ad, only a line that names its
// ad unit where the banner stands.
using Xamarin.Forms;

namespace MarcTron.Plugin.Controls
{
    public class MTAdView : ContentView
    {
        public static readonly BindableProperty AdsIdProperty = BindableProperty.Create(
            nameof(AdsId), typeof(string), typeof(MTAdView), null,
            propertyChanged: (view, oldValue, newValue) =>
                ((Label)((MTAdView)view).Content).Text = "[banner] " + newValue);

        public MTAdView()
        {
            Content = new Label();
        }

        public string AdsId
        {
            get => (string)GetValue(AdsIdProperty);
            set => SetValue(AdsIdProperty, value);
        }
    }
}
