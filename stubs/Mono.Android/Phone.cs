// Stand-in for the phone that runs a Xamarin.Android app: one main (UI) thread with its message
// queue, the app's start, the activity stack, shown dialogs, the app's resources beside its
// assembly, the other apps it starts, and the touch API that the launcher and the tests use.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Views;
using Android.Widget;

namespace Android
{
	/// <summary>A touch that cannot be made, such as a tap on a view that is not on the screen.</summary>
	public class TouchException : Exception
	{
		public TouchException(string message) : base(message) { }
	}

	/// <summary>The app ended with an exception that escaped its code.</summary>
	public class AppCrashedException : Exception
	{
		public AppCrashedException(Exception cause) : base("the app crashed: " + cause.Message, cause) { }
	}

	public sealed class Phone
	{
		public static Phone Current { get; private set; }

		readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
		readonly Thread mainThread;
		readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		long lastActivity;
		volatile bool busy, stopped;

		internal readonly Assembly App;
		internal readonly string AppDir;
		readonly Type resource;
		internal readonly List<Activity> Activities = new List<Activity>();
		internal readonly List<Dialog> Dialogs = new List<Dialog>();

		/// <summary>The exception that ended the app, if it crashed.</summary>
		public Exception Crash { get; private set; }

		/// <summary>What the app handed to other apps: intents started and URLs loaded, in order.</summary>
		public List<string> Launched { get; } = new List<string>();

		Phone(Assembly app)
		{
			App = app;
			AppDir = Path.GetDirectoryName(app.Location);
			resource = app.GetTypes().First(t => t.Name == "Resource" && t.DeclaringType == null);
			mainThread = new Thread(Loop) { IsBackground = true, Name = "main" };
			mainThread.Start();
		}

		/// <summary>
		/// Starts the app as a new process would: its static state fresh, the Personal folder at
		/// storage, then its [Application] class and its MainLauncher activity.
		/// </summary>
		public static Phone Start(Assembly app, string storage)
		{
			Current?.Stop();
			Directory.CreateDirectory(storage);
			Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Path.GetFullPath(storage));
			foreach (var type in app.GetTypes().Where(t => !t.IsGenericTypeDefinition))
				foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!field.IsLiteral && !field.IsInitOnly)
						field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
			var phone = Current = new Phone(app);
			phone.Do(() =>
			{
				var application = app.GetTypes().First(t => t.GetCustomAttribute<ApplicationAttribute>() != null);
				Activator.CreateInstance(application, IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
				phone.Launch(app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
			});
			return phone;
		}

		/// <summary>Ends this run: nothing posted afterwards runs.</summary>
		public void Stop()
		{
			stopped = true;
			queue.CompleteAdding();
		}

		void Loop()
		{
			foreach (var message in queue.GetConsumingEnumerable())
			{
				if (stopped || Crash != null)
					continue;
				busy = true;
				try
				{
					message();
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("FATAL EXCEPTION: main");
					Console.Error.WriteLine(e);
					Crash = e;
				}
				finally
				{
					lastActivity = clock.ElapsedMilliseconds;
					busy = false;
				}
			}
		}

		internal bool OnMainThread => Thread.CurrentThread == mainThread;

		internal void Post(Action message)
		{
			if (stopped)
				return;
			lastActivity = clock.ElapsedMilliseconds;
			try { queue.Add(message); } catch (InvalidOperationException) { }
		}

		internal void RunOnMainThread(Action action)
		{
			if (OnMainThread)
				action();
			else
				Post(action);
		}

		internal Activity Top => Activities.LastOrDefault();

		internal void Launch(Type activityType)
		{
			var previous = Top;
			var activity = (Activity)Activator.CreateInstance(activityType);
			Activities.Add(activity);
			if (previous != null && previous.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
				Activities.Remove(previous);
			activity.PerformCreate();
		}

		internal void Hand(string what)
		{
			lock (Launched)
				Launched.Add(what);
			Console.WriteLine(what);
		}

		// Resources: the app's R class and the files beside its assembly.
		Type ResourceClass(string kind) =>
			resource.GetNestedType(kind) ?? throw new InvalidOperationException("the app has no Resource." + kind);

		string FindName(string kind, int id) =>
			ResourceClass(kind).GetFields().FirstOrDefault(f => f.IsLiteral && (int)f.GetRawConstantValue() == id)?.Name;

		internal string ResourceName(string kind, int id) =>
			FindName(kind, id) ?? throw new Content.Res.Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));

		internal int ResourceId(string kind, string name) =>
			(int?)ResourceClass(kind).GetField(name)?.GetRawConstantValue()
			?? throw new Content.Res.Resources.NotFoundException("No resource found for " + kind + "/" + name);

		internal string ResourceFile(string folder, string kind, int id, string extension)
		{
			var file = Path.Combine(AppDir, "Resources", folder, ResourceName(kind, id) + extension);
			if (!File.Exists(file))
				throw new Content.Res.Resources.NotFoundException("File res/" + folder + "/" + Path.GetFileName(file) + " from resource ID #0x" + id.ToString("x"));
			return file;
		}

		internal string IdName(int id)
		{
			if (id == 0)
				return null;
			return FindName("Id", id) ?? id.ToString();
		}

		// The touch API.

		T Do<T>(Func<T> touch)
		{
			if (Crash != null)
				throw new AppCrashedException(Crash);
			var outside = BusyWorkers();
			T result = default;
			Exception refused = null;
			var done = new ManualResetEventSlim();
			Post(() =>
			{
				try { result = touch(); }
				catch (TouchException e) { refused = e; }
				finally { done.Set(); }
			});
			while (!done.Wait(50) && Crash == null && !stopped) { }
			Settle(outside);
			if (Crash != null)
				throw new AppCrashedException(Crash);
			if (refused != null)
				throw refused;
			return result;
		}

		void Do(Action touch) => Do(() => { touch(); return 0; });

		static int BusyWorkers()
		{
			ThreadPool.GetAvailableThreads(out var available, out _);
			ThreadPool.GetMaxThreads(out var max, out _);
			return max - available;
		}

		/// <summary>
		/// Works until the main thread, its queue and the thread pool have been quiet for a moment;
		/// outside is the number of pool threads that were busy with others' work before the touch.
		/// </summary>
		void Settle(int outside)
		{
			var until = clock.ElapsedMilliseconds + 30000;
			while (clock.ElapsedMilliseconds < until && Crash == null)
			{
				var idle = queue.Count == 0 && !busy && ThreadPool.PendingWorkItemCount == 0 && BusyWorkers() <= outside;
				if (!idle)
					lastActivity = clock.ElapsedMilliseconds;
				else if (clock.ElapsedMilliseconds - lastActivity >= 250)
					return;
				Thread.Sleep(10);
			}
		}

		public void Wait(double seconds)
		{
			Thread.Sleep(TimeSpan.FromSeconds(seconds));
			Do(() => { });
		}

		IEnumerable<View> Shown(View view)
		{
			if (view == null || view.Visibility != ViewStates.Visible)
				yield break;
			yield return view;
			if (view is ViewGroup group)
				foreach (var child in group.Children.ToList())
					foreach (var shown in Shown(child))
						yield return shown;
		}

		T Find<T>(string id, int n) where T : View
		{
			if (Dialogs.Count > 0)
				throw new TouchException("a dialog covers the screen: press one of its buttons or go back");
			var views = Shown(Top?.Content).Where(v => IdName(v.Id) == id).ToList();
			if (n >= views.Count)
				throw new TouchException("no view " + id + (n > 0 ? " " + n : "") + " on the screen");
			return views[n] as T ?? throw new TouchException(id + " is a " + views[n].GetType().Name);
		}

		/// <summary>Taps the n-th shown view with that id; a disabled view takes no tap.</summary>
		public void Tap(string id, int n = 0) => Do(() =>
		{
			var view = Find<View>(id, n);
			if (view.Enabled)
				view.PerformClick();
		});

		/// <summary>Replaces the text of a field.</summary>
		public void Type(string id, string text) => Do(() => Find<TextView>(id, 0).Text = text);

		/// <summary>Clicks a list's row, or selects a spinner's item.</summary>
		public void Pick(string id, int position) => Do(() =>
		{
			var list = Find<AdapterView>(id, 0);
			if (position < 0 || position >= list.Rows.Count)
				throw new TouchException(id + " has no row " + position);
			list.Pick(position);
		});

		/// <summary>Presses the button of that text on the top dialog that has one.</summary>
		public void Press(string button) => Do(() =>
		{
			var dialog = Dialogs.LastOrDefault(d => d is AlertDialog a && a.Buttons.Any(b => b.Text == button)) as AlertDialog
				?? throw new TouchException("no dialog button " + button);
			dialog.Press(dialog.Buttons.First(b => b.Text == button));
		});

		/// <summary>Closes the top dialog, else tells the current activity that back was pressed.</summary>
		public void Back() => Do(() =>
		{
			if (Dialogs.Count > 0)
				Dialogs.RemoveAt(Dialogs.Count - 1);
			else
				Top?.OnBackPressed();
		});

		/// <summary>The text of the screen: a line a shown view, list rows under their list, dialogs last.</summary>
		public string Screen() => Do(() =>
		{
			var text = new StringBuilder();
			Describe(Top?.Content, text);
			foreach (var dialog in Dialogs)
				text.AppendLine(dialog.Describe());
			return text.ToString();
		});

		void Describe(View view, StringBuilder text)
		{
			if (view == null || view.Visibility != ViewStates.Visible)
				return;
			var line = view.Describe();
			if (line != null)
				text.AppendLine(line);
			if (view is AdapterView list)
			{
				for (var i = 0; i < list.Rows.Count; i++)
				{
					var row = Shown(list.Rows[i]).Select(v => v.Describe()).Where(d => d != null);
					text.AppendLine("  " + i + (list.Marked(i) ? "* " : ": ") + string.Join(" | ", row));
				}
			}
			else if (view is ViewGroup group)
				foreach (var child in group.Children.ToList())
					Describe(child, text);
		}
	}
}
