using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Webkit;
using Android.Util;
using Android.Views;
using Android.Widget;
using CALLEREX.callerexWeb;

namespace CALLEREX
{
    public class TaskListViewAdapter : BaseAdapter
    {
        public Activity context;
        public List<IMobileCALLEREXTask> items;
        /// <summary>
        /// Constructor for adapter, retrieves list of tasks
        /// </summary>
        /// <param name="context">context of the fragment</param>
        public TaskListViewAdapter(Activity context)
            : base()
        {
            this.context = context;
            this.items = CALLEREXFunctions.getListOfTasks();

        }

        /// <summary>
        /// Count - returns count of items
        /// </summary>
        public override int Count
        {
            get { return items.Count; }
        }

        /// <summary>
        /// Gets item ID at given position in array
        /// </summary>
        /// <param name="position">Position to retrieve item</param>
        /// <returns>Item ID</returns>
        public override Java.Lang.Object GetItem(int position)
        {
            // Returns the position instead of the task; use GetItemAtPosition to get the item.
            return position;
        }

        /// <summary>
        /// GetItemId - Retreives the ID of a given item within the IList
        /// </summary>
        /// <param name="position">position of item to retrieve</param>
        /// <returns>Item ID</returns>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// getView - the super cool function that makes this thing run
        /// </summary>
        /// <param name="position">the position within IList to load into convertView</param>
        /// <param name="convertView">the view to populate</param>
        /// <param name="parent">the Parent context</param>
        /// <returns></returns>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            IMobileCALLEREXTask item = items[position];

            // The Click handlers are added once, when the row is inflated; a recycled row keeps
            // them, and they act on the task the row shows now, whose position is in its tag.
            var view = convertView ?? context.LayoutInflater.Inflate(
                Resource.Layout.TaskRow,
                parent,
                false);

            var txtTaskName = view.FindViewById(Resource.Id.txtTaskName) as TextView;
            var rlCompleted = view.FindViewById(Resource.Id.rlCompleted) as RelativeLayout;
            var rlNotComp = view.FindViewById(Resource.Id.rlNotComp) as RelativeLayout;
            var imgBtnTaskComp = view.FindViewById(Resource.Id.imgBtnTaskComp) as ImageButton;
            var txtCompletedDate = view.FindViewById(Resource.Id.txtCompletedDate) as TextView;


            txtTaskName.Text = "Day " + item.Day.ToString();
            view.Tag = position;

            if (convertView == null)
                txtTaskName.Click += (sender, e) =>
                {
                    //navigates to an expanded view of the item
                    Helpers.animatePageChange(context, new DailyTaskExpandedFragment(items[(int)view.Tag]), new DailyTasksFragment(), false, false);
                };
            

            // DateTime.MinValue means the task has not been completed.
            if (item.CompletedDate > DateTime.MinValue)
            {
                rlNotComp.Visibility = ViewStates.Gone;
                rlCompleted.Visibility = ViewStates.Visible;
                txtCompletedDate.Text = item.CompletedDate.ToShortDateString();
            }
            else
            {
                rlNotComp.Visibility = ViewStates.Visible;
                rlCompleted.Visibility = ViewStates.Gone;
            }
            // The button is shown only while the row's task is not completed.
            if (convertView == null)
                imgBtnTaskComp.Click += (sender, e) =>
                {
                    var shown = (int)view.Tag;
                    var task = items[shown];
                    // The server is called on the UI thread, and the row is shown as completed
                    // with the local time whatever the server replies.
                    CALLEREXFunctions.markTaskCompleted(task);
                    task.CompletedDate = System.DateTime.Now;

                    rlNotComp.Visibility = ViewStates.Gone;
                    rlCompleted.Visibility = ViewStates.Visible;
                    txtCompletedDate.Text = System.DateTime.Now.ToShortDateString();

                    items[shown] = task;
                };

            return view;
        }

        /// <summary>
        /// GetItemAtPosition - Retrieves an item from the list at a given postion
        /// </summary>
        /// <param name="position">Position to retrieve item</param>
        /// <returns>IMobileCALLEREXTask item at given position</returns>
        public IMobileCALLEREXTask GetItemAtPosition(int position)
        {
            return items[position];
        }
    }
}
