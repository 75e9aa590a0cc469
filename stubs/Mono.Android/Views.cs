// Stand-in for Xamarin's Android.Views, Android.Views.Animations and Android.Animation: views that
// hold state only (no drawing, no layout pass), the layout inflater reading the app's .axml files,
// and animations that jump to their end, on the stand-in phone (Phone.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Util;

namespace Android.Views
{
	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	public enum WindowFeatures
	{
		NoTitle = 1,
	}

	public class View : Java.Lang.Object
	{
		protected View()
		{
		}

		public View(Context context)
		{
			Context = context;
		}

		public Context Context { get; internal set; }
		public int Id { get; set; }
		public ViewGroup Parent { get; internal set; }
		public ViewStates Visibility { get; set; }
		public bool Enabled { get; set; } = true;
		public float Alpha { get; set; } = 1;
		public float TranslationX { get; set; }
		public float TranslationY { get; set; }
		public int MinimumHeight { get; private set; }
		public Java.Lang.Object Tag { get; set; }

		/// <summary>No layout pass runs, so a view has no size.</summary>
		public int Height => 0;
		public int Right => 0;

		public event EventHandler Click;

		internal virtual void PerformClick() => Click?.Invoke(this, EventArgs.Empty);

		public void SetMinimumHeight(int minHeight) => MinimumHeight = minHeight;

		/// <summary>
		/// Only checks that the drawable file exists; unlike Android, the background is not kept on
		/// the view.
		/// </summary>
		public void SetBackgroundResource(int resid) => Phone().ResourceFile("drawable", "Drawable", resid, ".png");

		public void StartAnimation(Animations.Animation animation)
		{
		}

		public void RequestLayout()
		{
		}

		public View FindViewById(int id)
		{
			if (Id == id)
				return this;
			return (this as ViewGroup)?.Children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);
		}

		public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

		internal Phone Phone() => (Context as App.Activity)?.Phone ?? Android.Phone.Current;

		/// <summary>Its line on Screen(): type, id, text and state; null for plain containers.</summary>
		internal virtual string Describe()
		{
			if (this is ViewGroup)
				return null;
			return State(Label());
		}

		internal string Label() => (GetType().Name + " " + Phone().IdName(Id)).TrimEnd();

		protected string State(string line) => line + (Enabled ? "" : " (disabled)");
	}

	public class ViewGroup : View
	{
		internal readonly List<View> Children = new List<View>();

		protected ViewGroup()
		{
		}

		protected ViewGroup(Context context) : base(context)
		{
		}

		public void AddView(View child)
		{
			Children.Add(child);
			child.Parent = this;
		}

		public void RemoveView(View view)
		{
			Children.Remove(view);
			view.Parent = null;
		}
	}

	/// <summary>Builds views from Resources/layout/NAME.axml beside the app, NAME from the app's Resource.Layout.</summary>
	public class LayoutInflater : Java.Lang.Object
	{
		static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
		readonly Context context;

		internal LayoutInflater(Context context)
		{
			this.context = context;
		}

		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			var phone = ((App.Activity)context).Phone;
			var view = Build(XDocument.Load(phone.ResourceFile("layout", "Layout", resource, ".axml")).Root, phone);
			// Android returns root when it attaches the inflated view to it; this returns the
			// inflated view either way.
			if (attachToRoot)
				root.AddView(view);
			return view;
		}

		View Build(XElement element, Phone phone)
		{
			var name = element.Name.LocalName;
			var type = name.Contains('.')
				? phone.App.GetType(name, true)
				: new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }
					.Select(ns => typeof(View).Assembly.GetType(ns + name)).FirstOrDefault(t => t != null)
					?? throw new InvalidOperationException("Binary XML file: Error inflating class " + name);
			var attributes = new Attributes(element);
			View view;
			if (type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) }) is { } withAttributes)
				view = (View)withAttributes.Invoke(new object[] { context, attributes });
			else if (type.GetConstructor(new[] { typeof(Context) }) is { } withContext)
				view = (View)withContext.Invoke(new object[] { context });
			else
				view = (View)Activator.CreateInstance(type, true);
			view.Context = context;
			// Only id, visibility and text are read; every other attribute, layout parameters
			// included, is ignored.
			var id = attributes.GetAttributeValue("id");
			if (id != null)
				view.Id = phone.ResourceId("Id", id.Substring(id.IndexOf('/') + 1));
			var visibility = attributes.GetAttributeValue("visibility");
			if (visibility != null)
				view.Visibility = Enum.Parse<ViewStates>(visibility, true);
			var text = attributes.GetAttributeValue("text");
			if (text != null && view is Widget.TextView textView)
				textView.Text = text;
			foreach (var child in element.Elements())
				((ViewGroup)view).AddView(Build(child, phone));
			return view;
		}

		class Attributes : IAttributeSet
		{
			readonly XElement element;

			public Attributes(XElement element)
			{
				this.element = element;
			}

			public string GetAttributeValue(string name) => (string)element.Attribute(AndroidNs + name);
		}
	}
}

namespace Android.Views.Animations
{
	/// <summary>View animations are taken and do nothing.</summary>
	public class Animation : Java.Lang.Object
	{
		internal Animation()
		{
		}

		public long Duration { get; set; }
		public bool FillAfter { get; set; }
	}

	public class ScaleAnimation : Animation
	{
		public ScaleAnimation(float fromX, float toX, float fromY, float toY)
		{
		}
	}

	public static class AnimationUtils
	{
		/// <summary>Loads Resources/anim/NAME.xml; a missing one throws.</summary>
		public static Animation LoadAnimation(Context context, int id)
		{
			((App.Activity)context).Phone.ResourceFile("anim", "Animation", id, ".xml");
			return new Animation();
		}
	}
}

namespace Android.Animation
{
	/// <summary>Sets the property to its last value at once; AnimationEnd follows through the main queue.</summary>
	public class ObjectAnimator : Java.Lang.Object
	{
		readonly Java.Lang.Object target;
		readonly string propertyName;
		readonly float[] values;

		ObjectAnimator(Java.Lang.Object target, string propertyName, float[] values)
		{
			this.target = target;
			this.propertyName = propertyName;
			this.values = values;
		}

		public event EventHandler AnimationEnd;

		public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values) =>
			new ObjectAnimator(target, propertyName, values);

		public ObjectAnimator SetDuration(long duration) => this;

		public void Start()
		{
			var property = target.GetType().GetProperty(char.ToUpperInvariant(propertyName[0]) + propertyName.Substring(1));
			property.SetValue(target, values.Last());
			var phone = (target as Views.View)?.Phone() ?? Android.Phone.Current;
			phone.Post(() => AnimationEnd?.Invoke(this, EventArgs.Empty));
		}
	}
}
