/*
 * Shows the signed-in user's name and a spouse toggle, and offers sign-out. The toggle writes the
 * shared AppSettings.isSpouse flag, reloads the test through Test.getTest(true), and switches the
 * shown name between the profile's own name and the spouse name. The profile is loaded once, when
 * the view is built.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using CALLEREX.callerexWeb;

namespace CALLEREX
{
	public class SettingsFragment : Android.App.Fragment
	{
		private Android.Views.View _view;
		private TextView tvUserName;
		private ToggleButton tbIsSpouse;
		private IMobileCALLEREXProfile profile;

		public SettingsFragment ()
		{
				
		}

		public override Android.Views.View OnCreateView (Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			_view = inflater.Inflate(Resource.Layout.SettingsPage, container, false);
			if (!CALLEREXFunctions.isUserAuthenticated ())
			{
				Helpers.animatePageChange (this.Activity, new LoginFragment (typeof(SettingsFragment)), null, false, false);
				Helpers.HideLoader();
				return _view;
			}

			// Fetched once and captured by the toggle handler, so names shown after a toggle come
			// from this same object.
			profile = CALLEREXProfile.getProfile ();
		
			tvUserName = _view.FindViewById<TextView> (Resource.Id.txtUsername);
			tbIsSpouse = _view.FindViewById<ToggleButton> (Resource.Id.tggSpouse);
			tbIsSpouse.Checked = AppSettings.isSpouse;

			if (AppSettings.isSpouse) {
				tvUserName.Text = profile.SpouseFirstName + " " + profile.SpouseLastName;
			} else {
				tvUserName.Text = profile.FirstName + " " + profile.LastName;
			}

			tbIsSpouse.CheckedChange += delegate(object sender, CompoundButton.CheckedChangeEventArgs e) {
				AppSettings.isSpouse = tbIsSpouse.Checked;				
				// Called after isSpouse is updated, so it runs with the new value in place.
				Test.getTest(true);
				if (AppSettings.isSpouse)
				{
					tvUserName.Text = profile.SpouseFirstName + " " + profile.SpouseLastName;
				}
				else
				{
					tvUserName.Text = profile.FirstName + " " + profile.LastName;



				}
			};
 


			var btnSignout = _view.FindViewById<Button>(Resource.Id.btnSignout);
			btnSignout.Click += delegate {
				// Deauthenticates before leaving, so the landing page opens signed out.
				CALLEREXFunctions.DeAuthenticateUser();
				Helpers.animatePageChange(this.Activity, new LandingPageFragment(), null, false, false);
			};


			return _view;
		}

		public override void OnCreate (Android.OS.Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
		}
	}
}
