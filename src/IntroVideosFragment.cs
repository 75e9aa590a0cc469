using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using CALLEREX.callerexWeb;
using System.Threading;

namespace CALLEREX
{
	/// <summary>
	/// Lists the intro videos and opens the chosen one in an external video player.
	/// </summary>
	public class IntroVideosFragment : Android.App.Fragment
	{
		IntroVideoListViewAdapter listAdapter;
		Android.Views.View _view;

		public IntroVideosFragment ()
		{
		}

		public override Android.Views.View OnCreateView (Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			Helpers.ShowLoader("videos");
			if (!CALLEREXFunctions.isUserAuthenticated ())
			{
				Helpers.animatePageChange (this.Activity, new LoginFragment(typeof(IntroVideosFragment)), null, false, false);
				Helpers.HideLoader();
				return _view;
			}
			_view = inflater.Inflate (Resource.Layout.VideoListPage, container, false);
			// The adapter loads its list in its constructor, so it is built in the work item, off
			// the UI thread; a fetch that fails leaves it null. The activity is kept here, as the
			// fragment loses it if the user leaves the page first.
			var activity = this.Activity;
			ThreadPool.QueueUserWorkItem (state => {
				try {
					listAdapter = new IntroVideoListViewAdapter(activity);
				} catch {
				}
				activity.RunOnUiThread(() => {
					// Min heights are copied from the host container so the list fills the page.
					RelativeLayout scMain = container.FindViewById<RelativeLayout>(Resource.Id.scMain);
					_view.SetMinimumHeight(scMain.Height);
					
					var vList = _view.FindViewById<ListView> (Resource.Id.lstViewVideos);
					vList.SetMinimumHeight(scMain.Height);
					vList.Adapter = listAdapter;
					vList.ItemClick += (sender, e) =>
					{
						var videoList = sender as ListView;
						var videoAdapter = videoList.Adapter as IntroVideoListViewAdapter;
						var video = videoAdapter.items[e.Position];
						var intent = new Intent(Intent.ActionView);
						// The URL is handed to any app that can play MP4; StartActivity throws if
						// no app can take it.
						intent.SetDataAndType(Android.Net.Uri.Parse(video.URL), "video/mp4");
						this.StartActivity(intent);	
					};
					Helpers.HideLoader();
					if (listAdapter == null)
						Helpers.ShowAlert("Error", "There was an error loading the videos, please try again", "OK", activity);
				});
			});
			return _view;
		}

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

		}
	}
}
