/*
 * Two list adapters that show the titles of videos fetched from the service. Each fetches the
 * whole list once, in its constructor, so building one waits on that call. The two differ only in
 * the row layout they inflate. GetItemAtPosition returns the video itself, while GetItem and
 * GetItemId return the position.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using CALLEREX.callerexWeb;

namespace CALLEREX
{
		public class VideoListViewAdapter : BaseAdapter
		{
			public Activity context;
			public List<IMobileCALLEREXVideo> items;
			
			public VideoListViewAdapter(Activity context) {
				this.context = context;
				// The fetch runs inside the constructor. If it throws, construction fails and the
				// caller has no adapter.
				items = CALLEREXFunctions.getListOfVideos();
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
				// A recycled row is reused and only its title is set again. A new row is inflated
				// from the row layout without attaching it to the parent.
				var view = (convertView ??
					context.LayoutInflater.Inflate(Resource.Layout.IntroVideosList, parent, false))as LinearLayout;
				    
				TextView txtTitle = view.FindViewById(Resource.Id.txtTitle) as TextView;	
				txtTitle.Text = item.Title;			    
					
				
				return view;
			}
			
			public IMobileCALLEREXVideo GetItemAtPosition (int position)
			{   
				return items[position];
			}
		}
	/// <summary>
	/// Matches VideoListViewAdapter except for the row layout. IntroVideosFragment builds this one
	/// off the UI thread.
	/// </summary>
	class IntroVideoListViewAdapter : BaseAdapter
		{
			public Activity context;
			public List<IMobileCALLEREXVideo> items;
			
			public IntroVideoListViewAdapter(Activity context) {
				this.context = context;
				items = CALLEREXFunctions.getListOfVideos();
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
					context.LayoutInflater.Inflate(Resource.Layout.IntroVideosListItem, parent, false))as LinearLayout;
				    
				TextView txtTitle = view.FindViewById(Resource.Id.txtTitle) as TextView;	
				txtTitle.Text = item.Title;			    
					
				
				return view;
			}
			
			public IMobileCALLEREXVideo GetItemAtPosition (int position)
			{   
				return items[position];
			}
		}
}
