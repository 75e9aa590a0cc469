/*
 * Loads the user's profile on a worker thread, fills the form with it on the UI thread, and saves
 * edits back through the web service behind a progress dialog. The country and state spinners are
 * built from helper lists through CustomArrayAdapter, and picking a country rebuilds the state
 * list. Both spinner loaders write the selected entry's value back into the profile. Two
 * collapsible sections, for spouse names and the alternate email, slide open and closed with
 * property animations, and bool fields track which way each one goes. The file also defines an
 * expand/collapse layout, a list item whose ToString is its text, and an adapter with text and
 * value lookups.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Animation;
using System.Threading;
using Android.Content;
using System.Collections.Generic;
using CALLEREX.callerexWeb;

namespace CALLEREX
{	
	public class ProfileFragment : Fragment
	{
		Android.Views.View _view;


		IMobileCALLEREXProfile profile;
		EditText fName;
		EditText lName;
		EditText sFname;
		EditText sLName;
		EditText email;
		EditText altEmail;
		EditText add1;
		EditText add2;
		EditText postal;
		Spinner spnCountry;
		Spinner spnState;

		/// <summary>
		/// Each of these is replaced whenever its matching loader runs.
		/// </summary>
		CustomArrayAdapter cntryLst;
		CustomArrayAdapter stateLst;

		/// <summary>
		/// True while the matching section is open. Each animate call flips it and picks the slide
		/// direction from it.
		/// </summary>
		bool altEShow;
		bool spouseShow;

		public ProfileFragment()
		{
		}

		public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			_view = inflater.Inflate(Resource.Layout.Profile, container, false);

			// Unlike PartnersFragment, the layout is inflated before the login check, so this path
			// returns a view.
			if (CALLEREXFunctions.isUserAuthenticated() == false)
			{
				Helpers.animatePageChange(Activity, new LoginFragment (typeof(ProfileFragment)), null, false, false);
				Helpers.HideLoader();
				return _view;
			}

			Helpers.ShowLoader ("profile");

			// The activity is kept here, as the fragment loses it if the user leaves the page
			// before the work item finishes.
			var activity = Activity;
			ThreadPool.QueueUserWorkItem(state =>
				{
					fName = _view.FindViewById<EditText>(Resource.Id.Fname);
					lName = _view.FindViewById<EditText>(Resource.Id.Lname);
					sFname = _view.FindViewById<EditText>(Resource.Id.SFname);
					sLName = _view.FindViewById<EditText>(Resource.Id.SLname);
					email = _view.FindViewById<EditText>(Resource.Id.Email);
					altEmail = _view.FindViewById<EditText>(Resource.Id.AltEmail);
					add1 = _view.FindViewById<EditText>(Resource.Id.Add1);
					add2 = _view.FindViewById<EditText>(Resource.Id.Add2);
					postal = _view.FindViewById<EditText>(Resource.Id.Postal);
					spnCountry = _view.FindViewById<Spinner>(Resource.Id.Country);
					spnState = _view.FindViewById<Spinner>(Resource.Id.State);

					// A fetch that fails leaves the profile null.
					try
					{
						profile = CALLEREXProfile.getProfile();
					}
					catch
					{
					}
					activity.RunOnUiThread(() =>
						{
							// A page the user has left is not filled in.
							if (Activity == null)
								return;
							if (profile == null)
							{
								Helpers.HideLoader();
								Helpers.ShowAlert("Error", "There was an error loading your profile, please try again", "OK", activity);
								return;
							}
							// updateForm also loads both spinners, so they are filled before the
							// buttons are wired.
							updateForm();


							Button altEmailBtn = _view.FindViewById<Button>(Resource.Id.altEmailBtn);
							altEmailBtn.Click += delegate(object sender, EventArgs e) {
								animateAltEmail();
							};

							Button spouseBtn = _view.FindViewById<Button>(Resource.Id.spouseCollapse);
							spouseBtn.Click += delegate(object sender, EventArgs e) {
								animateSpouse();
							};

							Button Save = _view.FindViewById<Button>(Resource.Id.SaveProfile);
							Save.Click += delegate(object sender, EventArgs e) {
								saveForm();
							};

							loadCountrySpinner();
							loadStateSpinner();
							Helpers.HideLoader();
						});
				});

			return _view;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public void loadCountrySpinner()
		{
			cntryLst = new CustomArrayAdapter (Activity, Android.Resource.Layout.SimpleSpinnerItem, Helpers.getCountryList());
			spnCountry.Adapter = cntryLst;
			cntryLst.SetDropDownViewResource (Android.Resource.Layout.SimpleSpinnerDropDownItem);

			// GetPosition falls back to 0, so a country missing from the list selects the first
			// entry, and the next line stores that entry's value in the profile. Example: a stored
			// value that is not in the list becomes the first country's value.
			int selIndex = cntryLst.GetPosition(profile.Country);
			spnCountry.SetSelection (selIndex);
			profile.Country = Helpers.getCountryList () [selIndex].Value.ToString ();

			// Changing the country rebuilds the state spinner from that country's states and
			// resets the region through the same fallback.
			spnCountry.ItemSelected += delegate(object sender, AdapterView.ItemSelectedEventArgs e) {
				profile.Country = Helpers.getCountryList()[e.Position].Value.ToString();
				loadStateSpinner();
			};
		}

		public void loadStateSpinner()
		{
			// The state list comes from CALLEREXFunctions.getCountry applied to the stored country
			// value, which is why profile.Country must be set before this runs.
			stateLst = new CustomArrayAdapter (Activity, Android.Resource.Layout.SimpleSpinnerItem, Helpers.getStateList(CALLEREXFunctions.getCountry(profile.Country)));
			spnState.Adapter = stateLst;
			stateLst.SetDropDownViewResource (Android.Resource.Layout.SimpleSpinnerDropDownItem);

			// As with countries, a region not found in this country's list selects index 0, and
			// the first state's value is written back.
			var selIndex = stateLst.GetPosition(profile.Region);
			spnState.SetSelection (selIndex);   	
			profile.Region = Helpers.getStateList(CALLEREXFunctions.getCountry(profile.Country))[selIndex].Value.ToString();
		}

		/// <summary>
		/// Copies the profile into the text fields and then loads both spinners. The profile must
		/// be non-null when this runs.
		/// </summary>
		public void updateForm()
		{
			fName.Text = profile.FirstName;
			lName.Text = profile.LastName;
			sFname.Text = profile.SpouseFirstName;
			sLName.Text = profile.SpouseLastName;
			email.Text = profile.Email;
			altEmail.Text = profile.AlternateEmail;
			add1.Text = profile.Address1;
			add2.Text = profile.Address2;
			postal.Text = profile.PostalCode;
			loadCountrySpinner ();
			loadStateSpinner ();
		}

		public void saveForm()
		{
			ProgressDialog pd =  ProgressDialog.Show(Activity, "Please Wait", "Updating Profile");

			// The fields and spinners are read from the worker thread. The dialog is closed once
			// UpdateProfile returns, or once a service call fails, with an error alert.
			ThreadPool.QueueUserWorkItem(state =>
				{
					profile.FirstName = fName.Text;
					profile.LastName = lName.Text;
					profile.SpouseFirstName = sFname.Text;
					profile.SpouseLastName = sLName.Text;
					profile.Email = email.Text;
					profile.AlternateEmail = altEmail.Text;
					profile.Address1 = add1.Text;
					profile.Address2 = add2.Text;
					profile.PostalCode = postal.Text;
					// The country is taken from the spinner's selected position rather than from
					// the value the ItemSelected handler stored.
					profile.Country = Helpers.getCountryList()[spnCountry.SelectedItemPosition].Value;
					// This stays true unless the region lookup or the service call throws. The
					// text fields and country above are assigned outside the try.
					bool saved = true;
					try
					{
						// The state list here is built from the selected country item itself.
						// loadStateSpinner builds it from CALLEREXFunctions.getCountry of the stored value,
						// and both must give the same order or the region index will not match.
						profile.Region = Helpers.getStateList(Helpers.getCountryList()[spnCountry.SelectedItemPosition])[spnState.SelectedItemPosition].Value;

						callerexWeb.Mobile web = new callerexWeb.Mobile ();
						web.UpdateProfile(Helpers.DeviceId, profile);
					}
					catch
					{
						saved = false;
					}

					Activity.RunOnUiThread(() => {
						pd.Dismiss();
						if (!saved)
							Helpers.ShowAlert("Error", "There was an error updating your profile, please try again", "OK", Activity);
					});
				});
		}
			
		public void animateSpouse()
		{
			Button spouseBtn = _view.FindViewById<Button>(Resource.Id.spouseCollapse);
			ScrollView sv = _view.FindViewById<ScrollView> (Resource.Id.p_scroll);

			ObjectAnimator spouseAnimator;

			RelativeLayout spouseExpander = _view.FindViewById<RelativeLayout> (Resource.Id.SpouseExpander);

			// When the section is open, it slides back from 154 to 0 and shows the open arrow.
			// When it is closed, it slides down 154 and shows the close arrow.
			if (spouseShow) {
				spouseBtn.SetBackgroundResource (Resource.Drawable.arrow_open);
				spouseAnimator = ObjectAnimator.OfFloat (spouseExpander, "translationY", 154, 0);
				spouseShow = false;
			}
			else {
				spouseAnimator = ObjectAnimator.OfFloat (spouseExpander, "translationY", 0, 154);
				spouseBtn.SetBackgroundResource (Resource.Drawable.arrow_close);
				spouseShow = true;
			}
			// Each run lasts 1200 ms. Only after it ends does the scroll view lay itself out
			// again, since translationY alone does not change layout.
			spouseAnimator.SetDuration (1200);
			spouseAnimator.AnimationEnd += delegate(object sender, EventArgs e) {
				sv.RequestLayout();
			};
			spouseAnimator.Start ();
		}

		public void animateAltEmail()
		{
			RelativeLayout altEmailExpanderParent = _view.FindViewById<RelativeLayout> (Resource.Id.AltMainSec);
			RelativeLayout altEmailExpander = _view.FindViewById<RelativeLayout> (Resource.Id.AltExpander);
			ObjectAnimator altEmailAni;
			Button alternateEmailBtn = _view.FindViewById<Button>(Resource.Id.altEmailBtn);

			if (altEShow) {
				alternateEmailBtn.SetBackgroundResource (Resource.Drawable.arrow_open);
				// Closing shrinks both minimum heights by 115 and then slides back from 95 to 0.
				// Opening grows them by 115 and slides down 95.
				altEmailExpander.SetMinimumHeight(altEmailExpander.Height-(115));
				altEmailExpanderParent.SetMinimumHeight(altEmailExpanderParent.Height-(115));
				altEmailAni = ObjectAnimator.OfFloat (altEmailExpander, "translationY", 95, 0);
				altEShow = false;
			} else {
				altEmailExpander.SetMinimumHeight(altEmailExpander.Height+(115));
				altEmailExpanderParent.SetMinimumHeight(altEmailExpanderParent.Height+(115));
				altEmailAni = ObjectAnimator.OfFloat (altEmailExpander, "translationY", 0, 95);
				alternateEmailBtn.SetBackgroundResource(Resource.Drawable.arrow_close);
				altEShow = true;
			}
			altEmailAni.SetDuration (1200);
			altEmailAni.Start ();
		}
	}

	/// <summary>
	/// A RelativeLayout that plays expand or collapse animations, loaded from resources, when it is
	/// shown or hidden. Both constructors take attributes, which is the form the layout inflater
	/// calls for XML.
	/// </summary>
	public class AnimatedRelativeLayout : RelativeLayout
	{
		private Android.Views.Animations.Animation ExpandAnimation;
		private Android.Views.Animations.Animation CollapseAnimation;

		public AnimatedRelativeLayout (Context context, Android.Util.IAttributeSet attrs) : base (context, attrs)
		{
			Initialize ();
		}

		public AnimatedRelativeLayout (Context context, Android.Util.IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
			Initialize ();
		}

		private void Initialize ()
		{
			ExpandAnimation = Android.Views.Animations.AnimationUtils.LoadAnimation (Context, CALLEREX.Resource.Animation.expand);
			CollapseAnimation = Android.Views.Animations.AnimationUtils.LoadAnimation (Context, CALLEREX.Resource.Animation.collapse);
		}

		public void Show ()
		{
			// If the layout is already visible, no animation starts. Otherwise the expand
			// animation starts and the view becomes visible.
			if (Visible) {
				return;
			}
				
			StartAnimation (ExpandAnimation);
			Visibility = ViewStates.Visible;
		}

		public void Hide ()
		{
			if (!Visible) {
				return;
			}

			StartAnimation (CollapseAnimation);
			// Gone also frees the layout's space in its parent, not just its pixels.
			Visibility = ViewStates.Gone;
		}

		public bool Visible {
			get {
				return Visibility == ViewStates.Visible;
			}
		}
	}

	/// <summary>
	/// Copies the text and value from a service list item. ToString returns the text because
	/// ArrayAdapter shows each item's ToString in the spinner.
	/// </summary>
	public class CustomListItem : IMobileCALLEREXListItem
	{
		public CustomListItem(IMobileCALLEREXListItem listItem)
		{
			Text = listItem.Text;
			Value = listItem.Value;
		}

		public override string ToString ()
		{
			return Text;
		}
	}

	public class CustomArrayAdapter : ArrayAdapter<CustomListItem>
	{

		public CustomArrayAdapter(Android.Content.Context context, int textViewResourceId, System.Collections.Generic.List<CustomListItem> items):base(context, textViewResourceId, items)
		{

		}

		/// <summary>
		/// Scans the items in order for the first one whose text matches exactly, and returns null
		/// when none does.
		/// </summary>
		public CustomListItem GetListItem(string text)
		{
			CustomListItem returnVal = null;
			for (var i = 0; i < Count; i++) {
				if(this.GetItem(i).Text.ToString() == text)
				{
					returnVal = this.GetItem(i);
					break;
				}
			}
			return returnVal;
		}

		/// <summary>
		/// Scans the items in order by value. A missing value returns 0, the same as a match on the
		/// first item. Example: with values "A" then "B", "B" gives 1 and "C" gives 0.
		/// </summary>
		public int GetPosition(string value)
		{
			int returnVal = 0;
			for (var i = 0; i < Count; i++) {
				if(this.GetItem(i).Value.ToString() == value)
				{
					returnVal = i;
					break;
				}
			}
			return returnVal;
		}
	}
}
