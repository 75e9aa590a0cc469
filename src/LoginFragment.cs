using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Webkit;
using Android.Widget;
using CALLEREX.callerexWeb;

namespace CALLEREX
{
    public class LoginFragment : Android.App.Fragment
    {
        Type _retFragment;
        Android.Views.View _view;

        /// <summary>
        /// redirectOnAuth must be a Fragment type with a public parameterless constructor, because
        /// it is created with Activator.CreateInstance.
        /// </summary>
        public LoginFragment(Type redirectOnAuth)
            : base()
        {
            //the type of fragment to redirect to after login is successful
            _retFragment = redirectOnAuth;
        }

        /// <summary>
        /// Used when Android recreates the fragment; a login then returns to the landing page.
        /// </summary>
        public LoginFragment()
            : this(typeof(LandingPageFragment))
        {
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.Login, container, false);
            _view = view;

            var imgBtnLogin = (ImageButton)view.FindViewById(Resource.Id.imgBtnLogin);
            imgBtnLogin.Click += (sender, e) =>
            {
                //a little hardcore the lookups on the controls, but I think in this case it is acceptable
                var txtFragUserName = (EditText)_view.FindViewById(Resource.Id.txtFragUserName);
                var txtFragPassword = (EditText)_view.FindViewById(Resource.Id.txtFragPassword);

                // The login runs on the UI thread, so the screen blocks until the server answers.
                if (CALLEREXFunctions.AuthenticateUser(txtFragUserName.Text, txtFragPassword.Text))
                {
                    // A new instance of the target fragment is created, so none of the state from
                    // the page that redirected here is kept.
                    Helpers.animatePageChange(this.Activity, (Fragment)System.Activator.CreateInstance(_retFragment));
                }
                else
                {
                    var alert = new Android.App.AlertDialog.Builder(view.Context);
                    alert.SetTitle("Invalid Login");
                    alert.SetIcon(Android.Resource.Drawable.IcDialogAlert);
                    alert.SetMessage("Invalid username or password");
                    alert.SetPositiveButton("OK", (senderAlert, args) =>
                    {
                        //do nothing, leave there
                    });

                    alert.Show();
                }
            };

            return view;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
