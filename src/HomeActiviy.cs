/*
 * Hosts every page in the svMainContent container and owns a slide-out menu whose rows are
 * MenuItem objects held by MenuListViewAdapter. OnCreate creates the shared loading dialog,
 * registers the activity as AppSettings.RootAct and wires the header and footer buttons, which
 * reset the menu highlight and ask Helpers.animatePageChange for a new fragment. Opening the menu
 * slides the main layout right by the menu header's width; choosing a row slides it back,
 * highlights that row and builds the row's fragment type. handleAuthChange, which
 * animatePageChange calls before each swap, toggles the login button, updates the day label and
 * adds or removes the sign-up row.
 */
namespace CALLEREX
{
	using System;
	using System.Collections.Generic;
	using Android.Animation;
	using Android.App;
	using Android.Content;
	using Android.Graphics;
	using Android.OS;
	using Android.Views;
	using Android.Widget;
	using CALLEREX.callerexWeb;

	[Activity(Label = "Mental Fitness Challenge", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, MainLauncher = false)]
	public class HomeActiviy : Activity
	{
		private MenuListViewAdapter listAdapter;
		/// <summary>
		/// Tracks whether the menu is open. animateMenu flips it at the start of each slide, not
		/// when the slide ends.
		/// </summary>
		bool isMenuVisable = false;

		protected override void OnCreate(Bundle bundle)
		{
			
			// Window features must be requested before content is set, so this comes before
			// SetContentView.
			RequestWindowFeature(WindowFeatures.NoTitle);
			base.OnCreate(bundle);
			
			// Helpers.ShowLoader and HideLoader use this dialog, so any fragment calling them
			// depends on this activity having run OnCreate.
			AppSettings.loadingSpinner = new ProgressDialog(this);
			SetContentView(Resource.Layout.Main);
			AppSettings.RootAct = this;
			listAdapter = new MenuListViewAdapter(this);
			ListView lvMenu = FindViewById<ListView>(Resource.Id.MenuListView);
			lvMenu.Adapter = listAdapter;
			lvMenu.ItemClick += (sender, e) =>
			{
				// Taps are ignored while the menu is closed.
				if (isMenuVisable == true)
				{
					animateMenu();
					var lv = sender as ListView;
					var adapter = lv.Adapter as MenuListViewAdapter;
					// Clears every row's highlight first, so that only the tapped row is shown as
					// selected.
					resetAllToDefaultBKG(ref adapter);
					adapter.items[e.Position].BackgroundImage = Resource.Drawable.MenuCell_Background_sel;
					adapter.NotifyDataSetChanged();
					var menuItem = adapter.items[e.Position];
					// The fragment is built through its parameterless constructor. A row whose
					// SendToView is null only closes the menu.
					if (menuItem.SendToView != null)
						Helpers.animatePageChange(this, (Fragment)Activator.CreateInstance(menuItem.SendToView), null, false, false);
				}
			};
			ImageButton menuBtn = FindViewById<ImageButton>(Resource.Id.imgBtnMore);
			menuBtn.Click += (object sender, EventArgs e) =>
			{
				animateMenu();
			};
			ImageButton loginBtn = FindViewById<ImageButton>(Resource.Id.imgBtnLoginHDR);
			loginBtn.Click += (object sender, EventArgs e) =>
			{
				Helpers.animatePageChange(this, new LoginFragment(typeof(LandingPageFragment)), null, false, false);
			};

			Button menuButton = FindViewById<Button>(Resource.Id.btnMore);
			menuButton.Click += (object sender, EventArgs e) =>
			{
				animateMenu();
			};
			Button homeButton = FindViewById<Button>(Resource.Id.btnHome);
			homeButton.Click += (object sender, EventArgs e) =>
			{
				resetAllToDefaultBKG(ref listAdapter);
				listAdapter.NotifyDataSetChanged();
				Helpers.animatePageChange(this, new LandingPageFragment(), null, false, false);
			};
			Button profileButton = FindViewById<Button>(Resource.Id.btnProfile);
			profileButton.Click += (object sender, EventArgs e) =>
			{
				resetAllToDefaultBKG(ref listAdapter);
				listAdapter.NotifyDataSetChanged();
				Helpers.ShowLoader("Videos");
				Helpers.animatePageChange(this, new IntroVideosFragment(), null, false, false);
			};
			Button partnersButton = FindViewById<Button>(Resource.Id.btnPartners);
			partnersButton.Click += (object sender, EventArgs e) =>
			{
				resetAllToDefaultBKG(ref listAdapter);
				listAdapter.NotifyDataSetChanged();
				Helpers.ShowLoader("partners");
				Helpers.animatePageChange(this, new PartnersFragment(), null, false, false);
			};

			// The landing page is loaded only while the flag is still false, and the flag is then
			// set. A later OnCreate in the same process therefore does not reload it.
			if (AppSettings.isFirstStart == false)
			{
				AppSettings.isFirstStart = true;
				Helpers.animatePageChange(this, new LandingPageFragment(), null, false, false);
			}
			
			AppSettings.RootAct = this;

			TextView dayNum = FindViewById<TextView>(Resource.Id.tvDays);
			var day = CALLEREXFunctions.getCurrentChallengeDate();
			// A negative result blanks the label. For example, 12 shows "Day 12" in the typewriter
			// font.
			if (day > -1)
			{
				var font = Typeface.CreateFromAsset(Resources.Assets, "rough_typewriter.otf");
				dayNum.SetTypeface(font, TypefaceStyle.Normal);
				dayNum.Text = "Day " + day.ToString();
			} else {
				dayNum.Text = String.Empty;
			}
		}

		/// <summary>
		/// Slides the whole main layout along X by the menu header's right edge in pixels, over 1.2
		/// seconds. With Right = 300, it moves from 0 to 300 to open and from 300 to 0 to close.
		/// </summary>
		public void animateMenu()
		{
			ObjectAnimator anim;
			RelativeLayout mainLayout = FindViewById<RelativeLayout>(Resource.Id.MainLayout);
			ImageView menuHDR = FindViewById<ImageView>(Resource.Id.imgMenuHeader);
			if (isMenuVisable == true)
			{
				anim = ObjectAnimator.OfFloat(mainLayout, "translationX", menuHDR.Right, 0);
				isMenuVisable = !isMenuVisable;
			}
			else
			{
				anim = ObjectAnimator.OfFloat(mainLayout, "translationX", 0, menuHDR.Right);
				isMenuVisable = !isMenuVisable;
			}
			anim.SetDuration(1200);
			anim.Start();
		}

		/// <summary>
		/// Only the data changes here. Callers must call NotifyDataSetChanged for the rows to
		/// redraw.
		/// </summary>
		public void resetAllToDefaultBKG(ref MenuListViewAdapter mlvAdapt)
		{
			foreach (var item in mlvAdapt.items)
			{
				item.BackgroundImage = Resource.Drawable.MenuCell_Background;
			}
		}

		public override void OnBackPressed()
		{
			// The view is looked up in whatever layout is current. When it is present, back offers
			// to leave the app; otherwise back shows AppSettings.BackView without an auth check.
			View homeChecker = FindViewById(Resource.Id.HomeLayoutChecker);
			if (homeChecker != null)
			{
				exit();
			}
			else
			{
				Helpers.animatePageChange(this, AppSettings.BackView, null, false, false);
			}
		}

		void exit()
		{
			AlertDialog.Builder alert = new AlertDialog.Builder(this);
			alert.SetTitle("Exit?");
			alert.SetMessage("Are you sure you want to close the application?");
			alert.SetIcon(Android.Resource.Drawable.IcDialogAlert);

			// Yes opens the home-screen launcher, which puts the app in the background rather than
			// finishing this activity.
			alert.SetPositiveButton("Yes", delegate
			{
				var i = new Intent(Intent.ActionMain);
				i.AddCategory(Intent.CategoryHome);
				this.StartActivity(i);
			});

			alert.SetNegativeButton("No", delegate
			{
			});

			alert.Show();
		}

		public void handleAuthChange()
		{
			ImageButton btnLogin = FindViewById<ImageButton>(Resource.Id.imgBtnLoginHDR);
			if (AppSettings.Authenticated)
			{
				btnLogin.Visibility = ViewStates.Invisible;
				// Errors while reading the challenge day are caught and ignored, and the label
				// keeps its old text.
				try
				{
					int dayNum = CALLEREXFunctions.getCurrentChallengeDate();
					if (dayNum > -1)
					{
						TextView day = FindViewById<TextView>(Resource.Id.tvDays);
						day.Text = "Day " + dayNum.ToString();
					}
				}
				catch
				{
				}
			}
			else
			{
				btnLogin.Visibility = ViewStates.Visible;
				try
				{
					TextView day = FindViewById<TextView>(Resource.Id.tvDays);
					day.Text = String.Empty;
				}
				catch
				{
				}
			}
			// Menu rows are updated after the header so that the sign-up row matches the new login
			// state. Highlights are then cleared because row positions may have shifted.
			listAdapter.HandleLoginChange();
			resetAllToDefaultBKG(ref listAdapter);
			listAdapter.NotifyDataSetChanged();
		}
	}

	/// <summary>
	/// The slide-out menu adapter. Context supplies the inflater, and HomeActiviy reads and changes
	/// items directly.
	/// </summary>
	public class MenuListViewAdapter : BaseAdapter
	{
		public Activity context;
		public List<MenuItem> items;

		public MenuListViewAdapter(Activity context)
		{
			this.context = context;
			this.items = new List<MenuItem>();

			items.Add(new MenuItem("Introductory Videos", Resource.Drawable.Video, typeof(IntroVideosFragment), Resource.Drawable.MenuCell_Background));

			// The sign-up row is included only when the user is logged out at construction, and it
			// becomes the second row.
			if (CALLEREXFunctions.isUserAuthenticated() == false)
			{
				items.Add(new MenuItem("Free Pre-Challenge Sign Up", Resource.Drawable.signPreChal, typeof(FreePreChalengeSignUp), Resource.Drawable.MenuCell_Background));
			}
			items.Add(new MenuItem("Take the Self-Assessment Test", Resource.Drawable.SelfAssTest, typeof(TestRulesFragment), Resource.Drawable.MenuCell_Background));
			items.Add(new MenuItem("View My Self-Assessment Test Results", Resource.Drawable.SelfAssResults, typeof(RevTestResultsFragment), Resource.Drawable.MenuCell_Background));
			items.Add(new MenuItem("Add CALLEREX Partners", Resource.Drawable.AddPartner, typeof(AddPartnerFragment), Resource.Drawable.MenuCell_Background));
			items.Add(new MenuItem("Manage CALLEREX Partners", Resource.Drawable.ManageAccPartners, typeof(PartnersFragment), Resource.Drawable.MenuCell_Background));
			items.Add(new MenuItem("Profile", Resource.Drawable.Profile, typeof(ProfileFragment), Resource.Drawable.MenuCell_Background));
			items.Add(new MenuItem("Daily Activity Checklist", Resource.Drawable.DailyActCheckList, typeof(DailyTasksFragment), Resource.Drawable.MenuCell_Background));
			items.Add(new MenuItem("Settings", Resource.Drawable.settings, typeof(SettingsFragment), Resource.Drawable.MenuCell_Background));
			items.Add(new MenuItem("Home", Resource.Drawable.Home, typeof(LandingPageFragment), Resource.Drawable.MenuCell_Background));
		}

		public void HandleLoginChange()
		{
			if (!CALLEREXFunctions.isUserAuthenticated())
			{
				// After a logout, the row is appended at the end rather than put back second. It
				// is never added twice.
				if (signUpRowIndex() == -1)
				{
					items.Add(new MenuItem("Free Pre-Challenge Sign Up", Resource.Drawable.signPreChal, typeof(FreePreChalengeSignUp), Resource.Drawable.MenuCell_Background));
				}
			}
			else if (CALLEREXFunctions.isUserAuthenticated())
			{
				int index = signUpRowIndex();
				if (index > -1)
				{
					items.RemoveAt(index);
				}
			}
		}
		/// <summary>
		/// Finds the sign-up row by exact label, so the label text must match where the rows are
		/// created. Returns -1 when the row is absent.
		/// </summary>
		private int signUpRowIndex()
		{
			int i = 0;
			foreach (var item in items)
			{
				if (item.Label == "Free Pre-Challenge Sign Up")
				{
					return i;
				}
				i++;
			}
			return -1;
		}
		public override int Count
		{
			get
			{
				return items.Count;
			}
		}
		/// <summary>
		/// Returns the position itself as a Java object, not the MenuItem; use GetItemAtPosition to
		/// get the item.
		/// </summary>
		public override Java.Lang.Object GetItem(int position)
		{
			return position;
		}
		public override long GetItemId(int position)
		{
			return position;
		}
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var item = items[position];

			// Recycles convertView when the list offers one and otherwise inflates a row. The
			// row's root must be a LinearLayout holding imageItem, text and cstMenuMenuItem.
			var view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.CustomMenuListItem, parent, false))
				as LinearLayout;
			var image = view.FindViewById(Resource.Id.imageItem) as ImageView;
			var text = view.FindViewById(Resource.Id.text) as TextView;
			var rel = view.FindViewById(Resource.Id.cstMenuMenuItem) as LinearLayout;

			image.SetImageResource(item.Image);
			text.SetText(item.Label, TextView.BufferType.Normal);
			rel.SetBackgroundResource(item.BackgroundImage);

			return view;
		}

		public MenuItem GetItemAtPosition(int position)
		{
			return items[position];
		}

	}

	public class MenuItem
	{
		public MenuItem(string Label, int Image, Type SendToView, int BackgroundImage)
		{
			this.Label = Label;
			this.Image = Image;
			this.SendToView = SendToView;
			this.BackgroundImage = BackgroundImage;
		}

		/// <summary>
		/// Leaves SendToView null, so tapping such a row only closes the menu.
		/// </summary>
		public MenuItem(string Label, int Image, int BackgroundImage)
		{
			this.Label = Label;
			this.Image = Image;
			this.BackgroundImage = BackgroundImage;
		}

		public string Label { get; set; }
		public int Image { get; set; }
		public Type SendToView { get; set; }
		public int BackgroundImage { get; set; }
	}
}
