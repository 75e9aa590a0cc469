// Stand-in for the CALLEREX mobile web service: the data classes of its web-reference proxy, with
// the members that the app uses and the ids that the stand-in needs to tell records apart.
using System;

namespace CALLEREX.callerexWeb
{
	[Serializable]
	public class IMobileCALLEREXListItem
	{
		public string Text { get; set; }
		public string Value { get; set; }
	}

	[Serializable]
	public class IMobileCALLEREXProfile
	{
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string SpouseFirstName { get; set; }
		public string SpouseLastName { get; set; }
		public string Email { get; set; }
		public string AlternateEmail { get; set; }
		public string Address1 { get; set; }
		public string Address2 { get; set; }
		public string PostalCode { get; set; }
		public string Country { get; set; }
		public string Region { get; set; }
	}

	[Serializable]
	public class IMobileCALLEREXVideo
	{
		public string Title { get; set; }
		public string URL { get; set; }
	}

	[Serializable]
	public class IMobileCALLEREXTask
	{
		public int Day { get; set; }
		/// <summary>DateTime.MinValue while the task is not done.</summary>
		public DateTime CompletedDate { get; set; }
		/// <summary>The side (member or spouse) the task was listed for.</summary>
		public bool IsSpouse { get; set; }
	}

	[Serializable]
	public class IMobileCALLEREXPartner
	{
		public int PartnerID { get; set; }
		public bool PartnerIDSpecified { get; set; }
		public string Name { get; set; }
		public string Email { get; set; }
		public string Phone { get; set; }
		public bool IsChallenge { get; set; }
		public bool IsChallengeSpecified { get; set; }
		public bool IsAssessment { get; set; }
		public bool IsAssessmentSpecified { get; set; }
		public bool IsAccountability { get; set; }
		public bool IsAccountabilitySpecified { get; set; }
		public int ContactMethod { get; set; }
		public bool ContactMethodSpecified { get; set; }
	}

	[Serializable]
	public class IMobileCALLEREXTestQuestion
	{
		public int TestQuestionID { get; set; }
		public string QuestionText { get; set; }
		/// <summary>-1 while unanswered.</summary>
		public int Answer { get; set; }
		public bool AnswerSpecified { get; set; }
	}

	[Serializable]
	public class IMobileCALLEREXTestInstance
	{
		public int TestInstanceID { get; set; }
		public IMobileCALLEREXTestQuestion[] TestQuestions { get; set; }
		public DateTime? CompletedDate { get; set; }
		public string ChartUrl { get; set; }
	}
}
