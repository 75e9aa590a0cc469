/*
 * Lets a signed-in user add a new partner, or edit an existing one, through a form of name, email
 * and phone. The constructor that is used sets the mode: the one that takes a partner stores it
 * and turns on edit mode, which fills in the form and changes the title. On submit, the form
 * values go into a partner record, which is sent to the service on a thread-pool thread while a
 * progress dialog shows. Back on the UI thread, a partner ID above -1 counts as success and opens
 * that partner's detail page; any other result shows an error alert. A user who is not
 * authenticated is sent to the login page instead.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CALLEREX.callerexWeb;
using System.Threading;

namespace CALLEREX
{
	public class AddPartnerFragment : Android.App.Fragment
	{
		/// <summary>
		/// Set only by the edit constructor. editForm writes the form fields into this same object
		/// and then replaces it with the object the service returns.
		/// </summary>
		private IMobileCALLEREXPartner _partner;
		/// <summary>
		/// Read when the view is built, to fill in the form, and again on each click, to choose
		/// between editForm and submitForm.
		/// </summary>
		private bool editMode = false;
		Android.Views.View _view;
		TextView tvName, tvEmail, tvNumber, tvTitle;

		public AddPartnerFragment ()
		{

		}

		/// <summary>
		/// The parameterless constructor leaves _partner null and editMode false, so the page adds
		/// a partner.
		/// </summary>
		public AddPartnerFragment(IMobileCALLEREXPartner partner)
		{
			this._partner = partner;
			this.editMode = true;
		}

		public override Android.Views.View OnCreateView (Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			
			// When not authenticated, this goes to login with this fragment's type and returns
			// _view before anything has been inflated into it.
			if (!CALLEREXFunctions.isUserAuthenticated ())
			{
				Helpers.animatePageChange (this.Activity, new LoginFragment(typeof(AddPartnerFragment)), null, false, false);
				Helpers.HideLoader();
				return _view;
			}

			_view = inflater.Inflate (Resource.Layout.AddPartnerPage, container, false);
			tvTitle = _view.FindViewById<TextView> (Resource.Id.lblPartnersTitle);
			tvName = _view.FindViewById<TextView> (Resource.Id.txtName);
			tvEmail = _view.FindViewById<TextView> (Resource.Id.txtEmail);
			tvNumber = _view.FindViewById<TextView> (Resource.Id.txtNumber);
			var btnSubmitAdd = _view.FindViewById<ImageButton> (Resource.Id.btnSubmit);
			btnSubmitAdd.Click += 
				delegate(object sender, EventArgs e) {				
					if(editMode)
					{
						this.editForm();
					}
					else
					{
						this.submitForm();
					}
				 };
			var btnHelp = _view.FindViewById<ImageButton>(Resource.Id.btnHelp);

			// In edit mode the submit button shows the save image, the fields start with
			// _partner's values, and the help text speaks of editing.
			if (editMode) {
				tvTitle.Text = "Edit Partner";
				btnSubmitAdd.SetBackgroundResource (Resource.Drawable.save);
				btnSubmitAdd.SetImageResource (Resource.Drawable.save);
				tvName.Text = _partner.Name;
				tvEmail.Text = _partner.Email;
				tvNumber.Text = _partner.Phone;
				btnHelp.Click += delegate {
					Helpers.ShowInfoModal("Edit Partners","You can edit CALLEREX Partners here and later assign them as one, two or all three types of CALLEREX Partners – Accountability Partner, Challenge Partner, or Assessment Partner.","OK",this.Activity);
				};
			}else{
				btnHelp.Click += delegate {
					Helpers.ShowInfoModal("Add Partners","You can add CALLEREX Partners here and later assign them as one, two or all three types of CALLEREX Partners – Accountability Partner, Challenge Partner, or Assessment Partner.","OK",this.Activity);
				};
			}

			return _view;
		}

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

		}

		/// <summary>
		/// The form values are copied into _partner before the call, so _partner holds the edits
		/// even when the update fails.
		/// </summary>
		public void editForm()
		{
			_partner.Email = tvEmail.Text;
			_partner.Phone = tvNumber.Text;
			_partner.Name = tvName.Text;


			var pd = Android.App.ProgressDialog.Show(this.Activity, "Please Wait", "Updating Partner");
			pd.Show();
					// The service call runs off the UI thread; the dialog and navigation have to
					// go back through RunOnUiThread. A call that fails shows the error alert.
					ThreadPool.QueueUserWorkItem((state =>
					{
						bool failed = false;
						try
						{
							// On success the returned partner replaces _partner, and its PartnerID
							// is checked below. A throw leaves the locally edited object in place.
							this._partner =  CALLEREXFunctions.updatePartners(_partner);
						}
						catch
						{
							failed = true;
						}

						this.Activity.RunOnUiThread(() => {
							pd.Dismiss();
							// Both checks are needed: after a throw, _partner keeps its earlier
							// ID, which can be above -1.
							if(!failed && _partner.PartnerID>-1)
								{
									Helpers.animatePageChange(this.Activity, new PartnersExpandedFragment(_partner), new PartnersFragment(), false, true);
				
								}else{
									Helpers.ShowAlert("Error", "There was an error adding the accountability partner, please try again", "OK", this.Activity);
								}
						});
					}));

		}
	

		/// <summary>
		/// Builds a new partner with ID -1, all three partner types off and contact method 1. Each
		/// value has its Specified flag set true alongside it.
		/// </summary>
		public void submitForm()
		{
			IMobileCALLEREXPartner part = new IMobileCALLEREXPartner();
			// -1 marks a partner that has not been saved. The check after the call expects the
			// service to return an ID above -1.
			part.PartnerID = -1;
			part.PartnerIDSpecified = true;
			part.Email = tvEmail.Text;
			part.Name = tvName.Text;
			part.Phone = tvNumber.Text;
			part.IsAccountability = false;
			part.IsAccountabilitySpecified = true;
			part.IsAssessment = false;
			part.IsAssessmentSpecified = true;
			part.IsChallenge = false;
			part.IsChallengeSpecified = true;
			part.ContactMethod = 1;
			part.ContactMethodSpecified = true;
			var pd = Android.App.ProgressDialog.Show(this.Activity, "Please Wait", "Adding Partner");
			pd.Show();
			ThreadPool.QueueUserWorkItem((state =>
				{
					// A call that fails leaves the partner unsent, with its ID of -1.
					try
					{
						part = CALLEREXFunctions.addPartners(part);
					}
					catch
					{
					}

					this.Activity.RunOnUiThread(() => {
						pd.Dismiss();
						// For example, if addPartners throws, part keeps ID -1 and the error alert
						// shows.
						if(part.PartnerID>-1)
							{
								Helpers.animatePageChange(this.Activity, new PartnersExpandedFragment(part), new PartnersFragment(), false, true);
				
							}else{
								Helpers.ShowAlert("Error", "There was an error adding the accountability partner, please try again", "OK", this.Activity);
							}
					});
				}));
		}
		
	}
	
}
