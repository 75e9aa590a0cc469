// Stand-in for Xamarin's Android.Content, Android.Content.Res, Android.Content.PM, Android.OS,
// Android.Runtime, Android.Util, Android.Net, Android.Graphics, Java.Lang and the framework's ids
// in Android.Resource: the members that the app calls, on the stand-in phone (Phone.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Java.Lang
{
	public class Object
	{
		internal object Value;

		public static implicit operator Object(int value) => new Object { Value = value };

		public static explicit operator int(Object value) => (int)value.Value;
	}
}

namespace Android
{
	/// <summary>The framework's own resource ids.</summary>
	public sealed class Resource
	{
		public sealed class Drawable
		{
			public const int IcDialogAlert = 17301543;
			public const int IcDialogInfo = 17301659;
		}

		public sealed class Layout
		{
			public const int SimpleSpinnerItem = 17367048;
			public const int SimpleSpinnerDropDownItem = 17367049;
		}
	}
}

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which)
		{
			Which = which;
		}

		public int Which { get; }
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSend = "android.intent.action.SEND";
		public const string CategoryHome = "android.intent.category.HOME";
		public const string ExtraEmail = "android.intent.extra.EMAIL";

		readonly string action;
		Android.Net.Uri data;
		string type;
		readonly List<string> parts = new List<string>();

		public Intent(string action)
		{
			this.action = action;
		}

		public Intent(string action, Android.Net.Uri uri) : this(action)
		{
			data = uri;
		}

		public Intent AddCategory(string category)
		{
			parts.Add(Short(category));
			return this;
		}

		public Intent SetDataAndType(Android.Net.Uri data, string type)
		{
			this.data = data;
			this.type = type;
			return this;
		}

		public Intent SetType(string type)
		{
			this.type = type;
			return this;
		}

		public Intent PutExtra(string name, string[] value)
		{
			parts.Add(Short(name) + "=" + string.Join(",", value));
			return this;
		}

		static string Short(string name) => name.Substring(name.LastIndexOf('.') + 1);

		/// <summary>For example "VIEW http://host/14.mp4 video/mp4".</summary>
		public override string ToString() =>
			string.Join(" ", new[] { Short(action), data?.ToString(), type }.Concat(parts).Where(p => !string.IsNullOrEmpty(p)));
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation
	{
		Unspecified = -1,
		Landscape = 0,
		Portrait = 1,
	}
}

namespace Android.Content.Res
{
	public class Resources : Java.Lang.Object
	{
		internal Resources(Phone phone)
		{
			// Assets are read from an Assets folder beside the app's assembly, where Android reads
			// them from the installed package.
			Assets = new AssetManager(Path.Combine(phone.AppDir, "Assets"));
		}

		public AssetManager Assets { get; }

		public class NotFoundException : Exception
		{
			public NotFoundException(string message) : base(message) { }
		}
	}

	public class AssetManager : Java.Lang.Object
	{
		internal readonly string Folder;

		internal AssetManager(string folder)
		{
			Folder = folder;
		}
	}
}

namespace Android.OS
{
	public class Bundle : Java.Lang.Object
	{
	}
}

namespace Android.Runtime
{
	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
	}

	public static class ResourceIdManager
	{
		public static void UpdateIdValues()
		{
		}
	}
}

namespace Android.Util
{
	/// <summary>The attributes of a layout element.</summary>
	public interface IAttributeSet
	{
		string GetAttributeValue(string name);
	}
}

namespace Android.Net
{
	public class Uri : Java.Lang.Object
	{
		readonly string text;

		Uri(string text)
		{
			this.text = text;
		}

		public static Uri Parse(string uriString) => new Uri(uriString);

		public override string ToString() => text;
	}
}

namespace Android.Graphics
{
	public enum TypefaceStyle
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldItalic = 3,
	}

	public class Typeface : Java.Lang.Object
	{
		internal readonly string Name;

		Typeface(string name)
		{
			Name = name;
		}

		/// <summary>Reads the font asset; a missing one throws.</summary>
		public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path)
		{
			// A missing file throws .NET's FileNotFoundException here, where Android throws a
			// RuntimeException.
			File.ReadAllBytes(Path.Combine(mgr.Folder, path));
			return new Typeface(path);
		}
	}
}
