using System;
using System.IO;
using System.Linq;
using Android;
using CALLEREX.callerexWeb;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CALLEREX.Tests
{
	/// <summary>The app on the phone, on a fresh storage folder and service data file.</summary>
	public abstract class AppTest
	{
		protected readonly string Storage = Path.Combine(Path.GetTempPath(), "callerex-tests", Guid.NewGuid().ToString());
		protected Phone Phone;

		protected AppTest()
		{
			Environment.SetEnvironmentVariable("CALLEREX_SERVER_DATA", Path.Combine(Storage, "server.xml"));
			Restart();
		}

		protected static Mobile Service => new Mobile();

		protected void Restart() => Phone = Phone.Start(typeof(AppSettings).Assembly, Path.Combine(Storage, "phone"));

		protected string Screen() => Phone.Screen();

		/// <summary>An account made on the service for this device, then the app started anew.</summary>
		protected void SignedUp(string username = "annl")
		{
			Assert.True(Service.StartPreChallenge(Helpers.DeviceId, "and", username, "secret1", "Ann", "Lee", "ann@example.com", 22));
			Restart();
		}

		/// <summary>A partner added on the service for the signed-in account.</summary>
		protected static IMobileCALLEREXPartner PartnerOnService(string name, string email = null, string phone = null) =>
			Service.UpdatePartner(Helpers.DeviceId, new IMobileCALLEREXPartner { PartnerID = -1, PartnerIDSpecified = true, Name = name, Email = email, Phone = phone });

		/// <summary>Makes the touch while every call to the service fails, as with the network down.</summary>
		protected static void WhileTheServiceFails(Action touch)
		{
			var file = Environment.GetEnvironmentVariable("CALLEREX_SERVER_DATA");
			var data = File.ReadAllBytes(file);
			File.WriteAllText(file, "down");
			try { touch(); } finally { File.WriteAllBytes(file, data); }
		}

		/// <summary>Opens the sign-up page and submits a valid form.</summary>
		protected void SubmitSignUpForm()
		{
			Menu("Free Pre-Challenge Sign Up");
			Phone.Type("txtFName", "Ann");
			Phone.Type("txtLName", "Lee");
			Phone.Type("txtEmail", "ann@example.com");
			Phone.Type("txtUName", "annl");
			Phone.Type("txtPass", "secret1");
			Phone.Tap("imgBtnSubmit");
		}

		/// <summary>Opens the menu and picks the row with that label.</summary>
		protected void Menu(string label)
		{
			Phone.Tap("imgBtnMore");
			var rows = Screen().Split('\n').SkipWhile(l => l != "ListView MenuListView").Skip(1).TakeWhile(l => l.StartsWith("  ")).ToList();
			Phone.Pick("MenuListView", rows.FindIndex(r => r.EndsWith("\"" + label + "\"")));
		}
	}
}
