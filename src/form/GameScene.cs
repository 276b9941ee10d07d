/*
 * Runs the main game screen: it builds the room grid and first character when a new game starts,
 * and hands each frame to Main, switching to whatever form number Main returns. It also draws the
 * sky, the top bar and the bottom bar. The cursor and the debug walk-point editor share
 * ap_.mainCurPos_, which holds the cursor in fixed point with 4096 units per map unit: for example
 * 491520 / 4096 gives 120. CursorPro must run inside Main before any touch handler in the same
 * frame, because it tells the two apart by comparing cursorFrame_ with update_.
 */
using UnityEngine;
using java;
using java.util;
using mySystem.lib.geom;
using objects;
using bririlin.unity;
using bririlin.unity.io;
using bririlin.unity.ui;
using mySystem.lib.counter;
using bririlin.unity.util;
using mySystem.lib.graphics;
using main;
using script;

namespace form
{
    public partial class GameScene : MyFormBase
    {
        // ---------------------------------------------------------- 
        // 定数 
        // ---------------------------------------------------------- 

        // ---------------------------------------------------------- 
        // フォーム個別定数 
        // ---------------------------------------------------------- 
        // 画面上部ステータスバーサイズ 
        const int TOP_INFOBAR_SIZE = 24;

        /// <summary>
        /// Padding value kept beside the pinch scale state (pinchScaleValue_).
        /// </summary>
        const int PINCH_SACLE_PADDING = 40;

        /// <summary>
        /// Values for proState_; the three states are consecutive from 0.
        /// </summary>
        public const int PRO_STATE_MAIN     = 0;
        public const int PRO_STATE_QUALITY_UP    = 1;
        public const int PRO_STATE_ADD_DOOR      = 2;

        // ---------------------------------------------------------- 
        // タッチ移動アブジャスト制御定数 
        // ---------------------------------------------------------- 
        const int ADJUST_INIT       = 0;
        /// <summary>
        /// States of ProAdjustWalkPoint, which steps from INIT to SELECT_POS, then to MOVE_POS and
        /// back to SELECT_POS.
        /// </summary>
        const int ADJUST_SELECT_POS = 1;
        const int ADJUST_MOVE_POS   = 2;

        /// <summary>
        /// Consecutive indices 0 to 8, with READER_KEY_END one past the last.
        /// </summary>
        const int READER_KEY_ID        = 0;
        const int READER_KEY_HUMAN     = 1;
        const int READER_KEY_ANIME     = 2;
        const int READER_KEY_FRAME     = 3;
        const int READER_KEY_STATE     = 4;
        const int READER_KEY_POSX      = 5;
        const int READER_KEY_COMMENT   = 6;
        const int READER_KEY_COM_FRAME = 7;
        const int READER_KEY_END       = 8;

        // 5進Jump table 
        static readonly int[] TJump = new int[] {
        0, 1, 2, 3, 4, 4, 3, 2, 1, 0, 0, 0, 0, 0, 0, 0, 0,
        };

        // ---------------------------------------------------------- 
        // メンバ 
        // ---------------------------------------------------------- 
        AppData ap_ = null;

        // エラーメッセージ用の行番号(デバッグ用) 
        int mainErrLine_;

        /// <summary>
        /// Counters and flags shared across frames; each keeps its value from one Update call to
        /// the next.
        /// </summary>
        int curLockHumanTime_ = 0;
        public Vector2D curAPos_ = new Vector2D();
        bool refreshFlag_;
        int lifeRhythmCount_ = 0;
        int autoSaveCount_ = -1;
        int arrowMoveCount_ = 0;
        int arrowMoveCount2_ = 0;
        int debDoorCount_ = 0;
        Counter clockMoveCount_ = new Counter(0);
        int errLine_ = 0;
        int saleRate_ = 0;
        int subRate_ = 0;

        // 漫画sale到達量 
        long oldComicSaleAllNum_ = -1;

        // 漫画sale達成フラグ 
        long comicSaleAchieveValue_ = -1;
        /// <summary>
        /// Thresholds in ascending order, from 100,000 up to 100,000,000 copies sold.
        /// </summary>
        int comicSaleAchieveCount_ = -1;
        int[] comicSaleAchieveList_ = new int[] {
        100000,
        300000,
        500000,
        1000000,
        2000000,
        3000000,
        4000000,
        5000000,
        6000000,
        7000000,
        8000000,
        9000000,
        10000000,
        20000000,
        30000000,
        40000000,
        50000000,
        60000000,
        70000000,
        80000000,
        90000000,
        100000000,
        };

        /// <summary>
        /// Date and month read at start-up (stateList[4] and stateList[3]), so a later change of
        /// month can be detected.
        /// </summary>
        int oldDate_;
        // 月変わり時の月数値 
        int oldMonth_ = 0;
        // 月変わりの動き開始フラグ 
        bool monthMoveFlag_ = false;

        // 月の移動移動量 
        int moonMoveCount_ = 0;
        Vector2D moonPos_ = new Vector2D(364544, -204800);
        Vector2D pursueCameraPos_ = new Vector2D();

        /// <summary>
        /// Counter objects take a period in their constructor; GetPassCount on clockMoveCount_
        /// drives the date jump in DrawUpInfoBar.
        /// </summary>
        Counter blink = new Counter(12);

        int cursorPressCnt_ = 0;
        int cursorInvisibleCount_ = 0;

        int rescueCarPos_x_ = 0;
        int rescueCarAnimeCount_ = 0;

        bool forcusCameraFlag_ = true;
        /// <summary>
        /// Starts with its minimum corner at int.MaxValue and its maximum at int.MinValue, so it
        /// encloses no area yet.
        /// </summary>
        Rectangle mapBBox = new Rectangle(int.MaxValue, int.MaxValue, int.MinValue, int.MinValue);

        Counter rescueAnimCnt_ = new Counter(3);
        Counter bedAnimCnt_    = new Counter(20);

        /// <summary>
        /// -1 means nothing is selected by touch.
        /// </summary>
        int touchSelectValue_ = -1;

        bool firstShopSkip_ = false;

        /// <summary>
        /// Current ADJUST_* state; adjustWorkPos_ points straight into AppData.roomWalkPos while
        /// editing.
        /// </summary>
        int adjustExeNum_      = 0;
        Vector2D adjustWorkPos_ = null;
        Vector2D adjustOrgPos_  = null;

        bool touchDragCamera_ = false;
        Vector2D dev = new Vector2D();

        Offscreen offscreenObject_;
        int pinchScaleValue_;
        int meetingProductionType_;
        int readingProductionType_;
        int proState_;
        bool debugWalkPointMode;
        RoomObject selectObject_;
        RoomObject selectDesk_;

        /// <summary>
        /// -1 means no production type is set.
        /// </summary>
        int meetingProduction_ = -1;
        int readingProduction_ = -1;
        int debugMonth = -1;
        Vector2D de = new Vector2D();
        Counter debugCount = new Counter(5);
        int tmpId_ = -1;

        /// <summary>
        /// Rows of int values; commentList and commentList2 hold the text that can be shown.
        /// </summary>
        java.util.Vector<int[]> readerData = new java.util.Vector<int[]>();
        string[] commentList = new string[] {
        "続き見たい!",
        "胸が熱い…!",
        "面白すぎる!",
        "まさか!",
        "オススメ!",
        "名作だ!",
        "癒される!",
        };

        java.util.Vector<int[]> meetingData = new java.util.Vector<int[]>();
        string[] commentList2 = new string[] {
        "悩むなぁ…",
        "なるほど",
        "たしかに",
        "一理ある",
        "ためしに…",
        "厳しいな",
        "いけるぞ",
        "いいかも",
        };

        /// <summary>
        /// Registers this form under FORMID_GAME.
        /// </summary>
        public GameScene() : base(main.AppData.FORMID_GAME)
        {
            // Sets this form's number to 2. Update compares Main's result against it, so any other
            // number leaves this form.
            SetMyNum(2);
        }

        /// <summary>
        /// The debug line number is added so it shows up in logs.
        /// </summary>
        public override string ToString()
        {
            return "GameScene:" + this.mainErrLine_ + "";
        }

        /// <summary>
        /// The grid and the first character are only rebuilt when loadFlag_ is 1. On every call the
        /// camera, scale and BGM are reset and the assistant slots are checked again.
        /// </summary>
        public override bool Init()
        {
            base.Init();
            ap_ = AppData.GetInstance();

            gc_ = bririlin.unity.ui.Canvas.GetInstance();
            // A new game: the human list is replaced, so characters left over from an earlier game
            // are dropped.
            if (ap_.loadFlag_ == 1) {
                ap_.human_ = new java.util.Vector();
                //マップデータの読み込み 
                int stateCount = ap_.player.stateList[11];
                // The grid size comes from row 0 of the chosen layout, so every row must be as
                // long as row 0.
                ap_.room_ = JTool.MakeArray<Room[][]>(main.AppData.roomSet[stateCount].Length, main.AppData.roomSet[stateCount][0].Length);
                for (int j = 0; j < main.AppData.roomSet[stateCount].Length; j++)
                {
                    for (int k = 0; k < main.AppData.roomSet[stateCount][j].Length; k++)
                    {
                        ap_.room_[j][k] = new Room(main.AppData.roomSet[stateCount][j][k], k, j);
                    }
                }

                // Only one character is created. The loops overwrite its position at each room of
                // type 1, 19 or 21, so the last such room in row-major order decides where it
                // goes. With no such room, it keeps the position the constructor gave it.
                objects.Human human = new objects.Human(0);
                //主人公を走る(一人目助手)の配置。起動したらちゃんとお掃除する場所が表示されるように。 
                for (int j = 0; j < ap_.room_.Length; j++)
                {
                    for (int k = 0; k < ap_.room_[j].Length; k++)
                    {
                        if (ap_.room_[j][k] != null)
                        {
                            if (ap_.room_[j][k].roomType_ == 1 || ap_.room_[j][k].roomType_ == 19 || ap_.room_[j][k].roomType_ == 21)
                            {
                                Room room = ap_.room_[j][k];
                                Vector2D dst;
                                dst = main.AppData.roomWalkPos[1][0];
                                // The position is built from walk point 0 of room type 1, the
                                // room's position, and fixed offsets (+3, then -12 and -27).
                                // Mul(4096) then turns it into fixed point.
                                int human_x = dst.x + room.pos_.x + 3;
                                int human_y = dst.y + room.pos_.y + 3;
                                human.pos_.x = human_x - 12;
                                human.pos_.y = human_y - 27;
                                human.pos_.Mul(4096);
                                human.moveWait_ = 5;
                            }
                        }
                    }
                }
                ap_.human_.AddElement(human);
                // Starts the cursor at map position 120,50 (491520 / 4096 and 204800 / 4096).
                ap_.mainCurPos_.SetPos(491520, 204800);
                ap_.UpdataWall();

                oldDate_ = ap_.player.stateList[4];
                oldMonth_ = ap_.player.stateList[3];

                ap_.player.UpdateEquip();
                ap_.UpDataShopList();
                firstShopSkip_ = true;
            }

            // int.MinValue means no character is locked by the camera.
            ap_.cameraMode_ = 0;
            ap_.curLockHumanIndex_ = int.MinValue;

            ap_.player.UpdateEquip();
            ap_.sndMana_.StopBgm();
            
            // The pinch value starts at the stored scale, so a pinch begins from the current zoom.
            pinchScaleValue_ = ap_.scale_;
            SetScale(ap_.scale_);

            script.ObjectData data = ap_.objData_[2][36];
            // Levels in objData_ open assistant slots 47 and 46 by clearing their openAssi_
            // entries to 0.
            if (data.Lv >= 1)
            {
                ap_.player.openAssi_[47] = 0;
            }
            data = ap_.objData_[2][37];
            if (data.Lv >= 2)
            {
                ap_.player.openAssi_[46] = 0;
            }
            // The offscreen is created only once; later Init calls reuse it.
            if (offscreenObject_ == null)
            {
                offscreenObject_ = Offscreen.CreateOffscreen(DynamicRender, null, GetLayoutMethod, 0);
            }

            // 単行本購買初期化 
            InitReader(meetingProductionType_);
            // 雑誌編集部初期化 
            InitMeeting(readingProductionType_);

            return true;
        }

        // マップ移動(ELV用) 
        public void MoveInit(int index)
        {
            // Switches the room grid to layout index and rebuilds the walls. It does not change
            // ap_.human_, so characters keep their positions. The same rule as in Init applies:
            // each row must be as long as row 0.
            this.ap_.room_ = JTool.MakeArray<Room[][]>(main.AppData.roomSet[index].Length, main.AppData.roomSet[index][0].Length);
            for (int j = 0; j < main.AppData.roomSet[index].Length; j++)
            {
                for (int k = 0; k < main.AppData.roomSet[index][j].Length; k++)
                {
                    this.ap_.room_[j][k] = new Room(main.AppData.roomSet[index][j][k], k, j);
                }
            }
            this.ap_.UpdataWall();

            // Clears the camera mode and the lock after the grid is swapped.
            this.ap_.cameraMode_ = 0;
            this.ap_.curLockHumanIndex_ = int.MinValue;
        }

        // メインの応答処理 
        public override bool Update()
        {
            // The base update runs first. Main then gets the frame count and returns the number of
            // the form to show next.
            base.Update();
            int ret_form_no = this.Main(this.update_);

            if (ret_form_no != GetMyNum())
            {
                // ret_form_no is used as an index into ap_.forms_, so it must be a valid index.
                FormManager.GetInstance().ChangeCurrentForm(ap_.forms_[ret_form_no], false);
            }

            return true;
        }

        // 空の描画 (時刻で色が変わる)
        void DrawSky(bririlin.unity.ui.Graphics g)
        {
            // Hours 6 to 15 give the day colour and 16 to 17 the evening colour. Every other
            // value, including ones outside 0 to 23, gives the night colour.
            int hour = ap_.player.stateList[5];
            if (6 <= hour && hour <= 15) {
                g.SetColor(120, 190, 255);
            } else if (16 <= hour && hour <= 17) {
                g.SetColor(255, 160, 96);
            } else {
                g.SetColor(24, 32, 72);
            }
            g.FillRect(0, 0, view_.GetGameWidth(), view_.GetGameHeight());
        }

        // 上部情報バーの描画 (日付、時刻、所持金。月が変わると日付が跳ねる)
        void DrawUpInfoBar(bririlin.unity.ui.Graphics g)
        {
            g.SetColor(48, 48, 48);
            mySystem.ui.GraphicsEx.FillRectEx(g, 0, 0, view_.GetGameWidth(), TOP_INFOBAR_SIZE);
            int jump = 0;
            // The offset only applies while monthMoveFlag_ is set and the pass count is inside the
            // table. For example, pass count 4 gives a jump of 4, so the date is drawn at y 13;
            // from index 9 onward the jump is 0.
            if (monthMoveFlag_ && clockMoveCount_.GetPassCount() < TJump.Length) {
                jump = TJump[clockMoveCount_.GetPassCount()];
            }
            g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_WHITE);
            // Year, month and day are passed as one tab-joined string for the three placeholders.
            // Only this string moves with the jump.
            mySystem.ui.GraphicsEx.DrawStringEx(g, LT("<0>年目<1>月<2>日", ap_.player.stateList[2] + "\t" + ap_.player.stateList[3] + "\t" + ap_.player.stateList[4]), 4, 17 - jump, 1);
            mySystem.ui.GraphicsEx.DrawStringEx(g, LT("<0>時", ap_.player.stateList[5]), 118, 17, 1);
            mySystem.ui.GraphicsEx.DrawAnchorString(g, LT("<0>万円", mySystem.ui.CanvasEx.CommaSeparate(ap_.player.haveMoney)), view_.GetGameWidth() - 4, 17, 4);
        }

        // 下部情報バーの描画 (創作中の原稿の量と進み、連載中は発行部数)
        void DrawDownInfoBar(bririlin.unity.ui.Graphics g)
        {
            // A serial (createType_ 2 or 3) shows the comic at serialIndex_. Otherwise the newest
            // comic is used, but only when actionState[1] is 0 and the list is not empty. When
            // there is no comic, nothing is drawn.
            resource.Comic comic = null;
            if (ap_.player.createType_ == 2 || ap_.player.createType_ == 3) {
                comic = ap_.GetComic(ap_.player.serialIndex_);
            } else if (ap_.player.actionState[1] == 0 && 0 < ap_.comicList_.Size()) {
                comic = (resource.Comic)ap_.comicList_.LastElement();
            }
            if (comic == null) {
                return;
            }
            g.SetColor(48, 48, 48);
            mySystem.ui.GraphicsEx.FillRectEx(g, 0, 240 - TOP_INFOBAR_SIZE, view_.GetGameWidth(), TOP_INFOBAR_SIZE);
            g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_WHITE);
            mySystem.ui.GraphicsEx.DrawStringEx(g, comic.name_, 4, 236, 1);
            if (ap_.player.createType_ == 2 || ap_.player.createType_ == 3) {
                mySystem.ui.GraphicsEx.DrawAnchorString(g, LT("<0>部", mySystem.ui.CanvasEx.CommaSeparate(comic.comicSaleAllNum_)), view_.GetGameWidth() - 4, 236, 4);
                // The milestone line appears only once comicSaleAchieveValue_ has been set to 0 or
                // more; -1 hides it.
                if (0 <= comicSaleAchieveValue_) {
                    mySystem.ui.GraphicsEx.DrawShadowString(g, LT("<0>部突破", mySystem.ui.CanvasEx.CommaSeparate(comicSaleAchieveValue_)), 4, 240 - TOP_INFOBAR_SIZE - 4);
                }
                return;
            }
            // 原稿の量: 1000 までで 1 段 (95 ドット)、残りの 7000 で 2 段目。塗りは進んだ分
            int hmax = 95;
            // For createEndPeriod_ 500, length is 95 * 500 / 1000 = 47. For 4500, the next branch
            // gives 95 + 95 * (3500 * 100 / 7000) / 100 = 95 + 47 = 142.
            int length = hmax * AppData.ClampMax(comic.createEndPeriod_, 1000) / 1000;
            if (1000 < comic.createEndPeriod_) {
                length = hmax + hmax * ((comic.createEndPeriod_ - 1000) * 100 / 7000) / 100;
            }
            // The filled part is in proportion to createNowPeriod_ / createEndPeriod_. For
            // example, with length 142, now 2250 and end 4500, done is 71.
            int done = length * comic.createNowPeriod_ / comic.createEndPeriod_;
            int gx = view_.GetGameWidth() - hmax - 4;
            // Each row is 13 pixels above the previous one. With length 142, row 0 is 95 wide and
            // row 1 is 47 wide; with done 71, row 0 is 71 filled and row 1 is empty.
            for (int row = 0; row * hmax < length; row++) {
                int gy = 240 - TOP_INFOBAR_SIZE + 8 - row * 13;
                g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_GRAY);
                mySystem.ui.GraphicsEx.FillRectEx(g, gx, gy, AppData.ClampMax(length - row * hmax, hmax), 8);
                g.SetColor(255, 160, 96);
                mySystem.ui.GraphicsEx.FillRectEx(g, gx, gy, AppData.Clamp(done - row * hmax, 0, hmax), 8);
            }
        }

        // カーソル処理を Main で行ったフレーム (同じなら Main の外、タッチからの呼び出し)
        int cursorFrame_ = -1;

        // カーソル処理
        // 方向キーでカーソルを動かし、動いたら true。押し続けると速くなる。部屋の外へは出ない。
        // タッチ (OnTouchCamera のクリック) から呼ばれた時は、置いたカーソルの下の物を選び直し、
        // 人ならその人のウィンドウを開く (主人公はコマンド、アシスタントは状態)
        bool CursorPro()
        {
            // This is only true on a second call in the same frame, so the first call each frame
            // has to come from Main.
            bool touch = cursorFrame_ == update_;
            cursorFrame_ = update_;
            int cx = ap_.mainCurPos_.x / 4096;
            int cy = ap_.mainCurPos_.y / 4096;
            if (touch) {
                selectObject_ = null;
                selectDesk_ = null;
                java.util.Vector allObj = ap_.GetRoomAllObj();
                // Objects and people are scanned in list order, so when several overlap, the last
                // hit wins.
                for (int i = 0; i < allObj.Size(); i++) {
                    RoomObject obj = (RoomObject)allObj.ElementAt(i);
                    if ((obj.defType == 2 || obj.defType == 4) && obj.HitCheck(cx, cy)) {
                        selectObject_ = obj;
                    } else if (obj.defType == 0 && obj.HitCheck(cx, cy)) {
                        selectDesk_ = obj;
                    }
                }
                Human select = null;
                for (int i = 0; i < ap_.human_.Size(); i++) {
                    Human human = (Human)ap_.human_.ElementAt(i);
                    // People can be picked only when actionState[3] of the player is 1, the
                    // person's actionState is not 4, and its moveWait_ has run out.
                    if (ap_.player.actionState[3] == 1 && human.actionState != 4 && human.moveWait_ <= 0 && human.HitCheck(cx, cy)) {
                        select = human;
                    }
                }
                // 人が物より優先
                if (select != null && select.GetDefType() == 0) {
                    selectObject_ = null;
                    ap_.subEvent.AddElement(resource.EventWindow.CreateSelectCommand(-1, 0, select, null));
                } else if (select != null && select.GetDefType() == 1) {
                    selectObject_ = null;
                    ap_.subEvent.AddElement(resource.EventWindow.CreateAssiStateWindow(-1, select));
                }
                // A touch call never reports movement, even when a window was queued.
                return false;
            }
            int dx = 0;
            int dy = 0;
            // Each key mask sets a step of -1 or +1 on one axis. When opposite keys are both held,
            // the later check wins, and diagonal moves are allowed.
            if (mySystem.ui.CanvasEx.GetKeyA(gc_, 65536)) {
                dx = -1;
            }
            if (mySystem.ui.CanvasEx.GetKeyA(gc_, 262144)) {
                dx = 1;
            }
            if (mySystem.ui.CanvasEx.GetKeyA(gc_, 131072)) {
                dy = -1;
            }
            if (mySystem.ui.CanvasEx.GetKeyA(gc_, 524288)) {
                dy = 1;
            }
            if (dx == 0 && dy == 0) {
                cursorPressCnt_ = 0;
                return false;
            }
            cursorPressCnt_++;
            // The step grows with hold time: 2 map units at first, 4 after 16 frames, and at most
            // 6 from 32 frames on.
            int speed = AppData.ClampMax(2 + cursorPressCnt_ / 8, 6);
            // When the target is outside every room, the cursor stays put. The hold count has
            // already gone up, though, so speed keeps building.
            if (ap_.GetRoomArrayPos(cx + dx * speed, cy + dy * speed) == null) {
                return false;
            }
            // The cursor snaps to whole map units, dropping any fractional fixed-point part.
            ap_.mainCurPos_.SetPos((cx + dx * speed) * 4096, (cy + dy * speed) * 4096);
            forcusCameraFlag_ = true;
            return true;
        }

        // タッチ移動アジャスト処理 
        // (デバッグ) カーソルを動かし決定でその部屋の一番近い歩く点を選び、方向キーで動かして決定で確定。ソフトキー 2 で終わる
        bool ProAdjustWalkPoint()
        {
            // The exit key is checked before the state switch. It resets the editor and is the
            // only way this returns true.
            if (mySystem.ui.CanvasEx.GetKeyD(gc_, 4194304)) {
                adjustExeNum_ = ADJUST_INIT;
                return true;
            }
            switch (adjustExeNum_) {
            case ADJUST_INIT:
                // This state takes one frame, then waits for a point to be picked.
                adjustWorkPos_ = null;
                adjustOrgPos_ = null;
                adjustExeNum_ = ADJUST_SELECT_POS;
                break;
            case ADJUST_SELECT_POS:
                CursorPro();
                if (mySystem.ui.CanvasEx.GetKeyD(gc_, 1048576)) {
                    int cx = ap_.mainCurPos_.x / 4096;
                    int cy = ap_.mainCurPos_.y / 4096;
                    Vector2D arrayPos = ap_.GetRoomArrayPos(cx, cy);
                    Room room = (arrayPos == null) ? null : ap_.GetRoom(arrayPos.x, arrayPos.y);
                    if (room != null && room.floorType_ != -1) {
                        Vector2D[] list = AppData.roomWalkPos[room.roomType_];
                        int near = 0;
                        for (int i = 1; i < list.Length; i++) {
                            // Distances are measured from the room's origin. A tie keeps the
                            // earlier index, so point 0 wins when all are equal.
                            if (Sq(list[i], cx - room.pos_.x, cy - room.pos_.y) < Sq(list[near], cx - room.pos_.x, cy - room.pos_.y)) {
                                near = i;
                            }
                        }
                        // This is a reference into AppData.roomWalkPos, so the key presses below
                        // change the shared walk-point table used for later placement.
                        // adjustOrgPos_ holds a copy of the starting value.
                        adjustWorkPos_ = list[near];
                        adjustOrgPos_ = new Vector2D(adjustWorkPos_);
                        adjustExeNum_ = ADJUST_MOVE_POS;
                    }
                }
                break;
            case ADJUST_MOVE_POS:
                // Each key press moves the point by one unit, once per press.
                if (mySystem.ui.CanvasEx.GetKeyD(gc_, 65536)) {
                    adjustWorkPos_.x--;
                }
                if (mySystem.ui.CanvasEx.GetKeyD(gc_, 262144)) {
                    adjustWorkPos_.x++;
                }
                if (mySystem.ui.CanvasEx.GetKeyD(gc_, 131072)) {
                    adjustWorkPos_.y--;
                }
                if (mySystem.ui.CanvasEx.GetKeyD(gc_, 524288)) {
                    adjustWorkPos_.y++;
                }
                if (mySystem.ui.CanvasEx.GetKeyD(gc_, 1048576)) {
                    adjustExeNum_ = ADJUST_SELECT_POS;
                }
                break;
            }
            return false;
        }

        /// <summary>
        /// Returns the squared distance without a square root. The order of points is the same as
        /// for true distance, which is all the nearest-point search needs.
        /// </summary>
        static int Sq(Vector2D v, int x, int y)
        {
            return (v.x - x) * (v.x - x) + (v.y - y) * (v.y - y);
        }
    }
}
