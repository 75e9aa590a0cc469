using System;
using System.Linq;
using System.IO;
using CALLEREX.callerexWeb;
using System.Threading;
using Android.Widget;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace CALLEREX
{
    public class Test
    {
        /// <summary>
        /// Just a default alias to return a test object
        /// </summary>
        /// <returns></returns>
        public static CALLEREX.callerexWeb.IMobileCALLEREXTestInstance getTest()
        {
            return getTest(forceServerUpdate: false);
        }

        /// <summary>
        /// GetTest - Returns a testing object
        /// </summary>
        /// <param name="forceServerUpdate">force a hit to the server</param>
        /// <returns></returns>
        public static CALLEREX.callerexWeb.IMobileCALLEREXTestInstance getTest(bool forceServerUpdate)
        {
            // The in-memory cache is tried first, then the local file, then the server.
            if (AppSettings.TestCache == null || forceServerUpdate)
            {
                AppSettings.TestCache = getTestLocal();

                //if we can't retrieve a copy from the file system pull one from the server
                if (AppSettings.TestCache == null || forceServerUpdate)
                {
                    var mobile = new CALLEREX.callerexWeb.Mobile();

                    AppSettings.TestCache = mobile.StartTest(Helpers.DeviceId, AppSettings.isSpouse);
                }
            }

            return AppSettings.TestCache;
        }

        /// <summary>
        /// answerQuestion - Enters an answer to the test object (AppSettings.TestCache)
        /// </summary>
        /// <param name="answer">answer to the questino</param>
        /// <param name="questionID">question to answer</param>
        /// <returns></returns>
        public static CALLEREX.callerexWeb.IMobileCALLEREXTestQuestion answerQuestion(int answer, int questionID)
        {
            // Throws if no question has this id, because FirstOrDefault returns null. The lookup
            // is run twice, once for each field.
            AppSettings.TestCache.TestQuestions.Where(q => q.TestQuestionID == questionID).FirstOrDefault().Answer = answer;
            AppSettings.TestCache.TestQuestions.Where(q => q.TestQuestionID == questionID).FirstOrDefault().AnswerSpecified = true;
            
            // The file is written on a pool thread, so the next question comes back before the
            // save finishes and two quick answers can overlap their writes.
            ThreadPool.QueueUserWorkItem(state =>
            {
                submitTestLocal();
            });

           return getNextQuestion();
        }

        /// <summary>
        /// getNextQuestion - Retrieves the next question from AppSettings.TestCache
        /// </summary>
        /// <returns>returns null if all questions have been completed or a IMobileCALLEREXTestQuestion</returns>
        public static CALLEREX.callerexWeb.IMobileCALLEREXTestQuestion getNextQuestion()
        {
            Test.getTest();

            // -1 marks an unanswered question; null means the test is finished.
            return AppSettings.TestCache.TestQuestions.Where(q => q.Answer == -1).FirstOrDefault();
        }

        public static void submitAnswers()
        {
            var mobile = new CALLEREX.callerexWeb.Mobile();
            // The server's copy replaces the cache, but the local "curTest" file is not updated
            // here.
            AppSettings.TestCache = mobile.UpdateTest(Helpers.DeviceId, AppSettings.TestCache);
        }

        public static CALLEREX.callerexWeb.IMobileCALLEREXTestInstance getSpecificTest(int testID)
        {
            var mobile = new CALLEREX.callerexWeb.Mobile();
            return mobile.GetTest(testID);
        }

        public static string getQuestionNumberString()
        {
            // Shows the position of the current question, for example "4 of 20" when 3 of 20
            // questions are answered.
            return ((AppSettings.TestCache.TestQuestions.Where(q => q.Answer > -1).Count()) + 1).ToString() + " of " + AppSettings.TestCache.TestQuestions.Count().ToString();
        }

        public static void answerAll()
        {
            foreach (IMobileCALLEREXTestQuestion tq in AppSettings.TestCache.TestQuestions)
            {
                // This condition is checked again on each pass and only holds once at least two
                // questions are answered, so those earlier in the list may be skipped and stay
                // unanswered.
                if (AppSettings.TestCache.TestQuestions.Where(tq2 => tq2.Answer == -1).Count() < AppSettings.TestCache.TestQuestions.Count() - 1)
                {
                    tq.Answer = 8;
                    tq.AnswerSpecified = true;
                }
            }

            submitTestLocal();
        }

        /// <summary>
        /// submitTestLocal    - serialized AppSettings.TestCache to local storage
        /// </summary>
        public static void submitTestLocal()
        {
            //handle local serialization, since we only do an entire submission upon completion of a test we do the entire serialization locally
            var file = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "curTest");
            // Overwrites the single "curTest" file, so only one test in progress is kept per
            // device.
            Serializer.SerializeObject(file, AppSettings.TestCache);
        }

        /// <summary>
        /// getTestLocal    - deserializes a cache of the current test from the local storage
        /// </summary>
        /// <returns></returns>
        public static CALLEREX.callerexWeb.IMobileCALLEREXTestInstance getTestLocal()
        {
            var file = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "curTest");
            // Returns null when the file holds something other than a test instance, which sends
            // getTest on to the server.
            return Serializer.DeSerializeObject(file) as CALLEREX.callerexWeb.IMobileCALLEREXTestInstance;
        }
    }
}
