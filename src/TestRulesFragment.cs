/*
 * Shows the test rules with a begin button, which shows a loader and moves to the question page.
 * Users who are not authenticated go to login instead.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace CALLEREX
{
	public class TestRulesFragment : Android.App.Fragment
	{
		Android.Views.View _view;

		public TestRulesFragment ()
		{
			
		}

		public override Android.Views.View OnCreateView (Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			_view = inflater.Inflate(Resource.Layout.TestRulesPage, container, false);

			if (!CALLEREXFunctions.isUserAuthenticated ())
			{
				Helpers.animatePageChange (this.Activity, new LoginFragment (typeof(TestRulesFragment)), null, false, false);
				return _view;
			}

			var btnBegin = _view.FindViewById<ImageButton>(Resource.Id.btnBegin);
			btnBegin.Click += delegate {

				// The loader shown here is hidden by TestQuestionsFragment once its first question
				// is set up.
				Helpers.ShowLoader("your assessment test.");
				Helpers.animatePageChange(this.Activity, new TestQuestionsFragment(), this, false, false);
			};




			return _view;
		}

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

		}
	}
}
