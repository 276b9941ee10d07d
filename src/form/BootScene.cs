/*
 * Runs the boot screen: Init loads saved settings and the boot images, then starts a loader thread
 * whose Run method may make a registration request and then calls Load. Load fills the shared
 * AppData instance and several static tables from ten image sets and from the resource archive.
 * The loader thread clears th_ when it ends, and Main polls that field each frame so Update can
 * switch to form 1. While the loader works, _draw shows a background, a progress gauge driven by
 * loadCount_ and a blinking animation. After loading, a second thread fetches site information
 * over HTTP and stores the parsed fields in GameDefines.
 */
namespace form
{
	using System;

	using bririlin.common.cfg;
	using bririlin.unity.io;
	using bririlin.unity.ui;
	using bririlin.unity.util;
	using main;
	using mySystem.io;
	using mySystem.resource;
	using mySystem.ui;

	using mySystem.lib.counter;
	using mySystem.lib.graphics;
	using resource;
	using script;
	using java.io;
	using java.lang;
	using java.util;
	using objects;
	using Image = bririlin.unity.ui.Image;
	using Graphics = bririlin.unity.ui.Graphics;
	using Canvas = bririlin.unity.ui.Canvas;
	using UnityEngine;

	public class BootScene : MyFormBase, JRunnable
	{
		/// <summary>
		/// Blink timer for the loading animation; _draw calls its BlinkCount to choose between two
		/// animation frames.
		/// </summary>
		private Counter loadBlink_ = new Counter(6);

		/// <summary>
		/// Gauge maximum used for LOAD_TYPE_LOAD; a full Load raises loadCount_ to 46, so the gauge
		/// is clamped at the end.
		/// </summary>
		private const int LOAD_COUNT_MAX = 45;

		/// <summary>
		/// Shared AppData instance that receives settings and every table Load parses.
		/// </summary>
		private AppData ap_;

		/// <summary>
		/// Values of loadType_; each one chooses which gauge _draw shows and which branch Run
		/// takes.
		/// </summary>
		private const int LOAD_TYPE_FIRST_BOOT = 0;

		private const int LOAD_TYPE_LOAD = 1;

		private const int LOAD_TYPE_REGIST = 2;

		private const int LOADING_STATE_IMAGE = 0;

		/// <summary>
		/// 1 on the launch where systemLoadDOGEZAFlag_ was still 0, otherwise 0; _draw uses it to
		/// choose between the two boot animations.
		/// </summary>
		private int loadAnimType_;

		private Image bririlinImg_;

		/// <summary>
		/// Boot image set loaded in Init before the thread starts; _draw and DrawLoadTask take
		/// every frame from it by BootImageID.
		/// </summary>
		private ImageManager bootImg;

		/// <summary>
		/// Raw response bytes of the registration request made in Run.
		/// </summary>
		private byte[] regist_;

		/// <summary>
		/// Loader thread; Run's finally block sets it to null, and Main treats null as the signal
		/// to leave this form.
		/// </summary>
		private JThread th_;

		private int loadType_;

		/// <summary>
		/// Number of finished load steps; it is the gauge value, and the first ten steps also give
		/// the image record indices.
		/// </summary>
		private int loadCount_;

		private int loadCountMax_;

		/// <summary>
		/// Number of dots DrawLoadTask appends to the status text.
		/// </summary>
		private static int loadAnimeCount_;

		/// <summary>
		/// Makes the TalkingDataGA.DoCallAD call in Update happen at most once for this form
		/// instance.
		/// </summary>
		private bool isSend;

		/// <summary>
		/// When set, _draw draws it while its state is 1 and otherwise shows the authentication
		/// gauge in mode 2.
		/// </summary>
		private resource.NetRank.RegistSample netRegist_;

		public BootScene()
			: base(AppData.FORMID_BOOT)
		{
			// Form number 0; Main returns this number to keep the boot form current.
			SetMyNum(0);
		}

		/// <summary>
		/// Prepares input and settings, loads the boot images and starts the loader thread; it
		/// returns true at once, before any data is loaded.
		/// </summary>
		public override bool Init()
		{
			base.Init();
			gc_ = Canvas.GetInstance();
			ap_ = AppData.GetInstance();
			canvas_.SetKeyRepeatInterval(10);
			canvas_.SetKeyDoubleInterval(4);
			// Registers four back soft-key labels, a Japanese and an English form of each of two
			// labels.
			canvas_.RegistBackSoftLabel("帰宅");
			canvas_.RegistBackSoftLabel("Return");
			canvas_.RegistBackSoftLabel("次へ");
			canvas_.RegistBackSoftLabel("Next");
			loadCount_ = 0;
			// A saved file that loads has only index 4 corrected to 120, and it is saved again
			// only when that value differs; with no saved data, defaults are created and written
			// so later saves have a base.
			if (ap_.LoadSettingData())
			{
				if (ap_.systemSettingInfo_[4] != 120)
				{
					ap_.systemSettingInfo_[4] = 120;
					ap_.SaveSettingData();
				}
			}
			else
			{
				ap_.InitSystemInfo();
				ap_.SaveSettingData();
			}
			// The flag is persisted at once, so only the first launch gets animation type 1 and
			// every later launch gets type 0.
			if (ap_.systemLoadDOGEZAFlag_ == 0)
			{
				loadAnimType_ = 1;
				ap_.systemLoadDOGEZAFlag_ = 1;
				ap_.SaveSettingData();
			}
			else
			{
				loadAnimType_ = 0;
			}
			// Loaded before the thread starts because _draw reads bootImg from the first frame.
			bootImg = AppData.LoadImg(bootImg, AppData.RSRES_LOAD);
			JSystem.Gc();
			loadType_ = 0;
			// Load's failure path sets index 9 to 1, so the next launch starts in
			// LOAD_TYPE_FIRST_BOOT; Run later replaces this value with LOAD or REGIST.
			if (ap_.systemSettingInfo_[9] == 0)
			{
				loadType_ = 1;
			}
			loadCount_ = 0;
			// Run executes on this thread through JRunnable; while th_ is non-null, Main keeps
			// returning this form's number.
			th_ = new JThread(this);
			th_.Start();
			return true;
		}

		/// <summary>
		/// 起動タスク実行
		/// </summary>
		public void Run()
		{
			// Result of Load; it is only used to leave the loop below.
			bool loaded = false;
			try
			{
				// Index 4 is raised to at least 120 and saved before the countdown below.
				if (ap_.systemSettingInfo_[4] < 120)
				{
					ap_.systemSettingInfo_[4] = 120;
					ap_.SaveSettingData();
				}

				// Index 6 is a launch countdown that is saved every launch; for example, from 8 it
				// reaches 0 on the eighth launch and triggers registration when REGIST_ENABLE is
				// set.
				ap_.systemSettingInfo_[6]--;
				ap_.SaveSettingData();

				//体験版では認証しない
				if (Config.TRIAL_VERSION)
				{
					loadType_ = LOAD_TYPE_LOAD;
				}
				else
				{
					//8ゲーム起動で認証
					bool authFlag = ap_.systemSettingInfo_[6] <= 0 && Config.REGIST_ENABLE;

					if (authFlag)
					{
						loadType_ = LOAD_TYPE_REGIST;
					}
					else
					{
						loadType_ = LOAD_TYPE_LOAD;
					}
				}

				//初回起動を考慮
				if (loadType_ == LOAD_TYPE_FIRST_BOOT)
				{
					loadCount_ = 0;
					loadType_ = LOAD_TYPE_LOAD;
				}

				if (loadType_ == LOAD_TYPE_REGIST)
				{
					// With DEBUG_CMD set, the request is skipped and the countdown is not reset,
					// so every later launch goes down this path again.
					if (!Config.DEBUG_CMD)
					{
						try
						{
							// The countdown is reset to 8 only if this call returns without
							// throwing.
							regist_ = ap_.CgiRegist("-1", "0");

							if (regist_ != null)
							{
								string newStr = JString.New(regist_);
							}

							ap_.systemSettingInfo_[6] = 8;
							ap_.SaveSettingData();
						}
						catch (Exception e)
						{
							// A failed request shows the HTTP error text, removes every form and
							// returns; the finally block still clears th_, but the self-site
							// thread is not started.
							Log.Info(e);
							Dialog d = new Dialog(0, LT("エラー"));
							d.SetText(ap_.GetHttpErrorText());
							d.Show();
							FormManager.GetInstance().RemoveAllForms();
							return;
						}
					}
					loadType_ = LOAD_TYPE_LOAD;
				}

				//データロード
				if (loadType_ == LOAD_TYPE_LOAD)
				{
					// Load runs once here; a GC and a thread yield follow it whatever the result.
					while (true)
					{
						loaded = this.Load();
						JSystem.Gc();
						JThread.Yield();
						if (loaded) {
							break;
						} else {
							break;
						}
					}
				}

			}
			catch (Exception err)
			{
				// Exceptions are only logged, so the finally block and the self-site request below
				// still run.
				if (Config.PRINT)
				{
					Log.Info(err);
				}
			}
			finally
			{
				// Runs on every exit from the try, including the early return, so Main always sees
				// null eventually and moves on.
				th_ = null;
			}

			//自検査サイトから情報を取得
			JThread load = new JThread(getSelfSite);
			load.Start();
		}

		/// <summary>
		/// Requests site information for this game and channel and passes each '@'-separated record
		/// to getInfo; a null response returns quietly, and a response with neither '@' nor '~' is
		/// ignored. Any exception, including one from getInfo, is logged as a warning and stops
		/// processing of the remaining records.
		/// </summary>
		public void getSelfSite()
		{
			int pid = GameDefines.GAME_ID;

			try
			{
				// The query becomes base + "pid=" + id + "&channel=" + channel; for example, id 12
				// and channel A give "...pid=12&channel=A".
				String channelStr = "&channel=" + ThirdPartyPlatform.ChannelId;
				byte[] result = Http.Connect(cfg.MyConfig.URL_GETSELFSITE + "pid=" + pid + channelStr, null, false);

				if (result == null) return;

				string info = System.Text.Encoding.UTF8.GetString(result);

				// Records are handled in order, so GameDefines.siteArr ends with the last record's
				// fields; for "3~1~u@4~0~v" siteArr ends as {4,0,v}, and the URL stays u.
				if (info.Contains("@")) {
					string[] infoArr = info.Split ('@');
					foreach (var infoTemp in infoArr)
					{
						getInfo (infoTemp);
					}
				} else if (info.Contains("~")) {
					getInfo (info);
				}
			}
			catch (Exception e) {
				Debug.LogWarning (e);
			}
		}

		/// <summary>
		/// Splits one record on '~' into the shared GameDefines.siteArr, replacing the previous
		/// record. Field 0 must parse as an integer, and a record with fewer than two fields
		/// throws. Only when field 1 is exactly "1" does field 2 become ButtonsURL_SeltSite; for
		/// example, "2~1~abc" sets it to abc and "2~0~abc" leaves it unchanged.
		/// </summary>
		private void getInfo(string info)
		{
			GameDefines.siteArr = info.Split('~');
			int opCount = Convert.ToInt32(GameDefines.siteArr [0]);
			if (GameDefines.siteArr [1] == "1") {
				GameDefines.ButtonsURL_SeltSite = GameDefines.siteArr [2];
			}
		}

		public override bool Update()
		{
			base.Update();
			// Any result other than this form's number switches to ap_.forms_[next]; in the shown
			// code that result is 1 once loading has ended.
			int next = Main(update_);
			if (next != GetMyNum())
			{
				FormManager.GetInstance().ChangeCurrentForm(ap_.forms_[next], false);
			}

			// Sends the ad call once, on the first update where IsForeign is 1.
			if (GameDefines.IsForeign == 1 && !isSend)
			{
				TalkingDataGA.DoCallAD (string.Empty);
				isSend = true;
			}
			return true;
		}

		/// <summary>
		/// Decides the next form number each frame; the frame argument does not affect the result.
		/// </summary>
		public int Main(int frame)
		{

			if (AppData.DEBUG_INFO && CanvasEx.GetKeyA(gc_, INPUT_KEY.D))
			{
			}

			// This becomes true on the first frame after Run's finally block, whether loading
			// succeeded or failed or registration stopped early.
			if (th_ == null)
			{
				return 1;
			}

			return GetMyNum();
		}

		private bool ResDownLoad()
		{
			return false;
		}


		/// <summary>
		/// Loads ten image sets, builds sprite tables from two of them, then parses each archive
		/// table into AppData or static fields, adding one to loadCount_ per step for the gauge. It
		/// returns true when every step completes. Any exception closes the archive, sets settings
		/// index 9 to 1, shows "init err" with the step count, waits a second, removes every form
		/// and returns false.
		/// </summary>
		private bool Load()
		{

			try
			{
				// --------------------------   ロード開始   --------------------------
				JarInflater archive_ = null;

				try
				{
					resource.EventWindow.CreateTitle(-1, 0);

					int LOAD_TARGET = 1;

					// With loadCount_ starting at 0, these ten calls read image records 1 to 10 in
					// order; reordering the lines changes which record each field receives.
					ap_.commonImg = AppData.LoadImg(ap_.commonImg, LOAD_TARGET + (loadCount_++));
					ap_.titleImg = AppData.LoadImg(ap_.titleImg, LOAD_TARGET + (loadCount_++));
					ap_.headImg_ = AppData.LoadImg(ap_.headImg_, LOAD_TARGET + (loadCount_++));
					ap_.bodyImg_ = AppData.LoadImg(ap_.bodyImg_, LOAD_TARGET + (loadCount_++));
					ap_.trophyImg_ = AppData.LoadImg(ap_.trophyImg_, LOAD_TARGET + (loadCount_++));

					ap_.floorMenSetImg = AppData.LoadImg(ap_.floorMenSetImg, LOAD_TARGET + (loadCount_++));
					ap_.floorWomenSetImg = AppData.LoadImg(ap_.floorWomenSetImg, LOAD_TARGET + (loadCount_++));

					ap_.guestImage = AppData.LoadImg(ap_.guestImage, LOAD_TARGET + (loadCount_++));
					ap_.objImg = AppData.LoadImg(ap_.objImg, LOAD_TARGET + (loadCount_++));
					ap_.roomImg = AppData.LoadImg(ap_.roomImg, LOAD_TARGET + (loadCount_++));

					//描画情報設定
					RoomObject.itemDrawInfo = JTool.MakeArray<MySprite[][]>(new int[] { ap_.objImg.img.Length, 2 });
					// Each object image gets two entries that differ only in the fourth argument,
					// 0 for index 1 and 48 for index 0; the third argument is 23 minus the image
					// height, for example 23 − 40 = −17.
					for (int i = 0; i < ap_.objImg.img.Length; i++)
					{
						Image img = ap_.objImg.img[i];
						RoomObject.itemDrawInfo[i][1] = new MySprite(i, 0, 23 - img.GetHeight(), 0, 0, 48, img.GetHeight());
						RoomObject.itemDrawInfo[i][0] = new MySprite(i, 0, 23 - img.GetHeight(), 48, 0, 48, img.GetHeight());
					}
					loadCount_++;

					//描画情報設定
					RoomObject.roomDrawInfo = new MySprite[ap_.roomImg.img.Length];
					// Room entries use the full image size, with 53 minus the height as the third
					// argument; for example, height 60 gives −7.
					for (int i = 0; i < ap_.roomImg.img.Length; i++)
					{
						Image img = ap_.roomImg.img[i];
						RoomObject.roomDrawInfo[i] = new MySprite(i, 0, 53 - img.GetHeight(), 0, 0, img.GetWidth(), img.GetHeight());
					}
					loadCount_++;

					if (archive_ != null)
					{
						archive_.Close();
					}
					archive_ = null;

					//サウンドロード
					IApplication.GetCurrentApp().RunOnUiThread(() => ap_.sndMana_ = SoundManager.GetInstance(), false);

					// The data tables come from one archive record; scr.inf lists their file
					// names, one per line.
					archive_ = new JarInflater(RecordStore.ReadRecord(AppData.RS_RESOURCE, AppData.RSRES_XLS));

					String[] fileCsv = MyConnection.LoadStringArray(archive_, "scr.inf", "\n");

					// Each table below reads fileCsv[file_index++], so the parse order here must
					// match the line order in scr.inf.
					int file_index = 0;

					// 来客名
					string dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					// The guest-name file is read so that file_index moves past it.
					String[] line = CanvasEx.Split(dataCsv, "\n", true, true);
					int cnt = 0;
					loadCount_++;

					// 面談一覧
					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);

					// Three lines make one interview entry (name, cost, know value), and the cost
					// is stored times 10; 7 lines give 2 entries, the last line is left out, and a
					// cost of "15" becomes 150.
					int max = line.Length / 3;

					ap_.interviewName_ = new string[max];
					ap_.interviewCost_ = new int[max];
					ap_.interviewKnow_ = new int[max];

					cnt = 0;
					for (int i = 0; i < max; i++)
					{
						ap_.interviewName_[i] = line[cnt];
						ap_.interviewCost_[i] = 10 * JInteger
							.ParseInt(line[cnt + 1]);
						ap_.interviewKnow_[i] = JInteger.ParseInt(line[cnt + 2]);
						cnt += 3;
					}
					loadCount_++;

					// オブジェ
					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);

					// Objects are grouped into eight packs by their first CSV field. The first
					// pass counts lines per pack, and the second fills the packs in pack order
					// from consecutive lines, so the file must be sorted by pack. For example, ids
					// 0,0,2 give counts {2,0,1}. A pack id outside 0–7 throws and fails the load.
					ap_.objData_ = new ObjectData[8][];
					


					int[] packCnt = new int[8];
					for (int i = 0; i < line.Length; i++)
					{
						String[] s = CanvasEx.Split(line[i], ",");
						packCnt[JInteger.ParseInt(s[0])]++;
					}

					for (int i = 0; i < packCnt.Length; i++)
					{
						ap_.objData_[i] = new ObjectData[packCnt[i]];
					}

					cnt = 0;
					for (int i = 0; i < ap_.objData_.Length; i++)
					{

						for (int j = 0; j < ap_.objData_[i].Length; j++)
						{

							ap_.objData_[i][j] = new ObjectData();
							ap_.objData_[i][j].Load(line[cnt++]);
							// Stays int.MinValue when no image name matches; when several names
							// match, the last match wins.
							ap_.objData_[i][j].imgID_ = int.MinValue;

							for (int k = 0; k < ap_.objImg.GetNames().Length; k++)
							{
								if (ap_.objImg.GetName(k).Equals(ap_.objData_[i][j].imgName))
								{
									ap_.objData_[i][j].imgID_ = k;
								}
							}
						}
					}

					loadCount_++;

					// 問題文
					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					ap_.problemData_ = new ProblemData[line.Length];
					ap_.problemFirstFlag_ = new byte[line.Length];

					for (int i = 0; i < line.Length; i++)
					{
						ap_.problemData_[i] = new ProblemData();

						ap_.problemData_[i].Load(line[i]);
						ap_.problemData_[i].ID = i;

						// Problems 4 and 5 start with the first flag set; all others start
						// cleared.
						if (i == 4 || i == 5)
							ap_.problemFirstFlag_[i] = 1;
						else
							ap_.problemFirstFlag_[i] = 0;
					}
					loadCount_++;

					// 助手
					dataCsv = JString.New(MyConnection.LoadDataAsByte(
						archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					ap_.assiData_ = new AssistantData[line.Length];

					for (int i = 0; i < line.Length; i++)
					{
						ap_.assiData_[i] = new AssistantData();
						ap_.assiData_[i].Load(line[i]);
						ap_.assiData_[i].ID = i;
					}
					loadCount_++;

					// ポップアップ
					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					ap_.popupHeadID_ = new int[line.Length];
					ap_.popupBodyID_ = new int[line.Length];
					ap_.popupText_ = new string[line.Length];

					for (int i = 0; i < line.Length; i++)
					{
						// Each popup row holds a head id, a body id and the text, with tabs in the
						// text turned into newlines.
						String[] s = CanvasEx.Split(line[i], ",");
						ap_.popupHeadID_[i] = JInteger.ParseInt(s[0]);
						ap_.popupBodyID_[i] = JInteger.ParseInt(s[1]);
						ap_.popupText_[i] = CanvasEx.Replace(s[2], "\t", "\n");

						Log.Info(s[1]);
					}

					loadCount_++;

					// 固定イベント
					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					ap_.fixedEvent_ = new FixEvent[line.Length];

					for (int i = 0; i < line.Length; i++)
					{
						ap_.fixedEvent_[i] = new FixEvent();
						ap_.fixedEvent_[i].Load(line[i]);
					}
					loadCount_++;

					// 会話
					dataCsv = JString.New(MyConnection.LoadDataAsByte(
						archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, false);
					ap_.talkList_ = new TalkData[line.Length];
					for (int i = 0; i < line.Length; i++)
					{
						ap_.talkList_[i] = new TalkData();
						ap_.talkList_[i].Load(line[i]);
					}
					loadCount_++;

					// テーマタイトル
					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					ap_.comTheme_ = new ComicData[line.Length];
					for (int i = 0; i < ap_.comTheme_.Length; i++)
					{
						ap_.comTheme_[i] = new ComicData();
						ap_.comTheme_[i].Load(0, line[i]);
						ap_.comTheme_[i].ID = i;
					}
					loadCount_++;

					// 対象ステージ名
					dataCsv = JString.New(MyConnection.LoadDataAsByte(
						archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					ap_.comStage_ = new ComicData[line.Length];
					for (int i = 0; i < ap_.comStage_.Length; i++)
					{
						ap_.comStage_[i] = new ComicData();
						ap_.comStage_[i].Load(1, line[i]);
						ap_.comStage_[i].ID = i;
					}
					loadCount_++;

					// 舞台設定
					dataCsv = JString.New(MyConnection.LoadDataAsByte(
						archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, false);
					ap_.comSetting_ = new ComicData[line.Length];
					for (int i = 0; i < ap_.comSetting_.Length; i++)
					{
						ap_.comSetting_[i] = new ComicData();
						ap_.comSetting_[i].Load(2, line[i]);
					}
					loadCount_++;

					// 突発イベント
					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					ap_.comEvent_ = new ComicData[line.Length];
					for (int i = 0; i < ap_.comEvent_.Length; i++)
					{
						ap_.comEvent_[i] = new ComicData();
						ap_.comEvent_[i].Load(3, line[i]);
					}
					loadCount_++;

					// 最初に出す参加媒体
					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, false);
					ap_.publishData_ = new Publisher[3][];

					Vector[] sortPub = new Vector[3];
					sortPub[0] = new Vector();
					sortPub[1] = new Vector();
					sortPub[2] = new Vector();

					for (int i = 0; i < line.Length; i++)
					{
						Publisher p = new Publisher();
						p.Load(line[i]);
						sortPub[p.attribute_].AddElement(p);
					}

					ap_.publishData_[0] = new Publisher[sortPub[0].Size()];
					ap_.publishData_[1] = new Publisher[sortPub[1].Size()];
					ap_.publishData_[2] = new Publisher[sortPub[2].Size()];

					for (int j = 0; j < ap_.publishData_.Length; j++)
					{
						for (int i = 0; i < ap_.publishData_[j].Length; i++)
						{
							ap_.publishData_[j][i] = (Publisher)sortPub[j].ElementAt(i);
							ap_.publishData_[j][i].ID = i;
						}
					}

					loadCount_++;

					// 編集企画

					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, false);

					ap_.planData_ = new PlanData[line.Length];
					for (int i = 0; i < ap_.planData_.Length; i++)
					{
						ap_.planData_[i] = new PlanData();
						// Unlike the other loaders, PlanData.Load also receives the row index.
						ap_.planData_[i].Load(i, line[i]);
						ap_.planData_[i].ID = i;
					}

					loadCount_++;

					// 外出場所

					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					ap_.goOutData_ = new GoOutData[line.Length];
					ap_.goOutFirstFlag_ = new byte[line.Length];
					for (int i = 0; i < ap_.goOutData_.Length; i++)
					{
						ap_.goOutData_[i] = new GoOutData();
						ap_.goOutData_[i].Load(line[i]);
						ap_.goOutData_[i].ID = i;
						ap_.goOutFirstFlag_[i] = 0;
					}

					loadCount_++;

					// ヘルプ

					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, false);
					ap_.helpData_ = new Help[line.Length];
					for (int i = 0; i < ap_.helpData_.Length; i++)
					{
						ap_.helpData_[i] = new Help();
						ap_.helpData_[i].Load(line[i]);
					}

					loadCount_++;

					// 吹き出しサーフェース

					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					// Each balloon row holds four integers, read in order into u, v, w and h.
					ObjectBase.balloonList = new MySprite[line.Length];
					for (int i = 0; i < line.Length; i++)
					{
						String[] s = CanvasEx.Split(line[i], ",");

						int cnt1 = 0;

						ObjectBase.balloonList[i] = new MySprite();
						ObjectBase.balloonList[i].u = JInteger.ParseInt(s[cnt1++]);
						ObjectBase.balloonList[i].v = JInteger.ParseInt(s[cnt1++]);
						ObjectBase.balloonList[i].w = JInteger.ParseInt(s[cnt1++]);
						ObjectBase.balloonList[i].h = JInteger.ParseInt(s[cnt1++]);
					}

					// In English, every balloon is overwritten with a 50×10 strip at v = 10 × its
					// English order; for example, order 3 gives v = 30.
					if (Language.English())
					{
						for (int i = 0; i < ObjectBase.balloonList.Length; i++)
						{
							int j = ObjectBase
								.GetConvFukidashiOrderEN((ObjectBase.BALLOON)i);
							ObjectBase.balloonList[i].u = 0;
							ObjectBase.balloonList[i].v = 10 * j;
							ObjectBase.balloonList[i].w = 50;
							ObjectBase.balloonList[i].h = 10;
						}
					}

					loadCount_++;

					// ゲーム開始時のパラメータ
					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					ap_.dataList_ = new int[line.Length][][];
					for (int i = 0; i < line.Length; i++)
					{
						ap_.dataList_[i] = ap_.LoadDataList(line[i]);
					}
					loadCount_++;

					// アイテムデータ

					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					ap_.itemList_ = new ObjectBase[line.Length];

					for (int i = 0; i < line.Length; i++)
					{
						ap_.itemList_[i] = ObjectBase.LoadItem(line[i]);
					}

					loadCount_++;

					// トロフィー

					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					ap_.trophyList_ = new ObjectBase[line.Length];
					for (int i = 0; i < ap_.trophyList_.Length; i++)
					{
						ap_.trophyList_[i] = ObjectBase.LoadTrophy(line[i]);
					}
					loadCount_++;

					// コンボデータ

					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					// Each combo row becomes an int array whose length equals the row's field
					// count.
					ComicData.combiList = new int[line.Length][];
					for (int i = 0; i < line.Length; i++)
					{
						String[] s = CanvasEx.Split(line[i], ",", true, true);
						ComicData.combiList[i] = new int[s.Length];

						for (int j = 0; j < s.Length; j++)
						{
							ComicData.combiList[i][j] = JInteger.ParseInt(s[j]);
						}
					}
					loadCount_++;

					// 採用

					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					ap_.adoptList_ = new Adopt[line.Length];

					for (int i = 0; i < ap_.adoptList_.Length; i++)
					{
						ap_.adoptList_[i] = new Adopt();
						ap_.adoptList_[i].Load(line[i]);
					}
					loadCount_++;

					// ランクデータ

					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					ap_.rankData_ = new RankData[line.Length];

					for (int i = 0; i < ap_.rankData_.Length; i++)
					{
						ap_.rankData_[i] = new RankData();
						ap_.rankData_[i].Load(line[i]);
					}
					loadCount_++;

					// ニュース

					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, false);
					ap_.newsTxt_ = new string[line.Length];
					ap_.newsHeadLine_ = new string[line.Length];
					ap_.newsAttribute_ = new int[line.Length];
					for (int i = 0; i < line.Length; i++)
					{
						// SetStrStream fills a shared stream, and the Get calls read its '|'
						// fields in order (attribute, headline, text), so they must follow the
						// field order.
						MyConnection.SetStrStream(line[i], "|");
						ap_.newsAttribute_[i] = MyConnection.GetStrStreamInt();
						ap_.newsHeadLine_[i] = MyConnection.GetStrStreamStr();
						ap_.newsTxt_[i] = MyConnection.GetStrStreamStr();
					}
					loadCount_++;

					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					ap_.finadata_ = new FindData[line.Length];
					for (int i = 0; i < line.Length; i++)
					{
						ap_.finadata_[i] = new FindData();
						ap_.finadata_[i].Load(line[i]);
					}
					loadCount_++;

					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, false);
					ap_.evMessage_ = new string[line.Length];
					ap_.evMessageType_ = new int[line.Length];
					ap_.evMessageSEID_ = new int[line.Length];
					for (int i = 0; i < line.Length; i++)
					{
						// Event-message rows are type, text with tabs made into newlines, and an
						// integer third field.
						MyConnection.SetStrStream(line[i], "|");
						ap_.evMessageType_[i] = MyConnection.GetStrStreamInt();
						ap_.evMessage_[i] = MyConnection.GetStrStreamStr().Replace('\t', '\n');
						ap_.evMessageSEID_[i] = MyConnection.GetStrStreamInt();
					}

					loadCount_++;


					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, false);
					ap_.dialogType_ = new int[line.Length];
					ap_.dialogStr_ = new string[line.Length];
					ap_.dialogPay_ = new int[line.Length];

					for (int i = 0; i < line.Length; i++)
					{
						// Dialog rows are type, text with tabs made into newlines, and pay.
						MyConnection.SetStrStream(line[i], "|");
						ap_.dialogType_[i] = MyConnection.GetStrStreamInt();
						ap_.dialogStr_[i] = MyConnection.GetStrStreamStr().Replace('\t', '\n');
						ap_.dialogPay_[i] = MyConnection.GetStrStreamInt();
					}

					loadCount_++;

					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					ap_.seEvent_ = new SerialEvent[line.Length];
					for (int i = 0; i < line.Length; i++)
					{
						ap_.seEvent_[i] = new SerialEvent();
						ap_.seEvent_[i].Load(line[i]);
						ap_.seEvent_[i].ID_ = i;
					}
					loadCount_++;

					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					Publisher.miniCharList_ = new int[line.Length][];
					for (int i = 0; i < line.Length; i++)
					{
						// The first number is the count of values that follow; for example,
						// "3,4,5,6" gives {4,5,6}.
						MyConnection.SetStrStream(line[i], ",");
						Publisher.miniCharList_[i] = new int[MyConnection.GetStrStreamInt()];
						for (int j = 0; j < Publisher.miniCharList_[i].Length; j++)
						{
							Publisher.miniCharList_[i][j] = MyConnection.GetStrStreamInt();
						}
					}
					loadCount_++;

					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					Publisher.winningManStrList_ = new string[line.Length];
					Publisher.winningManAgeList_ = new int[line.Length];
					for (int i = 0; i < line.Length; i++)
					{
						// Each row is a name followed by an age.
						MyConnection.SetStrStream(line[i], ",");
						Publisher.winningManStrList_[i] = MyConnection.GetStrStreamStr();
						Publisher.winningManAgeList_[i] = MyConnection.GetStrStreamInt();
					}
					loadCount_++;

					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					ap_.ranking_ = new Ranking[line.Length];
					for (int i = 0; i < line.Length; i++)
					{
						ap_.ranking_[i] = new Ranking();
						ap_.ranking_[i].Load(line[i]);
						ap_.ranking_[i].ID_ = i;
					}
					loadCount_++;

					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					ap_.knowEffect_ = new KnowEffect[line.Length];
					for (int i = 0; i < line.Length; i++)
					{
						ap_.knowEffect_[i] = new KnowEffect();
						ap_.knowEffect_[i].Load(line[i]);
						ap_.knowEffect_[i].ID_ = i;
					}
					loadCount_++;

					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					ap_.fanLetterTable_ = new FanLetterTable[line.Length];
					for (int i = 0; i < line.Length; i++)
					{
						ap_.fanLetterTable_[i] = new FanLetterTable();
						ap_.fanLetterTable_[i].Load(line[i]);
					}
					loadCount_++;

					dataCsv = JString.New(MyConnection.LoadDataAsByte(archive_, fileCsv[file_index++]));
					line = CanvasEx.Split(dataCsv, "\n", true, true);
					ap_.fanLetter_ = new FanLetter[line.Length];
					for (int i = 0; i < line.Length; i++)
					{
						ap_.fanLetter_[i] = new FanLetter();
						ap_.fanLetter_[i].Load(line[i]);
						ap_.fanLetter_[i].ID_ = i;
					}
				}
				finally
				{
					// Runs on success and on failure, so the archive is closed before the outer
					// catch shows its dialog.
					if (archive_ != null)
					{
						archive_.Close();
						archive_ = null;
					}
				}
				// On success this gives 46 against LOAD_COUNT_MAX 45; DrawLoadTask computes
				// 46/45×102 ≈ 104 and clamps it to 100.
				loadCount_++;
				if (AppData.DEBUG_PRINT)
				{
					Log.Info("load count max=" + loadCount_);
				}
				// --------------------------   ロード終了   --------------------------
				return true;
			}
			catch (Exception e2)
			{
				if (AppData.DEBUG_PRINT)
				{
					Log.Info(e2);
				}
				// Makes the next Init start in LOAD_TYPE_FIRST_BOOT; a failure to save is ignored
				// so the dialog still appears.
				ap_.systemSettingInfo_[9] = 1;
				try
				{
					ap_.SaveSettingData();
				}
				catch (Exception)
				{
				}
				// The count shows how many steps finished; for example, a failure while parsing
				// the object table shows 14.
				CanvasEx.ShowDialog("init err", LT(string.Empty, loadCount_));
				JThread.Sleep(1000);
				FormManager.GetInstance().RemoveAllForms();
			}
			return false;
		}

		//----------------------------------------------------------------
		//----------------------------------------------------------------
		public override void Draw(Graphics g)
		{
			// Nothing is drawn until the game view reports a non-zero size.
			if (surface.GameView.GetInstance().GetGameWidth() == 0
					|| surface.GameView.GetInstance().GetGameHeight() == 0)
			{
				return;
			}
			base.Draw(g);
			GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
			_draw(g, draw_);
		}

		/// <summary>
		/// Draws one boot frame: a background, a gauge chosen by loadType_, the title image and the
		/// animation chosen by loadAnimType_.
		/// </summary>
		public void _draw(Graphics g, int frameCount)
		{
			g.ClearRect(0f, 0f, 240f, 480f);

			// Centres the 480-high background vertically; for example, a game height of 400 gives
			// y = 40, so the image is drawn at −40. Heights above 480 are clamped to 0.
			int y = (480 - surface.GameView.GetInstance().GetGameHeight()) / 2;
			if (y < 0) y = 0;

			GraphicsEx.DrawImageEx(g, bootImg.GetImg((int)BootImageID.loadBg), 0, -y);

			if (loadType_ == LOAD_TYPE_FIRST_BOOT)
			{
				DrawLoadTask(g, bririlinImg_, 0 /*LOADING_STATE_IMAGE*/, loadCount_,
						loadCountMax_ - 1);
			}

			if (loadType_ == LOAD_TYPE_LOAD)
			{
				DrawLoadTask(g, bririlinImg_, 1, loadCount_,
						LOAD_COUNT_MAX);
			}

			if (netRegist_ != null)
			{
				if (netRegist_.GetState() == 1)
				{
					netRegist_.Draw(g);
				}
				else
				{
					DrawLoadTask(g, bririlinImg_, 2, 0, 1);
				}
			}

			int W = surface.GameView.GetInstance().GetGameWidth();
			int H = surface.GameView.GetInstance().GetGameHeight();

			// The title image is centred horizontally, 28 pixels above the bottom edge.
			GraphicsEx.DrawImageEx(g, bootImg.GetImg((int)BootImageID.title2), W / 2
					- bootImg.GetImg((int)BootImageID.title2).GetWidth() / 2, H - 28);

			// 0 or 1 each frame; type 0 uses it to pick source x 0 or 25 from 25×32 cells.
			int blink = loadBlink_.BlinkCount() ? 1 : 0;


			// Type 1 draws a fixed piece and a 20×29 piece; on the alternate frame the top 22 rows
			// shift down one pixel while the bottom 7 rows stay in place.
			if (loadAnimType_ == 0)
			{
				GraphicsEx.DrawImageEx(g, bootImg.GetImg((int)BootImageID.loadAnime), W - 32, H - 34, blink * 25, 0, 25, 32);
			}
			else
			{
				GraphicsEx.DrawImageEx(g, bootImg.GetImg((int)BootImageID.loadAnime2), W - 52, H - 31, 20, 0, 40, 29);

				if (loadBlink_.BlinkCount())
				{
					GraphicsEx.DrawImageEx(g, bootImg.GetImg((int)BootImageID.loadAnime2), W - 48 - 35, H - 32, 0, 0, 20, 29);
				}
				else
				{
					GraphicsEx.DrawImageEx(g, bootImg.GetImg((int)BootImageID.loadAnime2), W - 48 - 35, H - 32 + 1, 0, 0, 20, 22);
					GraphicsEx.DrawImageEx(g, bootImg.GetImg((int)BootImageID.loadAnime2), W - 48 - 35, H - 32 + 22, 0, 22, 20, 7);
				}
			}
		}

		/// <summary>
		/// Draws a stacked frame, a status text and a 102-pixel gauge. Mode 0 shows first-boot
		/// text, mode 2 authentication text, and any other mode launch text, each followed by
		/// loadAnimeCount_ dots. The fill is val/max × 102, clamped to 0–100, with max 0 treated as
		/// 1; for example, 23 of 45 gives 52.
		/// </summary>
		public void DrawLoadTask(Graphics g, Image img, int mode, int val, int max)
		{
			int x = 63;
			// Centres a 148-pixel block; for example, a game height of 400 gives y = 126.
			int y = (surface.GameView.GetInstance().GetGameHeight() - 148) / 2;
			int i;

			// Four copies of frameBg are stacked diagonally at offsets 24, 16, 8 and 0, each with
			// its own SetRenderMode values.
			for (i = 0; i < 4; i++)
			{
				g.SetRenderMode(0, 160 + 32 * i, (255 - (160 + 32 * i)));
				GraphicsEx.DrawImageEx(g, bootImg.GetImg((int)BootImageID.frameBg), x + (3 - i) * 8, y + (3 - i) * 8);
			}

			string txt = LT("ｱﾌﾟﾘ起動中");

			if (mode == 0)
			{
				txt = LT("初回起動中");
			}

			if (mode == 2)
			{
				txt = LT("認証中");
			}

			for (i = 0; i < loadAnimeCount_; i++)
			{
				txt += ".";
			}

			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			GraphicsEx.DrawAnchorString(g, txt, 0, y + 128, 240, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);

			int maxTmp = max;
			int valTmp = val;

			if (maxTmp == 0)
			{
				maxTmp = 1;
			}

			GraphicsEx.DrawImageEx(g, bootImg.GetImg((int)BootImageID.gage), x + 6, y + 74 - 5, 0, 0, 102, 10);

			int per = (int)(((float)valTmp / (float)maxTmp) * 102);
			if (per < 0) per = 0;
			if (per > 100) per = 100;
			GraphicsEx.DrawImageEx(g, bootImg.GetImg((int)BootImageID.gage), x + 6, y + 74 - 5, 0, 10, per, 10);
			// The marker sits at the right end of the filled part of the gauge.
			GraphicsEx.DrawImageEx(g, bootImg.GetImg((int)BootImageID.gagebar), x + 6 + per, y + 74 - 46);
			GraphicsEx.SetOffsetPos(0, 0);
		}

		public override bool Finish()
		{
			return true;
		}

		public override bool Resume()
		{
			return true;
		}


		/// <summary>
		/// Draws a strip w pixels wide centred on x = 120: a 9-pixel left cap from source x 60,
		/// whole 9-pixel tiles from x 69, a partial tile for the remainder, then a right cap from x
		/// 78. For example, w = 40 gives 2 tiles and a 4-pixel remainder, with the caps at 100 and
		/// 131.
		/// </summary>
		private void DrawRepeat(Graphics g, Image img, int y, int w)
		{
			int x = 120 - w / 2;

			int left_w = 9;
			GraphicsEx.DrawImageEx(g, img, x, y,
					60,
					0, left_w, 57);

			int center_w = 9;

			int rep_n = (w - left_w * 2) / (center_w);
			int rep_mod = w - left_w * 2 - rep_n * center_w;

			int cx = 0;
			for (int i = 0; i < rep_n; i++)
			{
				GraphicsEx.DrawImageEx(g, img, x + left_w + i * center_w, y,
						69,
						0, center_w,
						57);
				cx += center_w;
			}
			if (0 < rep_mod)
			{
				GraphicsEx.DrawImageEx(g, img, x + left_w + cx, y,
						69,
						0, rep_mod,
						57);
			}

			GraphicsEx.DrawImageEx(g, img, x + cx + left_w + rep_mod, y,
					78, 0, left_w,
					57);
		}

		/// <summary>
		/// Copies the stream in 1024-byte chunks until Read returns a negative count and returns
		/// all the bytes read; the stream is not closed here.
		/// </summary>
		public static byte[] Read(InputStream var_in)
		{
			ByteArrayOutputStream buf_ = new ByteArrayOutputStream();
			byte[] temp = new byte[1024];
			while (true)
			{
				int len_ = var_in.Read(temp, 0, temp.Length);
				if (len_ < 0)
				{
					break;
				}
				buf_.Write(temp, 0, len_);
			}
			return buf_.ToByteArray();
		}
	}
}
