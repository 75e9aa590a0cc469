/*
 * Fetches and saves the user's profile through the web service; each call builds a new Mobile
 * client and keys the request by Helpers.DeviceId.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Webkit;
using Android.Widget;
using CALLEREX.callerexWeb;

namespace CALLEREX
{
    /// <summary>
    /// Retrieves and updates the user's profile on the server
    /// </summary>
    public class CALLEREXProfile
    {

		public static CALLEREX.callerexWeb.IMobileCALLEREXProfile getProfile()
		{
			var mobile = new CALLEREX.callerexWeb.Mobile();

			return mobile.GetProfile(Helpers.DeviceId);
		}

		public static CALLEREX.callerexWeb.IMobileCALLEREXProfile updateProfile(CALLEREX.callerexWeb.IMobileCALLEREXProfile Profile)
		{
			var mobile = new CALLEREX.callerexWeb.Mobile();

			// Returns the server's reply to the update as it comes.
			return mobile.UpdateProfile(Helpers.DeviceId, Profile);
		}

    }
}
