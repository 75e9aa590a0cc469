/*
 * Each test drives the app on a fresh storage folder and service data file, set up by AppTest: it
 * taps, types, picks and presses on Phone, reads the screen as text lines, and checks
 * Phone.Launched for what the app started or loaded. The effect on the service is then checked
 * through new Mobile calls, or by reading the XML data file directly. SignedUp makes the account
 * on the service and restarts the app, so most tests begin on a signed-in landing page.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using CALLEREX.callerexWeb;
using Xunit;

namespace CALLEREX.Tests
{
	/// <summary>One test a feature, driving the app as the launcher does.</summary>
	public class FeatureTests : AppTest
	{
		[Fact]
		public void StartShowsHomeWithTheSignUpRowOnlyWhileSignedOut()
		{
			var screen = Screen();
			Assert.Contains("ImageButton imgBtnLoginHDR", screen);
			Assert.Contains("TextView text \"Free Pre-Challenge Sign Up\"", screen);
			Assert.Contains("TextView text \"Daily Activity Checklist\"", screen);
			Assert.Contains("TextView txtWelcome", screen);
			Assert.Contains("ImageButton imgBtnPlayVideo", screen);

			SignedUp();
			screen = Screen();
			Assert.DoesNotContain("Free Pre-Challenge Sign Up", screen);
			Assert.DoesNotContain("imgBtnLoginHDR", screen);
			// StartPreChallenge sets ChallengeStart to today, so GetCurrentDay gives (today −
			// today).Days + 1 = 1.
			Assert.Contains("TextView tvDays \"Day 1\"", screen);
		}

		[Fact]
		public void LandingPlayButtonStartsTheIntroVideo()
		{
			Phone.Tap("imgBtnPlayVideo");
			// The first of the service's videos is 14.mp4, and Single also proves that nothing
			// else was launched.
			Assert.Equal("started VIEW http://static.media-host.example/fms/CALLEREX/14.mp4 video/mp4", Phone.Launched.Single());
		}

		[Fact]
		public void MenuRowsOpenPagesOnlyWhileTheMenuIsOpenAndTheBottomBarNavigates()
		{
			SignedUp();
			// The menu was never opened with imgBtnMore, so this pick must leave the landing page
			// in place.
			Phone.Pick("MenuListView", 7);
			Assert.Contains("txtWelcome", Screen());

			Menu("Settings");
			Assert.Contains("ToggleButton tggSpouse", Screen());
			// Menu picked Settings and the menu is closed again, so row 0 must not change the
			// page.
			Phone.Pick("MenuListView", 0);
			Assert.Contains("ToggleButton tggSpouse", Screen());

			Phone.Tap("btnMore");
			Phone.Pick("MenuListView", 0);
			Assert.Contains("ListView lstViewVideos", Screen());
			Phone.Tap("btnPartners");
			Assert.Contains("ListView listView", Screen());
			Phone.Tap("btnProfile");
			Assert.Contains("ListView lstViewVideos", Screen());
			Phone.Tap("btnHome");
			Assert.Contains("txtWelcome", Screen());
		}

		[Fact]
		public void SignUpCreatesTheAccountSignsInAndOpensTheLandingPage()
		{
			SubmitSignUpForm();

			Assert.Contains("txtWelcome", Screen());
			// Login with an empty username and password returns the id of the account this device
			// is signed in to, or -1 when there is none, so any id proves that sign-up signed the
			// device in.
			Assert.True(Service.Login(Helpers.DeviceId, "and", "", "") > -1);
			Assert.Equal("Ann", Service.GetProfile(Helpers.DeviceId).FirstName);
			Phone.Tap("btnHome");
			Assert.Contains("TextView tvDays \"Day 1\"", Screen());
		}

		[Fact]
		public void LoginRejectsAWrongPasswordAndOpensThePageThatAskedForIt()
		{
			SignedUp();
			// Logout removes the device from every account whatever the user id, so -1 serves. The
			// restart makes the app see the signed-out state.
			Service.Logout(Helpers.DeviceId, -1);
			Restart();
			Menu("Settings");
			Phone.Type("txtFragUserName", "annl");
			Phone.Type("txtFragPassword", "wrong");
			Phone.Tap("imgBtnLogin");
			Assert.Contains("[dialog] Invalid Login: Invalid username or password [OK]", Screen());

			Phone.Press("OK");
			Phone.Type("txtFragPassword", "secret1");
			Phone.Tap("imgBtnLogin");
			// After a good login the Settings page that asked for it opens, showing the profile's
			// name.
			Assert.Contains("TextView txtUsername \"Ann Lee\"", Screen());

			Service.Logout(Helpers.DeviceId, -1);
			Restart();
			Phone.Tap("imgBtnLoginHDR");
			Phone.Type("txtFragUserName", "annl");
			Phone.Type("txtFragPassword", "secret1");
			Phone.Tap("imgBtnLogin");
			// From the header's login button, a good login lands on the landing page instead.
			Assert.Contains("txtWelcome", Screen());
		}

		[Fact]
		public void SettingsShowsTheSideKeepsTheSpouseToggleAndSignsOut()
		{
			SignedUp();
			var profile = Service.GetProfile(Helpers.DeviceId);
			profile.SpouseFirstName = "Bob";
			profile.SpouseLastName = "Lee";
			// UpdateProfile stores a serialized copy of the profile, so the spouse name reaches
			// the service only through this call.
			Service.UpdateProfile(Helpers.DeviceId, profile);
			Menu("Settings");
			Assert.Contains("TextView txtUsername \"Ann Lee\"", Screen());

			Phone.Tap("tggSpouse");
			Assert.Contains("TextView txtUsername \"Bob Lee\"", Screen());
			// StartTest returns the side's open test if there is one, so getting the same id shows
			// that the toggle made the app start the spouse's test and cache it.
			Assert.Equal(Service.StartTest(Helpers.DeviceId, true).TestInstanceID, AppSettings.TestCache.TestInstanceID);
			Restart();
			Menu("Settings");
			// The toggle survives a restart.
			Assert.Contains("ToggleButton tggSpouse on", Screen());

			Phone.Tap("btnSignout");
			// -1 from an empty-credential Login proves that Sign out logged this device out on the
			// service.
			Assert.Equal(-1, Service.Login(Helpers.DeviceId, "and", "", ""));
			Assert.Contains("ImageButton imgBtnLoginHDR", Screen());
			Assert.Contains("TextView text \"Free Pre-Challenge Sign Up\"", Screen());
		}

		[Fact]
		public void ProfileFillsTheFormAndSaveStoresIt()
		{
			SignedUp();
			Menu("Profile");
			Assert.Contains("EditText Fname \"Ann\"", Screen());
			Assert.Contains("EditText Email \"ann@example.com\"", Screen());
			Phone.Type("Add1", "1 Main St");
			Phone.Type("SFname", "Bob");
			Phone.Type("AltEmail", "ann2@example.com");
			// Countries[2] is the United States, whose regions are California, New York and Texas,
			// so row 1 is New York and the stored values are US and NY.
			Phone.Pick("Country", 2);
			Assert.Contains("  1: TextView \"New York\"", Screen());
			Phone.Pick("State", 1);
			Phone.Tap("altEmailBtn");
			Phone.Tap("spouseCollapse");
			Phone.Tap("SaveProfile");

			var stored = Service.GetProfile(Helpers.DeviceId);
			Assert.Equal(("1 Main St", "Bob", "ann2@example.com", "US", "NY"),
				(stored.Address1, stored.SpouseFirstName, stored.AlternateEmail, stored.Country, stored.Region));
		}

		[Fact]
		public void ChecklistMarksDaysFromTheListAndFromTheExpandedPage()
		{
			SignedUp();
			Menu("Daily Activity Checklist");
			// GetTasks lists ChallengeDays (21) tasks, so row 20 is Day 21. It still shows its
			// completion button because no completion is stored.
			Assert.Contains("  20: TextView txtTaskName \"Day 21\" | ImageButton imgBtnTaskComp", Screen());
			Phone.Tap("imgBtnTaskComp", 0);
			// Marking stores DateTime.Now, and the row then shows that date in place of the
			// button.
			Assert.Contains("  0: TextView txtTaskName \"Day 1\" | TextView txtCompletedDate \"" + DateTime.Now.ToShortDateString() + "\"", Screen());
			// Row 2 is Day 3; its expanded page disables the button once the day is marked.
			Phone.Tap("txtTaskName", 2);
			Phone.Tap("imgBtnCompleted");
			Assert.Contains("ImageButton imgBtnCompleted (disabled)", Screen());

			var done = Service.GetTasks(Helpers.DeviceId, false).Where(t => t.CompletedDate > DateTime.MinValue).Select(t => t.Day);
			// Only the member side was used, so days 1 and 3 are the ones with a completion date
			// later than DateTime.MinValue.
			Assert.Equal(new[] { 1, 3 }, done);
		}

		[Fact]
		public void ManagePartnersSavesRolesWithInvitationsResendsEditsAndDeletes()
		{
			SignedUp();
			// A partner added under PartnerID -1 with no roles sends no invitation.
			PartnerOnService("Carl", "carl@example.com", "555-0100");
			Menu("Manage CALLEREX Partners");
			Phone.Tap("infoBtn2");
			Assert.Contains("[dialog] Partners: Your CALLEREX Partners", Screen());
			Phone.Press("OK");
			Phone.Pick("listView", 0);
			Phone.Tap("pEmail");
			Phone.Tap("pPhone");
			Assert.Equal(new[] { "started SEND message/rfc822 EMAIL=carl@example.com", "started VIEW tel:555-0100" }, Phone.Launched);

			// The partner has no role, so ResendPartnerInvite sends one plain "CALLEREX"
			// invitation.
			Phone.Tap("ibResendInvite");
			Phone.Press("OK");
			Phone.Tap("toggleAccountability");
			// Accountability turns on here after being off, so UpdatePartner sends that role's
			// invitation, second in the stored list.
			Phone.Tap("ibSave");
			Assert.Contains("invitations have been sent", Screen());
			Phone.Press("OK");
			Assert.True(Service.GetPartners(Helpers.DeviceId, false).Single().IsAccountability);
			// Mobile has no call that returns invitations, so they are read from the data file.
			Assert.Equal(new[] { "CALLEREX", "Accountability" }, StoredAccount().Invitations.Select(i => i.Role));

			Phone.Tap("ibEdit");
			Phone.Type("txtName", "Carla");
			Phone.Tap("btnSubmit");
			Assert.Contains("TextView pName \"Carla\"", Screen());
			Phone.Tap("ibDelete");
			Assert.Empty(Service.GetPartners(Helpers.DeviceId, false));
		}

		/// <summary>The one account as the service keeps it.</summary>
		static Account StoredAccount()
		{
			// This is the same file Mobile loads and saves, named by CALLEREX_SERVER_DATA.
			using var file = File.OpenRead(Environment.GetEnvironmentVariable("CALLEREX_SERVER_DATA"));
			return ((ServerData)new XmlSerializer(typeof(ServerData)).Deserialize(file)).Accounts.Single();
		}

		[Fact]
		public void AddPartnerFormAddsThePartnerAndOpensItsPage()
		{
			SignedUp();
			Menu("Add CALLEREX Partners");
			Phone.Tap("btnHelp");
			Assert.Contains("[dialog] Add Partners:", Screen());
			Phone.Press("OK");
			Phone.Type("txtName", "Dana");
			Phone.Type("txtEmail", "dana@example.com");
			Phone.Type("txtNumber", "555-0101");
			Phone.Tap("btnSubmit");

			Assert.Contains("TextView pName \"Dana\"", Screen());
			// Single shows the form added exactly one partner.
			Assert.Equal("dana@example.com", Service.GetPartners(Helpers.DeviceId, false).Single().Email);
		}

		[Fact]
		public void SelfAssessmentIsTimedPausesKeepsProgressAndShowsItsChart()
		{
			SignedUp();
			Menu("Take the Self-Assessment Test");
			Phone.Tap("btnBegin");
			// The service's test has five questions.
			Assert.Contains("TextView tvQuestionNumber \"1 of 5\"", Screen());
			Phone.Tap("btnA7");
			Phone.Tap("btnPause");
			// Saving on pause keeps the open test and its answer of 7 on the service.
			Phone.Press("Save");
			Assert.Contains("ImageButton btnBegin", Screen());

			Restart();
			Menu("Take the Self-Assessment Test");
			Phone.Tap("btnBegin");
			// After the restart StartTest returns the same open test, so the app resumes at the
			// first unanswered question.
			Assert.Contains("TextView tvQuestionNumber \"2 of 5\"", Screen());
			// No answer is given for 17 seconds, and the app moves on by itself; the expected
			// chart shows that question stored as 0.
			Phone.Wait(17);
			Assert.Contains("TextView tvQuestionNumber \"3 of 5\"", Screen());
			Phone.Tap("btnA10");
			Phone.Tap("btnA0");
			Phone.Tap("btnA3");
			// Once no answer is -1, UpdateTest completes the test and builds its chart URL.
			Assert.Contains("ImageButton btnRetakeTest", Screen());
			Phone.Tap("btnViewResults");
			// The chart URL lists the answers in question order: 7, the timed-out 0, then 10, 0
			// and 3.
			Assert.EndsWith("chart?test=" + AppSettings.TestCache.TestInstanceID + "&answers=7,0,10,0,3", Phone.Launched.Last());

			Menu("Take the Self-Assessment Test");
			Phone.Tap("btnBegin");
			// The finished test has a CompletedDate, so StartTest makes a new test, and the app is
			// back at question 1.
			Assert.Contains("TextView tvQuestionNumber \"1 of 5\"", Screen());
		}

		[Fact]
		public void ResultsListCompletedTestsAndOpenTheirChart()
		{
			SignedUp();
			var test = Service.StartTest(Helpers.DeviceId, false);
			// ToList copies only the references, so the answers are set on the test's own question
			// objects before they are sent.
			test.TestQuestions.ToList().ForEach(q => q.Answer = 5);
			var chart = Service.UpdateTest(Helpers.DeviceId, test).ChartUrl;
			Menu("View My Self-Assessment Test Results");
			Assert.Contains("  0: TextView txtTitle \"" + DateTime.Now.ToShortDateString(), Screen());
			Phone.Pick("lstViewResult", 0);
			// The chart is loaded inside the app ("loaded") rather than started as another app
			// ("started").
			Assert.Equal("loaded " + chart, Phone.Launched.Single());
		}

		[Fact]
		public void IntroVideosListAndStartTheChosenVideo()
		{
			SignedUp();
			Menu("Introductory Videos");
			Assert.Contains("  1: TextView txtTitle \"Your Daily Activities\"", Screen());
			Phone.Pick("lstViewVideos", 1);
			// Row 1 is the second video, 15.mp4.
			Assert.Equal("started VIEW http://static.media-host.example/fms/CALLEREX/15.mp4 video/mp4", Phone.Launched.Single());
		}

		[Fact]
		public void BackReturnsToThePageBeforeAndOnTheLandingPageAsksToExit()
		{
			SignedUp();
			PartnerOnService("Carl");
			Phone.Tap("btnPartners");
			Phone.Pick("listView", 0);
			Phone.Back();
			// Back from the partner's page returns to the partner list.
			Assert.Contains("  0: TextView textView \"Carl\"", Screen());

			Phone.Back();
			Phone.Back();
			// The second Back reaches the landing page, and the third asks to exit.
			Assert.Contains("[dialog] Exit?: Are you sure you want to close the application? [Yes] [No]", Screen());
			Phone.Press("No");
			// Answering No starts nothing.
			Assert.Empty(Phone.Launched);
			Phone.Back();
			Phone.Press("Yes");
			// Answering Yes leaves the app for the home screen.
			Assert.Equal("started MAIN HOME", Phone.Launched.Single());
		}
	}
}
