/*
 * Shows one partner's details, lets the user call or email them, flip the three partner-type
 * toggles, and then either resend the invitation or save the changes, delete the partner, or open
 * the edit page. The partner comes in through the constructor and is also kept in
 * AppSettings.TempHolder, so the parameterless constructor Android uses when it recreates a
 * fragment can get it back. OnCreateView wires each button to closures that share three
 * pending-change flags, and those flags decide whether Resend or Save is enabled.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using CALLEREX.callerexWeb;

namespace CALLEREX
{	
	public class PartnersExpandedFragment : Fragment
	{
		Android.Views.View _view;

		/// <summary>
		/// This is the same object the list passed in. The toggle handlers write to it directly, so
		/// pending edits show up on it before Save is pressed.
		/// </summary>
		IMobileCALLEREXPartner _partner;

		public PartnersExpandedFragment(IMobileCALLEREXPartner partner)
		{
			_partner = partner;
			AppSettings.TempHolder = partner;
		}

		/// <summary>
		/// Recovers the partner stored by the other constructor. If nothing is stored, or the
		/// stored object is not a partner, it goes back to the partners list instead.
		/// </summary>
		public PartnersExpandedFragment()
		{
			if (AppSettings.TempHolder == null) {
				Helpers.animatePageChange (Activity, new PartnersFragment (), null, false, false);
			} else {
				try {
					_partner = (IMobileCALLEREXPartner)AppSettings.TempHolder;
				} catch {
					Helpers.animatePageChange (Activity, new PartnersFragment (), null, false, false);
				}
			}
		}

		public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			// Each flag records whether its toggle differs from the value it had when the page
			// opened. Flipping a toggle twice returns its flag to false.
			bool assessChanged = false;
			bool chalChanged = false;
			bool acctChanged = false;

			// Building a new fragment for the same partner here also stores the partner in
			// AppSettings.TempHolder again.
			Helpers.pageAuthentication(Tools.GetDeclaredType<PartnersExpandedFragment>(new PartnersExpandedFragment(_partner)), Activity.FragmentManager);

			_view = inflater.Inflate(Resource.Layout.Partners_Expanded, container, false);

			RelativeLayout rlMain = container.FindViewById<RelativeLayout>(Resource.Id.mainRelative);
			_view.SetMinimumHeight(rlMain.Height);

			TextView pName = _view.FindViewById<TextView> (Resource.Id.pName);
			TextView pEmail = _view.FindViewById<TextView> (Resource.Id.pEmail);
			TextView pPhone = _view.FindViewById<TextView> (Resource.Id.pPhone);


			ToggleButton tChal = _view.FindViewById<ToggleButton> (Resource.Id.toggleChallenge);
			ToggleButton tAss = _view.FindViewById<ToggleButton> (Resource.Id.toggleAssessment);
			ToggleButton tAcc = _view.FindViewById<ToggleButton> (Resource.Id.toggleAccountability);

			ImageButton ibResend = _view.FindViewById<ImageButton> (Resource.Id.ibResendInvite);
			ImageButton ibSave = _view.FindViewById<ImageButton> (Resource.Id.ibSave);
			ImageButton ibDelete = _view.FindViewById<ImageButton> (Resource.Id.ibDelete);
			ImageButton ibEdit = _view.FindViewById<ImageButton> (Resource.Id.ibEdit);

			// The page starts with no pending changes, so Resend is usable and Save is greyed out
			// at half opacity.
			ibResend.Enabled = true;
			ibResend.Alpha = 1F;
			ibSave.Enabled = false;
			ibSave.Alpha = .5F;

			pName.Text = _partner.Name;
			pEmail.Text = _partner.Email;
			pEmail.Click += delegate (object sender, EventArgs e) {
				Intent eIntent = new Intent(Android.Content.Intent.ActionSend);
				// ExtraEmail takes an array of addresses, and the message/rfc822 type makes the
				// chooser offer email apps.
				eIntent.PutExtra(Android.Content.Intent.ExtraEmail, new[]{_partner.Email});
				eIntent.SetType("message/rfc822");
				this.Activity.StartActivity (eIntent);
			};
				
			pPhone.Text = _partner.Phone;
			pPhone.Click += delegate (object sender, EventArgs e) {
				// A tel: URI with ActionView opens the dialer with the number filled in rather
				// than placing the call.
				Android.Net.Uri phoneNumber = Android.Net.Uri.Parse("tel:" + _partner.Phone);
				Intent callIntent = new Intent(Intent.ActionView, phoneNumber);
				StartActivity(callIntent);
			};

			tChal.Checked = _partner.IsChallenge;
			tChal.CheckedChange += delegate (object sender, CompoundButton.CheckedChangeEventArgs e) {
				chalChanged = !chalChanged;
				// Example: Challenge starts on and the user turns it off, so chalChanged becomes
				// true and Save is enabled. Turning it back on makes the flag false again, and if
				// the other two flags are false, Resend comes back.
				if(acctChanged || chalChanged || assessChanged){
					ibResend.Enabled = false;
					ibResend.Alpha = .5F;
					ibSave.Enabled = true;
					ibSave.Alpha = 1F;
				}else{
					ibResend.Enabled = true;
					ibResend.Alpha = 1F;
					ibSave.Enabled = false;
					ibSave.Alpha = .5F;
				}
				_partner.IsChallenge = tChal.Checked;
			};

			tAss.Checked = _partner.IsAssessment;
			tAss.CheckedChange += delegate (object sender, CompoundButton.CheckedChangeEventArgs e) {
				assessChanged = !assessChanged;
				if(acctChanged || chalChanged || assessChanged){
					ibResend.Enabled = false;
					ibResend.Alpha = .5F;
					ibSave.Enabled = true;
					ibSave.Alpha = 1F;
				}else{
					ibResend.Enabled = true;
					ibResend.Alpha = 1F;
					ibSave.Enabled = false;
					ibSave.Alpha = .5F;
				}
				_partner.IsAssessment = tAss.Checked;
			};

			tAcc.Checked = _partner.IsAccountability;
			tAcc.CheckedChange += delegate (object sender, CompoundButton.CheckedChangeEventArgs e) {
				acctChanged = !acctChanged;

				if(acctChanged || chalChanged || assessChanged){
					ibResend.Enabled = false;
					ibResend.Alpha = .5F;
					ibSave.Enabled = true;
					ibSave.Alpha = 1F;
				}else{
					ibResend.Enabled = true;
					ibResend.Alpha = 1F;
					ibSave.Enabled = false;
					ibSave.Alpha = .5F;
				}
				_partner.IsAccountability = tAcc.Checked;
			};

			ibResend.Click += delegate (object sender, EventArgs e) {
				// Resend only calls the service when nothing is pending. With pending toggles, a
				// click just clears the flags.
				if(assessChanged == false && chalChanged == false && acctChanged == false){
					callerexWeb.Mobile web = new callerexWeb.Mobile ();
					web.ResendPartnerInvite (Helpers.DeviceId, _partner);
					Helpers.ShowAlert ("Invitation Resent", "The invitation has been resent.", "OK", Activity);
				}
				assessChanged = chalChanged = acctChanged = false;

				ibResend.Enabled = false;
				ibResend.Alpha = .5F;
				ibSave.Enabled = true;
				ibSave.Alpha = 1F;
			};

			ibSave.Click += delegate (object sender, EventArgs e) {
				if(assessChanged || chalChanged || acctChanged) {
				
					CALLEREXFunctions.updatePartners(_partner);
					// The wording depends on whether any changed toggle ended up on. Turning
					// Assessment on gives the invitations message, while only turning toggles off
					// gives the plain one.
					if((assessChanged == true && tAss.Checked == true) || (acctChanged == true && tAcc.Checked == true) || (chalChanged == true && tChal.Checked == true)){
						Helpers.ShowAlert("Partner Updated", "The partner has been updated, and invitations have been sent.", "OK", Activity);
					}else{
						Helpers.ShowAlert("Partner Updated", "The partner has been updated.", "OK", Activity);
					}
				}
				assessChanged = chalChanged = acctChanged = false;

				ibResend.Enabled = false;
				ibResend.Alpha = .5F;
				ibSave.Enabled = true;
				ibSave.Alpha = 1F;
			};



			ibDelete.Click += delegate (object sender, EventArgs e) {
				callerexWeb.Mobile web = new callerexWeb.Mobile ();
				// After the delete call returns, the page goes back to the partners list.
				web.DeletePartner (Helpers.DeviceId, _partner);
				Helpers.animatePageChange (Activity, new PartnersFragment (), null, false, false);
			};

			ibEdit.Click += delegate (object sender, EventArgs e) {
				// The edit page gets the same partner object, including any toggle values not yet
				// saved.
				Helpers.animatePageChange (Activity, new AddPartnerFragment (_partner), null, false, false);
			};

			ImageButton button = _view.FindViewById<ImageButton>(Resource.Id.infoBtn2);
			button.Click += delegate(object sender, EventArgs e) {
				Helpers.ShowInfoModal("Partners", "Accountability Partner – Invite this person to hold you accountable during your Mental Fitness Challenge. \n\nChallenge Partner – Invite this person to take the Mental Fitness Challenge along with you.\n\nAssessment Partner – Invite this person to take the Assessment test on your behalf.", "OK", Activity);
			};

			return _view;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}
	}
}
