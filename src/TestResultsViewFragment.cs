/*
 * Shows a results chart page from a URL in a WebView, with zoom controls and wide-viewport
 * overview scaling. The URL comes from the constructor; the parameterless constructor leaves it
 * null.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Android.Util;
using Android.Webkit;

namespace CALLEREX
{
	public class TestResultsViewFragment : Android.App.Fragment
	{
		Android.Views.View _view;
		string _resultsURL;

		public TestResultsViewFragment (string resultsURL)
		{
			this._resultsURL = resultsURL;
		}

		/// <summary>
		/// Used when Android recreates the fragment, which then has no chart to load.
		/// </summary>
		public TestResultsViewFragment ()
		{
		}

		public override Android.Views.View OnCreateView (Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			_view = inflater.Inflate(Resource.Layout.TestResultsViewPage, container, false);
			WebView webView = _view.FindViewById<WebView>(Resource.Id.webTestResults);
			// _resultsURL is null when the parameterless constructor was used.
			webView.LoadUrl (_resultsURL);
			// Overview mode with a wide viewport fits the page to the screen width, and the zoom
			// controls let the user enlarge it.
			webView.Settings.BuiltInZoomControls = true;
			webView.Settings.LoadWithOverviewMode = true;
			webView.Settings.UseWideViewPort = true;
			return _view;
		}

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
		}
	}
}
