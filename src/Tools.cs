namespace CALLEREX
{
	using System;
	using Android.Content;
	using Android.App;
	using Android.Views;
	using Android.Widget;
	using Android.Views.Animations;
	using CALLEREX.callerexWeb;
	using System.Net.Mail;

	public class Tools
	{
		public Tools()
		{ }

		/// <summary>
		/// Gives the compile-time type, so a null argument still yields its declared type.
		/// </summary>
		public static Type GetDeclaredType<TSelf>(TSelf self)
		{
			return typeof(TSelf);
		}

		public static bool ValidateEmail(string email)
		{
			// The domain must end in 2 to 9 letters, and the local part and labels must begin and
			// end with a letter or digit; a label may be a single one.
			string strRegex = @"^([0-9a-zA-Z]([-\.\w]*[0-9a-zA-Z])*@([0-9a-zA-Z]([-\w]*[0-9a-zA-Z])?\.)+[a-zA-Z]{2,9})$";

			return System.Text.RegularExpressions.Regex.IsMatch(email, strRegex);
		}
	}
}
