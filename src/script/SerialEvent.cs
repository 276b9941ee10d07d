/*
 * Reads text-encoded game records and applies them: RankData holds shop unlock rows for a rank,
 * Ranking holds a name and money value, and SerialEvent holds the condition and effect scripts of
 * one serial-comic event. Every text Load first calls MyConnection.SetStrStream and then pulls
 * values one at a time from that shared stream, so fields must be read in exactly the order the
 * text was written. TermAnalysis walks a script of condition rows against the player, comic and
 * publisher and returns whether all pass. MoveAnalysis walks a script of effect rows that change
 * game state and queue windows, either into the caller's stock vector or into AppData.subEvent.
 * Both use Comp for numeric tests, and MoveAnalysis calls RankData.GetList when a trophy awards
 * new plans.
 */
using System;
using mySystem.io;
using mySystem.ui;
using bririlin.unity.util;
using bririlin.unity.ui;
using system;
using java.util;
using java.io;
using java.lang;
using resource;


namespace script
{
		/// <summary>
		/// One rank's data, parsed from a comma-separated line. Its shopList_ rows unlock problems
		/// or add plans, themes and stages to the player's shop lists.
		/// </summary>
		public class RankData
	    {
	        public const int TERM_SCR_NONE = 0;
	        public const int TERM_SCR_COMIC = 1;
	        public const int TERM_SCR_CONFIDENCE = 2;
	        public const int MOVE_SCR_NONE = 0;
	        public const int MOVE_SCR_FIND = 1;
	        public const int MOVE_SCR_MONEY = 2;
	        /// <summary>
	        /// Indexes into one script row: slot 0 holds the command and the later slots hold its
	        /// parameters.
	        /// </summary>
	        public const int SCR_COMMAND = 0;
	        public const int SCR_PARAM_1 = 1;
	        public const int SCR_PARAM_2 = 2;
	        public const int SCR_PARAM_3 = 3;
	        /// <summary>
	        /// Values of a shopList_ row's first slot. UpdataShopList handles kinds 1 to 4, and
	        /// GetList handles 2 to 4.
	        /// </summary>
	        public const int COMMAND_NONE = 0;
	        public const int COMMAND_PROBLEM = 1;
	        public const int COMMAND_PLAN = 2;
	        public const int COMMAND_THEME = 3;
	        public const int COMMAND_STAGE = 4;
	        public string name_ = null;
	        public int mode_ = 0;
	        public int rank_ = 0;
	        /// <summary>
	        /// Jagged arrays, so each row can have its own length. Load sizes each row from a count
	        /// that comes just before its values.
	        /// </summary>
	        public int[][] termScr_ = null;
	        public int[][] moveScr_ = null;
	        public int[][] shopList_ = null;

	        public RankData()
	        {
	        }

	        /// <summary>
	        /// Reads name, rank, three count-prefixed row tables and then the mode, in that order,
	        /// from the shared comma-separated stream. For example, "A,2,1,2,5,6,0,0,1" gives name
	        /// A, rank 2, one termScr_ row {5,6}, no moveScr_ rows, no shopList_ rows and mode 1.
	        /// </summary>
	        public void Load(string txt) {
	            MyConnection.SetStrStream(txt, ",");
	            name_ = MyConnection.GetStrStreamStr();
	            rank_ = MyConnection.GetStrStreamInt();
	            // The first count is the number of rows. Each row is then preceded by its own
	            // length, so a missing or extra value shifts every field read after it.
	            termScr_ = new int[MyConnection.GetStrStreamInt()][];
	            for (int i = 0; i < termScr_.Length; i++) {
	                termScr_[i] = new int[MyConnection.GetStrStreamInt()];
	                for (int j = 0; j < termScr_[i].Length; j++) {
	                    termScr_[i][j] = MyConnection.GetStrStreamInt();
	                }
	            }
	            moveScr_ = new int[MyConnection.GetStrStreamInt()][];
	            for (int i = 0; i < moveScr_.Length; i++) {
	                moveScr_[i] = new int[MyConnection.GetStrStreamInt()];
	                for (int j = 0; j < moveScr_[i].Length; j++) {
	                    moveScr_[i][j] = MyConnection.GetStrStreamInt();
	                }
	            }
	            shopList_ = new int[MyConnection.GetStrStreamInt()][];
	            for (int i = 0; i < shopList_.Length; i++) {
	                shopList_[i] = new int[MyConnection.GetStrStreamInt()];
	                for (int j = 0; j < shopList_[i].Length; j++) {
	                    shopList_[i][j] = MyConnection.GetStrStreamInt();
	                }
	            }
	            // Read last. MoveAnalysis compares it with player.myRoad_ to choose which ranks
	            // apply.
	            mode_ = MyConnection.GetStrStreamInt();
	        }

	        /// <summary>
	        /// Applies every shop row to the player. Row slot 1 is an index into the list the kind
	        /// selects. Each call appends again, and nothing checks whether an entry is already
	        /// listed.
	        /// </summary>
	        public void UpdataShopList() {
	            main.AppData instance = main.AppData.GetInstance();
	            for (int i = 0; i < shopList_.Length; i++) {
	                int[] shopRow = shopList_[i];
	                // Kind 1 marks the problem as held in slot 0 of its problemList entry.
	                // TermAnalysis reads that same slot for TERM_SCR_HAVE_PROBLEM_NUM.
	                if (shopRow[0] == 1) {
	                    instance.player.problemList[shopRow[1]][0] = 1;
	                }
	                // Kinds 2 to 4 add an entry only when the matching player flag equals 1. Any
	                // other flag value skips the row.
	                if (shopRow[0] == 2 && instance.player.openPlan_[shopRow[1]] == 1) {
	                    instance.player.shopPlanList_.AddElement(new int[]{shopRow[1]});
	                }
	                if (shopRow[0] == 3 && instance.player.comicTheme_[shopRow[1]] == 1) {
	                    instance.player.shopThemeList_.AddElement(new int[]{shopRow[1]});
	                }
	                if (shopRow[0] == 4 && instance.player.comicStage_[shopRow[1]] == 1) {
	                    instance.player.shopStageList_.AddElement(new int[]{shopRow[1]});
	                }
	            }
	        }

	        /// <summary>
	        /// Same filter as UpdataShopList, but it appends to the caller's vector and only for
	        /// rows whose kind equals command. A command of 1 or any value outside 2 to 4 adds
	        /// nothing.
	        /// </summary>
	        public void GetList(Vector v, int command) {
	            main.AppData instance = main.AppData.GetInstance();
	            for (int i = 0; i < shopList_.Length; i++) {
	                int[] shopRow = shopList_[i];
	                if (shopRow[0] == 2 && command == 2 && instance.player.openPlan_[shopRow[1]] == 1) {
	                    v.AddElement(new int[]{shopRow[1]});
	                }
	                if (shopRow[0] == 3 && command == 3 && instance.player.comicTheme_[shopRow[1]] == 1) {
	                    v.AddElement(new int[]{shopRow[1]});
	                }
	                if (shopRow[0] == 4 && command == 4 && instance.player.comicStage_[shopRow[1]] == 1) {
	                    v.AddElement(new int[]{shopRow[1]});
	                }
	            }
	        }
	    }

	/// <summary>
	/// A name and money pair. Only money_ survives the binary save; name_ comes from the text data.
	/// </summary>
	public class Ranking
	{
	    public int ID_;
	    public string name_;
	    public long money_;

	    public Ranking()
	    {
	    }

	    /// <summary>
	    /// Expects "name,money" on the shared comma stream. The money is read as an int and widened
	    /// to long.
	    /// </summary>
	    public void Load(string text)
	    {
	        MyConnection.SetStrStream(text, ",");
	        name_ = MyConnection.GetStrStreamStr();
	        money_ = MyConnection.GetStrStreamInt();
	    }

	    /// <summary>
	    /// Writes only money_. Load(DataInputStream) reads it back, so the two must stay paired in
	    /// order and type.
	    /// </summary>
	    public void Save(DataOutputStream @out)
	    {
	        MyConnection.WriteLong(@out, money_);
	    }

	    public void Load(DataInputStream @in)
	    {
	        money_ = MyConnection.ReadLong(@in);
	    }
	}


	/// <summary>
	/// One serial event: load data, the condition scripts checked by TermAnalysis, the effect
	/// scripts run by MoveAnalysis, and their replacement text. Each script has a normal and an
	/// evasion variant.
	/// </summary>
	public class SerialEvent
    {
        /// <summary>
        /// Condition commands stored in row slot 0 of a condition script and dispatched by
        /// TermAnalysis.
        /// </summary>
        public const int TERM_SCR_NONE = 0;
        public const int TERM_SCR_SERIAL_NUM = 1;
        public const int TERM_SCR_SALE_NUM = 2;
        public const int TERM_SCR_RANK = 3;
        public const int TERM_SCR_RANK_HISTORY = 4;
        public const int TERM_SCR_MONEY = 5;
        public const int TERM_SCR_POW = 6;
        public const int TERM_SCR_KNOW = 7;
        public const int TERM_SCR_EVENT = 8;
        public const int TERM_SCR_ASSI = 9;
        public const int TERM_SCR_ASSI_NUM = 10;
        public const int TERM_SCR_COMIC_RANK = 11;
        public const int TERM_SCR_CREATE_RATE = 12;
        public const int TERM_SCR_DIALOG = 13;
        public const int TERM_SCR_TALK = 14;
        public const int TERM_SCR_SETTING = 15;
        public const int TERM_SCR_STAGE = 16;
        public const int TERM_SCR_THEME = 17;
        public const int TERM_SCR_OBJECT = 18;
        public const int TERM_SCR_STR_PARAM = 19;
        public const int TERM_SCR_EX_OBJECT = 20;
        public const int TERM_SCR_PLAYER_STATE = 21;
        public const int TERM_SCR_TROPHY = 22;
        public const int TERM_SCR_COMPANY = 23;
        public const int TERM_SCR_TIME = 24;
        public const int TERM_SCR_SALE_WEEK = 25;
        public const int TERM_SCR_SERIAL_COMIC_NUM = 26;
        public const int TERM_SCR_ROOM_SIZE = 27;
        public const int TERM_SCR_HAVE_PROBLEM_NUM = 28;
        public const int TERM_SCR_EXE_PROBLEM_NUM = 29;
        public const int TERM_SCR_EXE_PLAN = 30;
        /// <summary>
        /// Effect commands stored in row slot 0 of an effect script. MoveAnalysis tests commands 1
        /// to 4 by number rather than by these names.
        /// </summary>
        public const int MOVE_SCR_NONE = 0;
        public const int MOVE_SCR_MONEY = 1;
        public const int MOVE_SCR_POW = 2;
        public const int MOVE_SCR_KNOW = 3;
        public const int MOVE_SCR_RE_PLAN = 4;
        public const int MOVE_SCR_PARAM = 5;
        public const int MOVE_SCR_BREAK = 6;
        public const int MOVE_SCR_FAN = 7;
        public const int MOVE_SCR_TALK = 8;
        public const int MOVE_SCR_EV_MSG = 9;
        public const int MOVE_SCR_NEWS = 10;
        public const int MOVE_SCR_SPEED = 11;
        public const int MOVE_SCR_DIALOG = 12;
        public const int MOVE_SCR_STR_PARAM = 13;
        public const int MOVE_SCR_SALE_COMIC = 14;
        public const int MOVE_SCR_MOVIE = 15;
        public const int MOVE_SCR_STOP_COMIC = 16;
        public const int MOVE_SCR_TROPHY = 17;
        public const int MOVE_SCR_GET_OBJ = 18;
        public const int MOVE_SCR_GET_EX_OBJ = 19;
        public const int MOVE_SCR_GET_FIND = 20;
        public const int MOVE_SCR_WINNING = 21;
        public const int MOVE_SCR_SALE_RATE = 22;
        public const int EXE_RATE_TYPE_DEF = 0;
        public const int EXE_RATE_TYPE_REVISE = 1;
        /// <summary>
        /// Comparison signs for Comp, read as where the actual value lies relative to the script
        /// threshold: above, at least, at most, below, equal, not equal.
        /// </summary>
        public const int COMPARA_OVER_UP = 0;
        public const int COMPARA_OVER = 1;
        public const int COMPARA_UNDER = 2;
        public const int COMPARA_LESS = 3;
        public const int COMPARA_EQUAL = 4;
        public const int COMPARA_NOT_EQUAL = 5;
        /// <summary>
        /// Indexes into a script row, as in RankData.
        /// </summary>
        public const int SCR_COMMAND = 0;
        public const int SCR_PARAM_1 = 1;
        public const int SCR_PARAM_2 = 2;
        public const int SCR_PARAM_3 = 3;
        public const int SCR_PARAM_4 = 4;
        public const int SCR_PARAM_5 = 4;
        /// <summary>
        /// TERM_SCR_EVENT uses this value, fetched through appData.seEvent_, to index a comic's
        /// serialEventCount_.
        /// </summary>
        public int ID_;
        public String name_ = null;
        public int attribute_ = 0;
        public int exeNum_ = 0;
        /// <summary>
        /// Filled by Load from a count followed by that many values.
        /// </summary>
        public int[] exeRatio_ = null;
        /// <summary>
        /// Always exactly two values after Load; there is no count prefix in the text.
        /// </summary>
        public int[] exeTime_ = null;
        /// <summary>
        /// Row tables whose rows hold a command followed by its parameters. The evasion variants
        /// use the same layout.
        /// </summary>
        public int[][] termScr_ = null;
        public int[][] evasionTermScr_ = null;
        public int[][] moveScr_ = null;
        public int[][] evasionMoveScr_ = null;
        /// <summary>
        /// Extra replacement text that TermAnalysis and MoveAnalysis append after the player, comic
        /// and publisher names.
        /// </summary>
        public String repParam_ = null;
        public String evasionRepParam_ = null;
        public String moveRepParam_ = null;
        public String evasionMoveRepParam_ = null;
        public Vector scrWindow_ = new Vector();
        /// <summary>
        /// The only field Save and Load write and read, as one byte; its default is 1.
        /// </summary>
        public byte dayRandCheck_ = 1;
        /// <summary>
        /// Display labels. comparaStrList covers signs 0 to 4 only; COMPARA_NOT_EQUAL has no label.
        /// </summary>
        public static String[] exeRateStrList = {"基本", "補正"};
        public static String[] comparaStrList = {"それ以上", "以上", "以下", "未満", "同じ"};
        public static String[] paramNameStr = {"画力", "演出", "展開力", "個性", "人気"};
        
        public SerialEvent()
        {
        }

        /// <summary>
        /// Persists dayRandCheck_ only. Load(DataInputStream) must read the same single byte back.
        /// </summary>
        public void Save(DataOutputStream @out)
        {
            MyConnection.WriteByte(@out, dayRandCheck_);
        }

        public void Load(DataInputStream @in)
        {
            dayRandCheck_ = MyConnection.ReadByte(@in);
        }

        /// <summary>
        /// Parses one '|'-separated line in a fixed order: name, attribute, run count, two time
        /// values, the ratio list, then the four row tables and the four replacement strings.
        /// </summary>
        public void  Load(String txt)
        {
            MyConnection.SetStrStream(txt, "|");
            name_ = MyConnection.GetStrStreamStr();
            attribute_ = MyConnection.GetStrStreamInt();
            exeNum_ = MyConnection.GetStrStreamInt();
            // Exactly two values are read with no length prefix, unlike every array that follows.
            exeTime_ = new int[2];
            exeTime_[0] = MyConnection.GetStrStreamInt();
            exeTime_[1] = MyConnection.GetStrStreamInt();
            // The first value read gives the array length. A zero gives an empty array and no
            // values are consumed.
            exeRatio_ = new int[MyConnection.GetStrStreamInt()];
            for (int i = 0; i < exeRatio_.Length; i++) {
                exeRatio_[i] = MyConnection.GetStrStreamInt();
            }
            // Same count-then-rows format as RankData.Load: a row count, then a length and that
            // many values for each row.
            termScr_ = new int[MyConnection.GetStrStreamInt()][];
            for (int i = 0; i < termScr_.Length; i++) {
                termScr_[i] = new int[MyConnection.GetStrStreamInt()];
                for (int j = 0; j < termScr_[i].Length; j++) {
                    termScr_[i][j] = MyConnection.GetStrStreamInt();
                }
            }
            evasionTermScr_ = new int[MyConnection.GetStrStreamInt()][];
            for (int i = 0; i < evasionTermScr_.Length; i++) {
                evasionTermScr_[i] = new int[MyConnection.GetStrStreamInt()];
                for (int j = 0; j < evasionTermScr_[i].Length; j++) {
                    evasionTermScr_[i][j] = MyConnection.GetStrStreamInt();
                }
            }
            moveScr_ = new int[MyConnection.GetStrStreamInt()][];
            for (int i = 0; i < moveScr_.Length; i++) {
                moveScr_[i] = new int[MyConnection.GetStrStreamInt()];
                for (int j = 0; j < moveScr_[i].Length; j++) {
                    moveScr_[i][j] = MyConnection.GetStrStreamInt();
                }
            }
            evasionMoveScr_ = new int[MyConnection.GetStrStreamInt()][];
            for (int i = 0; i < evasionMoveScr_.Length; i++) {
                evasionMoveScr_[i] = new int[MyConnection.GetStrStreamInt()];
                for (int j = 0; j < evasionMoveScr_[i].Length; j++) {
                    evasionMoveScr_[i][j] = MyConnection.GetStrStreamInt();
                }
            }
            // In the source text, ';' stands where the stored string has ','. The strings are read
            // after all four tables, so the tables must parse exactly for these to line up.
            repParam_ = MyConnection.GetStrStreamStr().Replace(';', ',');
            evasionRepParam_ = MyConnection.GetStrStreamStr().Replace(';', ',');
            moveRepParam_ = MyConnection.GetStrStreamStr().Replace(';', ',');
            evasionMoveRepParam_ = MyConnection.GetStrStreamStr().Replace(';', ',');
        }

        /// <summary>
        /// Checks the condition rows of one event in order, and every row must pass. A row with
        /// command 0 fails the whole check at once. Any row that leaves passed false stops the scan and
        /// returns false.
        /// </summary>
        public static bool TermAnalysis(Vector stock, int[][] scr, String repParam, Comic com, Publisher pub)
        {
            main.AppData appData = main.AppData.GetInstance();
            Canvas canvas = Canvas.GetInstance();
            bool passed = true;
            // The replacement text becomes tab-separated fields: player full name, family name,
            // comic name, publisher name, then the event's own repParam. Every window queued below
            // receives this joined string.
            repParam = JString.New(appData.player.GetFullName() + "\t" +
                appData.player.GetFamilyName(true) + "\t"+
                com.name_ + "\t" +
                pub.name + "\t" +
                repParam);
            // Dialog and talk rows do not change passed. Their windows go into stock while scanning, so
            // they stay queued even if a later row then makes the check return false.
            for (int i = 0; i < scr.Length; i++)
            {
                // Row layout: slot 0 is the command. For most commands slot 1 is the threshold and
                // slot 2 the Comp sign.
                int[] scrParam = scr[i];
                // A command 0 row returns false at once, even if earlier rows passed and queued
                // windows.
                if (scrParam[0] == TERM_SCR_NONE)
                {
                    return false;
                }
                if (scrParam[0] == TERM_SCR_SERIAL_NUM)
                {
                    // For example, {1, 10, COMPARA_OVER} passes once serialNum_ is 10 or more.
                    passed = Comp(scrParam[1], scrParam[2], com.serialNum_);
                }
                if (scrParam[0] == TERM_SCR_SALE_NUM)
                {
                    passed = Comp(scrParam[1], scrParam[2], com.comicSaleAllNum_);
                }
                if (scrParam[0] == TERM_SCR_RANK)
                {
                    bool matched = false;
                    // The sign is swapped before comparing against each past placing: over-up with
                    // less, and over with under. With slot 1 = 3 and sign COMPARA_OVER, the
                    // mirrored sign COMPARA_UNDER tests 3 >= placing, so a placing of 2 matches
                    // and 5 does not.
                    int mirroredSign = scrParam[2];
                    if (scrParam[2] == COMPARA_OVER_UP)
                    {
                        mirroredSign = COMPARA_LESS;
                    }
                    if (scrParam[2] == COMPARA_OVER)
                    {
                        mirroredSign = COMPARA_UNDER;
                    }
                    if (scrParam[2] == COMPARA_UNDER)
                    {
                        mirroredSign = COMPARA_OVER;
                    }
                    if (scrParam[2] == COMPARA_LESS)
                    {
                        mirroredSign = COMPARA_OVER_UP;
                    }
                    // True as soon as any single past placing satisfies the test. The matched guard
                    // stops later entries from clearing an earlier match.
                    for (int j = 0; j < com.rankHistory.Size(); j++)
                    {
                        if (!matched)
                        {
                            if (mirroredSign == 4 || mirroredSign == 5)
                            {
                                matched = Comp(scrParam[1], scrParam[2], ((int[])com.rankHistory.ElementAt(j))[0]);
                            }
                            else if (Comp(scrParam[1], mirroredSign, ((int[])com.rankHistory.ElementAt(j))[0]))
                            {
                                matched = true;
                            }
                        }
                    }
                    // An empty rankHistory leaves matched false, so this row fails.
                    passed = matched;
                }
                // Counts the past placings that pass the mirrored test, then compares that count
                // with slot 3 using sign slot 4. For {4, 3, COMPARA_OVER, 2, COMPARA_OVER} and
                // history 1, 5, 2, two placings are 3 or better, and Comp(2, OVER, 2) passes.
                if (scrParam[0] == TERM_SCR_RANK_HISTORY)
                {
                    int matchCount = 0;
                    int mirroredSign = scrParam[2];
                    if (scrParam[2] == COMPARA_OVER_UP)
                    {
                        mirroredSign = COMPARA_LESS;
                    }
                    if (scrParam[2] == COMPARA_OVER)
                    {
                        mirroredSign = COMPARA_UNDER;
                    }
                    if (scrParam[2] == COMPARA_UNDER)
                    {
                        mirroredSign = COMPARA_OVER;
                    }
                    if (scrParam[2] == COMPARA_LESS)
                    {
                        mirroredSign = COMPARA_OVER_UP;
                    }
                    for (int j = 0; j < com.rankHistory.Size(); j++)
                    {
                        if (Comp(scrParam[1], mirroredSign, ((int[])com.rankHistory.ElementAt(j))[0]))
                        {
                            matchCount++;
                        }
                    }
                    passed = Comp(scrParam[3], scrParam[4], matchCount);
                }
                if (scrParam[0] == TERM_SCR_MONEY)
                {
                    passed = Comp(scrParam[1], scrParam[2], appData.player.haveMoney);
                }
                if (scrParam[0] == TERM_SCR_POW)
                {
                    // Stamina is stored at ten times the script unit. Integer division truncates,
                    // so 75 compares as 7.
                    passed = Comp(scrParam[1], scrParam[2], appData.player.physicalPoint_ / 10);
                }
                if (scrParam[0] == TERM_SCR_KNOW)
                {
                    passed = Comp(scrParam[1], scrParam[2], appData.player.stateList[8]);
                }
                if (scrParam[0] == TERM_SCR_EVENT)
                {
                    // Slot 1 indexes appData.seEvent_. That event's ID_ then indexes this comic's
                    // counts, and the row passes when the count is nonzero.
                    passed = com.serialEventCount_[appData.seEvent_[scrParam[1]].ID_] != 0;
                }
                if (scrParam[0] == TERM_SCR_ASSI)
                {
                    // Starts false and passes if any human of default type 1 has the assistant ID
                    // in slot 1.
                    passed = false;
                    for (int j = 0; j < appData.human_.Size(); j++)
                    {
                        objects.Human ho = (objects.Human)appData.human_.ElementAt(j);
                        if (ho.GetDefType() == 1 && ho.assistantID_ == scrParam[1])
                        {
                            passed = true;
                        }
                    }
                }
                if (scrParam[0] == TERM_SCR_ASSI_NUM)
                {
                    int assiCount = 0;
                    for (int j = 0; j < appData.human_.Size(); j++)
                    {
                        objects.Human ho = (objects.Human)appData.human_.ElementAt(j);
                        if (ho.GetDefType() == 1)
                        {
                            assiCount++;
                        }
                    }
                    passed = Comp(scrParam[1], scrParam[2], assiCount);
                }
                if (scrParam[0] == TERM_SCR_COMIC_RANK)
                {
                    passed = Comp(scrParam[1], scrParam[2], appData.player.comicRank_);
                }
                if (scrParam[0] == TERM_SCR_CREATE_RATE)
                {
                    // Integer percent of creation done. For example, 30 of 120 gives 25.
                    // createEndPeriod_ must be nonzero, since integer division by zero throws.
                    int pointRate = (com.createNowPeriod_ * 100) / com.createEndPeriod_;
                    passed = Comp(scrParam[1], scrParam[2], pointRate);
                }
                if (scrParam[0] == TERM_SCR_DIALOG)
                {
                    // Copies the dialog type only for 0, 1 or 2. Any other stored type is passed
                    // on as -1.
                    int typeNo = -1;
                    if (appData.dialogType_[scrParam[1]] == 0)
                    {
                        typeNo = 0;
                    }
                    if (appData.dialogType_[scrParam[1]] == 1)
                    {
                        typeNo = 1;
                    }
                    if (appData.dialogType_[scrParam[1]] == 2)
                    {
                        typeNo = 2;
                    }
                    // Queues the dialog, with its index in the last argument, without touching
                    // passed.
                    stock.AddElement(EventWindow.CreateDialogWindow(-1, appData.dialogStr_[scrParam[1]], repParam, typeNo, appData.dialogPay_[scrParam[1]], scrParam[1]));
                }
                if (scrParam[0] == TERM_SCR_TALK)
                {
                    // The speaker defaults to the talk data's own name and sprites. The player,
                    // publisher and assistant checks that follow each overwrite them in that
                    // order, so the last match wins.
                    TalkData talkData = appData.talkList_[scrParam[1]];
                    String talkName = talkData.charName;
                    int headId = talkData.headID;
                    int bodyId = talkData.bodyID;
                    if (main.AppData.isTalkPlayer(talkData.charName))
                    {
                        talkName = appData.player.GetFullName();
                        headId = appData.player.headID_;
                        bodyId = appData.player.bodyID_;
                    }
                    if (main.AppData.isTalkCharge(talkData.charName))
                    {
                        talkName = pub.GetName();
                        headId = pub.headID_;
                        bodyId = pub.bodyID_;
                    }
                    if (talkData.charName.Equals("アシスタント") || talkData.charName.Equals(BririlinText.LT("Assistant")))
                    {
                        // An assistant ID of -99 means pick one of the current assistants at
                        // random. Any other ID indexes assiData_ directly.
                        if (talkData.assiID_ == -99)
                        {
                            int numAss = 0;
                            for (int j = 0; j < appData.human_.Size(); j++)
                            {
                                objects.Human ho = (objects.Human)appData.human_.ElementAt(j);
                                if (ho.GetDefType() == 1)
                                {
                                    numAss++;
                                }
                            }
                            // With no assistant to pick, the whole check returns false, and a
                            // dialog is shown only when DEBUG_INFO is set.
                            if (numAss <= 0)
                            {
                                if (main.AppData.DEBUG_INFO)
                                {
                                    CanvasEx.ShowDialog(string.Empty, BririlinText.LT("アシスタントランダム会話" + '\n' + "アシスタントが0人です"));
                                }
                                return false;
                            }
                            objects.Human picked;
                            int randIndex;
                            // Draws random indexes over all humans until one has default type 1.
                            // At least one exists at this point, so the loop can end. numAss is
                            // reused to hold the picked assistant's ID.
                            while (true)
                            {
                                randIndex = CanvasEx.GetRandInt(canvas, appData.human_.Size());
                                picked = (objects.Human)appData.human_.ElementAt(randIndex);
                                if (picked.GetDefType() == 1)
                                {
                                    numAss = picked.assistantID_;

                                    break;
                                }
                            }
                            AssistantData assiData = appData.assiData_[numAss];
                            talkName = assiData.name;
                            headId = assiData.headID;
                            bodyId = assiData.bodyID;
                        }
                        else
                        {
                            AssistantData assiData = appData.assiData_[talkData.assiID_];
                            talkName = assiData.name;
                            headId = assiData.headID;
                            bodyId = assiData.bodyID;
                        }
                    }
                    stock.AddElement(EventWindow.CreateTalkWindow(-1, headId, bodyId, talkName, talkData.talkList, repParam));
                }
                if (scrParam[0] == TERM_SCR_SETTING)
                {
                    // setting_ slot 0 is compared here, slot 1 for theme and slot 2 for stage.
                    // MoveAnalysis uses slots 1 and 2 to index comTheme_ and comStage_.
                    passed = com.setting_[0] == scrParam[1];
                }
                if (scrParam[0] == TERM_SCR_STAGE)
                {
                    passed = com.setting_[2] == scrParam[1];
                }
                if (scrParam[0] == TERM_SCR_THEME)
                {
                    passed = com.setting_[1] == scrParam[1];
                }
                if (scrParam[0] == TERM_SCR_OBJECT)
                {
                    // Passes if any room object with defType 2 has object type slot 1.
                    // MOVE_SCR_GET_OBJ requests that same kind 2; the extra-object variant below
                    // uses 4.
                    bool found = false;
                    Vector v = appData.GetRoomAllObj();
                    for (int j = 0; j < v.Size(); j++)
                    {
                        if (!found)
                        {
                            objects.RoomObject ro = (objects.RoomObject)v.ElementAt(j);
                            if (ro.defType == 2 && ro.objType_ == scrParam[1])
                            {
                                found = true;
                            }
                        }
                    }
                    passed = found;
                }
                if (scrParam[0] == TERM_SCR_EX_OBJECT)
                {
                    bool found = false;
                    Vector v = appData.GetRoomAllObj();
                    for (int j = 0; j < v.Size(); j++)
                    {
                        if (!found)
                        {
                            objects.RoomObject ro = (objects.RoomObject)v.ElementAt(j);
                            if (ro.defType == 4 && ro.objType_ == scrParam[1])
                            {
                                found = true;
                            }
                        }
                    }
                    passed = found;
                }
                if (scrParam[0] == TERM_SCR_PLAYER_STATE)
                {
                    // The state index is offset by one, so slot 1 = 0 reads actionState[1], which
                    // must equal slot 2.
                    passed = appData.player.actionState[scrParam[1] + 1] == scrParam[2];
                }
                if (scrParam[0] == TERM_SCR_TROPHY)
                {
                    // Values 0 to 2 read this publisher's own trophy flags. Values 3 and up read
                    // the player's openTrophy_ from index 21, so 5 reads openTrophy_[23]. The row
                    // passes when the flag equals slot 2.
                    if (scrParam[1] == 0 || scrParam[1] == SCR_PARAM_1 || scrParam[1] == SCR_PARAM_2)
                    {
                        passed = pub.getTrophyFlag_[scrParam[1]] == scrParam[2];
                    }
                    else
                    {
                        passed = appData.player.openTrophy_[21 + (scrParam[1] - 3)] == scrParam[2];
                    }
                }
                if (scrParam[0] == TERM_SCR_COMPANY)
                {
                    passed = scrParam[1] == pub.ID;
                }
                if (scrParam[0] == TERM_SCR_TIME)
                {
                    // Slot 1 selects stateList entry 2, 3 or 4, the same entries MoveAnalysis
                    // records as a trophy's year, month and date. Any other value compares 0.
                    // Slots 2 and 3 give threshold and sign.
                    int timeValue = 0;
                    if (scrParam[1] == 0)
                    {
                        timeValue = appData.player.stateList[2];
                    }
                    if (scrParam[1] == SCR_PARAM_1)
                    {
                        timeValue = appData.player.stateList[3];
                    }
                    if (scrParam[1] == SCR_PARAM_2)
                    {
                        timeValue = appData.player.stateList[4];
                    }
                    passed = Comp(scrParam[2], scrParam[3], timeValue);
                }
                if (scrParam[0] == TERM_SCR_SALE_WEEK)
                {
                    // Passes only when stateList[10] equals the first entry of the publisher's
                    // releaseDate_.
                    passed = appData.player.stateList[10] == pub.releaseDate_[0];
                }
                if (scrParam[0] == TERM_SCR_SERIAL_COMIC_NUM)
                {
                    int serialCount = 0;
                    for (int j = 0; j < appData.comicList_.Size(); j++)
                    {
                        Comic c = (Comic)appData.comicList_.ElementAt(j);
                        // Counts comics whose state is 12 or 13 across the whole comic list, not
                        // only this comic.
                        if (c.comicState_ == 12 || c.comicState_ == 13)
                        {
                            serialCount++;
                        }
                    }
                    passed = Comp(scrParam[1], scrParam[2], serialCount);
                }
                if (scrParam[0] == TERM_SCR_ROOM_SIZE)
                {
                    passed = Comp(scrParam[1], scrParam[2], appData.player.stateList[11]);
                }
                if (scrParam[0] == TERM_SCR_HAVE_PROBLEM_NUM)
                {
                    // Slot 1 selects the problem, and slots 2 and 3 give threshold and sign. Index
                    // 0 is the held slot that UpdataShopList sets to 1; EXE_PROBLEM_NUM below
                    // reads index 1.
                    passed = Comp(scrParam[2], scrParam[3], appData.player.problemList[scrParam[1]][0]);
                }
                if (scrParam[0] == TERM_SCR_EXE_PROBLEM_NUM)
                {
                    passed = Comp(scrParam[2], scrParam[3], appData.player.problemList[scrParam[1]][1]);
                }
                if (scrParam[0] == TERM_SCR_EXE_PLAN)
                {
                    passed = Comp(scrParam[2], scrParam[3], appData.player.serialPlanHistory_[scrParam[1]]);
                }
                // passed is always true when a row starts, because any failure returns here. Rows
                // that set nothing, such as dialog, talk or an unknown command, therefore keep it
                // true.
                if (!passed)
                {
                    return false;
                }
            }
            // Reached only when every row passed. An empty script also returns true.
            return true;
        }

        /// <summary>
        /// Runs effect rows in order, changing player, comic and publisher state. Talk, event
        /// message, news, dialog and winning windows go into stock; fan, sale, movie, trophy, find,
        /// plan and experience windows go into appData.subEvent. evasion is only passed on to the
        /// winning window.
        /// </summary>
        public static void MoveAnalysis(Vector stock, int[][] scr, String repParam, Comic com, Publisher pub, bool evasion)
        {
            main.AppData appData = main.AppData.GetInstance();
            Canvas canvas = Canvas.GetInstance();
            // Same tab-separated replacement text as TermAnalysis.
            repParam = JString.New(appData.player.GetFullName() + "\t" +
                appData.player.GetFamilyName(true) + "\t"+
                com.name_ + "\t" +
                pub.name + "\t" +
                repParam);
            // These collect results across all rows and are handled after the loop: find IDs,
            // whether a plan list is due, and experience to grant.
            Vector findV = new Vector();
            bool revRank = false;
            int innerWb = 0;
            for (int i = 0; i < scr.Length; i++)
            {
                int[] scrParam = scr[i];
                // A command 0 row returns at once, so the find window, plan list and experience
                // that earlier rows set up are never queued.
                if (scrParam[0] == 0)
                {
                    return;
                }
                if (scrParam[0] == 1)
                {
                    // Money is added to eventAfterAddMoney_, not to the player's cash directly.
                    appData.eventAfterAddMoney_ += scrParam[1];
                }
                if (scrParam[0] == 2)
                {
                    // Stamina is stored at ten times the script unit, and it is clamped between 0
                    // and ten times GetTotalParam()[0]. For example, with GetTotalParam()[0] = 8 and
                    // stamina 70, +3 gives 100, which is capped to 80.
                    appData.player.physicalPoint_ += scrParam[1] * 10;
                    if (appData.player.GetTotalParam()[0] * 10 < appData.player.physicalPoint_)
                    {
                        appData.player.physicalPoint_ = appData.player.GetTotalParam()[0] * 10;
                    }
                    else if (appData.player.physicalPoint_ < 0)
                    {
                        appData.player.physicalPoint_ = 0;
                    }
                }
                if (scrParam[0] == 3)
                {
                    appData.AddKnowPoint(scrParam[1]);
                }
                if (scrParam[0] == 4)
                {
                    int createPoint = appData.comTheme_[com.setting_[1]].volume + appData.comStage_[com.setting_[2]].volume;
                    int roundNum = 0;
                    if (160 <= createPoint)
                    {
                        roundNum = 4;
                    }
                    else if (120 <= createPoint)
                    {
                        roundNum = 3;
                    }
                    else if (createPoint <= 80)
                    {
                        roundNum = 2;
                    }
                    // Appends the plan ID in slot 1 as a one-element array to the player's
                    // requested plans.
                    appData.player.requestPlanList_.AddElement(new int[]{
                        scrParam[1]
                    });
                }
                if (scrParam[0] == MOVE_SCR_PARAM)
                {
                    // Raises one parameter by a percent, truncated toward zero. Parameter 40 with
                    // 25 gives +10, so 50. A negative percent lowers it.
                    int nowSize = com.param_[scrParam[1]] * scrParam[2] / 100;
                    com.param_[scrParam[1]] += nowSize;
                }
                // Cuts every parameter and the creation progress by the same percent, then
                // recomputes the progress rate and creation step.
                if (scrParam[0] == MOVE_SCR_BREAK)
                {
                    int k;
                    for (k = 0; k < com.param_.Length; k++)
                    {
                        int nowSize = com.param_[k] * scrParam[1] / 100;
                        com.param_[k] -= nowSize;
                    }
                    // Worked example: progress 80 of 100 with a break of 25 removes 20, leaving
                    // 60. That sets coledRate_ to 60 and createStep_ to 2.
                    int wkSize = com.createNowPeriod_ * scrParam[1] / 100;
                    com.createNowPeriod_ -= wkSize;
                    wkSize = (com.createNowPeriod_ * 100) / com.createEndPeriod_;
                    com.coledRate_ = wkSize;
                    appData.player.createStep_ = 0;
                    // The thresholds are 25, 50 and 75 percent, giving createStep_ 1, 2 and 3;
                    // below 25 it stays 0.
                    if (TERM_SCR_SALE_WEEK <= wkSize)
                    {
                        appData.player.createStep_ = 1;
                    }
                    if (50 <= wkSize)
                    {
                        appData.player.createStep_ = 2;
                    }
                    if (75 <= wkSize)
                    {
                        appData.player.createStep_ = 3;
                    }
                }
                if (scrParam[0] == MOVE_SCR_FAN)
                {
                    ComicData ccTheme = appData.comTheme_[com.setting_[1]];
                    ComicData ccStage = appData.comStage_[com.setting_[2]];
                    int[] movePoint = new int[pub.fanLayer_.Length];
                    int k;
                    for (k = 0; k < movePoint.Length; k++)
                    {
                        movePoint[k] = pub.fanLayer_[k][1];
                    }
                    int[] finalPoint = new int[pub.fanLayer_.Length + 1];
                    int totalPoint = 0;
                    // Each fan layer's gain is the base amount in slot 1, adjusted by how the
                    // comic's theme and stage suit that layer's fan type.
                    for (int j = 0; j < pub.fanLayer_.Length; j++)
                    {
                        int fanType = pub.fanLayer_[j][0];
                        int tRate = 0;
                        // A good match adds 50 and a bad match takes 20, once for the theme and
                        // once for the stage.
                        if (ccTheme.goodFan_ == fanType)
                        {
                            tRate += 50;
                        }
                        if (ccTheme.badFan_ == fanType)
                        {
                            tRate -= 20;
                        }
                        if (ccStage.goodFan_ == fanType)
                        {
                            tRate += 50;
                        }
                        if (ccStage.badFan_ == fanType)
                        {
                            tRate -= 20;
                        }
                        // Only good on both with no bad match gives exactly 100, and that is
                        // doubled to 200.
                        if (tRate == 100)
                        {
                            tRate = 200;
                        }
                        if (main.AppData.DEBUG_INFO)
                        {
                            Log.Info(j + ":" + (tRate + scrParam[1]) + "%", null);
                        }
                        // For example, base 100 at rate 200 gives 300, and at rate 0 gives 100.
                        // With those two layers, finalPoint is {4, 300, 100}.
                        int revPoint = scrParam[1] * (100 + tRate) / 100;
                        finalPoint[j + 1] = revPoint;
                        totalPoint += revPoint;
                    }
                    // The summary is the total divided by 100. Any result of zero or less becomes
                    // 1 for a positive base and -1 otherwise, so a total of -400 is shown as -1.
                    finalPoint[0] = totalPoint / 100;
                    if (finalPoint[0] <= 0)
                    {
                        if (0 < scrParam[1])
                        {
                            finalPoint[0] = 1;
                        }
                        else
                        {
                            finalPoint[0] = -1;
                        }
                    }
                    appData.subEvent.AddElement(EventWindow.CreateFunList(-1, pub, finalPoint));
                }
                if (scrParam[0] == MOVE_SCR_TALK)
                {
                    // Resolves the speaker the same way as TermAnalysis's talk row.
                    TalkData talkData = appData.talkList_[scrParam[1]];
                    String talkName = talkData.charName;
                    int headId = talkData.headID;
                    int bodyId = talkData.bodyID;
                    if (main.AppData.isTalkPlayer(talkData.charName))
                    {
                        talkName = appData.player.GetFullName();
                        headId = appData.player.headID_;
                        bodyId = appData.player.bodyID_;
                    }
                    if (main.AppData.isTalkCharge(talkData.charName))
                    {
                        talkName = pub.GetName();
                        headId = pub.headID_;
                        bodyId = pub.bodyID_;
                    }
                    if (talkData.charName.Equals("アシスタント") || talkData.charName.Equals(BririlinText.LT("Assistant")))
                    {
                        if (talkData.assiID_ == -99)
                        {
                            int numAss = 0;
                            for (int j = 0; j < appData.human_.Size(); j++)
                            {
                                objects.Human ho = (objects.Human)appData.human_.ElementAt(j);
                                if (ho.GetDefType() == 1)
                                {
                                    numAss++;
                                }
                            }
                            if (numAss <= 0)
                            {
                                if (main.AppData.DEBUG_INFO)
                                {
                                    CanvasEx.ShowDialog(string.Empty, BririlinText.LT("アシスタントランダム会話" + '\n' + "アシスタントが0人です"));
                                }
                                // With no assistant to pick, every later row and all post-loop
                                // windows are skipped.
                                return;
                            }
                            objects.Human picked;
                            int randIndex;
                            while (true)
                            {
                                randIndex = CanvasEx.GetRandInt(canvas, appData.human_.Size());
                                picked = (objects.Human)appData.human_.ElementAt(randIndex);
                                if (picked.GetDefType() == 1)
                                {
                                    numAss = picked.assistantID_;

                                    break;
                                }
                            }
                            AssistantData assiData = appData.assiData_[numAss];
                            talkName = assiData.name;
                            headId = assiData.headID;
                            bodyId = assiData.bodyID;
                        }
                        else
                        {
                            AssistantData assiData = appData.assiData_[talkData.assiID_];
                            talkName = assiData.name;
                            headId = assiData.headID;
                            bodyId = assiData.bodyID;
                        }
                    }
                    stock.AddElement(EventWindow.CreateTalkWindow(-1, headId, bodyId, talkName, talkData.talkList, repParam));
                }
                if (scrParam[0] == MOVE_SCR_EV_MSG)
                {
                    // Queues event message slot 1 for the publisher.
                    stock.AddElement(EventWindow.CreateEventWindow(-1, scrParam[1], repParam, pub));
                }
                if (scrParam[0] == MOVE_SCR_NEWS)
                {
                    // Slot 1 indexes the parallel news attribute, headline and text arrays.
                    stock.AddElement(EventWindow.CreateNewsWindow(-1, appData.newsAttribute_[scrParam[1]], appData.newsHeadLine_[scrParam[1]], appData.newsTxt_[scrParam[1]], repParam));
                }
                if (scrParam[0] == MOVE_SCR_SPEED)
                {
                    // Overwrites any earlier boost with the two values from slots 1 and 2.
                    appData.player.createSpeedBoost_[0] = scrParam[1];
                    appData.player.createSpeedBoost_[1] = scrParam[2];
                }
                if (scrParam[0] == MOVE_SCR_DIALOG)
                {
                    int typeNo = -1;
                    if (appData.dialogType_[scrParam[1]] == 0)
                    {
                        typeNo = 0;
                    }
                    if (appData.dialogType_[scrParam[1]] == 1)
                    {
                        typeNo = 1;
                    }
                    if (appData.dialogType_[scrParam[1]] == 2)
                    {
                        typeNo = 2;
                    }
                    stock.AddElement(EventWindow.CreateDialogWindow(-1, appData.dialogStr_[scrParam[1]], repParam, typeNo, appData.dialogPay_[scrParam[1]], scrParam[1]));
                }
                if (scrParam[0] == MOVE_SCR_SALE_COMIC)
                {
                    appData.subEvent.AddElement(EventWindow.CreateBigEvent(-1, 0, com, pub));
                }
                if (scrParam[0] == MOVE_SCR_MOVIE)
                {
                    appData.subEvent.AddElement(EventWindow.CreateBigEvent(-1, 1, com, pub));
                }
                if (scrParam[0] == MOVE_SCR_STOP_COMIC)
                {
                    // Marks the comic's serial state as 1.
                    com.serialState_ = 1;
                }
                if (scrParam[0] == MOVE_SCR_TROPHY)
                {
                    // Clears the trophy's flags, records when and where it was won, queues its
                    // window and notes its effect for the find window.
                    int trophyIndex = int.MinValue;
                    if (scrParam[1] == 0 || scrParam[1] == SCR_PARAM_1 || scrParam[1] == SCR_PARAM_2)
                    {
                        pub.getTrophyFlag_[scrParam[1]] = 0;
                        // Publisher trophies use three slots per publisher, so publisher ID 2 with
                        // trophy 1 clears openTrophy_[7]. Values 3 and up map from index 21,
                        // matching TermAnalysis.
                        appData.player.openTrophy_[pub.ID * 3 + scrParam[1]] = 0;
                        trophyIndex = pub.ID * 3 + scrParam[1];
                        if (scrParam[1] == SCR_PARAM_1)
                        {
                            revRank = true;
                        }
                    }
                    else
                    {
                        appData.player.openTrophy_[21 + (scrParam[1] - 3)] = 0;
                        trophyIndex = 21 + (scrParam[1] - 3);
                    }
                    // stateList entries 2, 3 and 4 are stored as the trophy's year, month and
                    // date.
                    appData.trophyList_[trophyIndex].getYear_ = appData.player.stateList[2];
                    appData.trophyList_[trophyIndex].getMonth_ = appData.player.stateList[3];
                    appData.trophyList_[trophyIndex].getDate_ = appData.player.stateList[4];
                    appData.trophyList_[trophyIndex].getCompany_ = pub.ID;
                    appData.subEvent.AddElement(EventWindow.CreateTrophy(-1, trophyIndex));
                    // The trophy's effect ID joins the IDs from MOVE_SCR_GET_FIND in one combined
                    // find window.
                    findV.AddElement(new int[]{ appData.trophyList_[trophyIndex].effectScr_ });
                    // Trophy 1 grants 15 experience and trophy 2 grants 30. A later trophy row
                    // overwrites the amount rather than adding to it.
                    if (scrParam[1] == SCR_PARAM_1)
                    {
                        innerWb = 15;
                    }
                    if (scrParam[1] == SCR_PARAM_2)
                    {
                        innerWb = TERM_SCR_EXE_PLAN;
                    }
                }
                // Kinds 2 and 4 match the defType values that TermAnalysis's object rows look for.
                if (scrParam[0] == MOVE_SCR_GET_OBJ || scrParam[0] == MOVE_SCR_GET_EX_OBJ)
                {
                    int okind = -1;
                    if (scrParam[0] == MOVE_SCR_GET_OBJ)
                    {
                        okind = 2;
                    }
                    if (scrParam[0] == MOVE_SCR_GET_EX_OBJ)
                    {
                        okind = 4;
                    }
                    appData.GetEventRoomObj(okind, scrParam[1], 2);
                }
                if (scrParam[0] == MOVE_SCR_GET_FIND)
                {
                    findV.AddElement(new int[]{scrParam[1]});
                }
                if (scrParam[0] == MOVE_SCR_WINNING)
                {
                    // Queued into stock with the evasion flag.
                    stock.AddElement(EventWindow.CreateWinning(-1, evasion, com, pub, false));
                }
                if (scrParam[0] == MOVE_SCR_SALE_RATE)
                {
                    if (main.AppData.DEBUG_INFO)
                    {
                        Log.Info("sale add=" + scrParam[1], null);
                    }
                    // Adds slot 1 to the comic's sale rate, and a negative value lowers it.
                    com.comicSaleRate_ += scrParam[1];
                }
            }
            // One find window for all IDs collected, queued only when there is at least one.
            if (0 < findV.Size())
            {
                appData.subEvent.AddElement(EventWindow.CreateNewFind(-1, findV));
            }
            // After trophy 1, collects plans from every rank whose mode matches the player's road
            // and whose rank the player has reached.
            if (revRank)
            {
                Vector rankV = new Vector();
                for (int i = 0; i < appData.rankData_.Length; i++)
                {
                    if (appData.rankData_[i].mode_ == appData.player.myRoad_ && appData.player.comicRank_ >= appData.rankData_[i].rank_)
                    {
                        // Command 2 selects plan rows, and only plans whose open flag is 1 are
                        // added.
                        appData.rankData_[i].GetList(rankV, 2);
                    }
                }
                if (0 < rankV.Size())
                {
                    appData.subEvent.AddElement(EventWindow.CreateGetState(-1, 0, rankV));
                }
            }
            // The experience window and stateList[13] receive the same amount.
            if (0 < innerWb)
            {
                appData.subEvent.AddElement(EventWindow.CreateGetExp(-1, innerWb, string.Empty));
                appData.player.stateList[13] += innerWb;
            }
        }

        /// <summary>
        /// Tests actual against threshold with the sign. For example, Comp(10, COMPARA_OVER, 12)
        /// checks 10 &lt;= 12 and returns true. Int arguments widen to long.
        /// </summary>
        public static bool Comp(long threshold, int sign, long actual)
        {
            if (sign == COMPARA_OVER_UP)
            {
                return threshold < actual;
            }
            if (sign == COMPARA_OVER)
            {
                return threshold <= actual;
            }
            if (sign == COMPARA_UNDER)
            {
                return threshold >= actual;
            }
            if (sign == COMPARA_LESS)
            {
                return threshold > actual;
            }
            if (sign == COMPARA_EQUAL)
            {
                return threshold == actual;
            }
            // Any sign outside 0 to 5 returns false.
            return sign == COMPARA_NOT_EQUAL && threshold != actual;
        }
    }
}
