/*
 * Collects first name, last name, email, username and password for a pre-challenge registration
 * and submits them to the server. The submit button's click first runs isFormValid, which checks
 * the fields in order and alerts about the first one that fails; only a fully valid form reaches
 * SubmitWithThreadPool. That method shows a progress dialog, calls StartPreChallenge on a pool
 * thread, then returns to the UI thread to dismiss the dialog and either open the landing page or
 * show an error.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Webkit;
using Android.Widget;
using System.Threading;
using CALLEREX.callerexWeb;

namespace CALLEREX
{
    public class FreePreChalengeSignUp : Android.App.Fragment
    {
        Android.Views.View _view;

        EditText fName;
        EditText lName;
        EditText email;
        EditText uName;
        EditText pass;
        ImageButton imgBtnSubmit;

        public FreePreChalengeSignUp()
            : base()
        {

        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.FreePreChallengeSignup, container, false);

			fName = _view.FindViewById<EditText>(Resource.Id.txtFName);
			lName = _view.FindViewById<EditText>(Resource.Id.txtLName);
			email = _view.FindViewById<EditText>(Resource.Id.txtEmail);
			uName = _view.FindViewById<EditText>(Resource.Id.txtUName);
			pass = _view.FindViewById<EditText>(Resource.Id.txtPass);
			imgBtnSubmit = _view.FindViewById<ImageButton>(Resource.Id.imgBtnSubmit);

			imgBtnSubmit.Click += (sender, e) =>
				{
					if (isFormValid())
					{
						SubmitWithThreadPool();
					}
				};
				
            return _view;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

		/// <summary>
		/// The checks stop at the first failure, so one tap gives at most one alert; for example,
		/// an empty first name is the only thing reported even if the email is also invalid.
		/// </summary>
		private bool isFormValid()
		{
			bool ret = false;

			if (fName.Text != string.Empty)
			{
				if (lName.Text != string.Empty)
				{
					if (Tools.ValidateEmail(email.Text))
					{
						// Length > 3 means at least 4 characters, and the password check of length
						// > 6 means at least 7, which matches the alert texts.
						if (uName.Text.Length > 3)
						{
							if (pass.Text.Length > 6)
							{
								ret = true;
							}
							else
							{
								Helpers.ShowAlert("Invalid password", "Please enter a valid password (7 character minimum)", "OK", this.Activity);
							}
						}
						else
						{
							Helpers.ShowAlert("Invalid Username", "Please enter a valid username (4 character minimum)", "OK", this.Activity);
						}
					}
					else
					{
						Helpers.ShowAlert("Invalid Email", "Please enter a valid email", "OK", this.Activity);
					}
				}
				else 
				{ 
					Helpers.ShowAlert("Invalid Last Name", "Please enter a valid last name", "OK", this.Activity);
				}
			}
			else
			{
				Helpers.ShowAlert("Invalid First Name", "Please enter a valid first name", "OK", this.Activity);
			}

			return ret;
		}

		/// <summary>
		/// SubmitWithThreadPool - Submits the pre-challenge registration using a threadpool function and a Proress Dialog
		/// </summary>
		public void SubmitWithThreadPool()
		{
			// The dialog stays up until the work item's UI-thread callback dismisses it, whether
			// the submission succeeds or fails.
			ProgressDialog pd = ProgressDialog.Show(this.Activity, "Please Wait", "Submitting pre-challenge registration");
			pd.Show();

			ThreadPool.QueueUserWorkItem(state =>
			{
				var mobile = new CALLEREX.callerexWeb.Mobile();

				// The field values are read from a pool thread. 22 is a fixed argument whose
				// meaning is not explained here. A call that fails counts as no success.
				bool success = false;
				try
				{
					success = mobile.StartPreChallenge(Helpers.DeviceId, "and", uName.Text, pass.Text, fName.Text, lName.Text, email.Text, 22);
				}
				catch
				{
				}

				// Dismissing the dialog, changing pages and showing alerts all touch views, so
				// they are posted back to the UI thread.
				this.Activity.RunOnUiThread(() =>
				{
					pd.Dismiss();

					if (success)
					{
						Helpers.animatePageChange(this.Activity, new LandingPageFragment());
					}
					else
					{
						Helpers.ShowAlert("Error", "There was an error starting your pre challenge, please try again", "OK", this.Activity);
					}
				});

			});
		}
    }
}
