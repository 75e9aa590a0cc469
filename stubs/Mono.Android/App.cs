// Stand-in for Xamarin's Android.App: activities, the application class, fragments and their
// transactions, and dialogs, run by the stand-in phone (Phone.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Theme { get; set; }
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ApplicationAttribute : Attribute
	{
	}

	public class Application : Context
	{
		public Application(IntPtr handle, JniHandleOwnership transfer)
		{
		}
	}

	public class Activity : Context
	{
		FragmentManager fragmentManager;

		internal Phone Phone { get; }

		public Activity()
		{
			Phone = Android.Phone.Current;
		}

		internal View Content { get; private set; }

		public Resources Resources => new Resources(Phone);

		public LayoutInflater LayoutInflater => new LayoutInflater(this);

		public FragmentManager FragmentManager => fragmentManager ??= new FragmentManager(this);

		internal void PerformCreate() => OnCreate(null);

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		/// <summary>
		/// The feature is ignored and true is always returned; Android throws if this is called
		/// after content was added, a check this stub lacks.
		/// </summary>
		public bool RequestWindowFeature(WindowFeatures featureId) => true;

		public void SetContentView(int layoutResID)
		{
			Content = LayoutInflater.Inflate(layoutResID, null, false);
		}

		public View FindViewById(int id) => Content?.FindViewById(id);

		public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

		public void RunOnUiThread(Action action) => Phone.RunOnMainThread(action);

		public void StartActivity(Type type) => Phone.Post(() => Phone.Launch(type));

		/// <summary>
		/// Android starts the matching activity or throws ActivityNotFoundException; here the
		/// intent is only recorded on the phone's Launched list and printed.
		/// </summary>
		public void StartActivity(Intent intent) => Phone.Post(() => Phone.Hand("started " + intent));

		public virtual void OnBackPressed()
		{
			// Unlike Android's finish, the activity just leaves the stack: no pause or destroy
			// callback runs.
			Phone.Activities.Remove(this);
		}
	}

	public class Fragment : Java.Lang.Object
	{
		public Activity Activity { get; internal set; }

		public Resources Resources => Activity.Resources;

		public virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

		public void StartActivity(Intent intent) => Activity.StartActivity(intent);
	}

	public class FragmentManager : Java.Lang.Object
	{
		internal readonly Activity activity;
		readonly Dictionary<int, (Fragment fragment, View view)> shown = new Dictionary<int, (Fragment, View)>();

		internal FragmentManager(Activity activity)
		{
			this.activity = activity;
		}

		public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

		internal void Replace(int containerViewId, Fragment fragment)
		{
			var container = activity.FindViewById(containerViewId) as ViewGroup
				?? throw new ArgumentException("No view found for id 0x" + containerViewId.ToString("x") + " for fragment " + fragment.GetType().Name);
			if (shown.TryGetValue(containerViewId, out var old))
			{
				if (old.view != null)
					container.RemoveView(old.view);
				old.fragment.Activity = null;
			}
			fragment.Activity = activity;
			// Only OnCreate and OnCreateView run here, not the rest of Android's fragment
			// lifecycle.
			fragment.OnCreate(null);
			var view = fragment.OnCreateView(activity.LayoutInflater, container, null);
			if (view != null)
				container.AddView(view);
			shown[containerViewId] = (fragment, view);
		}
	}

	public class FragmentTransaction : Java.Lang.Object
	{
		readonly FragmentManager manager;
		readonly List<Action> operations = new List<Action>();

		internal FragmentTransaction(FragmentManager manager)
		{
			this.manager = manager;
		}

		public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
		{
			operations.Add(() => manager.Replace(containerViewId, fragment));
			return this;
		}

		public int Commit()
		{
			manager.activity.Phone.Post(() => operations.ForEach(o => o()));
			// Always 0, where Android returns a negative number for a transaction not added to the
			// back stack.
			return 0;
		}
	}

	public class Dialog : Java.Lang.Object
	{
		readonly Phone phone;
		protected string title, message;

		public Dialog(Context context)
		{
			phone = (context as Activity)?.Phone ?? Android.Phone.Current;
		}

		public void SetTitle(string title) => this.title = title;

		public void SetMessage(string message) => this.message = message;

		public void Show()
		{
			if (!phone.Dialogs.Contains(this))
				phone.Dialogs.Add(this);
		}

		public void Hide() => phone.Dialogs.Remove(this);

		public void Dismiss() => Hide();

		internal virtual string Describe() => "[dialog] " + (string.IsNullOrEmpty(title) ? "" : title + ": ") + message;
	}

	public class AlertDialog : Dialog
	{
		internal readonly List<(string Text, EventHandler<DialogClickEventArgs> Handler, int Which)> Buttons =
			new List<(string, EventHandler<DialogClickEventArgs>, int)>();

		protected AlertDialog(Context context) : base(context)
		{
		}

		internal void Press((string Text, EventHandler<DialogClickEventArgs> Handler, int Which) button)
		{
			button.Handler?.Invoke(this, new DialogClickEventArgs(button.Which));
			Hide();
		}

		internal override string Describe() =>
			base.Describe() + string.Concat(Buttons.Select(b => " [" + b.Text + "]"));

		public class Builder : Java.Lang.Object
		{
			readonly AlertDialog dialog;

			public Builder(Context context)
			{
				dialog = new AlertDialog(context);
			}

			public Builder SetTitle(string title)
			{
				dialog.SetTitle(title);
				return this;
			}

			public Builder SetMessage(string message)
			{
				dialog.SetMessage(message);
				return this;
			}

			public Builder SetIcon(int iconId) => this;

			/// <summary>
			/// Ignored here: the phone's Back closes any dialog, even one that Android would keep
			/// open as not cancelable.
			/// </summary>
			public Builder SetCancelable(bool cancelable) => this;

			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.Buttons.Add((text, handler, -1));
				return this;
			}

			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.Buttons.Add((text, handler, -2));
				return this;
			}

			public AlertDialog Create() => dialog;

			public AlertDialog Show()
			{
				dialog.Show();
				return dialog;
			}
		}
	}

	public class ProgressDialog : AlertDialog
	{
		public ProgressDialog(Context context) : base(context)
		{
		}

		public static ProgressDialog Show(Context context, string title, string message)
		{
			var dialog = new ProgressDialog(context);
			dialog.SetTitle(title);
			dialog.SetMessage(message);
			dialog.Show();
			return dialog;
		}

		internal override string Describe() => "[progress] " + title + ": " + message;
	}
}
