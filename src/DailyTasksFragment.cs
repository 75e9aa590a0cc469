using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Webkit;
using Android.Widget;
using System.Threading;
using CALLEREX.callerexWeb;

namespace CALLEREX
{
    public class DailyTasksFragment : Android.App.Fragment
    {
        TaskListViewAdapter listAdapter;
        Android.Views.View _view;

        public DailyTasksFragment()
            : base()
        {

        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.DailyTasks, container, false);

            #region Kills this fragment seamlessly if the user is not logged in
            if (!CALLEREXFunctions.isUserAuthenticated())
            {
                // Redirects to login, and after a successful login DailyTasksFragment is created
                // again.
                Helpers.animatePageChange(this.Activity, new LoginFragment(typeof(DailyTasksFragment)), null, false, false);
                Helpers.HideLoader();
                return _view;
            }
            #endregion
            Helpers.ShowLoader("daily tasks.");
            // The activity is kept here, as the fragment loses it if the user leaves the page
            // before the work item finishes.
            var activity = this.Activity;
            ThreadPool.QueueUserWorkItem(state =>
            {
                #region Handles page authentication
                Helpers.pageAuthentication(typeof(DailyTasksFragment), activity.FragmentManager);
                #endregion

                // The adapter constructor calls the server, which is why it is built off the UI
                // thread. A call that fails leaves it null.
                try
                {
                    listAdapter = new TaskListViewAdapter(activity);
                }
                catch
                {
                }

                // Sizing the views, setting the adapter and hiding the loader all touch views, so
                // they must run on the UI thread.
                activity.RunOnUiThread(() =>
                {
                    // rlMain2 must be in the container, or the lookup gives null.
                    var rlMain2 = container.FindViewById<RelativeLayout>(Resource.Id.rlMain2);
                    _view.SetMinimumHeight(rlMain2.Height);

                    //find controls
                    var lvTasks = _view.FindViewById<ListView>(Resource.Id.lvDailyTasks);

                    lvTasks.SetMinimumHeight(rlMain2.Height);
                    lvTasks.Adapter = listAdapter;

                    Helpers.HideLoader();
                    if (listAdapter == null)
                        Helpers.ShowAlert("Error", "There was an error loading the daily tasks, please try again", "OK", activity);
                });
            });

            return _view;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

    }
}
