// Stand-in for Xamarin's Android.Widget and Android.Webkit: widgets that hold state only, lists
// and spinners that ask their adapter for every row, and a WebView whose loads are written out, on
// the stand-in phone (Phone.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public class TextView : View
	{
		internal TextView()
		{
		}

		public TextView(Context context) : base(context)
		{
		}

		public enum BufferType
		{
			Normal = 0,
			Spannable = 1,
			Editable = 2,
		}

		public string Text { get; set; } = "";

		public Typeface Typeface { get; private set; }

		public void SetText(string text, BufferType type) => Text = text;

		/// <summary>
		/// The style is ignored; only the typeface is kept.
		/// </summary>
		public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = tf;

		internal override string Describe() => State(Label() + " \"" + Text + "\"");
	}

	public class EditText : TextView
	{
	}

	public class Button : TextView
	{
	}

	public class CompoundButton : Button
	{
		bool isChecked;

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		/// <summary>A new value raises CheckedChange.</summary>
		public bool Checked
		{
			get => isChecked;
			set
			{
				if (isChecked == value)
					return;
				isChecked = value;
				CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
			}
		}

		internal override void PerformClick()
		{
			Checked = !Checked;
			base.PerformClick();
		}

		internal override string Describe() => State(Label() + (Checked ? " on" : " off"));

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs(bool isChecked)
			{
				IsChecked = isChecked;
			}

			public bool IsChecked { get; }
		}
	}

	public class ToggleButton : CompoundButton
	{
	}

	public class ImageView : View
	{
		/// <summary>
		/// Only checks that the drawable file exists; the image is not kept on the view.
		/// </summary>
		public void SetImageResource(int resId) => Phone().ResourceFile("drawable", "Drawable", resId, ".png");
	}

	public class ImageButton : ImageView
	{
	}

	public class LinearLayout : ViewGroup
	{
	}

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout(Context context, IAttributeSet attrs) : base(context)
		{
		}

		public RelativeLayout(Context context, IAttributeSet attrs, int defStyle) : base(context)
		{
		}
	}

	public class FrameLayout : ViewGroup
	{
		protected FrameLayout()
		{
		}

		protected FrameLayout(Context context) : base(context)
		{
		}
	}

	public class ScrollView : FrameLayout
	{
	}

	public class MediaController : FrameLayout
	{
		public MediaController(Context context, IAttributeSet attrs) : base(context)
		{
		}

		public MediaController(Context context, bool useFastForward) : base(context)
		{
		}

		public MediaController(Context context) : base(context)
		{
		}

		public virtual void Hide()
		{
		}
	}

	public abstract class BaseAdapter : Java.Lang.Object
	{
		internal readonly List<AdapterView> Observers = new List<AdapterView>();

		public abstract int Count { get; }

		public abstract Java.Lang.Object GetItem(int position);

		public abstract long GetItemId(int position);

		public abstract View GetView(int position, View convertView, ViewGroup parent);

		public void NotifyDataSetChanged() => Observers.ToList().ForEach(o => o.Refill());
	}

	public abstract class ArrayAdapter : BaseAdapter
	{
		internal abstract object Item(int position);

		public override Java.Lang.Object GetItem(int position) => new Java.Lang.Object { Value = Item(position) };
	}

	public class ArrayAdapter<T> : ArrayAdapter
	{
		readonly Context context;
		readonly IList<T> objects;

		/// <summary>
		/// textViewResourceId is ignored: each row is a plain TextView, where Android inflates that
		/// layout for each row.
		/// </summary>
		public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
		{
			this.context = context;
			this.objects = objects;
		}

		public override int Count => objects.Count;

		public new T GetItem(int position) => objects[position];

		public override long GetItemId(int position) => position;

		public void SetDropDownViewResource(int resource)
		{
		}

		/// <summary>A row is a TextView with the item's ToString().</summary>
		public override View GetView(int position, View convertView, ViewGroup parent) =>
			new TextView(context) { Text = objects[position].ToString() };

		internal override object Item(int position) => objects[position];
	}

	public class AdapterView : ViewGroup
	{
		BaseAdapter adapter;
		internal readonly List<View> Rows = new List<View>();

		public event EventHandler<ItemClickEventArgs> ItemClick;

		public event EventHandler<ItemSelectedEventArgs> ItemSelected;

		/// <summary>Setting it builds every row.</summary>
		public BaseAdapter Adapter
		{
			get => adapter;
			set
			{
				adapter?.Observers.Remove(this);
				adapter = value;
				adapter?.Observers.Add(this);
				Refill();
			}
		}

		internal void Refill()
		{
			foreach (var row in Rows)
				RemoveView(row);
			Rows.Clear();
			// Every row is built at once with a null convertView, where Android builds only the
			// rows on screen and recycles them.
			for (var i = 0; i < (adapter?.Count ?? 0); i++)
			{
				var row = adapter.GetView(i, null, this);
				Rows.Add(row);
				AddView(row);
			}
		}

		internal virtual void Pick(int position) =>
			ItemClick?.Invoke(this, new ItemClickEventArgs(this, Rows[position], position, adapter.GetItemId(position)));

		internal void RaiseSelected(int position) =>
			ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, Rows[position], position, adapter.GetItemId(position)));

		internal virtual bool Marked(int position) => false;

		internal override string Describe() => Label();

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
			{
				Parent = parent;
				View = view;
				Position = position;
				Id = id;
			}

			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}

		public class ItemSelectedEventArgs : ItemClickEventArgs
		{
			public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id)
			{
			}
		}
	}

	public class ListView : AdapterView
	{
	}

	public class Spinner : AdapterView
	{
		public int SelectedItemPosition { get; private set; }

		/// <summary>
		/// Only moves the mark; Android reports a changed selection through ItemSelected after a
		/// layout, and also reports the first item once the adapter is set.
		/// </summary>
		public void SetSelection(int position) => SelectedItemPosition = position;

		/// <summary>Selecting another item raises ItemSelected.</summary>
		internal override void Pick(int position)
		{
			if (position == SelectedItemPosition)
				return;
			SelectedItemPosition = position;
			RaiseSelected(position);
		}

		internal override bool Marked(int position) => position == SelectedItemPosition;
	}
}

namespace Android.Webkit
{
	public class WebSettings : Java.Lang.Object
	{
		public bool BuiltInZoomControls { get; set; }
		public bool LoadWithOverviewMode { get; set; }
		public bool UseWideViewPort { get; set; }
	}

	/// <summary>Loads are written out and kept, as the phone does not render pages.</summary>
	public class WebView : Android.Views.View
	{
		string url;

		public WebSettings Settings { get; } = new WebSettings();

		public void LoadUrl(string url)
		{
			this.url = url;
			Phone().Hand("loaded " + url);
		}

		internal override string Describe() => base.Describe() + " " + url;
	}
}
