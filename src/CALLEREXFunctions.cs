using System.Collections.Generic;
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
    /// Contains the functions to log in and out of the system and to request information from the server; you must be logged in to run anything that requests information from the server
    /// </summary>
    public class CALLEREXFunctions
    {

        /// <summary>
        /// GetCurrentChallengeDate - Gets the current day of the challenge
        /// </summary>
        /// <returns>-1 if the person isn't in a challenge, else current day</returns>
        public static int getCurrentChallengeDate()
        {
            // -1 is returned whenever the device cannot be authenticated, so callers cannot tell a
            // failed login apart from a user who is not in a challenge.
            int currentDay = -1;

            if (isUserAuthenticated())
            {
                var mobile = new CALLEREX.callerexWeb.Mobile();

                // The server identifies the user by the device id alone, so this only works after
                // a login has bound this device to an account.
                currentDay = mobile.GetCurrentDay(Helpers.DeviceId);
            }

            return currentDay;
        }

        /// <summary>
        /// isUserAuthenticated - used to determine if the user is authenticated, if not done on a thread pool, on the UI thread the app could hang so use this as much as you can
        /// </summary>
        /// <returns>true if user is authenticated</returns>
        public static bool isUserAuthenticated()
        {
            var mobile = new CALLEREX.callerexWeb.Mobile();

            // A cached true skips the server entirely, so a session that expired on the server is
            // not noticed here until DeAuthenticateUser clears the flag.
            if (!AppSettings.Authenticated)
            {
                // Empty username and password ask the server to resume the session already tied to
                // this device id; any result of zero or above counts as logged in.
                if (mobile.Login(Helpers.DeviceId, "and", string.Empty, string.Empty) > -1)
                {
                    AppSettings.Authenticated = true;

                    return true;
                }
                else
                {
                    AppSettings.Authenticated = false;

                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// AuthenticateUser - Authenticates user
        /// </summary>
        /// <param name="username">username to authenticate</param>
        /// <param name="password">password to authenticate</param>
        /// <returns>true if they were able to log in</returns>
        public static bool AuthenticateUser(string username, string password)
        {
            var mobile = new CALLEREX.callerexWeb.Mobile();

            // "and" is sent as the platform value, matching the sign-up call in
            // FreePreChalengeSignUp.
            var result = mobile.Login(Helpers.DeviceId, "and", username, password);
            if (result > -1)
            {
                AppSettings.Authenticated = true;
                // The root activity is told only on success; a failed login changes the flag but
                // does not notify it.
                AppSettings.RootAct.handleAuthChange();

                return true;
            }
            else
            {
                AppSettings.Authenticated = false;

                return false;
            }
        }

        /// <summary>
        /// DeAuthenticateUser - Logs the user out
        /// </summary>
        public static void DeAuthenticateUser()
        {
            var mobile = new CALLEREX.callerexWeb.Mobile();

            // The flag is set to the inverse of the server reply, so a failed logout leaves the
            // app still marked as authenticated.
            AppSettings.Authenticated = !mobile.Logout(Helpers.DeviceId, -1);
            AppSettings.RootAct.handleAuthChange();
        }

        /// <summary>
        /// GetCountryList - Returns list of countries
        /// </summary>
        /// <returns>list of countries</returns>
        public static CALLEREX.callerexWeb.IMobileCALLEREXListItem[] getCountryList()
        {
            var mobile = new CALLEREX.callerexWeb.Mobile();
            return mobile.ListCountries();
        }

        /// <summary>
        /// GetStatesList - Returns a list of Regions for a given country
        /// </summary>
        /// <param name="country">country to list the regions of</param>
        /// <returns>list of regions</returns>
        public static CALLEREX.callerexWeb.IMobileCALLEREXListItem[] getStatesList(CALLEREX.callerexWeb.IMobileCALLEREXListItem country)
        {
            var mobile = new CALLEREX.callerexWeb.Mobile();
            // Country must not be null, since its Value is read without a check.
            return mobile.ListRegions(country.Value);
        }

        public static CALLEREX.callerexWeb.IMobileCALLEREXListItem getCountry(string Country)
        {
            CALLEREX.callerexWeb.IMobileCALLEREXListItem[] countries = getCountryList();
            CALLEREX.callerexWeb.IMobileCALLEREXListItem ret = null;
            // Every call downloads the whole country list again; nothing is cached.
            foreach (CALLEREX.callerexWeb.IMobileCALLEREXListItem item in countries)
            {
                if (item.Value == Country)
                {
                    ret = item;
                    break;
                }
            }

            // Returns null when no country has a matching Value, and the match is case-sensitive.
            return ret;
        }

        public static CALLEREX.callerexWeb.IMobileCALLEREXListItem getStateByRegion(string Region, CALLEREX.callerexWeb.IMobileCALLEREXListItem Country)
        {
            // Fetches the regions of the given country from the server on each call; returns null
            // when no region's Value matches.
            CALLEREX.callerexWeb.IMobileCALLEREXListItem[] regions = getStatesList(Country);
            CALLEREX.callerexWeb.IMobileCALLEREXListItem ret = null;
            foreach (CALLEREX.callerexWeb.IMobileCALLEREXListItem item in regions)
            {
                if (item.Value == Region)
                {
                    ret = item;
                    break;
                }
            }

            return ret;
        }

        public static List<CALLEREX.callerexWeb.IMobileCALLEREXVideo> getListOfVideos()
        {
            // The video list is fetched once per process and reused afterwards; setting
            // AppSettings.VideoList to null forces a new download.
            if (AppSettings.VideoList == null)
            {

                var mobile = new CALLEREX.callerexWeb.Mobile();
                AppSettings.VideoList = new List<IMobileCALLEREXVideo>(mobile.GetVideos(Helpers.DeviceId));
            }

            return AppSettings.VideoList;
        }

        /// <summary>
        /// getListOfTasks - Returns a list of Tasks
        /// </summary>
        /// <returns>Task list with current completion status</returns>
        public static List<CALLEREX.callerexWeb.IMobileCALLEREXTask> getListOfTasks()
        {
            var mobile = new CALLEREX.callerexWeb.Mobile();

            // isSpouse picks whether the tasks of the main user or of the spouse are returned.
            return new List<IMobileCALLEREXTask>(mobile.GetTasks(Helpers.DeviceId, AppSettings.isSpouse));
        }

        /// <summary>
        /// markTaskCompleted - Marks a task as completed on the server
        /// </summary>
        /// <param name="task">task to mark as completed</param>
        public static void markTaskCompleted(CALLEREX.callerexWeb.IMobileCALLEREXTask task)
        {
            var mobile = new CALLEREX.callerexWeb.Mobile();

            mobile.MarkTaskCompleted(Helpers.DeviceId, task);
        }

        public static List<CALLEREX.callerexWeb.IMobileCALLEREXPartner> getPartners()
        {
            var mobile = new CALLEREX.callerexWeb.Mobile();

            return new List<CALLEREX.callerexWeb.IMobileCALLEREXPartner>(mobile.GetPartners(Helpers.DeviceId, AppSettings.isSpouse));
        }

        public static CALLEREX.callerexWeb.IMobileCALLEREXPartner updatePartners(CALLEREX.callerexWeb.IMobileCALLEREXPartner Partner)
        {
            var mobile = new CALLEREX.callerexWeb.Mobile();
            return mobile.UpdatePartner(Helpers.DeviceId, Partner);
        }

        public static CALLEREX.callerexWeb.IMobileCALLEREXPartner addPartners(CALLEREX.callerexWeb.IMobileCALLEREXPartner Partner)
        {
            var mobile = new CALLEREX.callerexWeb.Mobile();
            // This makes the same UpdatePartner call as updatePartners; whether a new partner is
            // added is left to the server.
            return mobile.UpdatePartner(Helpers.DeviceId, Partner);
        }

        public static List<CALLEREX.callerexWeb.IMobileCALLEREXTestInstance> getListOfCompletedTests()
        {
            var mobile = new CALLEREX.callerexWeb.Mobile();

            // Returns the tests completed by either the user or the spouse, depending on isSpouse.
            return new List<CALLEREX.callerexWeb.IMobileCALLEREXTestInstance>(mobile.GetCompletedTests(Helpers.DeviceId, AppSettings.isSpouse));
        }

    }
}
