/*
 * Lists the user's completed tests by date and opens a test's chart page when one is tapped. The
 * list is fetched on a thread-pool thread by building the adapter, while a loader shows. The list
 * view is then set up back on the UI thread. A null adapter, which a failed fetch leaves behind,
 * produces an error alert. Users who are not authenticated go to login instead.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using CALLEREX.callerexWeb;
using System.Threading;
using System.Collections.Generic;

namespace CALLEREX
{
	public class RevTestResultsFragment : Android.App.Fragment
	{

		Android.Views.View _view;
		TestResultsListViewAdapter listAdapter;

		public RevTestResultsFragment ()
		{
		}

		public override Android.Views.View OnCreateView (Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			// The view is inflated before the authentication check, so the login branch still
			// returns a view.
			_view = inflater.Inflate(Resource.Layout.TestResultsPage, container, false);
			if (!CALLEREXFunctions.isUserAuthenticated ())
			{
				Helpers.animatePageChange (this.Activity, new LoginFragment (typeof(RevTestResultsFragment)), null, false, false);
				Helpers.HideLoader();
				return _view;
			}

			// The container's scMain layout is found now, and its height is read later on the UI
			// thread so the list is at least that tall.
			RelativeLayout scMain = container.FindViewById<RelativeLayout> (Resource.Id.scMain);
			Helpers.ShowLoader ("test results");
			// The adapter fetches the completed tests in the work item, off the UI thread; a fetch
			// that fails leaves it null. The activity is kept here, as the fragment loses it if the
			// user leaves the page first.
			var activity = this.Activity;
			ThreadPool.QueueUserWorkItem (state => {
				try {
					listAdapter = new TestResultsListViewAdapter (activity);
				} catch {
				}
				activity.RunOnUiThread(() =>
				{
					var resultList = _view.FindViewById<ListView> (Resource.Id.lstViewResult);
					resultList.SetMinimumHeight(scMain.Height);	
					
					resultList.Adapter = listAdapter;
					resultList.ItemClick += (sender, e) =>
					{
						var list = sender as ListView;
						var adapter = list.Adapter as TestResultsListViewAdapter;
						// e.Position indexes items directly, because the adapter shows the items
						// in list order.
						var test = adapter.items[e.Position];



						Helpers.animatePageChange(this.Activity, new TestResultsViewFragment(test.ChartUrl), this, false, true);
					};
					Helpers.HideLoader();
					// The list is still set up when the fetch failed; only the alert tells the
					// user.
					if (listAdapter == null)
						Helpers.ShowAlert("Error", "There was an error loading the test results, please try again", "OK", activity);
				});
			});
			return _view;
		}

		public override void OnCreate (Android.OS.Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
		}
	}
	/// <summary>
	/// Fetches completed tests in its constructor and shows one row per test with its completion
	/// date and time.
	/// </summary>
	class TestResultsListViewAdapter : BaseAdapter
	{
		public Activity context;
		public List<IMobileCALLEREXTestInstance> items;
		
		public TestResultsListViewAdapter(Activity context) {
			this.context = context;
			this.items = CALLEREXFunctions.getListOfCompletedTests();
		}
		public override int Count {
			get { return items.Count; }
		}
		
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
			var view = (convertView ??
				context.LayoutInflater.Inflate(Resource.Layout.TestResultsListItem, parent, false))as LinearLayout;
			    
			TextView txtTitle = view.FindViewById(Resource.Id.txtTitle) as TextView;	
			// CompletedDate is nullable and read through Value, so each listed test is expected to
			// have a completed date.
			txtTitle.Text = item.CompletedDate.Value.ToShortDateString()+" "+item.CompletedDate.Value.ToShortTimeString();
			
			return view;
		}
		
		public IMobileCALLEREXTestInstance GetItemAtPosition (int position)
		{   
			return items[position];
		}
	}
}
