/*
 * Holds the single shared store of the game's constants, settings, loaded resources and running
 * state, reached through GetInstance. Settings are read and written as one record of the system
 * store in a fixed field order, with an int marker that says whether the carry-over block for the
 * next game follows. Resource archives are pulled from the resource store by record index and
 * turned into image managers. Small static helpers supply random numbers, clamping, rectangle hit
 * tests and month lengths to the rest of the game.
 */
using System;
using bririlin.unity.ui;
using java.io;
using java.util;
using mySystem.io;
using mySystem.lib.geom;
using mySystem.resource;
using objects;
using resource;
using script;

namespace main
{
	/// <summary>
	/// アプリ全体で共有するデータ
	/// </summary>
	public partial class AppData
	{
		// ---------------------------------------------------------------
		// 定数
		// ---------------------------------------------------------------
		public static bool DEBUG_INFO = false;
		public static bool DEBUG_PRINT = false;

		// フォームID
		public const int FORMID_BOOT = 0;
		public const int FORMID_TITLE = 1;
		public const int FORMID_GAME = 2;

		// レコードストア
		public const int RS_SYSTEM = 0;
		public const int RS_RESOURCE = 1;

		// システムレコード
		public const int RSSYS_SETTING = 0;
		public const int RSSYS_SAVE = 1;

		// リソースレコード
		public const int RSRES_LOAD = 0;
		/// <summary>
		/// Resource record numbers index the second row of RSFILENAMESS, so 11 and 12 pick xls.jar
		/// and sound.jar; a new archive has to be added to the table and to these constants
		/// together, keeping the positions matched.
		/// </summary>
		public const int RSRES_XLS = 11;
		public const int RSRES_SOUND = 12;

		/// <summary>レコードのファイル名 [ストア][レコード]</summary>
		public static string[][] RSFILENAMESS = new string[][]
		{
			new string[] { "setting.dat", "save.dat" },
			new string[] { "boot.jar", "common.jar", "title.jar", "head.jar", "body.jar", "trophy.jar",
				"floormen.jar", "floorwomen.jar", "guest.jar", "object.jar", "room.jar", "xls.jar", "sound.jar" },
		};

		// システム設定の数
		public const int SYSTEM_INFO_MAX = 24;
		// ゲームモード（道）の数
		public const int GAME_MODE_MAX = 3;

		// ソフトキーのラベル (SOFT_* の番号)
		public const int SOFT_NONE = 0;
		public static string[] softLabels_ = new string[] { string.Empty };

		public const int COMIC_NAME_MAX_LENGTH = 10;
		// 知識ポイント (Player.STATE_KNOW) と 1 作に使える上限 (Player.STATE_USE_KNOW_MAX)
		public const int STATE_KNOW_POINT = 8;
		public const int STATE_KNOW_POINT_MAX = 20;

		public static string debugComicStr_ = string.Empty;
		/// <summary>
		/// Read through GetDebugFlag, which accepts an index from 0 to 63; a larger index throws.
		/// </summary>
		public static int[] debugFlag = new int[64];

		// ---------------------------------------------------------------
		// メンバ
		// ---------------------------------------------------------------
		private static AppData instance_;

		public form.MyFormBase[] forms_;

		// システム設定
		public int[] systemSettingInfo_;
		public int systemLoadDOGEZAFlag_;
		public int[] systemGameModeClearFlag_;
		public int loadFlag_;

		// 画像
		public ImageManager commonImg;
		public ImageManager titleImg;
		public ImageManager headImg_;
		public ImageManager bodyImg_;
		public ImageManager trophyImg_;
		public ImageManager floorMenSetImg;
		public ImageManager floorWomenSetImg;
		public ImageManager guestImage;
		public ImageManager objImg;
		public ImageManager roomImg;
		public SoundManager sndMana_;

		// データ
		public string[] interviewName_;
		public int[] interviewCost_;
		public int[] interviewKnow_;
		public ObjectData[][] objData_;
		public ProblemData[] problemData_;
		public byte[] problemFirstFlag_;
		public AssistantData[] assiData_;
		public int[] popupHeadID_;
		public int[] popupBodyID_;
		public string[] popupText_;
		public FixEvent[] fixedEvent_;
		public TalkData[] talkList_;
		public ComicData[] comTheme_;
		public ComicData[] comStage_;
		public ComicData[] comSetting_;
		public ComicData[] comEvent_;
		public Publisher[][] publishData_;
		public PlanData[] planData_;
		public GoOutData[] goOutData_;
		public byte[] goOutFirstFlag_;
		public Help[] helpData_;
		public int[][][] dataList_;
		public ObjectBase[] itemList_;
		public ObjectBase[] trophyList_;
		public Adopt[] adoptList_;
		public RankData[] rankData_;
		public string[] newsTxt_;
		public string[] newsHeadLine_;
		public int[] newsAttribute_;
		public FindData[] finadata_;
		public string[] evMessage_;
		public int[] evMessageType_;
		public int[] evMessageSEID_;
		public int[] dialogType_;
		public string[] dialogStr_;
		public int[] dialogPay_;
		public SerialEvent[] seEvent_;
		public Ranking[] ranking_;
		public KnowEffect[] knowEffect_;
		public FanLetterTable[] fanLetterTable_;
		public FanLetter[] fanLetter_;
		public int[][] growUpParam_;

		// ゲーム
		public Player player;
		public Vector human_;
		public Room[][] room_;
		public Vector comicList_;
		public Vector subEvent;
		public Vector popUpMessasge;
		public Vector moveIcon_;
		public EventWindow workWindow_;
		public Vector2D mainCurPos_;
		public Vector2D subCurPos_;
		public Vector2D mainCamera_;
		public int cameraMode_;
		public int curLockHumanIndex_;
		public int scale_;
		public int lifeRyhthm_;
		public int[][] ZSrotList;
		public long eventAfterAddMoney_;
		public bool firstAddRoomFlag_;
		public int plagiarismWait_;
		public int noRequestModeCount_;

		// 次のゲームへの引き継ぎ (設定に残る)
		public string nextGamePlayerName_;
		public string nextGamePlayerFamilyName_;
		public byte nextGamePlayerGender_;
		public byte nextGamePlayerBirthMonth_;
		public byte nextGamePlayerBirthDay_;
		public int nextGamePlayerHeadID_;
		public int nextGamePlayerBodyID_;
		public byte[] nextGameComicTheme_;
		public byte[] nextGameComicStage_;
		public byte[][] nextGameComicCombiFirstFlag_;
		public byte[] nextGameOpenPlan_;
		public byte[] nextGameObjeLv_;
		public byte[][] nextGameAssiParam;
		public byte[] nextGameAssiLv;

		/// <summary>
		/// Creates the instance on the first call and returns that same object afterwards, so every
		/// caller shares one set of fields.
		/// </summary>
		public static AppData GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new AppData();
			}
			return instance_;
		}

		// ---------------------------------------------------------------
		// 設定
		// ---------------------------------------------------------------
		/// <summary>
		/// 設定の読み込み（無ければ false）
		/// </summary>
		public bool LoadSettingData()
		{
			// Fields are read in exactly the order SaveSettingData writes them; a change on one
			// side has to be mirrored on the other, or every later field is misread.
			try
			{
				byte[] data = RecordStore.ReadRecord(RS_SYSTEM, RSSYS_SETTING);
				DataInputStream var_in = new DataInputStream(new ByteArrayInputStream(data));
				systemSettingInfo_ = MyConnection.ReadIntArray(var_in);
				systemLoadDOGEZAFlag_ = MyConnection.ReadInt(var_in);
				systemGameModeClearFlag_ = MyConnection.ReadIntArray(var_in);
				// The number of high scores is not stored in the record, so localHighscore_ must
				// already exist with the same length that was used when saving.
				for (int i = 0; i < localHighscore_.Length; i++)
				{
					localHighscore_[i] = MyConnection.ReadLong(var_in);
				}
				// A non-zero marker means the carry-over block was written; with 0 the nextGame
				// fields keep whatever values they already held.
				if (MyConnection.ReadInt(var_in) != 0)
				{
					nextGamePlayerName_ = MyConnection.ReadString(var_in);
					nextGamePlayerFamilyName_ = MyConnection.ReadString(var_in);
					nextGamePlayerGender_ = MyConnection.ReadByte(var_in);
					nextGamePlayerBirthMonth_ = MyConnection.ReadByte(var_in);
					nextGamePlayerBirthDay_ = MyConnection.ReadByte(var_in);
					nextGamePlayerHeadID_ = MyConnection.ReadInt(var_in);
					nextGamePlayerBodyID_ = MyConnection.ReadInt(var_in);
					nextGameComicTheme_ = MyConnection.ReadByteArray(var_in);
					nextGameComicStage_ = MyConnection.ReadByteArray(var_in);
					nextGameComicCombiFirstFlag_ = MyConnection.ReadByteDoubleArray(var_in);
					nextGameOpenPlan_ = MyConnection.ReadByteArray(var_in);
					nextGameObjeLv_ = MyConnection.ReadByteArray(var_in);
					nextGameAssiParam = MyConnection.ReadByteDoubleArray(var_in);
					nextGameAssiLv = MyConnection.ReadByteArray(var_in);
				}
				var_in.Close();
				return true;
			}
			catch (Exception)
			{
				// Any failure, such as a missing record or one that ends early, is reported only
				// as false and the exception itself is dropped.
				return false;
			}
		}

		/// <summary>
		/// 設定の書き込み
		/// </summary>
		public void SaveSettingData()
		{
			ByteArrayOutputStream buf = new ByteArrayOutputStream();
			DataOutputStream var_out = new DataOutputStream(buf);
			MyConnection.WriteIntArray(var_out, systemSettingInfo_);
			MyConnection.WriteInt(var_out, systemLoadDOGEZAFlag_);
			MyConnection.WriteIntArray(var_out, systemGameModeClearFlag_);
			for (int i = 0; i < localHighscore_.Length; i++)
			{
				MyConnection.WriteLong(var_out, localHighscore_[i]);
			}
			// 次のゲームへの引き継ぎ (新規ゲームで作られてから)
			MyConnection.WriteInt(var_out, nextGameComicTheme_ == null ? 0 : 1);
			// nextGameComicTheme_ alone decides whether the block is written, so whenever it is
			// set the other nextGame arrays must be non-null too, because the array writers read
			// their Length.
			if (nextGameComicTheme_ != null)
			{
				MyConnection.WriteString(var_out, nextGamePlayerName_);
				MyConnection.WriteString(var_out, nextGamePlayerFamilyName_);
				MyConnection.WriteByte(var_out, nextGamePlayerGender_);
				MyConnection.WriteByte(var_out, nextGamePlayerBirthMonth_);
				MyConnection.WriteByte(var_out, nextGamePlayerBirthDay_);
				MyConnection.WriteInt(var_out, nextGamePlayerHeadID_);
				MyConnection.WriteInt(var_out, nextGamePlayerBodyID_);
				MyConnection.WriteByteArray(var_out, nextGameComicTheme_);
				MyConnection.WriteByteArray(var_out, nextGameComicStage_);
				MyConnection.WriteByteDoubleArray(var_out, nextGameComicCombiFirstFlag_);
				MyConnection.WriteByteArray(var_out, nextGameOpenPlan_);
				MyConnection.WriteByteArray(var_out, nextGameObjeLv_);
				MyConnection.WriteByteDoubleArray(var_out, nextGameAssiParam);
				MyConnection.WriteByteArray(var_out, nextGameAssiLv);
			}
			var_out.Close();
			// The whole settings record is replaced in one write.
			RecordStore.WriteRecord(RS_SYSTEM, RSSYS_SETTING, buf.ToByteArray());
		}

		/// <summary>
		/// 設定の初期化
		/// [0]速度 [1]BGM音量 [2]SE音量 [4]データ版 [6]認証までの起動回数 [7]セーブ無し(1) [8]描画 [9]ロード失敗
		/// </summary>
		public void InitSystemInfo()
		{
			// Every slot not set below starts at 0, including [0], [8] and [9].
			systemSettingInfo_ = new int[SYSTEM_INFO_MAX];
			// BGM and SE volumes both start at half; with an odd SND_UIVOL_MAX the integer
			// division rounds down.
			systemSettingInfo_[1] = SoundManager.SND_UIVOL_MAX / 2;
			systemSettingInfo_[2] = SoundManager.SND_UIVOL_MAX / 2;
			systemSettingInfo_[4] = 120;
			systemSettingInfo_[6] = 8;
			systemSettingInfo_[7] = 1;
			systemLoadDOGEZAFlag_ = 0;
			// 道ごとのクリア (0 でクリア済み)
			systemGameModeClearFlag_ = new int[GAME_MODE_MAX];
			for (int i = 0; i < systemGameModeClearFlag_.Length; i++)
			{
				// 1 marks each of the GAME_MODE_MAX modes as not yet cleared.
				systemGameModeClearFlag_[i] = 1;
			}
		}

		/// <summary>
		/// リソースレコード index の画像アーカイブを読み込む（読み込み済みのものは解放する）
		/// </summary>
		public static ImageManager LoadImg(ImageManager img, int index)
		{
			if (img != null)
			{
				// The old manager is disposed before the new archive is read, so the passed
				// reference must not be used afterwards; the returned manager is the one to keep.
				img.Dispose();
			}
			JarInflater jar = new JarInflater(RecordStore.ReadRecord(RS_RESOURCE, index));
			try
			{
				return new ImageManager(jar);
			}
			finally
			{
				// The archive is closed as soon as the constructor returns, so ImageManager has to
				// take everything it needs from the jar during construction.
				jar.Close();
			}
		}

		/// <summary>
		/// ',' 区切りの 1 行: 行数, 各行 個数+値
		/// </summary>
		public int[][] LoadDataList(string line)
		{
			// Primes the shared string stream in MyConnection for the parse call; any other
			// SetStrStream call in between would replace the tokens it reads.
			MyConnection.SetStrStream(line, ",");
			return ObjectData.LoadScript();
		}

		// ---------------------------------------------------------------
		// 通信
		// ---------------------------------------------------------------
		private string httpError_ = string.Empty;

		/// <summary>
		/// 最後の通信エラーの表示文
		/// </summary>
		public string GetHttpErrorText()
		{
			// Puts the localized error heading above the message saved by the last failed
			// CgiRegist; before any failure the second line is empty.
			return system.BririlinText.LT("通信エラーが発生しました") + "\n" + httpError_;
		}

		/// <summary>
		/// 認証サーバーへ問い合わせる（失敗は例外）
		/// </summary>
		public byte[] CgiRegist(string id, string type)
		{
			try
			{
				// The id and type are appended to the query string exactly as given, after the pid
				// taken from GameDefines.
				return Http.Connect(cfg.MyConfig.URL_REGIST + "pid=" + GameDefines.GAME_ID + "&id=" + id + "&type=" + type, null, true);
			}
			catch (Exception e)
			{
				// The message is kept for GetHttpErrorText, and the bare throw rethrows the same
				// exception with its stack trace intact.
				httpError_ = e.Message;
				throw;
			}
		}

		// ---------------------------------------------------------------
		// 汎用
		// ---------------------------------------------------------------
		private static JRandom rand_ = new JRandom();

		/// <summary>0 から max-1 の乱数</summary>
		public static int Random(int max)
		{
			// Zero or negative max returns 0 instead of taking a modulo by zero.
			if (max <= 0)
			{
				return 0;
			}
			// Masking off the sign bit keeps the value non-negative before the modulo; for max 6
			// the result is 0 to 5.
			return (rand_.NextInt() & 0x7fffffff) % max;
		}

		/// <summary>min から max の乱数</summary>
		public static int Random(int min, int max)
		{
			if (max < min)
			{
				return min;
			}
			// Both ends are inclusive: Random(40, 180) calls Random(141) and returns 40 to 180.
			return min + Random(max - min + 1);
		}

		public static int Clamp(int value, int min, int max)
		{
			// Lower bound is tested first, so when min exceeds max a value below min yields min
			// and a value above max yields max.
			if (value < min)
			{
				return min;
			}
			if (max < value)
			{
				return max;
			}
			return value;
		}

		public static float Clamp(float value, float min, float max)
		{
			if (value < min)
			{
				return min;
			}
			if (max < value)
			{
				return max;
			}
			return value;
		}

		/// <summary>
		/// Caps from above only; there is no lower bound.
		/// </summary>
		public static int ClampMax(int value, int max)
		{
			return (max < value) ? max : value;
		}

		/// <summary>
		/// Half-open test: with x 10 and w 5, px 10 to 14 hits and 15 does not; a zero or negative
		/// width never hits.
		/// </summary>
		public static bool ColRect(int px, int py, int x, int y, int w, int h)
		{
			return x <= px && px < x + w && y <= py && py < y + h;
		}

		/// <summary>その月の日数</summary>
		public static int MonthMaxDay(int month)
		{
			// February always gives 28; the year plays no part.
			if (month == 2)
			{
				return 28;
			}
			if (month == 4 || month == 6 || month == 9 || month == 11)
			{
				return 30;
			}
			return 31;
		}

		public static bool GetDebugFlag(int index)
		{
			return debugFlag[index] != 0;
		}
	}
}
