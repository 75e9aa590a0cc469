/*
 * Shown after a test is submitted. It lets the user retake the test through the rules page or view
 * the results chart, whose URL comes from AppSettings.TestCache.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace CALLEREX
{
	public class TestCompletedFragment : Android.App.Fragment
	{
		Android.Views.View _view;

		public TestCompletedFragment ()
		{

		}

		public override Android.Views.View OnCreateView (Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			_view = inflater.Inflate(Resource.Layout.TestCompletePage, container, false);
	
			var btnRetakeTest = _view.FindViewById<ImageButton>(Resource.Id.btnRetakeTest);

			btnRetakeTest.Click += delegate
			{
				Helpers.animatePageChange(this.Activity, new TestRulesFragment(), null, false, false);
			};

			var btnViewResults = _view.FindViewById<ImageButton> (Resource.Id.btnViewResults);

			btnViewResults.Click += delegate
			{
				// The chart URL is read from the cached test when the button is clicked, not when
				// the page is built.
				Helpers.animatePageChange(this.Activity, new TestResultsViewFragment(AppSettings.TestCache.ChartUrl.ToString()), null, false, false);
			};


			return _view;
		}

		public override void OnCreate (Android.OS.Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
		}
	}
}
