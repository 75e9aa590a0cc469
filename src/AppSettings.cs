/*
 * Holds process-wide state for the app as static properties on the Android Application subclass,
 * so any activity or fragment can reach it. This state includes lookup lists, login and
 * first-start flags, the current and cached test, videos, the back-navigation fragment, the root
 * activity and a shared progress dialog. Only isSpouse is kept in a file under the Personal folder
 * through Serializer; every other value lives in memory and is lost when the process ends.
 */
using System;
using Android.App;
using Android.Runtime;
using CALLEREX.callerexWeb;
using System.Collections.Generic;
using System.IO;
using Android.Content;

namespace CALLEREX
{
	[Application]
	public class AppSettings : Application
	{
		/// <summary>
		/// The Android runtime calls this handle-taking constructor when it wraps the Java-side
		/// application object.
		/// </summary>
		public AppSettings (IntPtr handle, JniHandleOwnership transfer): base (handle, transfer)
		{

		}

		private static IMobileCALLEREXListItem[] _countryList = null;
		public static IMobileCALLEREXListItem[] countryList
		{
			get { return _countryList; }
			set { _countryList = value; }
		}

		private static IMobileCALLEREXListItem[] _stateList;
		public static IMobileCALLEREXListItem[] stateList
		{
			get{ return _stateList; }
			set{ _stateList = value; }
		}
			
		private static bool _isFirstStart;
		public static bool isFirstStart
		{
			get{ return _isFirstStart; }
			set{ _isFirstStart = value; }
		}

		private static bool _Authenticated;
		public static bool Authenticated
		{
			get { return _Authenticated; }
			set { _Authenticated = value; }
		}

		public static bool isSpouse
		{
			// Reads the file on every access. When deserializing gives null, false is written so
			// later reads find a stored value. Otherwise the file is deserialized a second time
			// and cast to bool.
			get {
				var docFolder = System.Environment.GetFolderPath
									(System.Environment.SpecialFolder.Personal);
				string filePath = Path.Combine (docFolder, "callerex_settings_isSpouse");
				bool tmp = false;
				if (Serializer.DeSerializeObject (filePath) == null) {
					tmp = false;
					Serializer.SerializeObject (filePath, tmp);
				} else
				{
					tmp = (bool)Serializer.DeSerializeObject (filePath);
				}
				return tmp;
			}
			set {
				var docFolder = System.Environment.GetFolderPath
									(System.Environment.SpecialFolder.Personal);
				string filePath = Path.Combine (docFolder, "callerex_settings_isSpouse");
				Serializer.SerializeObject (filePath, value);
			}
		}

		private static IMobileCALLEREXTestInstance _CurrentTest;
		public static IMobileCALLEREXTestInstance CurrentTest
		{
			get { return _CurrentTest; }
			set { _CurrentTest = value; }
		}

		private static List<IMobileCALLEREXVideo> _VideoList;
		public static List<IMobileCALLEREXVideo> VideoList
		{
			get { return _VideoList; }
			set { _VideoList = value; }
		}

		//fragment holder for back navigation
		private static Android.App.Fragment _BackView;
		public static Android.App.Fragment BackView
		{
			// Setting null does not clear back navigation: the next read builds a new
			// LandingPageFragment and keeps it.
			get { if(_BackView == null)
				{
					_BackView = new LandingPageFragment();
				}
				return _BackView;
			}
			set { _BackView = value; }
		}

		private static HomeActiviy _RootAct;
		public static HomeActiviy RootAct
		{
			get { return _RootAct; }
			set { _RootAct = value; }
		}

		/// <summary>
		/// Untyped handoff slot, so readers must cast to whatever type the writer stored.
		/// </summary>
		private static object _TempHolder;
		public static object TempHolder
		{
			get { return _TempHolder; }
			set { _TempHolder = value; }
		}

		private static IMobileCALLEREXTestInstance _testCache;
		public static IMobileCALLEREXTestInstance TestCache
		{
			get { return _testCache; }
			set { _testCache = value; }
		}

		private static ProgressDialog _loadingSpinner;
		public static ProgressDialog loadingSpinner
		{
			get { return _loadingSpinner; }
			set { _loadingSpinner = value; }
		}
	}
}
