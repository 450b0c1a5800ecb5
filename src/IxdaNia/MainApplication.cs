/*
 * Android application entry point; it hands construction of the app to MauiProgram.CreateMauiApp.
 */
using Android.App; 
using Android.Runtime;

namespace IxdaNia;

[Application]
public class MainApplication : MauiApplication
{
	public MainApplication(IntPtr handle, JniHandleOwnership ownership)
		: base(handle, ownership)
	{
        
    }

	protected override MauiApp CreateMauiApp() => MauiProgram.CreateMauiApp();
}
