/*
 * Declares the Android launcher activity, fixed to portrait, which handles the listed
 * configuration changes itself instead of being recreated.
 */
using Android.App; 
using Android.Content.PM;
using Android.OS; 

namespace IxdaNia;

[Activity(Theme = "@style/Maui.SplashTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.Density, ScreenOrientation = ScreenOrientation.Portrait)]
public class MainActivity : MauiAppCompatActivity
{
   
}
