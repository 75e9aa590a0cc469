// Stand-in for the CALLEREX mobile web service and its web-reference proxy: Mobile does the
// service's work in-process on data kept in the XML file named by CALLEREX_SERVER_DATA (default
// callerex-server.xml under local application data). As over a wire, it stores and hands out
// copies. Invitations it would mail are kept with the account and written to standard error.
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace CALLEREX.callerexWeb
{
	public class Mobile
	{
		static readonly object Gate = new object();
		readonly string file;

		public Mobile()
		{
			file = Environment.GetEnvironmentVariable("CALLEREX_SERVER_DATA");
			if (string.IsNullOrEmpty(file))
				file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "callerex-server.xml");
		}

		/// <summary>A call that may change the data, which is stored again after it.</summary>
		T Serve<T>(Func<ServerData, T> call) => Read(data =>
		{
			var result = call(data);
			data.Save(file);
			return result;
		});

		T Read<T>(Func<ServerData, T> call)
		{
			lock (Gate)
				return call(ServerData.Load(file));
		}

		/// <summary>What arrives over the wire is the client's copy, not its object.</summary>
		static T Received<T>(T sent)
		{
			var serializer = new XmlSerializer(typeof(T));
			using var buffer = new MemoryStream();
			serializer.Serialize(buffer, sent);
			buffer.Position = 0;
			return (T)serializer.Deserialize(buffer);
		}

		static Account SignedIn(ServerData data, string deviceId) => data.Accounts.FirstOrDefault(a => a.Devices.Contains(deviceId));

		static void SignIn(ServerData data, Account account, string deviceId)
		{
			data.Accounts.ForEach(a => a.Devices.Remove(deviceId));
			account.Devices.Add(deviceId);
		}

		/// <summary>
		/// With an empty username and password, the id of the account this device is signed in to;
		/// with credentials, signs this device in to their account. -1 when neither holds.
		/// </summary>
		public int Login(string deviceId, string platform, string username, string password) => Serve(data =>
		{
			if (string.IsNullOrEmpty(username) && string.IsNullOrEmpty(password))
				return SignedIn(data, deviceId)?.Id ?? -1;
			var account = data.Accounts.FirstOrDefault(a => a.Username == username && a.Password == password);
			if (account == null)
				return -1;
			SignIn(data, account, deviceId);
			return account.Id;
		});

		public bool Logout(string deviceId, int userId) => Serve(data => data.Accounts.Count(a => a.Devices.Remove(deviceId)) > 0);

		/// <summary>Creates the account, its challenge starting today, and signs this device in; false when the username is taken.</summary>
		public bool StartPreChallenge(string deviceId, string platform, string username, string password, string firstName, string lastName, string email, int source) => Serve(data =>
		{
			if (data.Accounts.Any(a => a.Username == username))
				return false;
			var account = new Account
			{
				Id = data.NextId++,
				Username = username,
				Password = password,
				ChallengeStart = DateTime.Today,
				Profile = new IMobileCALLEREXProfile { FirstName = firstName, LastName = lastName, Email = email },
			};
			data.Accounts.Add(account);
			SignIn(data, account, deviceId);
			return true;
		});

		/// <summary>The challenge day, 1 on the start day; -1 when signed out or past the challenge.</summary>
		public int GetCurrentDay(string deviceId) => Read(data =>
		{
			var account = SignedIn(data, deviceId);
			if (account == null)
				return -1;
			var day = (DateTime.Today - account.ChallengeStart.Date).Days + 1;
			return day <= ServerData.ChallengeDays ? day : -1;
		});

		public IMobileCALLEREXProfile GetProfile(string deviceId) => Read(data => SignedIn(data, deviceId)?.Profile);

		public IMobileCALLEREXProfile UpdateProfile(string deviceId, IMobileCALLEREXProfile profile) => Serve(data =>
		{
			var account = SignedIn(data, deviceId);
			if (account == null)
				return null;
			account.Profile = Received(profile);
			return account.Profile;
		});

		// The service's own content is answered, like every call, only while its data can be read.
		public IMobileCALLEREXListItem[] ListCountries() => Read(data => Received(ServerData.Countries));

		public IMobileCALLEREXListItem[] ListRegions(string country) => Read(data =>
			Received(ServerData.Regions.TryGetValue(country ?? "", out var regions) ? regions : new IMobileCALLEREXListItem[0]));

		public IMobileCALLEREXVideo[] GetVideos(string deviceId) => Read(data => Received(ServerData.Videos));

		/// <summary>One task a challenge day, with the member's or the spouse's completion date.</summary>
		public IMobileCALLEREXTask[] GetTasks(string deviceId, bool isSpouse) => Read(data =>
		{
			var account = SignedIn(data, deviceId);
			if (account == null)
				return new IMobileCALLEREXTask[0];
			return Enumerable.Range(1, ServerData.ChallengeDays).Select(day => new IMobileCALLEREXTask
			{
				Day = day,
				IsSpouse = isSpouse,
				CompletedDate = account.CompletedTasks.FirstOrDefault(t => t.Day == day && t.IsSpouse == isSpouse)?.CompletedDate ?? DateTime.MinValue,
			}).ToArray();
		});

		/// <summary>Stores the task's completion as now, for the side it was listed for.</summary>
		public void MarkTaskCompleted(string deviceId, IMobileCALLEREXTask task) => Serve(data =>
		{
			var account = SignedIn(data, deviceId);
			if (account == null)
				return false;
			account.CompletedTasks.RemoveAll(t => t.Day == task.Day && t.IsSpouse == task.IsSpouse);
			account.CompletedTasks.Add(new IMobileCALLEREXTask { Day = task.Day, IsSpouse = task.IsSpouse, CompletedDate = DateTime.Now });
			return true;
		});

		public IMobileCALLEREXPartner[] GetPartners(string deviceId, bool isSpouse) => Read(data =>
			SignedIn(data, deviceId)?.Partners.ToArray() ?? new IMobileCALLEREXPartner[0]);

		/// <summary>
		/// PartnerID -1 adds the partner under a new id; another id updates the stored partner, and
		/// an unknown one comes back as -1. Each role that turns on sends that role's invitation.
		/// </summary>
		public IMobileCALLEREXPartner UpdatePartner(string deviceId, IMobileCALLEREXPartner partner) => Serve(data =>
		{
			var account = SignedIn(data, deviceId);
			var received = Received(partner);
			var stored = account?.Partners.FirstOrDefault(p => p.PartnerID == received.PartnerID);
			if (account == null || (received.PartnerID != -1 && stored == null))
			{
				received.PartnerID = -1;
				return received;
			}
			if (stored == null)
				received.PartnerID = data.NextId++;
			else
				account.Partners.Remove(stored);
			received.PartnerIDSpecified = received.IsChallengeSpecified = received.IsAssessmentSpecified =
				received.IsAccountabilitySpecified = received.ContactMethodSpecified = true;
			account.Partners.Add(received);
			if (received.IsChallenge && stored?.IsChallenge != true)
				Invite(account, received, "Challenge");
			if (received.IsAssessment && stored?.IsAssessment != true)
				Invite(account, received, "Assessment");
			if (received.IsAccountability && stored?.IsAccountability != true)
				Invite(account, received, "Accountability");
			return received;
		});

		/// <summary>Sends the invitation of each role the partner has again, or a plain one when it has none.</summary>
		public void ResendPartnerInvite(string deviceId, IMobileCALLEREXPartner partner) => Serve(data =>
		{
			var account = SignedIn(data, deviceId);
			var stored = account?.Partners.FirstOrDefault(p => p.PartnerID == partner.PartnerID);
			if (stored == null)
				return false;
			var roles = new[] { stored.IsChallenge ? "Challenge" : null, stored.IsAssessment ? "Assessment" : null, stored.IsAccountability ? "Accountability" : null }
				.Where(r => r != null).DefaultIfEmpty("CALLEREX");
			foreach (var role in roles)
				Invite(account, stored, role);
			return true;
		});

		public void DeletePartner(string deviceId, IMobileCALLEREXPartner partner) => Serve(data =>
			SignedIn(data, deviceId)?.Partners.RemoveAll(p => p.PartnerID == partner.PartnerID));

		static void Invite(Account account, IMobileCALLEREXPartner partner, string role)
		{
			account.Invitations.Add(new Invitation { Recipient = partner.Email, Role = role, Sent = DateTime.Now });
			Console.Error.WriteLine("mail to " + partner.Email + ": " + account.Profile.FirstName + " " + account.Profile.LastName +
				" invites " + partner.Name + " to be a " + role + " Partner");
		}

		/// <summary>The side's open test, or a new one with its questions unanswered.</summary>
		public IMobileCALLEREXTestInstance StartTest(string deviceId, bool isSpouse) => Serve(data =>
		{
			var account = SignedIn(data, deviceId);
			if (account == null)
				return null;
			var open = account.Tests.FirstOrDefault(t => t.IsSpouse == isSpouse && t.Test.CompletedDate == null);
			if (open == null)
			{
				var questionId = 1;
				open = new StoredTest
				{
					IsSpouse = isSpouse,
					Test = new IMobileCALLEREXTestInstance
					{
						TestInstanceID = data.NextId++,
						TestQuestions = ServerData.Questions.Select(q => new IMobileCALLEREXTestQuestion
						{
							TestQuestionID = questionId++,
							QuestionText = q,
							Answer = -1,
							AnswerSpecified = true,
						}).ToArray(),
					},
				};
				account.Tests.Add(open);
			}
			return open.Test;
		});

		/// <summary>Stores the test's answers; once none is -1 the test is completed, with its chart.</summary>
		public IMobileCALLEREXTestInstance UpdateTest(string deviceId, IMobileCALLEREXTestInstance test) => Serve(data =>
		{
			var stored = SignedIn(data, deviceId)?.Tests.FirstOrDefault(t => t.Test.TestInstanceID == test.TestInstanceID)?.Test;
			if (stored == null)
				return null;
			if (stored.CompletedDate != null)
				return stored;
			foreach (var question in stored.TestQuestions)
				question.Answer = test.TestQuestions.FirstOrDefault(q => q.TestQuestionID == question.TestQuestionID)?.Answer ?? question.Answer;
			if (stored.TestQuestions.All(q => q.Answer != -1))
			{
				stored.CompletedDate = DateTime.Now;
				stored.ChartUrl = ServerData.ChartUrl(stored.TestInstanceID, stored.TestQuestions.Select(q => q.Answer));
			}
			return stored;
		});

		public IMobileCALLEREXTestInstance[] GetCompletedTests(string deviceId, bool isSpouse) => Read(data =>
			SignedIn(data, deviceId)?.Tests.Where(t => t.IsSpouse == isSpouse && t.Test.CompletedDate != null)
				.Select(t => t.Test).OrderBy(t => t.CompletedDate).ToArray() ?? new IMobileCALLEREXTestInstance[0]);

		public IMobileCALLEREXTestInstance GetTest(int testId) => Read(data =>
			data.Accounts.SelectMany(a => a.Tests).FirstOrDefault(t => t.Test.TestInstanceID == testId)?.Test);
	}
}
