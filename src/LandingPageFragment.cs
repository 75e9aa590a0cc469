/*
 * Shows the landing page. The welcome text is styled with a bundled typewriter font, and tapping
 * the play button opens the video at videoURL in an external player.
 */
namespace CALLEREX
{
	using System;

	using Android.App;
	using Android.Content;
	using Android.Graphics;
	using Android.OS;
	using Android.Views;
	using Android.Widget;

	public class LandingPageFragment : Fragment
	{
		View _view;
		string videoURL = "http://static.media-host.example/fms/CALLEREX/14.mp4";

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.LandingPage, container, false);
			this._view = view;

			try
			{
				View mainContent = container.FindViewById<RelativeLayout>(Resource.Id.svMainContent);
				// Uses the height of the container's svMainContent as this page's minimum height,
				// so the page fills the content area.
				this._view.SetMinimumHeight(mainContent.Height);

				TextView welcome = view.FindViewById<TextView>(Resource.Id.txtWelcome);
				var font = Typeface.CreateFromAsset(this.Resources.Assets, "rough_typewriter.otf");
				welcome.SetTypeface(font, TypefaceStyle.Normal);

				ImageButton btnPlayVideo = (ImageButton)view.FindViewById(Resource.Id.imgBtnPlayVideo);
				btnPlayVideo.Click += (object sender, EventArgs e) =>
				{
					Intent intent = new Intent(Intent.ActionView);
					// ACTION_VIEW with an mp4 MIME type lets the system choose any installed video
					// player.
					intent.SetDataAndType(Android.Net.Uri.Parse(videoURL), "video/mp4");
					StartActivity(intent);
				};
			} catch {
				// If any setup step throws, a fresh LandingPageFragment is requested, and the view
				// inflated here is still returned.
				Helpers.animatePageChange(this.Activity, new LandingPageFragment(), null, false, false);
			}

			
			return this._view;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}
	}
}
