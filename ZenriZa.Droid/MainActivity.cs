/*
 * Android launcher activity that hosts the Xamarin.Forms app. Its configuration flags stop
 * rotation and screen-size changes from recreating the activity and app.
 */
using Android.App;
using Android.Content.PM;
using Android.Gms.Ads;
using Android.OS;
using Android.Runtime;

namespace ZenriZa.Droid
{
    [Activity(Label = "ZenriZa", Theme = "@style/Theme.AppCompat.Light.NoActionBar", MainLauncher = true,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Essentials is set up before Forms and the app, so Platform.CurrentActivity and
            // AppContext are ready when the image service uses them.
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            MobileAds.Initialize(ApplicationContext);
            LoadApplication(new App());
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Passing results to Essentials lets the awaited Permissions.RequestAsync in
            // PermissionService complete.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
