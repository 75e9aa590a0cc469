/*
 * The launcher activity uses the splash theme and at once starts HomeActiviy. NoHistory keeps it
 * off the back stack.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace CALLEREX
{
	[Activity (Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true)]
	public class SplashActivity : Activity
	{

		public SplashActivity () { }

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			StartActivity (typeof (HomeActiviy));
		}

	}
}
