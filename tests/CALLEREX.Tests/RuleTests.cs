/*
 * Tests the app's rules through the AppTest harness. A simulated phone is driven with Tap, Type,
 * Press and Pick, Screen() returns the page as text with dialogs marked "[dialog]", and Service is
 * queried or changed directly to set up or check state. RuleTests goes through the phone, while
 * PlainRuleTests calls Tools and the list adapter with no phone. Each UI test presses OK after
 * asserting a dialog so that later taps reach the page rather than the alert.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CALLEREX.callerexWeb;
using Xunit;

namespace CALLEREX.Tests
{
	/// <summary>The rules that the features rest on.</summary>
	public class RuleTests : AppTest
	{
		[Fact]
		public void SignUpFormChecksItsFieldsInOrderAndCreatesNothingUntilAllPass()
		{
			Menu("Free Pre-Challenge Sign Up");
			var steps = new[]
			{
				("txtFName", "Ann", "Invalid First Name"),
				("txtLName", "Lee", "Invalid Last Name"),
				("txtEmail", "ann@example.com", "Invalid Email"),
				("txtUName", "annl", "Invalid Username"),
				("txtPass", "secret1", "Invalid password"),
			};
			// The first and last names stay empty and these three values are all rejected, so
			// every field starts invalid. Each pass of the loop then expects the alert for the
			// first field still wrong, which proves the checking order.
			Phone.Type("txtEmail", "ann@");
			Phone.Type("txtUName", "ann");
			Phone.Type("txtPass", "secret");
			foreach (var (field, valid, alert) in steps)
			{
				Phone.Tap("imgBtnSubmit");
				Assert.Contains("[dialog] " + alert + ":", Screen());
				Phone.Press("OK");
				Phone.Type(field, valid);
			}
			// Login returns -1 until the form succeeds, showing that no earlier failed submit
			// created an account.
			Assert.Equal(-1, Service.Login(Helpers.DeviceId, "and", "", ""));
			Phone.Tap("imgBtnSubmit");
			Assert.True(Service.Login(Helpers.DeviceId, "and", "", "") > -1);
		}

		[Fact]
		public void ServiceRefusalsAndFailuresShowTheirErrorAlerts()
		{
			// Another device already holds the username "annl", so the service refuses the
			// sign-up. The same alert is then expected when the call itself fails.
			Assert.True(Service.StartPreChallenge("another device", "and", "annl", "secret1", "Ann", "Lee", "ann@example.com", 22));
			SubmitSignUpForm();
			Assert.Contains("[dialog] Error: There was an error starting your pre challenge", Screen());
			Phone.Press("OK");
			WhileTheServiceFails(() => Phone.Tap("imgBtnSubmit"));
			Assert.Contains("[dialog] Error: There was an error starting your pre challenge", Screen());
			Phone.Press("OK");

			// PartnerOnService returns the id that DeletePartner uses below. Deleting Carl on the
			// service makes the next edit be refused with the same alert as a failed call.
			SignedUp("bob");
			var partner = PartnerOnService("Carl");
			Phone.Tap("btnPartners");
			Phone.Pick("listView", 0);
			Phone.Tap("ibEdit");
			WhileTheServiceFails(() => Phone.Tap("btnSubmit"));
			Assert.Contains("[dialog] Error: There was an error adding the accountability partner", Screen());
			Phone.Press("OK");
			Service.DeletePartner(Helpers.DeviceId, partner);
			Phone.Tap("btnSubmit");
			Assert.Contains("[dialog] Error: There was an error adding the accountability partner", Screen());
			Phone.Press("OK");

			Menu("Add CALLEREX Partners");
			Phone.Type("txtName", "Dana");
			WhileTheServiceFails(() => Phone.Tap("btnSubmit"));
			Assert.Contains("[dialog] Error: There was an error adding the accountability partner", Screen());
			Phone.Press("OK");

			Menu("Take the Self-Assessment Test");
			Phone.Tap("btnBegin");
			foreach (var answer in new[] { "btnA1", "btnA2", "btnA3", "btnA4" })
				Phone.Tap(answer);
			// The test asserts a submit error when the fifth answer is tapped under failure, so
			// answering the fifth question sends the test.
			WhileTheServiceFails(() => Phone.Tap("btnA5"));
			Assert.Contains("[dialog] Error: There was an error submitting your test, please try again", Screen());
		}

		[Fact]
		public void PagesWhoseDataFailsToLoadShowAnErrorInsteadOfTheLoader()
		{
			SignedUp();
			foreach (var (row, data) in new[] { ("Daily Activity Checklist", "the daily tasks"), ("Introductory Videos", "the videos"),
				("View My Self-Assessment Test Results", "the test results"), ("Manage CALLEREX Partners", "the partners"), ("Profile", "your profile") })
			{
				WhileTheServiceFails(() => Menu(row));
				Assert.Contains("[dialog] Error: There was an error loading " + data + ", please try again", Screen());
				// A failed load must also remove the loading indicator, not just add the alert.
				Assert.DoesNotContain("[progress]", Screen());
				Phone.Press("OK");
			}
		}

		[Fact]
		public void ARoleToggledBackLeavesNothingToSave()
		{
			SignedUp();
			PartnerOnService("Carl");
			Phone.Tap("btnPartners");
			Phone.Pick("listView", 0);
			// Toggling the role once enables ibSave. Toggling it back restores ibResendInvite and
			// disables ibSave, so a tap on ibSave shows nothing and the partner stays
			// non-challenge.
			Phone.Tap("toggleChallenge");
			Assert.Contains("ImageButton ibSave\n", Screen());
			Phone.Tap("toggleChallenge");
			Assert.Contains("ImageButton ibResendInvite\n", Screen());
			Assert.Contains("ImageButton ibSave (disabled)", Screen());
			Phone.Tap("ibSave");
			Assert.DoesNotContain("[dialog]", Screen());
			Assert.False(Service.GetPartners(Helpers.DeviceId, false).Single().IsChallenge);
		}

		/// <summary>
		/// Builds test instance 7 with question ids 10, 11 and so on, where an answer of -1 means
		/// unanswered.
		/// </summary>
		static IMobileCALLEREXTestInstance TestWithAnswers(params int[] answers) => new IMobileCALLEREXTestInstance
		{
			TestInstanceID = 7,
			TestQuestions = answers.Select((a, i) => new IMobileCALLEREXTestQuestion { TestQuestionID = 10 + i, Answer = a }).ToArray(),
		};

		[Fact]
		public void QuestionNumberCountsAnsweredQuestionsAndTheNextIsTheFirstUnanswered()
		{
			// With answers 4, -1, 0, -1, two questions count as answered (0 counts), giving "3 of
			// 4", and the first unanswered is id 11. Answering 11 with 9 returns 13, the next
			// unanswered. Wait(0) lets pending work finish before the count reads "4 of 4". With
			// no unanswered left, getNextQuestion returns null.
			AppSettings.TestCache = TestWithAnswers(4, -1, 0, -1);
			Assert.Equal("3 of 4", Test.getQuestionNumberString());
			Assert.Equal(11, Test.getNextQuestion().TestQuestionID);

			Assert.Equal(13, Test.answerQuestion(9, 11).TestQuestionID);
			Phone.Wait(0);
			Assert.Equal("4 of 4", Test.getQuestionNumberString());
			Assert.Equal(9, Test.getTestLocal().TestQuestions[1].Answer);
			AppSettings.TestCache.TestQuestions[3].Answer = 2;
			Assert.Null(Test.getNextQuestion());
		}

		[Fact]
		public void SpouseFlagIsKeptInItsFileAndReadsFalseWhenMissing()
		{
			// Reading the flag with its file deleted gives false and creates the file. A value set
			// afterwards survives Restart.
			var file = Path.Combine(Storage, "phone", "callerex_settings_isSpouse");
			File.Delete(file);
			Assert.False(AppSettings.isSpouse);
			Assert.True(File.Exists(file));
			AppSettings.isSpouse = true;
			Restart();
			Assert.True(AppSettings.isSpouse);
		}

		[Fact]
		public void TestInProgressIsSavedOnTheDeviceAndReadBackBeforeAskingTheService()
		{
			// submitTestLocal stores the test on the device. Restart clears the in-memory cache,
			// so getTest must read the stored copy, answers and instance id 7 included.
			AppSettings.TestCache = TestWithAnswers(6, -1);
			Test.submitTestLocal();
			Restart();
			Assert.Null(AppSettings.TestCache);

			var test = Test.getTest();
			Assert.Equal(new[] { 6, -1 }, test.TestQuestions.Select(q => q.Answer));
			Assert.Equal(7, Test.getTestLocal().TestInstanceID);
		}
	}

	/// <summary>The rules that need no phone.</summary>
	public class PlainRuleTests
	{
		[Theory]
		[InlineData("ann@example.com", true)]
		[InlineData("ann.lee-1@mail.example.co", true)]
		[InlineData("ann@example", false)]
		[InlineData(".ann@example.com", false)]
		[InlineData("ann@example.c", false)]
		[InlineData("ann example@example.com", false)]
		public void ValidateEmailWantsALetterOrDigitAtEachEndAndATopLevelDomainOfTwoToNine(string email, bool valid)
		{
			Assert.Equal(valid, Tools.ValidateEmail(email));
		}

		[Fact]
		public void AdapterPositionMatchesOnValueAndFallsBackToTheFirstItem()
		{
			// GetPosition matches on Value and falls back to 0 for unknown text or null.
			// GetListItem matches on Text and returns null when given a Value.
			var items = new[] { ("Canada", "CA"), ("United States", "US") }
				.Select(c => new CustomListItem(new IMobileCALLEREXListItem { Text = c.Item1, Value = c.Item2 })).ToList();
			var adapter = new CustomArrayAdapter(null, Android.Resource.Layout.SimpleSpinnerItem, items);
			Assert.Equal(1, adapter.GetPosition("US"));
			Assert.Equal(0, adapter.GetPosition("United States"));
			Assert.Equal(0, adapter.GetPosition(null));
			Assert.Same(items[1], adapter.GetListItem("United States"));
			Assert.Null(adapter.GetListItem("US"));
		}
	}
}
