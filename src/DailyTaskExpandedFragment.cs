/*
 * Shows one daily task in detail and lets the user mark it completed. OnCreateView inflates the
 * layout and reads the task's CompletedDate: a date later than DateTime.MinValue counts as done,
 * so the date is shown and the button is disabled and dimmed. Otherwise the button's click sends
 * the completion to the server through CALLEREXFunctions.markTaskCompleted and then updates the
 * same view in place.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Webkit;
using Android.Widget;
using CALLEREX.callerexWeb;

namespace CALLEREX
{
    public class DailyTaskExpandedFragment : Android.App.Fragment
    {
        Android.Views.View _view;
        IMobileCALLEREXTask _Task;
        public DailyTaskExpandedFragment(IMobileCALLEREXTask Task)
            : base()
        {
            this._Task = Task;
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.DailyTaskExpanded, container, false);
            _view = view;

            var imgBtnCompleted = view.FindViewById(Resource.Id.imgBtnCompleted) as ImageButton;
            var tvCompDate = view.FindViewById(Resource.Id.tvCompDate) as TextView;

            // DateTime.MinValue stands for a task with no completion recorded by the server.
            if (_Task.CompletedDate > DateTime.MinValue)
            {
                tvCompDate.Text = _Task.CompletedDate.ToShortDateString() + " " + _Task.CompletedDate.ToShortTimeString();
                imgBtnCompleted.Enabled = false;
                imgBtnCompleted.Alpha = 0.25f;
            }
            else
            {
                tvCompDate.Text = string.Empty;
                imgBtnCompleted.Click += (sender, e) =>
                    {
                        // This server call runs on the UI thread during the click, and the date
                        // then shown is the device's local time rather than one from the server.
                        CALLEREXFunctions.markTaskCompleted(_Task);
                        tvCompDate.Text = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                        imgBtnCompleted.Enabled = false;
                        imgBtnCompleted.Alpha = 0.25f;
                    };
            }

            return _view;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

    }
}
