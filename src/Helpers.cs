/*
 * Shared static helpers for the activity and its fragments: a per-install device ID kept in a
 * file, fragment swaps that can check login first and can fade the menu, alert dialogs, vertical
 * scale animations, country and state lists wrapped as CustomListItem, and a shared loading
 * dialog. The page-change and loader helpers use AppSettings.RootAct and
 * AppSettings.loadingSpinner, so HomeActiviy.OnCreate must have set both before these helpers are
 * called.
 */
namespace CALLEREX
{
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using System.IO;

	using Android.Animation;
	using Android.App;
	using Android.Content;
	using Android.OS;
	using Android.Views;
	using Android.Widget;
	using Android.Views.Animations;

	using CALLEREX.callerexWeb;

	public class Helpers
	{
		/// <summary>
		/// Read on every access. The ID file is deserialized, and when that yields null or a
		/// non-string, a new GUID is saved to the file, so later reads return the same ID.
		/// </summary>
		public static string DeviceId
		{
			get
			{
				string devIdFile = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "DevID");
				//	try getting the device ID
				string devId = Serializer.DeSerializeObject(devIdFile) as string;

				//	if the device ID doesn't exist
				if (devId == null) {
					//	create a new device ID
					devId = Guid.NewGuid().ToString();
					//	save the new device ID to the phone
					Serializer.SerializeObject(devIdFile, devId);
				}
				
				return devId;
			}
		}

		public Helpers()
		{ }
		
		public static void pageAuthentication(Type curPage, FragmentManager fm)
		{
			
			if (!CALLEREXFunctions.isUserAuthenticated())
				fm.BeginTransaction().Replace(Resource.Id.svMainContent, new LoginFragment(Tools.GetDeclaredType(curPage)), String.Empty).Commit();
		}
		
		/// <summary>
		/// The login page is given the current page's type, as the page to return to.
		/// </summary>
		public static void pageAuthentication(Fragment curPage, FragmentManager fm)
		{
			if (!CALLEREXFunctions.isUserAuthenticated())
				fm.BeginTransaction().Replace(Resource.Id.svMainContent, new LoginFragment(curPage.GetType()), String.Empty).Commit();
		}
		
		/// <summary>
		/// With no currentPage, no auth check runs and BackView becomes null. An auth check that
		/// finds the user logged out shows the login page instead of the new page.
		/// </summary>
		public static void animatePageChange(Activity context, Fragment newPage, Fragment currentPage = null, bool isAuthRequired = false, bool isAnimated = false)
		{
			if (currentPage != null)
			{
				if (isAuthRequired)
				{
					// This check may already have swapped in the login page. If
					// AppSettings.Authenticated is then false, the new page is not shown.
					pageAuthentication(currentPage, context.FragmentManager);
					if (!AppSettings.Authenticated)
						return;
				}
			}
			
			// Refreshes the header and menu for the current login state before any page swap.
			AppSettings.RootAct.handleAuthChange();
			
			RelativeLayout menuLayout = context.FindViewById<RelativeLayout>(Resource.Id.MenuLayout);
			
			if (!isAnimated)
			{
				context.FragmentManager.BeginTransaction().Replace(Resource.Id.svMainContent, newPage, string.Empty).Commit();
				// BackView is the page the back button returns to. It is null whenever no
				// currentPage is passed.
				AppSettings.BackView = currentPage;
			}
			else {
				// Fade Out
				ObjectAnimator anim = ObjectAnimator.OfFloat(menuLayout, "alpha", 1, 0.01f);
				anim.SetDuration(1000);
				anim.AnimationEnd += delegate {
					ThreadPool.QueueUserWorkItem(o => {
						context.FragmentManager.BeginTransaction().Replace(Resource.Id.svMainContent, newPage, string.Empty).Commit();
						AppSettings.BackView = currentPage;
						context.RunOnUiThread(() => {
							// Fade In
							ObjectAnimator anim2 = ObjectAnimator.OfFloat(menuLayout, "alpha", 0.01f, 1);
							anim2.SetDuration(1000);
							anim2.Start();
						});
					});
				};
				anim.Start();
			}
		}

		public static void ShowAlert(string Title, string Message, string OKText, Android.Content.Context context)
		{
			Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(context);
			alert.SetTitle(Title);
			alert.SetIcon(Android.Resource.Drawable.IcDialogAlert);
			alert.SetMessage(Message);

			// The handler is empty, so the button only closes the dialog. ShowInfoModal below
			// differs only in its info icon.
			alert.SetPositiveButton(OKText, delegate
			{
			});
			

			alert.Show();
		}

		public static void ShowInfoModal(string Title, string Message, string OKText, Android.Content.Context context)
		{
			Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(context);
			alert.SetTitle(Title);
			alert.SetIcon(Android.Resource.Drawable.IcDialogInfo);
			alert.SetMessage(Message);

			alert.SetPositiveButton(OKText, delegate
			{
			});

			alert.Show();
		}

		public static void expand(View v)
		{
			// Scales only vertically, from zero to full height, over three seconds. With the
			// default pivot at the top left, the view grows downward.
			ScaleAnimation scale = new ScaleAnimation(1f, 1f, 0f, 1f);
			scale.Duration = 3000;
			v.StartAnimation(scale);
		}

		public static void collapse(View v)
		{
			ScaleAnimation scale = new ScaleAnimation(1f, 1f, 1f, 0f);
			scale.Duration = 3000;
			// FillAfter keeps the zero-height end state. Without it, the view would spring back to
			// full size when the animation ends.
			scale.FillAfter = true;
			v.StartAnimation(scale);
		}

		public static List<CustomListItem> getCountryList()
		{
			// Countries are fetched once and cached in AppSettings. Later calls only rewrap the
			// cached array, while states below are fetched on every call.
			if (AppSettings.countryList == null)
			{
				AppSettings.countryList = CALLEREXFunctions.getCountryList();
			}

			IMobileCALLEREXListItem[] loCountryList = AppSettings.countryList;

			List<CustomListItem> countryList = new List<CustomListItem>();

			foreach (IMobileCALLEREXListItem country in loCountryList)
			{
				countryList.Add(new CustomListItem(country));
			}

			return countryList;
		}

		public static List<CustomListItem> getStateList(IMobileCALLEREXListItem country)
		{
			IMobileCALLEREXListItem[] loStateList = CALLEREXFunctions.getStatesList(country);

			List<CustomListItem> stateList = new List<CustomListItem>();

			foreach (IMobileCALLEREXListItem loState in loStateList)
			{
				stateList.Add(new CustomListItem(loState));
			}

			return stateList;
		}

		public static void ShowLoader(string text)
		{
			AppSettings.loadingSpinner.SetTitle("Loading");
			// Text must not be null. For example, "Videos" gives "Loading Videos", and an empty
			// string gives just "Loading".
			if (text.Length > 0)
			{
				AppSettings.loadingSpinner.SetMessage("Loading " + text);
			}
			else
			{
				AppSettings.loadingSpinner.SetMessage("Loading");
			}
			AppSettings.loadingSpinner.Show();
		}

		public static void HideLoader()
		{
			AppSettings.loadingSpinner.Hide();
		}
	}
}
