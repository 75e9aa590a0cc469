#pragma warning disable 1591

namespace CALLEREX
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues()
		{
		}
		
		public class Animation
		{
			
			// aapt resource value: 0x7f070000
			public const int collapse = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int expand = 2131165185;
			
			static Animation()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation()
			{
			}
		}
		
		public class Attribute
		{
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int AddPartner = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int backgroundstate = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int DailyActCheckList = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int DailySelfEval = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int dt_Completed = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int EDIT = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int Home = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int Icon = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int launcher = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int ManageAccPartners = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int ManCALLEREXPartnersList = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int MenuCell_Background = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int MenuCell_Background_header = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int MenuCell_Background_sel = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int CALLEREX_AddContact = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int CALLEREX_appLOGIN_bttn = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int CALLEREX_BaseVideoImg = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int CALLEREX_BkgFade = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int CALLEREX_ContactInfoDDL = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int CALLEREX_Header = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int CALLEREX_iBttn = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int CALLEREX_Indicator = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int CALLEREX_MenuBG = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int CALLEREX_MoreBtnImg = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int CALLEREX_MoreBtnImgBack = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int CALLEREX_PartnerSelBkg = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int CALLEREX_Splash = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int CALLEREX_Submit = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int CALLEREX_TaskCompleted = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int CALLEREX_TestRulesContBtn = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int CALLEREX_TestSkipBtn = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int CALLEREX_UPDATEContact = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int CALLEREXContactColBtn = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int CALLEREXContactExpBtn = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int CALLEREXDelete = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int CALLEREXLoginBtn = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int CALLEREXResend = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int PauseBTTN = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int Profile = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int save = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int SelfAssResults = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int SelfAssTest = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int SelfEvalSumm = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int settings = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int signPreChal = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int splash_bkg = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int TakeChal = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int testBackHome = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int testViewResults = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int Video = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int arrow_close = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int arrow_open = 2130837555;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public class Id
		{
			
			// aapt resource value: 0x7f06002a
			public const int HomeLayoutChecker = 2131099690;
			
			// aapt resource value: 0x7f060036
			public const int MainLayout = 2131099702;
			
			// aapt resource value: 0x7f060033
			public const int MenuLayout = 2131099699;
			
			// aapt resource value: 0x7f060035
			public const int MenuListView = 2131099701;
			
			// aapt resource value: 0x7f06005f
			public const int SpnrCountry = 2131099743;
			
			// aapt resource value: 0x7f060060
			public const int SpnrState = 2131099744;
			
			// aapt resource value: 0x7f060053
			public const int btnAdSpouse = 2131099731;
			
			// aapt resource value: 0x7f060059
			public const int btnAddAltEmail = 2131099737;
			
			// aapt resource value: 0x7f06006d
			public const int btnAns1 = 2131099757;
			
			// aapt resource value: 0x7f060076
			public const int btnAns10 = 2131099766;
			
			// aapt resource value: 0x7f06006e
			public const int btnAns2 = 2131099758;
			
			// aapt resource value: 0x7f06006f
			public const int btnAns3 = 2131099759;
			
			// aapt resource value: 0x7f060070
			public const int btnAns4 = 2131099760;
			
			// aapt resource value: 0x7f060071
			public const int btnAns5 = 2131099761;
			
			// aapt resource value: 0x7f060072
			public const int btnAns6 = 2131099762;
			
			// aapt resource value: 0x7f060073
			public const int btnAns7 = 2131099763;
			
			// aapt resource value: 0x7f060074
			public const int btnAns8 = 2131099764;
			
			// aapt resource value: 0x7f060075
			public const int btnAns9 = 2131099765;
			
			// aapt resource value: 0x7f06003c
			public const int btnHome = 2131099708;
			
			// aapt resource value: 0x7f060066
			public const int btnLogout = 2131099750;
			
			// aapt resource value: 0x7f06003b
			public const int btnMore = 2131099707;
			
			// aapt resource value: 0x7f06003e
			public const int btnPartners = 2131099710;
			
			// aapt resource value: 0x7f06006a
			public const int btnPause = 2131099754;
			
			// aapt resource value: 0x7f06003d
			public const int btnProfile = 2131099709;
			
			// aapt resource value: 0x7f060062
			public const int btnSubmit = 2131099746;
			
			// aapt resource value: 0x7f06000d
			public const int cstMenuMenuItem = 2131099661;
			
			// aapt resource value: 0x7f06002b
			public const int homeVideo = 2131099691;
			
			// aapt resource value: 0x7f06000f
			public const int imageItem = 2131099663;
			
			// aapt resource value: 0x7f06000b
			public const int imageView1 = 2131099659;
			
			// aapt resource value: 0x7f060012
			public const int imageView2 = 2131099666;
			
			// aapt resource value: 0x7f060009
			public const int imgBtnAddPartner = 2131099657;
			
			// aapt resource value: 0x7f060068
			public const int imgBtnBackHomeTestComp = 2131099752;
			
			// aapt resource value: 0x7f06007a
			public const int imgBtnContTest = 2131099770;
			
			// aapt resource value: 0x7f06004c
			public const int imgBtnDeletePartner = 2131099724;
			
			// aapt resource value: 0x7f06004e
			public const int imgBtnEdit = 2131099726;
			
			// aapt resource value: 0x7f060043
			public const int imgBtnInfoPartExp = 2131099715;
			
			// aapt resource value: 0x7f060031
			public const int imgBtnLogin = 2131099697;
			
			// aapt resource value: 0x7f060040
			public const int imgBtnLoginHDR = 2131099712;
			
			// aapt resource value: 0x7f06001d
			public const int imgBtnMarkCompleted = 2131099677;
			
			// aapt resource value: 0x7f06003a
			public const int imgBtnMore = 2131099706;
			
			// aapt resource value: 0x7f060015
			public const int imgBtnMrkComp = 2131099669;
			
			// aapt resource value: 0x7f060042
			public const int imgBtnPartInfo = 2131099714;
			
			// aapt resource value: 0x7f060002
			public const int imgBtnPartnersInfo = 2131099650;
			
			// aapt resource value: 0x7f060029
			public const int imgBtnPlayVideo = 2131099689;
			
			// aapt resource value: 0x7f060077
			public const int imgBtnQuesSkip = 2131099767;
			
			// aapt resource value: 0x7f06004b
			public const int imgBtnResendInvite = 2131099723;
			
			// aapt resource value: 0x7f06004d
			public const int imgBtnSave = 2131099725;
			
			// aapt resource value: 0x7f060025
			public const int imgBtnSubmit = 2131099685;
			
			// aapt resource value: 0x7f060019
			public const int imgBtnVideoPlay = 2131099673;
			
			// aapt resource value: 0x7f060067
			public const int imgBtnViewTestRes = 2131099751;
			
			// aapt resource value: 0x7f060037
			public const int imgHeader = 2131099703;
			
			// aapt resource value: 0x7f060039
			public const int imgMenuBG = 2131099705;
			
			// aapt resource value: 0x7f060034
			public const int imgMenuHeader = 2131099700;
			
			// aapt resource value: 0x7f06000a
			public const int linearLayout1 = 2131099658;
			
			// aapt resource value: 0x7f060026
			public const int lstVIntroVideos = 2131099686;
			
			// aapt resource value: 0x7f060041
			public const int lstVPartners = 2131099713;
			
			// aapt resource value: 0x7f06001e
			public const int lstVTasks = 2131099678;
			
			// aapt resource value: 0x7f060063
			public const int lstVTestResults = 2131099747;
			
			// aapt resource value: 0x7f060032
			public const int main = 2131099698;
			
			// aapt resource value: 0x7f06000e
			public const int menuItemRel = 2131099662;
			
			// aapt resource value: 0x7f060000
			public const int relativeLayout1 = 2131099648;
			
			// aapt resource value: 0x7f060003
			public const int relativeLayout2 = 2131099651;
			
			// aapt resource value: 0x7f060054
			public const int rlAddSpouse = 2131099732;
			
			// aapt resource value: 0x7f06005c
			public const int rlAddress = 2131099740;
			
			// aapt resource value: 0x7f06005a
			public const int rlAltEmail = 2131099738;
			
			// aapt resource value: 0x7f060016
			public const int rlComplete = 2131099670;
			
			// aapt resource value: 0x7f060057
			public const int rlEmail = 2131099735;
			
			// aapt resource value: 0x7f060027
			public const int rlLanding = 2131099687;
			
			// aapt resource value: 0x7f060014
			public const int rlNotComp = 2131099668;
			
			// aapt resource value: 0x7f060050
			public const int rlProfileMain = 2131099728;
			
			// aapt resource value: 0x7f06004f
			public const int scProfileScroll = 2131099727;
			
			// aapt resource value: 0x7f060079
			public const int scrollView1 = 2131099769;
			
			// aapt resource value: 0x7f06003f
			public const int svMainContent = 2131099711;
			
			// aapt resource value: 0x7f060065
			public const int tbIsSpouse = 2131099749;
			
			// aapt resource value: 0x7f060030
			public const int tbPassword = 2131099696;
			
			// aapt resource value: 0x7f06002e
			public const int tbUserName = 2131099694;
			
			// aapt resource value: 0x7f06005d
			public const int teAdd1 = 2131099741;
			
			// aapt resource value: 0x7f06005e
			public const int teAdd2 = 2131099742;
			
			// aapt resource value: 0x7f06005b
			public const int teAltEmal = 2131099739;
			
			// aapt resource value: 0x7f060022
			public const int teEmail = 2131099682;
			
			// aapt resource value: 0x7f060052
			public const int teFName = 2131099730;
			
			// aapt resource value: 0x7f060020
			public const int teFirstName = 2131099680;
			
			// aapt resource value: 0x7f060021
			public const int teLastName = 2131099681;
			
			// aapt resource value: 0x7f060024
			public const int tePassword = 2131099684;
			
			// aapt resource value: 0x7f060061
			public const int tePostal = 2131099745;
			
			// aapt resource value: 0x7f060058
			public const int teProfEmail = 2131099736;
			
			// aapt resource value: 0x7f060055
			public const int teSpouseFName = 2131099733;
			
			// aapt resource value: 0x7f060056
			public const int teSpouseLName = 2131099734;
			
			// aapt resource value: 0x7f060023
			public const int teUsername = 2131099683;
			
			// aapt resource value: 0x7f060010
			public const int text = 2131099664;
			
			// aapt resource value: 0x7f060001
			public const int textView1 = 2131099649;
			
			// aapt resource value: 0x7f06001f
			public const int textView2 = 2131099679;
			
			// aapt resource value: 0x7f060008
			public const int textView3 = 2131099656;
			
			// aapt resource value: 0x7f060049
			public const int togAccount = 2131099721;
			
			// aapt resource value: 0x7f06004a
			public const int togAssessment = 2131099722;
			
			// aapt resource value: 0x7f060048
			public const int togChallenge = 2131099720;
			
			// aapt resource value: 0x7f060006
			public const int tvAddAccEmail = 2131099654;
			
			// aapt resource value: 0x7f060005
			public const int tvAddAccName = 2131099653;
			
			// aapt resource value: 0x7f060007
			public const int tvAddAccNum = 2131099655;
			
			// aapt resource value: 0x7f060047
			public const int tvChallenge = 2131099719;
			
			// aapt resource value: 0x7f06001c
			public const int tvCompDate = 2131099676;
			
			// aapt resource value: 0x7f06006c
			public const int tvCounter = 2131099756;
			
			// aapt resource value: 0x7f060038
			public const int tvDays = 2131099704;
			
			// aapt resource value: 0x7f06000c
			public const int tvIntroVidTitle = 2131099660;
			
			// aapt resource value: 0x7f060051
			public const int tvCALLEREXNum = 2131099729;
			
			// aapt resource value: 0x7f060046
			public const int tvPartExpEmail = 2131099718;
			
			// aapt resource value: 0x7f060044
			public const int tvPartExpName = 2131099716;
			
			// aapt resource value: 0x7f060045
			public const int tvPartExpPhone = 2131099717;
			
			// aapt resource value: 0x7f06002f
			public const int tvPass = 2131099695;
			
			// aapt resource value: 0x7f060069
			public const int tvQuestionNumber = 2131099753;
			
			// aapt resource value: 0x7f060064
			public const int tvSettingsCurrentUser = 2131099748;
			
			// aapt resource value: 0x7f06006b
			public const int tvTestQuestion = 2131099755;
			
			// aapt resource value: 0x7f060004
			public const int tvTitle = 2131099652;
			
			// aapt resource value: 0x7f06002d
			public const int tvUser = 2131099693;
			
			// aapt resource value: 0x7f06001a
			public const int tvVideoTitle = 2131099674;
			
			// aapt resource value: 0x7f060017
			public const int txtCompletedDate = 2131099671;
			
			// aapt resource value: 0x7f060011
			public const int txtPartnerName = 2131099665;
			
			// aapt resource value: 0x7f06001b
			public const int txtTaskDay = 2131099675;
			
			// aapt resource value: 0x7f060013
			public const int txtTaskName = 2131099667;
			
			// aapt resource value: 0x7f060018
			public const int txtTestResult = 2131099672;
			
			// aapt resource value: 0x7f060028
			public const int txtWelcome = 2131099688;
			
			// aapt resource value: 0x7f06002c
			public const int vvHomeVideo = 2131099692;
			
			// aapt resource value: 0x7f060078
			public const int wvTestResults = 2131099768;
			
			// aapt resource value: 0x7f06007b
			public const int Add1 = 2131099771;
			
			// aapt resource value: 0x7f06007c
			public const int Add2 = 2131099772;
			
			// aapt resource value: 0x7f06007d
			public const int AltEmail = 2131099773;
			
			// aapt resource value: 0x7f06007e
			public const int altEmailBtn = 2131099774;
			
			// aapt resource value: 0x7f06007f
			public const int AltExpander = 2131099775;
			
			// aapt resource value: 0x7f060080
			public const int AltMainSec = 2131099776;
			
			// aapt resource value: 0x7f060081
			public const int btnA0 = 2131099777;
			
			// aapt resource value: 0x7f060082
			public const int btnA1 = 2131099778;
			
			// aapt resource value: 0x7f060083
			public const int btnA10 = 2131099779;
			
			// aapt resource value: 0x7f060084
			public const int btnA2 = 2131099780;
			
			// aapt resource value: 0x7f060085
			public const int btnA3 = 2131099781;
			
			// aapt resource value: 0x7f060086
			public const int btnA4 = 2131099782;
			
			// aapt resource value: 0x7f060087
			public const int btnA5 = 2131099783;
			
			// aapt resource value: 0x7f060088
			public const int btnA6 = 2131099784;
			
			// aapt resource value: 0x7f060089
			public const int btnA7 = 2131099785;
			
			// aapt resource value: 0x7f06008a
			public const int btnA8 = 2131099786;
			
			// aapt resource value: 0x7f06008b
			public const int btnA9 = 2131099787;
			
			// aapt resource value: 0x7f06008c
			public const int btnBegin = 2131099788;
			
			// aapt resource value: 0x7f06008d
			public const int btnHelp = 2131099789;
			
			// aapt resource value: 0x7f06008e
			public const int btnRetakeTest = 2131099790;
			
			// aapt resource value: 0x7f06008f
			public const int btnSignout = 2131099791;
			
			// aapt resource value: 0x7f060090
			public const int btnViewResults = 2131099792;
			
			// aapt resource value: 0x7f060091
			public const int Country = 2131099793;
			
			// aapt resource value: 0x7f060092
			public const int Email = 2131099794;
			
			// aapt resource value: 0x7f060093
			public const int Fname = 2131099795;
			
			// aapt resource value: 0x7f060094
			public const int ibDelete = 2131099796;
			
			// aapt resource value: 0x7f060095
			public const int ibEdit = 2131099797;
			
			// aapt resource value: 0x7f060096
			public const int ibResendInvite = 2131099798;
			
			// aapt resource value: 0x7f060097
			public const int ibSave = 2131099799;
			
			// aapt resource value: 0x7f060098
			public const int imgBtnCompleted = 2131099800;
			
			// aapt resource value: 0x7f060099
			public const int imgBtnTaskComp = 2131099801;
			
			// aapt resource value: 0x7f06009a
			public const int infoBtn2 = 2131099802;
			
			// aapt resource value: 0x7f06009b
			public const int lblPartnersTitle = 2131099803;
			
			// aapt resource value: 0x7f06009c
			public const int listView = 2131099804;
			
			// aapt resource value: 0x7f06009d
			public const int Lname = 2131099805;
			
			// aapt resource value: 0x7f06009e
			public const int lstViewResult = 2131099806;
			
			// aapt resource value: 0x7f06009f
			public const int lstViewVideos = 2131099807;
			
			// aapt resource value: 0x7f0600a0
			public const int lvDailyTasks = 2131099808;
			
			// aapt resource value: 0x7f0600a1
			public const int mainRelative = 2131099809;
			
			// aapt resource value: 0x7f0600a2
			public const int p_scroll = 2131099810;
			
			// aapt resource value: 0x7f0600a3
			public const int pEmail = 2131099811;
			
			// aapt resource value: 0x7f0600a4
			public const int pName = 2131099812;
			
			// aapt resource value: 0x7f0600a5
			public const int Postal = 2131099813;
			
			// aapt resource value: 0x7f0600a6
			public const int pPhone = 2131099814;
			
			// aapt resource value: 0x7f0600a7
			public const int rlCompleted = 2131099815;
			
			// aapt resource value: 0x7f0600a8
			public const int rlMain2 = 2131099816;
			
			// aapt resource value: 0x7f0600a9
			public const int SaveProfile = 2131099817;
			
			// aapt resource value: 0x7f0600aa
			public const int scMain = 2131099818;
			
			// aapt resource value: 0x7f0600ab
			public const int SFname = 2131099819;
			
			// aapt resource value: 0x7f0600ac
			public const int SLname = 2131099820;
			
			// aapt resource value: 0x7f0600ad
			public const int spouseCollapse = 2131099821;
			
			// aapt resource value: 0x7f0600ae
			public const int SpouseExpander = 2131099822;
			
			// aapt resource value: 0x7f0600af
			public const int State = 2131099823;
			
			// aapt resource value: 0x7f0600b0
			public const int textView = 2131099824;
			
			// aapt resource value: 0x7f0600b1
			public const int tggSpouse = 2131099825;
			
			// aapt resource value: 0x7f0600b2
			public const int toggleAccountability = 2131099826;
			
			// aapt resource value: 0x7f0600b3
			public const int toggleAssessment = 2131099827;
			
			// aapt resource value: 0x7f0600b4
			public const int toggleChallenge = 2131099828;
			
			// aapt resource value: 0x7f0600b5
			public const int tvQuestion = 2131099829;
			
			// aapt resource value: 0x7f0600b6
			public const int tvTimerText = 2131099830;
			
			// aapt resource value: 0x7f0600b7
			public const int txtEmail = 2131099831;
			
			// aapt resource value: 0x7f0600b8
			public const int txtFName = 2131099832;
			
			// aapt resource value: 0x7f0600b9
			public const int txtFragPassword = 2131099833;
			
			// aapt resource value: 0x7f0600ba
			public const int txtFragUserName = 2131099834;
			
			// aapt resource value: 0x7f0600bb
			public const int txtLName = 2131099835;
			
			// aapt resource value: 0x7f0600bc
			public const int txtName = 2131099836;
			
			// aapt resource value: 0x7f0600bd
			public const int txtNumber = 2131099837;
			
			// aapt resource value: 0x7f0600be
			public const int txtPass = 2131099838;
			
			// aapt resource value: 0x7f0600bf
			public const int txtTitle = 2131099839;
			
			// aapt resource value: 0x7f0600c0
			public const int txtUName = 2131099840;
			
			// aapt resource value: 0x7f0600c1
			public const int txtUsername = 2131099841;
			
			// aapt resource value: 0x7f0600c2
			public const int webTestResults = 2131099842;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int AddPartner = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int Collapse_animation = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int CustomIntroVideoListItem = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int CustomMenuListItem = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int CustomPartnerListItem = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int CustomTaskListItem = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int CustomTestResultListItem = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int CustomVideoListItem = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int DailyTaskExpanded = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int DailyTasks = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int Expand_animation = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int FreePreChalengeSignup = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int IntroVideos = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int LandingPage = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int LandingPage2 = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int Login = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int Main = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int Partners = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int PartnersExpanded = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int Profile = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int RevTestResults = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int Settings = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int TestCompleted = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int TestQuestions = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int TestResultView = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int TestRules = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int AddPartnerPage = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int FreePreChallengeSignup = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int IntroVideosList = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int IntroVideosListItem = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int PartnerList = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int Partners_Expanded = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int SettingsPage = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int TaskRow = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int TestCompletePage = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int TestQuestionPage = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int TestResultsListItem = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int TestResultsPage = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int TestResultsViewPage = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int TestRulesPage = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int VideoListPage = 2130903080;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class String
		{
			
			// aapt resource value: 0x7f040001
			public const int app_name = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int hello = 2130968576;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public class Style
		{
			
			// aapt resource value: 0x7f050000
			public const int Theme_Splash = 2131034112;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
	}
}
#pragma warning restore 1591
