/*
 * Runs the timed self-evaluation test one question at a time. Each question gets timerMax seconds,
 * counted down by a one-second timer whose ticks run on the UI thread. When time runs out the
 * answer is 0; buttons 0 to 10 each record their own number and move on. reloadForm chooses the
 * next step: show a question, reload the test if none is loaded yet, or submit the answers. The
 * buttons, the timer and reloadForm all share question, timerCtr and _continueTest.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using CALLEREX.callerexWeb;
using System.Timers;
namespace CALLEREX
{
	public class TestQuestionsFragment : Android.App.Fragment
	{
		Android.Views.View _view;
		IMobileCALLEREXTestQuestion question;
		System.Timers.Timer timer;
		TextView tvTimerText;
		TextView tvQuestion, tvQuestionNumber;
		/// <summary>
		/// Seconds allowed per question. reloadForm resets timerCtr to this for each question
		/// shown.
		/// </summary>
		private int timerMax = 15;
		private int timerCtr =0;
		/// <summary>
		/// False until the first answer. reloadForm uses it to tell "no question loaded yet", which
		/// reloads the test, from "no questions left", which submits.
		/// </summary>
		private bool _continueTest = false;

		public TestQuestionsFragment ()
		{
		}

		public override Android.Views.View OnCreateView (Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			Helpers.pageAuthentication (typeof(TestQuestionsFragment), this.Activity.FragmentManager);
			_view = inflater.Inflate(Resource.Layout.TestQuestionPage, container, false);

			// The work item only posts back to the UI thread, so the views, the first question and
			// the timer are set up there after OnCreateView returns.
			System.Threading.ThreadPool.QueueUserWorkItem ((state => {
				
				this.Activity.RunOnUiThread (() => {
					
					tvQuestion = _view.FindViewById<TextView> (Resource.Id.tvQuestion);
					tvQuestionNumber = _view.FindViewById<TextView> (Resource.Id.tvQuestionNumber);
					tvTimerText = _view.FindViewById<TextView>(Resource.Id.tvTimerText);
					
					question = Test.getNextQuestion ();
					
					// One-second interval. Enabled starts the timer, and reloadForm starts it
					// again with a fresh count.
					this.timer = new System.Timers.Timer(1000);
					this.timer.Elapsed += new ElapsedEventHandler(this.tick);
					this.timer.Interval = 1000;
					this.timer.Enabled = true;
					
					reloadForm ();
				
					Helpers.HideLoader();
					
				});
				                                      
			}));
			var btnA1 = _view.FindViewById<Button> (Resource.Id.btnA1);
			btnA1.Click += delegate {
				answerQuestion(1);
			};

			var btnA2 = _view.FindViewById<Button> (Resource.Id.btnA2);
			btnA2.Click += delegate {
				answerQuestion(2);
			};

			var btnA3 = _view.FindViewById<Button> (Resource.Id.btnA3);
			btnA3.Click += delegate {
				answerQuestion(3);
			};

			var btnA4 = _view.FindViewById<Button> (Resource.Id.btnA4);
			btnA4.Click += delegate {
				answerQuestion(4);
			};

			var btnA5 = _view.FindViewById<Button> (Resource.Id.btnA5);
			btnA5.Click += delegate {
				answerQuestion(5);
			};

			var btnA6 = _view.FindViewById<Button> (Resource.Id.btnA6);
			btnA6.Click += delegate {
				answerQuestion(6);
			};

			var btnA7 = _view.FindViewById<Button> (Resource.Id.btnA7);
			btnA7.Click += delegate {
				answerQuestion(7);
			};

			var btnA8 = _view.FindViewById<Button> (Resource.Id.btnA8);
			btnA8.Click += delegate {
				answerQuestion(8);
			};

			var btnA9 = _view.FindViewById<Button> (Resource.Id.btnA9);
			btnA9.Click += delegate {
				answerQuestion(9);
			};

			var btnA10 = _view.FindViewById<Button> (Resource.Id.btnA10);
			btnA10.Click += delegate {
				answerQuestion(10);
			};
			
			var btnA0 = _view.FindViewById<ImageButton> (Resource.Id.btnA0);
			btnA0.Click += delegate {
				answerQuestion(0);
			};


			var btnPause = _view.FindViewById<Button>(Resource.Id.btnPause);
			btnPause.Click += delegate {

				Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this.Activity);            
				alert.SetMessage("Testing Paused.  Press OK to resume the test immediatly or press Save to continue at a later time.");
				alert.SetCancelable(true);
				alert.SetPositiveButton("OK", 
				                        delegate(object sender, Android.Content.DialogClickEventArgs e)
				                        {
					timer.Start();
				});
				alert.SetNegativeButton("Save",
				                        delegate(object sender, Android.Content.DialogClickEventArgs e)
				                        { 
					Helpers.animatePageChange(this.Activity, new TestRulesFragment(), null, false, false);
				});
				var dialog = alert.Create();
				dialog.Show();
				// Stopped while the dialog is open. OK starts it again, and Save leaves the page
				// with it stopped.
				timer.Stop();
			};

			return _view;
		}

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

		}
		/// <summary>
		/// Records the answer against the current question's ID, then fetches the next question.
		/// Setting _continueTest makes a null next question mean the test is finished.
		/// </summary>
		private void answerQuestion(int answer) {

			question = Test.answerQuestion(answer, question.TestQuestionID);
			question = Test.getNextQuestion ();
			this._continueTest = true;
			this.reloadForm ();

		}
		private void skipToLastQuestion()
		{
			Test.answerAll();
			question = Test.getNextQuestion ();
			this._continueTest = true;
			this.reloadForm ();
		}
		private void reloadForm ()
		{
			// Cases: a question is present, so show it. No question before any answer, so reload
			// the test and try again, submitting if there is still none. No question after an
			// answer, so submit.
			if (question != null || this._continueTest == false) {

				if (question == null)
				{
					Test.getTest(true);
					question = Test.getNextQuestion ();
				}
				if(question != null)
				{
					tvQuestion.Text = question.QuestionText;
					tvQuestionNumber.Text = Test.getQuestionNumberString();
					// With timerMax 15, the count starts at 15 and ticks down to 0. The tick after
					// that answers 0, so a question lasts about 16 seconds.
					timerCtr = timerMax;
					timer.Start();
				}else{
					this.completeTest();
				}


			}else{
				this.completeTest();
			}
		}
		/// <summary>
		/// Elapsed fires on a thread-pool thread, so the work goes through RunOnUiThread.
		/// </summary>
		private void tick(object source, ElapsedEventArgs e) {
			this.Activity.RunOnUiThread (() => {
				if(timerCtr>0){
					timerCtr--;
					tvTimerText.Text = timerCtr+" Seconds Left";
				}else{
					// The timer stops before the answer is recorded, and reloadForm starts it
					// again if another question follows.
					this.timer.Stop ();
					this.answerQuestion(0);
				}
			});
		}
		private void completeTest()
		{
		
			// The timer stops first so no tick answers during submission.
			timer.Stop ();
			Android.App.ProgressDialog pd = Android.App.ProgressDialog.Show(this.Activity, "Please Wait", "Submitting Self-Evaluation Test to servers...");
			pd.Show ();
			System.Threading.ThreadPool.QueueUserWorkItem ((state => {
				// A submission that fails shows an error and stays on this page.
				bool submitted = true;
				try {
					Test.submitAnswers ();
				} catch {
					submitted = false;
				}
				this.Activity.RunOnUiThread (() => {
					pd.Dismiss();
					if (submitted)
						Helpers.animatePageChange(this.Activity, new TestCompletedFragment(), null, false, false);
					else
						Helpers.ShowAlert("Error", "There was an error submitting your test, please try again", "OK", this.Activity);

				});
			}));		
		}
	}
}
