/*
 * Lists the user's partners, and sends users who are not logged in to the login page first. The
 * adapter fetches the partner list on a thread-pool thread. The views are then sized and wired on
 * the UI thread, and tapping a row opens PartnersExpandedFragment for that partner.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using System.Threading;
using CALLEREX.callerexWeb;

namespace CALLEREX
{	
	public class PartnersFragment : Fragment
	{
		PartnerListViewAdapter listAdapter;
		Android.Views.View _view;
		public PartnersFragment()
		{
		}

		public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			// The loader is shown before the login check, so both the login path and the UI-thread
			// callback hide it.
			Helpers.ShowLoader ("partners");
			if (CALLEREXFunctions.isUserAuthenticated () == false) {
				Helpers.animatePageChange (Activity, new LoginFragment (typeof(PartnersFragment)), null, false, false);
				Helpers.HideLoader ();
				return _view;
			}

			_view = inflater.Inflate(Resource.Layout.Partners, container, false);


			// The activity is kept here, as the fragment loses it if the user leaves the page
			// before the work item finishes.
			var activity = Activity;
			ThreadPool.QueueUserWorkItem(state =>
				{
					// The adapter fetches the partners off the UI thread; a fetch that fails leaves
					// it null. Reading the container height and wiring up views must happen on the
					// UI thread.
					try
					{
						listAdapter = new PartnerListViewAdapter(activity);
					}
					catch
					{
					}
					activity.RunOnUiThread(() => {
						RelativeLayout rlMain = container.FindViewById<RelativeLayout>(Resource.Id.mainRelative);
						_view.SetMinimumHeight(rlMain.Height);

						ListView listView = _view.FindViewById<ListView>(Resource.Id.listView);
						listView.SetMinimumHeight(rlMain.Height);
						// If the fetch failed, the adapter is null and the list stays empty, with
						// the alert shown below.
						listView.Adapter = listAdapter;
						listView.ItemClick += delegate(object sender, Android.Widget.AdapterView.ItemClickEventArgs e) {
							ListView l = sender as ListView;
							PartnerListViewAdapter adapter = l.Adapter as PartnerListViewAdapter;
							// The row position indexes the adapter's items list directly. This
							// matches the list because GetView draws row i from items[i].
							IMobileCALLEREXPartner partner = adapter.items[e.Position];
								Helpers.animatePageChange(Activity, new PartnersExpandedFragment(partner), this, false, false);
						};

						ImageButton button = _view.FindViewById<ImageButton>(Resource.Id.infoBtn2);
						button.Click += delegate(object sender, EventArgs e) {
							Helpers.ShowInfoModal("Partners", "Your CALLEREX Partners can fall into 1, all 3, or any combination of these categories: Challenge Partners, Assessment Partners, and Accountability Partners. You have the ability to send your friends and family a specific email request that will walk them through exactly how they can help you in your CALLEREX journey by becoming a Partner!", "OK", Activity);
						};

						Helpers.HideLoader();
						if (listAdapter == null)
							Helpers.ShowAlert("Error", "There was an error loading the partners, please try again", "OK", activity);
					});
				});

			return _view;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

	}

	/// <summary>
	/// Backs the partners list with the List returned by CALLEREXFunctions.getPartners, which is
	/// fetched once in the constructor. Building the adapter is therefore the step PartnersFragment
	/// runs on the worker thread.
	/// </summary>
	public class PartnerListViewAdapter : BaseAdapter 
	{
		public Activity context;
		public List<IMobileCALLEREXPartner> items;

		public PartnerListViewAdapter(Activity context)
		{
			this.context = context;
			items = CALLEREXFunctions.getPartners();
		}

		public override int Count
		{
			get 
			{
				return items.Count;
			}
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return position;
		}

		public override long GetItemId(int position)
		{
			return position;
		}
			
		/// <summary>
		/// Reuses convertView when the list hands back a recycled row, and inflates the PartnerList
		/// layout only otherwise. Either way, only the name text is set.
		/// </summary>
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var partner = items[position];

			var view = (convertView ??
				context.LayoutInflater.Inflate(Resource.Layout.PartnerList, parent, false)) as LinearLayout;

			var name = view.FindViewById(Resource.Id.textView) as TextView;
			name.Text = partner.Name;

			return view;
		}

		/// <summary>
		/// This is the same lookup as indexing items, so an out-of-range position throws from the
		/// List indexer.
		/// </summary>
		public IMobileCALLEREXPartner GetItemAtPosition(int position)
		{
			return items[position];
		}
	}
}
