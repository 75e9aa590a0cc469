// Stand-in for the CALLEREX mobile web service: what the service keeps, in an XML file, and its
// own small content (countries and regions, intro videos, the challenge's length, the test's
// questions).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace CALLEREX.callerexWeb
{
	public class ServerData
	{
		public const int ChallengeDays = 21;
		const string MediaHost = "http://static.media-host.example/fms/CALLEREX/";

		internal static readonly IMobileCALLEREXListItem[] Countries =
		{
			new IMobileCALLEREXListItem { Text = "Canada", Value = "CA" },
			new IMobileCALLEREXListItem { Text = "United Kingdom", Value = "GB" },
			new IMobileCALLEREXListItem { Text = "United States", Value = "US" },
		};

		internal static readonly Dictionary<string, IMobileCALLEREXListItem[]> Regions = new Dictionary<string, IMobileCALLEREXListItem[]>
		{
			["CA"] = new[] { Item("Alberta", "AB"), Item("Ontario", "ON"), Item("Quebec", "QC") },
			["GB"] = new[] { Item("England", "ENG"), Item("Scotland", "SCT"), Item("Wales", "WLS") },
			["US"] = new[] { Item("California", "CA"), Item("New York", "NY"), Item("Texas", "TX") },
		};

		internal static readonly IMobileCALLEREXVideo[] Videos =
		{
			new IMobileCALLEREXVideo { Title = "Welcome to the Challenge", URL = MediaHost + "14.mp4" },
			new IMobileCALLEREXVideo { Title = "Your Daily Activities", URL = MediaHost + "15.mp4" },
			new IMobileCALLEREXVideo { Title = "Working with Partners", URL = MediaHost + "16.mp4" },
		};

		internal static readonly string[] Questions =
		{
			"How calm do you feel when plans change at the last minute?",
			"How well do you keep your attention on one task?",
			"How rested do you feel when you wake up?",
			"How easily do you let go of a worry?",
			"How often do you finish what you set out to do each day?",
		};

		internal static string ChartUrl(int testId, IEnumerable<int> answers) =>
			MediaHost + "chart?test=" + testId + "&answers=" + string.Join(",", answers);

		static IMobileCALLEREXListItem Item(string text, string value) => new IMobileCALLEREXListItem { Text = text, Value = value };

		public int NextId { get; set; } = 1;
		public List<Account> Accounts { get; set; } = new List<Account>();

		static readonly XmlSerializer Serializer = new XmlSerializer(typeof(ServerData));

		internal static ServerData Load(string file)
		{
			if (!File.Exists(file))
				return new ServerData();
			using var stream = File.OpenRead(file);
			return (ServerData)Serializer.Deserialize(stream);
		}

		internal void Save(string file)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			using var stream = File.Create(file);
			Serializer.Serialize(stream, this);
		}
	}

	public class Account
	{
		public int Id { get; set; }
		public string Username { get; set; }
		public string Password { get; set; }
		public DateTime ChallengeStart { get; set; }
		public List<string> Devices { get; set; } = new List<string>();
		public IMobileCALLEREXProfile Profile { get; set; }
		public List<IMobileCALLEREXTask> CompletedTasks { get; set; } = new List<IMobileCALLEREXTask>();
		public List<IMobileCALLEREXPartner> Partners { get; set; } = new List<IMobileCALLEREXPartner>();
		public List<Invitation> Invitations { get; set; } = new List<Invitation>();
		public List<StoredTest> Tests { get; set; } = new List<StoredTest>();
	}

	public class Invitation
	{
		public string Recipient { get; set; }
		public string Role { get; set; }
		public DateTime Sent { get; set; }
	}

	public class StoredTest
	{
		public bool IsSpouse { get; set; }
		public IMobileCALLEREXTestInstance Test { get; set; }
	}
}
