/*
 * Simulates one on-screen person, the player or an assistant, who walks between rooms, sleeps,
 * rests, looks at room objects and works on comics, and draws that person from the static animList
 * sprite table. Each frame, FrmProcess ages the speech balloon and records the position used to
 * smooth drawing. Each clock advance, ForwardClockProcess picks a process mode into proExeNum_ and
 * runs that mode's step machine keyed on commonStep_. Modes start walks by setting walkGoalPos_
 * and moveScrNum_, and MoveProcess advances them one step per call over each room's walk-point
 * graph through Move. Positions are fixed point scaled by 4096, and Save and Load must stream the
 * same fields in the same order.
 */
using mySystem.lib.counter;
using mySystem.lib.geom;
using mySystem.lib.graphics;
using java.lang;
using java.util;
using bririlin.unity.ui;
using bririlin.unity.util;
using mySystem.resource;
using mySystem.ui;
using surface;
namespace objects
{
	/// <summary>
	/// The static fields counter_, retPos_ and footPos_ are shared by every instance, so the
	/// Vector2D returned by GetPos or GetFootPos is overwritten by the next call on any Human. Most
	/// int fields that mean "unset" hold ANIM_WALK_STOP (int.MinValue), and objects registered to
	/// the player carry int.MaxValue as their owner number.
	/// </summary>
	public class Human
	{
		/// <summary>
		/// The values 0 to 2 match the three rows of headImgID and bodyImgID, whose third row holds
		/// the EX_ ids.
		/// </summary>
		public const int IMG_TYPE_MAN = 0;
		public const int IMG_TYPE_WOMAN = 1;
		public const int IMG_TYPE_EX = 2;
		/// <summary>
		/// Head ids that GetExHumanHead shifts; for any other head id it returns y unchanged.
		/// </summary>
		public const int EX_BRIRILIN = 37;
		public const int EX_CHINPAN = 38;
		public const int EX_PANDA = 39;
		/// <summary>
		/// Sprite sizes in pixels used by animList. BODY_W is also the hit-box width in HitCheck,
		/// and BODY_H is the foot offset in GetFootPos, 27 pixels below the sprite's top.
		/// </summary>
		public const int BODY_W = 24;
		public const int BODY_H = 27;
		public const int HEAD_W = 22;
		public const int HEAD_H = 22;
		public const int DRAW_HEAD = 0;
		public const int DRAW_BODY = 1;
		/// <summary>
		/// Animation ids index animList directly; it has 21 entries, 0 to 20, and entries 14 and 16
		/// have no name here and hold one empty frame. Ids 0 to 7 are the directional standing and
		/// walking poses GetwalkCheck accepts; each walk id is its stop id plus one.
		/// </summary>
		public const int ANIM_RIGHT_DOWM_STOP = 0;
		public const int ANIM_RIGHT_DOWN_WALK = 1;
		public const int ANIM_LEFT_DOWM_STOP = 2;
		public const int ANIM_LEFT_DOWN_WALK = 3;
		public const int ANIM_RIGHT_UP_STOP = 4;
		public const int ANIM_RIGHT_UP_WALK = 5;
		public const int ANIM_LEFT_UP_STOP = 6;
		public const int ANIM_LEFT_UP_WALK = 7;
		public const int ANIM_RIGHT_SIT = 8;
		public const int ANIM_RIGHT_DRAW = 9;
		public const int ANIM_LEFT_SIT = 10;
		public const int ANIM_LEFT_DRAW = 11;
		public const int ANIM_SLEEP = 12;
		public const int ANIM_GRIP_DOWN = 13;
		public const int ANIM_GRIP_TOP = 15;
		public const int ANIM_GRIP_WAIT_DOWN = 17;
		public const int ANIM_GRIP_WAIT_TOP = 18;
		public const int ANIM_EVENT_LEFT_DRAW = 19;
		public const int ANIM_EVENT_RIGHT_DRAW = 20;
		/// <summary>
		/// int.MinValue sentinel. Passed to ChangeAnimeState it asks for the standing pose matching
		/// the current walk direction; elsewhere it marks unset values such as drawPos_,
		/// watchObjIndex_, moveOldArray_, an expired balloonLife_ and a desk's writingPaperCount_.
		/// Several sums use ANIM_ constants as plain numbers: ANIM_LEFT_SIT is 10, ANIM_LEFT_DRAW
		/// 11, ANIM_SLEEP 12, ANIM_GRIP_DOWN 13, ANIM_GRIP_TOP 15 and ANIM_EVENT_RIGHT_DRAW 20.
		/// </summary>
		public const int ANIM_WALK_STOP = -2147483648;
		/// <summary>
		/// Values for actionState; Draw hides the person while it equals STATE_OUT_HOME.
		/// </summary>
		public const int STATE_NONE = 0;
		public const int STATE_ON_DESK = 1;
		public const int STATE_SLEEPING = 2;
		public const int STATE_DRAW = 3;
		public const int STATE_OUT_HOME = 4;
		public const int STATE_WALK = 5;
		public const int STATE_NEAR_SOME = 6;
		/// <summary>
		/// Results of GetDefType; the branches in this class handle only the player and assistant
		/// values.
		/// </summary>
		public const int DEF_TYPE_PLAYER = 0;
		public const int DEF_TYPE_ASSISTANT = 1;
		public const int DEF_TYPE_PERSON = 2;
		/// <summary>
		/// Delay unit for staggering humans: (arrayID_ + 1) * 5 gives waits of 5, 10 and 15 for
		/// slots 0, 1 and 2.
		/// </summary>
		public const int MOVE_DEF_WAIT = 5;
		public const int WALK_TARGET_TYPE_OBJ = 0;
		public const int WALK_TARGET_TYPE_HUMAN = 1;
		/// <summary>
		/// Values for proExeNum_. ForwardClockProcess runs a mode only for 0 to 2; PRO_JOB, set
		/// while assistants are absent, matches no case, so nothing runs that tick.
		/// </summary>
		public const int PRO_SLEEP_MODE = 0;
		public const int PRO_REST_MODE = 1;
		public const int PRO_CREATE_MODE = 2;
		public const int PRO_JOB = 3;
		private const int CREATE_MODE_GO_DESK = 0;
		private const int CREATE_MODE_CREATE = 1;
		private const int CREATE_MODE_TEACHER = 2;
		public const int SLEEP_MODE_GO_BED = 0;
		public const int SLEEP_MODE_SLEEP = 1;
		public const int SLEEP_MODE_OUT_HOME = 2;
		public const int REST_MODE_GO_DESK = 0;
		public const int REST_MODE_DESK_WAIT = 1;
		public const int REST_MODE_GO_SOME = 2;
		public const int REST_MODE_SOME_MOVE = 3;
		/// <summary>
		/// States of moveScrNum_ read by MoveProcess: MOVE_START plans the next leg, MOVE_GOAL_ROOM
		/// walks toward an exit of the current room, MOVE_ROOM walks inside the goal room, and NONE
		/// means idle.
		/// </summary>
		public const int MOVE_SCR_NONE = 0;
		public const int MOVE_SCR_MOVE_START = 1;
		public const int MOVE_SCR_MOVE_GOAL_ROOM = 2;
		public const int MOVE_SCR_MOVE_ROOM = 3;
		/// <summary>
		/// Speed tiers picked in MoveProcess from the foot-to-goal distance: over 200 pixels gives
		/// SPEED_L, over 100 SPEED_M, otherwise SPEED_S; Move scales the step by 100, 120 or 125
		/// percent to match.
		/// </summary>
		private const int SPEED_S = 0;
		private const int SPEED_M = 1;
		private const int SPEED_L = 2;
		/// <summary>
		/// Values for assiMode_. AssistantCreatePro moves an assistant from GO_PLAYER to
		/// RETURN_DESK to CREATE and returns true only in CREATE; finishing a comic sets every
		/// assistant back to NONE.
		/// </summary>
		public const int ASSI_MODE_NONE = 0;
		public const int ASSI_MODE_GO_PLAYER = 1;
		public const int ASSI_MODE_CATCH = 2;
		public const int ASSI_MODE_RETURN_DESK = 3;
		public const int ASSI_MODE_CREATE = 4;
		/// <summary>
		/// Progress marker written at points in ProRestMode and ScrSomeMove and shown by ToString
		/// and the ScrSomeMove error log, so a logged exception tells how far the step got.
		/// </summary>
		private int errLine_;
		/// <summary>
		/// Current index into animList; nextAnimState is the pose MoveProcess applies on arrival at
		/// the goal.
		/// </summary>
		public int animState_;
		public int nextAnimState;
		/// <summary>
		/// sleepDown_ keeps ForwardClockProcess in sleep mode and restDown_ forces rest mode while
		/// not sleeping; the sleep-time check clears both.
		/// </summary>
		public bool sleepDown_;
		public bool restDown_;
		/// <summary>
		/// actionState is the visible activity; ForwardClockProcess copies nextActionState into it
		/// whenever commonStep_ changed during a tick, then clears nextActionState to STATE_NONE.
		/// </summary>
		public int actionState;
		public int nextActionState;
		/// <summary>
		/// Ids passed to GetImg of the head and body image managers when drawing.
		/// </summary>
		public int bodyID_;
		public int headID_;
		private int defType_;
		public int gender_;
		/// <summary>
		/// Slot number, used here only as a multiplier of MOVE_DEF_WAIT to stagger departures.
		/// </summary>
		public int arrayID_;
		/// <summary>
		/// Delay before this human shows and moves: Draw returns at once while it is nonzero, and
		/// MoveProcess counts it down in MOVE_START.
		/// </summary>
		public int moveWait_;
		/// <summary>
		/// One entry per walk point of the room graph in use: 1 means the point may still be
		/// picked, 0 means it was already taken, which stops a path from doubling back.
		/// GetNearPoint allocates it for the current room, and most transitions refill it with 1.
		/// </summary>
		private int[] rootHistory_;
		/// <summary>
		/// Frame index pinned by HeadAngleChange; 0 to 2 select among the three frames of the
		/// sitting poses.
		/// </summary>
		private int headAngle;
		/// <summary>
		/// WALK_TARGET_TYPE_HUMAN widens the arrival radius and stops Move from snapping onto the
		/// goal; MoveProcess puts it back to the object type once idle.
		/// </summary>
		public int walkTargetType_;
		/// <summary>
		/// balloonWait_ frames of delay come first, then balloonLife_ frames of display, both
		/// counted down in FrmProcess.
		/// </summary>
		public int balloonLife_;
		public int balloonWait_;
		/// <summary>
		/// Watch time per object kind, row by defType and column by objType_; ScrSomeMove adds 20
		/// per minute tick and counts 640 as one finished viewing.
		/// </summary>
		public int[][] watchItemTime_;
		public bool materDrawFlag_ = false;
		public int deskWatchCount_ = 0;
		private int assiAddDoorCount_;
		private int assiCreateWait_;
		/// <summary>
		/// The parameter-up icon last made by ProCreate. The player branch spawns a new icon and
		/// completes a comic only while this is null; in this class it returns to null only through
		/// Load.
		/// </summary>
		public ObjectBase comicAddParamObj_;
		/// <summary>
		/// Set by MoveProcess at the start of each leg and read by Move to scale the step.
		/// </summary>
		private int speedType_ = SPEED_S;
		/// <summary>
		/// 0 lets the goal be accepted on the first call that reaches it; 1 and up counts arrival
		/// calls after an approach, see MoveProcess.
		/// </summary>
		public int arriveGoalWait_ = 0;
		/// <summary>
		/// Write index and filled count of the positionList_ ring buffer.
		/// </summary>
		private int positionIndex_;
		private int positionListNum_;
		/// <summary>
		/// proExeNum_ picks the mode and commonStep_ is the step inside it; both are saved, so a
		/// loaded game resumes mid-step.
		/// </summary>
		public int proExeNum_;
		public int commonStep_;
		private int getPosErrLine_;
		private int testCount_ = 0;
		/// <summary>
		/// Countdowns for the desk wait and the object watch in rest mode, each lowered by 10 per
		/// minute tick.
		/// </summary>
		private int restModeDeskWaitTime_ = 0;
		private int restModeSomeMoveTime_ = 0;
		public int moveScrNum_;
		public int moveTime_;
		/// <summary>
		/// Set to 3 at each leg start; Move runs at 60 percent of its step until it runs out.
		/// </summary>
		private int moveStartWait_;
		/// <summary>
		/// Error count from MoveProcess; the debug walk logs print only for the first three errors.
		/// </summary>
		private int errCount_;
		public int assiMode_;
		/// <summary>
		/// Canvas instance passed to the CanvasEx random and square-root helpers.
		/// </summary>
		private bririlin.unity.ui.Canvas gc_ = bririlin.unity.ui.Canvas.GetInstance();
		private main.AppData ap_ = main.AppData.GetInstance();
		/// <summary>
		/// Frame counter for animState_; Draw, GetPos and the process steps all reset, advance or
		/// pin it.
		/// </summary>
		private Counter animCount = new Counter(2);
		public Counter sleepAnimCount = new Counter(6);
		public string name_ = string.Empty;
		//人間の状態
		public mySystem.lib.geom.Vector2D pos_ = new mySystem.lib.geom.Vector2D(120 * 4096, 120 * 4096);
		public mySystem.lib.geom.Vector2D Apos_ = new mySystem.lib.geom.Vector2D();
		public mySystem.lib.geom.Vector2D speed_ = new mySystem.lib.geom.Vector2D();
		/// <summary>
		/// Index into assiData_ and the owner number on assistant desks; the sentinel stays for the
		/// player.
		/// </summary>
		public int assistantID_ = ANIM_WALK_STOP;
		/// <summary>
		/// SetNextAnime stores the target object's position here; MoveProcess copies it into
		/// drawPos_ on arrival, and drawPos_ places every pose that GetwalkCheck rejects.
		/// </summary>
		private mySystem.lib.geom.Vector2D drawTmpPos_ = new mySystem.lib.geom.Vector2D(ANIM_WALK_STOP, ANIM_WALK_STOP);
		public mySystem.lib.geom.Vector2D drawPos_ = new mySystem.lib.geom.Vector2D(ANIM_WALK_STOP, ANIM_WALK_STOP);
		/// <summary>
		/// Foot-point target in pixels; rootGoalPos_ is the walk point nearest that target or the
		/// exit to pass, and rootNextPos_ the current waypoint.
		/// </summary>
		public mySystem.lib.geom.Vector2D walkGoalPos_ = new mySystem.lib.geom.Vector2D();
		private Vector2D rootGoalPos_ = new Vector2D();
		private Vector2D rootNextPos_ = new Vector2D();
		/// <summary>
		/// Index of the walk point last reached; its link list supplies the next candidates.
		/// </summary>
		private int moveOldArray_ = ANIM_WALK_STOP;
		/// <summary>
		/// Radius in pixels within which MoveProcess leaves the graph and heads straight for the
		/// goal: 20 for objects, 20 * 13 / 10 = 26 for a human target.
		/// </summary>
		private int viewArea_ = 20;
		/// <summary>
		/// Base step in pixels per Move call; MoveProcess halves it to 2 for the final approach.
		/// </summary>
		public int MOVE_DEF_SPEED = 4;
		/// <summary>
		/// Calls left before HeadAngleChange rerolls; it reloads to 20, and StateInit sets 0 for an
		/// immediate reroll.
		/// </summary>
		private int headAngleCount_ = 30;
		/// <summary>
		/// Room grid position and index that GetRoomObj uses to fetch the object being watched.
		/// </summary>
		public mySystem.lib.geom.Vector2D watchObjRoomPos_ = new mySystem.lib.geom.Vector2D();
		public int watchObjIndex_ = ANIM_WALK_STOP;
		/// <summary>
		/// BALLOON.MAX means no balloon; FrmProcess and StateInit set it back to MAX.
		/// </summary>
		public ObjectBase.BALLOON balloonType_ = ObjectBase.BALLOON.MAX;
		/// <summary>
		/// 0 during the morning greeting step, 1 once the desk step runs.
		/// </summary>
		public int assiGoingWorkFlag_ = 1;
		/// <summary>
		/// Per-parameter amounts waiting to be shown as icons; indices 0 to 3 map to parameter
		/// types 3 to 6.
		/// </summary>
		public int[] comicAddParamTmp_ = new int[5];
		/// <summary>
		/// Ring buffer of the last three pixel positions, three rows of (x, y).
		/// </summary>
		private int[][] positionList_ = java.util.JTool.MakeArray<int[][]>(new int[] { 3, 2 });
		/// <summary>
		/// BlinkCount on it alternates the two frames of the flame overlay in Draw.
		/// </summary>
		private mySystem.lib.counter.Counter flameCount_ = new mySystem.lib.counter.Counter(2);
		/// <summary>
		/// 0 after a watch ends, so the next ScrGoDesk call in rest mode receives true; reset to 1
		/// right after.
		/// </summary>
		private int restModeReturnDesk_ = 1;
		/// <summary>
		/// MAX means no remark chosen for this watch yet; -99 means the roll chose none, which also
		/// stops further rolls.
		/// </summary>
		public ObjectBase.BALLOON restModeBalloon_ = ObjectBase.BALLOON.MAX;
		/// <summary>
		/// Last step seen by ProRestMode, used to refill rootHistory_ on each step change.
		/// </summary>
		private int restModeOldStep_ = ANIM_WALK_STOP;
		/// <summary>
		/// Calls spent in the grip pose beside the player's desk before the assistant returns to
		/// its own desk.
		/// </summary>
		private int assiCatchWait_ = 10;
		/// <summary>
		/// Leaves the initializers only: name_ stays empty and watchItemTime_ stays null until
		/// AssistantInit or Load.
		/// </summary>
		public Human()
		{
		}
		/// <summary>
		/// Player-style setup: takes the name, head and body from the player record and builds the
		/// watch-time table; position and process state keep their initial values.
		/// </summary>
		public Human(int defType)
		{
			name_ = system.BririlinText.LT("主人公");
			defType_ = defType;
			bodyID_ = ap_.player.bodyID_;
			headID_ = ap_.player.headID_;
			// Number of desk visits ScrGoSome makes before its next least-watched pick, drawn from
			// GetRand(4, 8).
			deskWatchCount_ = CanvasEx.GetRand(gc_, 4, 8);
			// Eight rows: row 2 is sized by itemDrawInfo, row 4 by roomDrawInfo and the rest by
			// RoomObject.objList[i], so objList must have at least eight rows or this throws.
			watchItemTime_ = new int[8][];
			for (int i = 0; i < watchItemTime_.Length; i++)
			{
				if (i == 2)
				{
					watchItemTime_[i] = new int[RoomObject.itemDrawInfo.Length];
				}
				else
				{
					if (i == 4)
					{
						watchItemTime_[i] = new int[RoomObject.roomDrawInfo.Length];
					}
					else
					{
						watchItemTime_[i] = new int[RoomObject.objList[i].Length];
					}
				}
			}
		}
		/// <summary>
		/// Id lists for head and body images, three rows each; the ex tables list two rows of
		/// consecutive ids, while these rows skip some of them and add the EX_ ids as a third row.
		/// </summary>
		public static readonly int[][] headImgID = new int[][] { new int[] { 0, 1, 3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 14, 15, 16, 19 }, new int[] { 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 36 }, new int[] { EX_BRIRILIN, EX_CHINPAN, EX_PANDA } };
		public static readonly int[][] bodyImgID = new int[][] { new int[] { 0, 1, 3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 14, 15, 16, 19 }, new int[] { 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 36 }, new int[] { EX_BRIRILIN, EX_CHINPAN, EX_PANDA } };
		public static readonly int[][] exBodyImgID = new int[][] { new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19 }, new int[] { 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36 } };
		public static readonly int[][] exHeadImgID = new int[][] { new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19 }, new int[] { 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36 } };
		/// <summary>
		/// Indexed [animation][frame][sprite]. In each MySprite the first argument is the imageID
		/// compared with DRAW_HEAD and DRAW_BODY and the last two are the width and height; sprites
		/// draw in array order, later ones on top. Frames with one sprite are drawn from the head
		/// image by Draw.
		/// </summary>
		public static readonly MySprite[][][] animList = new MySprite[][][] { new MySprite[][] { new MySprite[] { new MySprite(1, 0, 0, 0, 0, BODY_W, BODY_H), new MySprite(0, 1, -17, 0, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 0, 1, 0, 0, BODY_W, 6), new MySprite(1, 0, 6, 0, 6, BODY_W, 21), new MySprite(0, 1, -16, 0, 0, HEAD_W, HEAD_H) } }, new MySprite[][] { new MySprite[] { new MySprite(1, 0, 0, 0, 0, BODY_W, BODY_H), new MySprite(0, 1, -17, 0, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 0, 0, 24, 0, BODY_W, BODY_H), new MySprite(0, 1, -16, 0, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 0, 0, 0, 0, BODY_W, BODY_H), new MySprite(0, 1, -17, 0, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 1, 0, 48, 0, BODY_W, BODY_H), new MySprite(0, 1, -16, 0, 0, HEAD_W, HEAD_H) } }, new MySprite[][] { new MySprite[] { new MySprite(1, 0, 0, 72, 0, BODY_W, BODY_H), new MySprite(0, 3, -17, 22, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 0, 1, 72, 0, BODY_W, 6), new MySprite(1, 0, 6, 72, 6, BODY_W, 21), new MySprite(0, 3, -16, 22, 0, HEAD_W, HEAD_H) } }, new MySprite[][] { new MySprite[] { new MySprite(1, 0, 0, 72, 0, BODY_W, BODY_H), new MySprite(0, 3, -17, 22, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 0, 0, 96, 0, BODY_W, BODY_H), new MySprite(0, 3, -16, 22, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 0, 0, 72, 0, BODY_W, BODY_H), new MySprite(0, 3, -17, 22, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 1, 0, 120, 0, BODY_W, BODY_H), new MySprite(0, 3, -16, 22, 0, HEAD_W, HEAD_H) } }, new MySprite[][] { new MySprite[] { new MySprite(1, 0, 0, 0, BODY_H, BODY_W, BODY_H), new MySprite(0, 0, -18, 44, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 0, 1, 0, BODY_H, BODY_W, 6), new MySprite(1, 0, 6, 0, 33, BODY_W, 21), new MySprite(0, 0, -17, 44, 0, HEAD_W, HEAD_H) } }, new MySprite[][] { new MySprite[] { new MySprite(1, 0, 0, 0, BODY_H, BODY_W, BODY_H), new MySprite(0, 0, -18, 44, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 1, 0, 24, BODY_H, BODY_W, BODY_H), new MySprite(0, 0, -17, 44, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 0, 0, 0, BODY_H, BODY_W, BODY_H), new MySprite(0, 0, -18, 44, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 1, 0, 48, BODY_H, BODY_W, BODY_H), new MySprite(0, 0, -17, 44, 0, HEAD_W, HEAD_H) } }, new MySprite[][] { new MySprite[] { new MySprite(1, 0, 0, 72, BODY_H, BODY_W, BODY_H), new MySprite(0, 3, -18, 66, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 0, 1, 72, BODY_H, BODY_W, 6), new MySprite(1, 0, 6, 72, 33, BODY_W, 21), new MySprite(0, 3, -17, 66, 0, HEAD_W, HEAD_H) } }, new MySprite[][] { new MySprite[] { new MySprite(1, -1, 0, 72, BODY_H, BODY_W, BODY_H), new MySprite(0, 2, -18, 66, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, -1, 0, 96, BODY_H, BODY_W, BODY_H), new MySprite(0, 2, -17, 66, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, -1, 0, 72, BODY_H, BODY_W, BODY_H), new MySprite(0, 2, -18, 66, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 0, 0, 120, BODY_H, BODY_W, BODY_H), new MySprite(0, 2, -17, 66, 0, HEAD_W, HEAD_H) } }, new MySprite[][] { new MySprite[] { new MySprite(1, 19, -6, 0, 54, BODY_W, 18), new MySprite(0, 20, -23, 0, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 19, -6, 0, 54, BODY_W, 18), new MySprite(0, 20, -23, 44, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 19, -6, 0, 54, BODY_W, 18), new MySprite(0, 20, -22, 22, 0, HEAD_W, HEAD_H) } }, new MySprite[][] { new MySprite[] { new MySprite(0, 20, -22, 0, 0, HEAD_W, HEAD_H), new MySprite(1, 19, -6, 24, 54, BODY_W, 18) }, new MySprite[] { new MySprite(0, 20, -22, 0, 0, HEAD_W, HEAD_H), new MySprite(1, 19, -6, 24, 54, BODY_W, 18) }, new MySprite[] { new MySprite(0, 21, -20, 0, 0, HEAD_W, HEAD_H), new MySprite(1, 19, -6, 48, 54, BODY_W, 18) }, new MySprite[] { new MySprite(0, 21, -19, 0, 0, HEAD_W, HEAD_H), new MySprite(1, 19, -6, 72, 54, BODY_W, 18) }, new MySprite[] { new MySprite(0, 21, -20, 0, 0, HEAD_W, HEAD_H), new MySprite(1, 19, -6, 48, 54, BODY_W, 18) }, new MySprite[] { new MySprite(0, 21, -19, 0, 0, HEAD_W, HEAD_H), new MySprite(1, 19, -6, 72, 54, BODY_W, 18) }, new MySprite[] { new MySprite(0, 21, -20, 0, 0, HEAD_W, HEAD_H), new MySprite(1, 19, -6, 48, 54, BODY_W, 18) }, new MySprite[] { new MySprite(0, 21, -19, 0, 0, HEAD_W, HEAD_H), new MySprite(1, 19, -6, 72, 54, BODY_W, 18) } }, new MySprite[][] { new MySprite[] { new MySprite(1, 40, 1, 0, 73, BODY_W, 31), new MySprite(0, 42, -10, 66, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 40, 1, 0, 73, BODY_W, 31), new MySprite(0, 41, -9, 22, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 40, 1, 0, 73, BODY_W, 31), new MySprite(0, 41, -9, 44, 0, HEAD_W, HEAD_H) } }, new MySprite[][] { new MySprite[] { new MySprite(1, 38, 1, 24, 73, BODY_W, 31), new MySprite(0, 42, -9, 66, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 38, 1, 24, 73, BODY_W, 31), new MySprite(0, 42, -9, 66, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 38, 1, 48, 73, BODY_W, 31), new MySprite(0, 42, -9, 66, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 39, 1, 72, 73, BODY_W, 31), new MySprite(0, 41, -8, 66, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 38, 1, 48, 73, BODY_W, 31), new MySprite(0, 42, -9, 66, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 39, 1, 72, 73, BODY_W, 31), new MySprite(0, 41, -8, 66, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 38, 1, 48, 73, BODY_W, 31), new MySprite(0, 42, -9, 66, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 39, 1, 72, 73, BODY_W, 31), new MySprite(0, 41, -8, 66, 0, HEAD_W, HEAD_H) } }, new MySprite[][] { new MySprite[] { new MySprite(0, 66, 0, 90, 3, 16, 17) } }, new MySprite[][] { new MySprite[] { new MySprite(1, 27, -21, 96, 54, BODY_W, BODY_H), new MySprite(0, 29, -38, 22, 0, HEAD_W, HEAD_H) } }, new MySprite[][] { new MySprite[0] }, new MySprite[][] { new MySprite[] { new MySprite(1, 0, -7, 120, 54, BODY_W, BODY_H), new MySprite(0, 0, -25, 44, 0, HEAD_W, HEAD_H) } }, new MySprite[][] { new MySprite[0] }, new MySprite[][] { new MySprite[] { new MySprite(1, 25, -22, 72, 0, BODY_W, BODY_H), new MySprite(0, 28, -39, 22, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 25, -22, 72, 0, BODY_W, BODY_H), new MySprite(0, 28, -39, 22, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 26, -22, 96, 54, BODY_W, BODY_H), new MySprite(0, 28, -39, 22, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 26, -22, 96, 54, BODY_W, BODY_H), new MySprite(0, 28, -39, 22, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 26, -22, 96, 54, BODY_W, BODY_H), new MySprite(0, 28, -39, 22, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 25, -22, 72, 0, BODY_W, BODY_H), new MySprite(0, 28, -39, 22, 0, HEAD_W, HEAD_H) } }, new MySprite[][] { new MySprite[] { new MySprite(1, -5, -5, 0, BODY_H, BODY_W, BODY_H), new MySprite(0, -4, -23, 44, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, -5, -5, 0, BODY_H, BODY_W, BODY_H), new MySprite(0, -4, -23, 44, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, -4, -5, 120, 54, BODY_W, BODY_H), new MySprite(0, -4, -23, 44, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, -4, -5, 120, 54, BODY_W, BODY_H), new MySprite(0, -4, -23, 44, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, -4, -5, 120, 54, BODY_W, BODY_H), new MySprite(0, -4, -23, 44, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, -5, -5, 0, BODY_H, BODY_W, BODY_H), new MySprite(0, -4, -23, 44, 0, HEAD_W, HEAD_H) } }, new MySprite[][] { new MySprite[] { new MySprite(1, 38, 0, 48, 73, BODY_W, 31), new MySprite(0, 41, -9, 66, 0, HEAD_W, HEAD_H) }, new MySprite[] { new MySprite(1, 39, 0, 72, 73, BODY_W, 31), new MySprite(0, 40, -8, 66, 0, HEAD_W, HEAD_H) } }, new MySprite[][] { new MySprite[] { new MySprite(0, 21, -20, 0, 0, HEAD_W, HEAD_H), new MySprite(1, 19, -6, 48, 54, BODY_W, 18) }, new MySprite[] { new MySprite(0, 21, -19, 0, 0, HEAD_W, HEAD_H), new MySprite(1, 19, -6, 72, 54, BODY_W, 18) } } };
		public static readonly string[] stateList = { "なし", "机に向かう", "机にいる", "布団に向かう", "寝てる", "執筆中", "玄関に向かう", "家の外", "歩行中" };
		/// <summary>
		/// One frame counter shared by every DrawHuman call, whatever Human or state is drawn.
		/// </summary>
		public static Counter counter_ = new Counter(6);
		/// <summary>
		/// Shared result buffers for GetPos and GetFootPos; copy the value if it must survive
		/// another call.
		/// </summary>
		private static Vector2D retPos_ = new Vector2D();
		private static Vector2D footPos_ = new Vector2D();
		/// <summary>
		/// Shows mode, step and errLine_ for log lines.
		/// </summary>
		public override string ToString()
		{
			return "Human:" + proExeNum_ + ":" + commonStep_ + ":" + errLine_;
		}
		public int GetDefType()
		{
			return defType_;
		}
		/// <summary>
		/// 直近の位置を記録
		/// </summary>
		public void RecordPosition()
		{
			positionList_[positionIndex_][0] = pos_.x / 4096;
			positionList_[positionIndex_][1] = pos_.y / 4096;
			positionListNum_++;
			if (positionListNum_ > positionList_.Length)
			{
				positionListNum_ = positionList_.Length;
			}
			positionIndex_ = (positionIndex_ + 1) % positionList_.Length;
		}
		/// <summary>
		/// 記録した位置の平均で描画X座標を取得
		/// </summary>
		public int GetDrawX()
		{
			int sum = 0;
			for (int i = 0; i < positionListNum_; i++)
			{
				// Walks back from the newest sample; adding Length before the modulo keeps the
				// index non-negative.
				sum += positionList_[(positionIndex_ + positionList_.Length - i - 1) % positionList_.Length][0];
			}
			if (positionListNum_ > 0)
			{
				// With no samples the sum stays 0, and the gap test then returns the current x
				// unless it is within 20 of 0.
				sum /= positionListNum_;
			}
			int diff = sum - pos_.x / 4096;
			if (diff < -20 || 20 < diff)
			{
				sum = pos_.x / 4096;
			}
			return sum;
		}
		/// <summary>
		/// 記録した位置の平均で描画Y座標を取得
		/// </summary>
		public int GetDrawY()
		{
			int sum = 0;
			for (int i = 0; i < positionListNum_; i++)
			{
				sum += positionList_[(positionIndex_ + positionList_.Length - i - 1) % positionList_.Length][1];
			}
			if (positionListNum_ > 0)
			{
				sum /= positionListNum_;
			}
			int diff = sum - pos_.y / 4096;
			if (diff < -20 || 20 < diff)
			{
				sum = pos_.y / 4096;
			}
			return sum;
		}
		/// <summary>
		/// Copies animation, path and position state from h; ids, the mode machine, balloons and
		/// watch tables are left as they are.
		/// </summary>
		public void Copy(Human h)
		{
			animState_ = h.animState_;
			nextAnimState = h.nextAnimState;
			animCount.Copy(h.animCount);
			// Assigned through JString.New rather than the reference from h.
			name_ = java.lang.JString.New(h.name_);
			pos_.Copy(h.pos_);
			Apos_.Copy(h.Apos_);
			speed_.Copy(h.speed_);
			defType_ = h.defType_;
			assistantID_ = h.assistantID_;
			drawTmpPos_.Copy(h.drawTmpPos_);
			walkGoalPos_.Copy(h.walkGoalPos_);
			rootGoalPos_.Copy(h.rootGoalPos_);
			rootNextPos_.Copy(h.rootNextPos_);
			moveOldArray_ = h.moveOldArray_;
			viewArea_ = h.viewArea_;
		}
		/// <summary>
		/// Turns this Human into the assistant described by ad and resets it to the entrance
		/// through MoveStateInit, so it starts hidden and waiting.
		/// </summary>
		public void AssistantInit(global::script.AssistantData ad)
		{
			assistantID_ = ad.ID;
			name_ = ad.name;
			defType_ = DEF_TYPE_ASSISTANT;
			headID_ = ad.headID;
			bodyID_ = ad.bodyID;
			gender_ = ad.gender;
			MoveStateInit();
			// Same eight-row layout as the constructor, so both kinds index watch time
			// identically.
			watchItemTime_ = new int[8][];
			for (int i = 0; i < watchItemTime_.Length; i++)
			{
				if (i == 2)
				{
					watchItemTime_[i] = new int[RoomObject.itemDrawInfo.Length];
				}
				else
				{
					if (i == 4)
					{
						watchItemTime_[i] = new int[RoomObject.roomDrawInfo.Length];
					}
					else
					{
						watchItemTime_[i] = new int[RoomObject.objList[i].Length];
					}
				}
			}
		}
		/// <summary>
		/// Per-frame upkeep, apart from the clock-driven process.
		/// </summary>
		public void FrmProcess()
		{
			// A balloon first waits balloonWait_ frames, then shows until balloonLife_ drops below
			// 0; with life 20 and wait 5 it vanishes about 26 frames later. Expiry sets life to
			// the sentinel, which ScrSomeMove reads as "no balloon".
			if (balloonType_ != ObjectBase.BALLOON.MAX)
			{
				balloonWait_--;
				if (balloonWait_ < 0)
				{
					balloonWait_ = 0;
					balloonLife_--;
					if (balloonLife_ < 0)
					{
						balloonType_ = ObjectBase.BALLOON.MAX;
						balloonLife_ = ANIM_WALK_STOP;
					}
				}
			}
			// One sample per frame, so GetDrawX and GetDrawY average roughly the last three
			// frames.
			RecordPosition();
		}
		/// <summary>
		/// Clock-driven step: first the assistant absence check, then the player's stamina and
		/// hospital handling, then the mode choice, StateInit on a mode change, the mode's step,
		/// and finally promotion of nextActionState.
		/// </summary>
		public void ForwardClockProcess()
		{
			// Read before any branch so the mode choice below uses the value from the tick's
			// start.
			bool fCheck = ap_.player.CheckSleepTime();
			//===========================
			//アシスタントの処理
			//===========================
			if (defType_ == DEF_TYPE_ASSISTANT)
			{
				// Either player flag at 0 sends an assistant home: reset, staggered wait, out of
				// the house, and no mode step this tick.
				if (ap_.player.actionState[3] == 0 || ap_.player.actionState[2] == 0)
				{
					MoveStateInit();
					moveWait_ = (arrayID_ + 1) * MOVE_DEF_WAIT;
					actionState = STATE_OUT_HOME;
					return;
				}
			}
			//===========================
			//プレイヤー
			//===========================
			if (defType_ == DEF_TYPE_PLAYER)
			{
				//体力切れの確認
				if (ap_.player.actionState[3] == 1)
				{
					// Below 20 stamina the player's normal step is replaced by an item prompt or a
					// hospital stay.
					if (ap_.player.physicalPoint_ < 20)
					{
						java.util.Vector objList = ap_.GetRoomAllObj();
						RoomObject getObj = null;
						for (int i = 0; i < objList.Size(); i++)
						{
							RoomObject ro = (RoomObject)objList.ElementAt(i);
							// Takes the first room object carrying an item with an effect entry of
							// type 7; the break leaves only the inner loop, and the getObj check
							// stops later objects from replacing it.
							if (ro.item_ != null && getObj == null)
							{
								foreach (int[] effect in ap_.dataList_[ro.item_.effectNum_])
								{
									if (effect[0] == 7)
									{
										getObj = ro;
										break;
									}
								}
							}
						}
						// 回復アイテムが見つからなかった場合は入院
						if (getObj == null)
						{
							// 全員の行動を終わらせておく
							for (int i = 0; i < ap_.human_.Size(); i++)
							{
								Human h = (Human)ap_.human_.ElementAt(i);
								h.MoveStateInit();
								h.moveWait_ = i * MOVE_DEF_WAIT;
							}
							ap_.player.actionState[3] = 0;
							ap_.subEvent.AddElement(resource.EventWindow.CreateDialogWindow(-1, system.BririlinText.LT("体力がなくなり\n入院しました"), 0));
							if (ap_.CheckExeEvent(49))
							{
								ap_.ExeFixedEvent(49);
							}
						}
						else
						{
							// アイテム使用ウィンドウが出ていないときのメッセージ追加
							int cnt = 0;
							// Counts use-item windows already queued so repeated ticks do not
							// stack the same prompt.
							for (int i = 0; i < ap_.subEvent.Size(); i++)
							{
								resource.EventWindow ew = (resource.EventWindow)ap_.subEvent.ElementAt(i);
								if (ew.GetWindowType() == resource.EventWindow.TYPE_USE_ITEM)
								{
									cnt++;
								}
							}
							if (cnt == 0)
							{
								string[] mes = { system.BririlinText.LT("体力がなくなりそうです。\n回復ｱｲﾃﾑを使いますか？") };
								ap_.subEvent.AddElement(resource.EventWindow.CreateTalkWindow(-1, ap_.player.headID_, ap_.player.bodyID_, ap_.player.GetFullName(), mes, string.Empty));
								ap_.subEvent.AddElement(resource.EventWindow.CreateUseItem(-1, getObj, 1));
							}
						}
						// Return without running a mode while stamina is below 20, whatever window
						// was shown.
						return;
					}
				}
				else
				{
					//入院中の回復処理
					moveWait_ = 10;
					if (ap_.player.GetForwardHour() != 0)
					{
						// 6 points per hour, or 12 if any defType 4 object's name matches the
						// given text in raw or localized form; several matches still give 12.
						int gPoint = 6;
						java.util.Vector objList = ap_.GetRoomAllObj();
						for (int i = 0; i < objList.Size(); i++)
						{
							RoomObject ro = (RoomObject)objList.ElementAt(i);
							if (ro.defType == 4)
							{
								if (ap_.objData_[ro.defType][ro.objType_].name.Equals("温泉") || ap_.objData_[ro.defType][ro.objType_].name.Equals(system.BririlinText.LT("温泉")))
								{
									gPoint = 12;
								}
							}
						}
						ap_.player.physicalPoint_ += gPoint;
						int[] totalParam = ap_.player.GetTotalParam();
						// Discharge needs strictly more than the cap: with totalParam[0] of 10 the
						// cap is 100, so 96 + 6 = 102 clamps to 100 and discharges, while landing
						// on exactly 100 waits one more hour.
						if ((totalParam[0] * 10) < ap_.player.physicalPoint_)
						{
							moveWait_ = 0;
							ap_.player.actionState[3] = 1;
							ap_.player.physicalPoint_ = totalParam[0] * 10;
							ap_.subEvent.AddElement(resource.EventWindow.CreateDialogWindow(-1, system.BririlinText.LT("体力が全快し\n退院しました"), 0));
						}
					}
					return;
				}
				//アシスタントが不在の間は止める
				if (ap_.player.actionState[2] == 0)
				{
					moveWait_ = MOVE_DEF_WAIT;
					proExeNum_ = PRO_JOB;
					return;
				}
			}
			//===========================
			//通常処理
			//===========================
			//現在の処理番号
			int oldProExeNum = proExeNum_;
			//眠り処理か？
			if (fCheck)
			{
				proExeNum_ = PRO_SLEEP_MODE;
				sleepDown_ = false;
				restDown_ = false;
			}
			else
			{
				if (sleepDown_)
				{
					proExeNum_ = PRO_SLEEP_MODE;
				}
				else
				{
					//休憩処理か？
					if (ap_.player.stateList[9] == 3 || ap_.player.actionState[1] == 1)
					{
						proExeNum_ = PRO_REST_MODE;
					}
					else
					{
						if (ap_.player.actionState[1] == 0)
						{
							proExeNum_ = PRO_CREATE_MODE;
						}
					}
					if (restDown_)
					{
						proExeNum_ = PRO_REST_MODE;
					}
				}
			}
			// A new mode starts at step 0 and releases whatever the old mode held.
			if (proExeNum_ != oldProExeNum)
			{
				StateInit();
			}
			//現在の状態を取得
			int oldStep = commonStep_;
			//処理番号によって処理実行
			try
			{
				// Exceptions from a mode step are logged and swallowed, so the tick still reaches
				// the step-change check.
				switch (proExeNum_)
				{
						case PRO_SLEEP_MODE:
						{
							ProSleepMode();
							break;
						}
						case PRO_REST_MODE:
						{
							ProRestMode();
							break;
						}
						case PRO_CREATE_MODE:
						{
							ProCreate();
							break;
						}
				}
			}
			catch (System.Exception ex)
			{
				Log.Info(ex);
			}
			//状態が変わったら
			if (commonStep_ != oldStep)
			{
				//行動変更
				actionState = nextActionState;
				nextActionState = STATE_NONE;
			}
		}
		/// <summary>
		/// Resets the per-mode state kept between ticks; moveScrNum_ and position are untouched, so
		/// a walk in progress continues.
		/// </summary>
		public void StateInit()
		{
			// Sets the watched object's lock back to 1, the value ScrGoSome requires before
			// picking it, so others can watch it again.
			RoomObject ro = ap_.GetRoomObj(watchObjRoomPos_.x, watchObjRoomPos_.y, watchObjIndex_);
			if (ro != null)
			{
				ro.watchLockFlag_ = 1;
			}
			commonStep_ = 0;
			balloonType_ = ObjectBase.BALLOON.MAX;
			balloonLife_ = ANIM_WALK_STOP;
			balloonWait_ = 0;
			assiGoingWorkFlag_ = 1;
			materDrawFlag_ = false;
			// 0 makes the next HeadAngleChange reroll at once.
			headAngleCount_ = 0;
			restModeBalloon_ = ObjectBase.BALLOON.MAX;
			actionState = STATE_NONE;
			int i;
			// Null until GetNearPoint has run once.
			if (rootHistory_ != null)
			{
				for (i = 0; i < rootHistory_.Length; i++)
				{
					rootHistory_[i] = 1;
				}
			}
		}
		/// <summary>
		/// Animated preview that needs no Human: the shared counter_ is reset when it points past
		/// this state's frames, then advanced and looped, so interleaved calls for different states
		/// step the same counter.
		/// </summary>
		public static void DrawHuman(Graphics g, int state, int head, int body, int x, int y)
		{
			if (animList[state].Length - 1 < counter_.GetPassCount())
			{
				counter_.Reset();
			}
			counter_.CountTypePassCountLoop(false, animList[state].Length - 1);
			DrawHuman(g, state, counter_.GetPassCount(), head, body, x, y);
		}
		/// <summary>
		/// Draws the given frame with explicit head and body ids. Only frames with more than one
		/// sprite are drawn, so single-sprite frames such as ANIM_SLEEP produce nothing here.
		/// </summary>
		public static void DrawHuman(Graphics g, int state, int count, int head, int body, int x, int y)
		{
			main.AppData ap = main.AppData.GetInstance();
			//表示する画像
			ImageManager img = null;
			for (int i = 0; i < animList[state][count].Length; i++)
			{
				//人間の何を描画するか
				MySprite[] imgList = animList[state][count];
				//2枚以上画像を組み合わせるものならば
				if (1 < imgList.Length)
				{
					//組み合わせる画像の枚数分
					for (int j = 0; j < imgList.Length; j++)
					{
						int cID = 0;
						int realY = y;
						// Head sprites take the head image and id and get the special-head y
						// correction; body sprites use the unshifted y.
						if (imgList[j].imageID == Human.DRAW_HEAD)
						{
							cID = head;
							img = ap.headImg_;
							realY = GetExHumanHead(cID, state, count, realY);
						}
						if (imgList[j].imageID == Human.DRAW_BODY)
						{
							cID = body;
							img = ap.bodyImg_;
						}
						GraphicsEx.DrawImageEx(g, img.GetImg(cID), imgList[j], x, realY);
					}
				}
			}
		}
		/// <summary>
		/// 描画
		/// </summary>
		/// <param name="g"></param>
		public void Draw(Graphics g)
		{
			Draw(g, false, 0);
		}
		/// <summary>
		/// 描画
		/// </summary>
		/// <param name="g"></param>
		/// <param name="pursuit"></param>
		/// <param name="pursuitTime"></param>
		public void Draw(Graphics g, bool pursuit, int pursuitTime)
		{
			// Hidden while waiting: not even the balloon or the debug lines are drawn.
			if (moveWait_ != 0)
			{
				return;
			}
			//パスカウントが規定内に無いなら
			if (animList[animState_].Length - 1 < animCount.GetPassCount())
			{
				//リセット
				animCount.Reset();
			}
			//歩行中ならば
			if (animState_ == ANIM_RIGHT_DOWN_WALK || animState_ == ANIM_LEFT_DOWN_WALK || animState_ == ANIM_RIGHT_UP_WALK || animState_ == ANIM_LEFT_UP_WALK)
			{
				animCount.SetInterval(3);
			}
			//人間の座標を取得
			int x_ = pos_.x / 4096;
			int y_ = pos_.y / 4096;
			// Walking poses use the three-sample average; the raw values computed just above are
			// replaced.
			x_ = GetDrawX();
			y_ = GetDrawY();
			//表示フラグを保持
			bool fCheck = moveWait_ == 0;
			//歩行中でなければ固定位置
			if (!GetwalkCheck(animState_))
			{
				x_ = drawPos_.x;
				y_ = drawPos_.y;
			}
			//外出中は描画を行わない
			if (actionState == STATE_OUT_HOME || ap_.player.actionState[3] == 0 || ap_.player.actionState[2] == 0)
			{
				fCheck = false;
			}
			if (fCheck)
			{
				// Flame overlay only for the player in ANIM_RIGHT_DRAW while both
				// createSpeedBoost_ entries are positive and actionState[1] is 0.
				if (0 < ap_.player.createSpeedBoost_[1] && 0 < ap_.player.createSpeedBoost_[0] && defType_ == DEF_TYPE_PLAYER && ap_.player.actionState[1] == 0 && animState_ == ANIM_RIGHT_DRAW)
				{
					int flameSrcX = 0;
					// BlinkCount alternates the source x between 0 and 26, picking one of two 26
					// by 46 frames side by side.
					if (this.flameCount_.BlinkCount())
					{
						flameSrcX = 13 * 2;
					}
					// The offsets add up to x + 15 and y - 36 from the sprite's top-left.
					GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(0x20), x_ + 20 - 2 - 2 - 1, y_ - 40 + 5 - 4 + 3, flameSrcX, 0, 13 * 2, 23 * 2);
				}
				ImageManager img = null;
				//表示番号
				for (int i = 0; i < animList[animState_][animCount.GetPassCount()].Length; i++)
				{
					//人間の何を描画するか
					MySprite[] imgList = animList[animState_][animCount.GetPassCount()];
					//画像を組み合わせるものならば
					if (1 < imgList.Length)
					{
						// Composite frame: each sprite takes the head or body image by its
						// imageID; head sprites get the GetExHumanHead correction.
						for (int j = 0; j < imgList.Length; j++)
						{
							int x = x_;
							int y = y_;
							//描画番号
							int cID = bodyID_;
							if (imgList[j].imageID == DRAW_HEAD)
							{
								cID = headID_;
								img = ap_.headImg_;
								y = GetExHumanHead(cID, animState_, animCount.GetPassCount(), y);
							}
							if (imgList[j].imageID == DRAW_BODY)
							{
								cID = bodyID_;
								img = ap_.bodyImg_;
							}
							GraphicsEx.DrawImageEx(g, img.GetImg(cID), imgList[j], x, y);
						}
					}
					else
					{
						// Single-sprite frame, drawn from the head image with headID_. Each room
						// object with defType 1 and objType_ 2 shifts it by (-1, -6), so two such
						// objects give (-2, -12).
						int x = x_;
						int y = y_;
						java.util.Vector objList = ap_.GetRoomAllObj();
						for (int h = 0; h < objList.Size(); h++)
						{
							RoomObject ro = (RoomObject)objList.ElementAt(h);
							if (ro.defType == 1 && ro.objType_ == 2)
							{
								x += -1;
								y += -6;
							}
						}
						//画像の描画
						GraphicsEx.DrawImageEx(g, ap_.headImg_.GetImg(headID_), imgList[i], x, y);
					}
				}
			}
			//吹き出しを表示するタイミングなら
			if (fCheck && balloonType_ != ObjectBase.BALLOON.MAX && balloonWait_ <= 0)
			{
				x_ = GetDrawX();
				y_ = GetDrawY();
				int offSetGameHeight = (surface.GameView.GetInstance().GetGameHeight() - 240) / 2;
				int x = x_ + (mySystem.ui.GraphicsEx.GetOffSetPosX()) + 16;
				int y = y_ + (mySystem.ui.GraphicsEx.GetOffSetPosY()) - 8 + offSetGameHeight;
				ObjectBase.DrawFukidashi(g, x, y, balloonType_);
			}
			// Debug view: a line from the foot point to walkGoalPos_, a 20-pixel segment toward
			// it, and a line from the foot to the next waypoint.
			if (main.AppData.DEBUG_INFO && main.AppData.GetDebugFlag(1))
			{
				if (walkGoalPos_ != null)
				{
					//線を表示
					x_ = (pos_.x / 4096) + 12;
					y_ = (pos_.y / 4096) + 27;
					g.SetColor(0, 0, 255);
					mySystem.ui.GraphicsEx.DrawLineEx(g, x_, y_, walkGoalPos_.x, walkGoalPos_.y);
					//表示範囲
					int dx = walkGoalPos_.x - x_;
					int dy = walkGoalPos_.y - y_;
					int sq = mySystem.ui.CanvasEx.Sqrt(gc_, dx * dx + dy * dy);
					if (sq != 0)
					{
						// Scales the direction to viewArea_ pixels: with dx 30, dy 40 and sq 50
						// the segment ends 12 right and 16 down.
						dx = dx * viewArea_ / sq + x_;
						dy = dy * viewArea_ / sq + y_;
						g.SetColor(0, 0, 255);
						mySystem.ui.GraphicsEx.DrawLineEx(g, x_, y_, dx, dy);
						g.SetColor(0, 0, 255);
						mySystem.ui.GraphicsEx.DrawRectEx(g, walkGoalPos_.x - 1, walkGoalPos_.y - 1, 3, 3);
					}
				}
				//どこに向かっているか
				if (rootNextPos_ != null)
				{
					Vector2D foot = GetFootPos();
					g.SetColor(0, 0, 255);
					mySystem.ui.GraphicsEx.DrawLineEx(g, foot.x, foot.y, rootNextPos_.x, rootNextPos_.y);
					g.SetColor(0, 255, 0);
					mySystem.ui.GraphicsEx.DrawRectEx(g, rootNextPos_.x - 1, rootNextPos_.y - 1, 3, 3);
				}
			}
		}
		/// <summary>
		/// Hit box 24 wide and 49 high at GetPos's top-left; for walking poses that is the smoothed
		/// position moved up 14.
		/// </summary>
		public bool HitCheck(int hx, int hy)
		{
			Vector2D pos = GetPos();
			return main.AppData.ColRect(hx, hy, pos.x / 4096, pos.y / 4096, BODY_W, 49);
		}
		/// <summary>
		/// 到着後のアニメを設定
		/// </summary>
		public void SetNextAnime(RoomObject target, bool desk)
		{
			if (target == null)
			{
				if (main.AppData.DEBUG_INFO)
				{
					Log.Info("none anime");
				}
			}
			else
			{
				drawTmpPos_.x = target.pos_.x;
				drawTmpPos_.y = target.pos_.y;
				//机
				if (target.defType == 3)
				{
					bool drawFlag = false;
					// A desk gives the drawing pose when its lock is 0, or while the player
					// creates (actionState[1] 0) and this is the player or an assistant in
					// ASSI_MODE_CREATE; otherwise the sitting pose.
					if (target.watchLockFlag_ == 0 || (ap_.player.actionState[1] == 0 && defType_ == DEF_TYPE_ASSISTANT && assiMode_ == ASSI_MODE_CREATE) || (ap_.player.actionState[1] == 0 && defType_ == DEF_TYPE_PLAYER))
					{
						drawFlag = true;
					}
					// Desk angle 3 faces right and 2 left; other angles leave nextAnimState
					// unchanged.
					if (target.angle_ == 3)
					{
						nextAnimState = ANIM_RIGHT_SIT;
						if (drawFlag)
						{
							nextAnimState = ANIM_RIGHT_DRAW;
						}
					}
					if (target.angle_ == 2)
					{
						nextAnimState = ANIM_LEFT_SIT;
						if (drawFlag)
						{
							nextAnimState = ANIM_LEFT_DRAW;
						}
					}
				}
				// defType 1 sleeps, defType 2 gives a grip pose by angle 0 or 1, defType 5 stands
				// facing right-down, and defType 4 stands facing up by angle 0 or 1.
				if (target.defType == 1)
				{
					nextAnimState = ANIM_SLEEP;
				}
				if (target.defType == 2)
				{
					if (target.angle_ == 0)
					{
						nextAnimState = ANIM_GRIP_WAIT_DOWN;
					}
					if (target.angle_ == 1)
					{
						nextAnimState = ANIM_GRIP_WAIT_TOP;
					}
				}
				if (target.defType == 5)
				{
					nextAnimState = ANIM_RIGHT_DOWM_STOP;
				}
				if (target.defType == 4)
				{
					if (target.angle_ == 0)
					{
						nextAnimState = ANIM_LEFT_UP_STOP;
					}
					if (target.angle_ == 1)
					{
						nextAnimState = ANIM_RIGHT_UP_STOP;
					}
				}
			}
		}
		/// <summary>
		/// True for ids 0 to 7, the poses drawn at the moving pos_; all others are drawn at the
		/// fixed drawPos_.
		/// </summary>
		private bool GetwalkCheck(int state)
		{
			switch (state)
			{
					case ANIM_RIGHT_DOWM_STOP:
					{
						return true;
					}
					case ANIM_RIGHT_DOWN_WALK:
					{
						return true;
					}
					case ANIM_LEFT_DOWM_STOP:
					{
						return true;
					}
					case ANIM_LEFT_DOWN_WALK:
					{
						return true;
					}
					case ANIM_RIGHT_UP_STOP:
					{
						return true;
					}
					case ANIM_RIGHT_UP_WALK:
					{
						return true;
					}
					case ANIM_LEFT_UP_STOP:
					{
						return true;
					}
					case ANIM_LEFT_UP_WALK:
					{
						return true;
					}
			}
			return false;
		}
		/// <summary>
		/// 首をかしげるアニメ
		/// </summary>
		/// <param name="headFix"></param>
		private void HeadAngleChange(bool headFix)
		{
			headAngleCount_--;
			if (headAngleCount_ <= 0)
			{
				headAngleCount_ = ANIM_EVENT_RIGHT_DRAW;
				int hr = CanvasEx.GetRandInt(gc_, 100);
				if (hr <= 80)
				{
					headAngle = 0;
				}
				else
				{
					if (headAngle != 0)
					{
						headAngle = 0;
					}
					else
					{
						if (hr % 2 == 0)
						{
							headAngle = 1;
						}
						else
						{
							headAngle = 2;
						}
					}
				}
				if (headFix)
				{
					headAngle = 0;
				}
				int rt = ap_.player.GetReturnTime();
				if (0 <= rt && rt <= 2)
				{
					headAngle = 0;
				}
			}
			// Set on every call, so between rerolls the head keeps its last tilt frame.
			animCount.SetPassCount(headAngle);
		}
		/// <summary>
		/// 中心位置を取得
		/// </summary>
		/// <returns>中心位置</returns>
		public Vector2D GetPos()
		{
			try
			{
				//移動中なら
				if (GetwalkCheck(animState_))
				{
					retPos_.x = GetDrawX();
					retPos_.y = GetDrawY();
					retPos_.y -= 14;
					retPos_.x *= 4096;
					retPos_.y *= 4096;
				}
				else
				{
					//人間の座標を取得
					retPos_.Copy(drawPos_);
					//パスカウントが規定内に無いなら
					if (animList[animState_].Length - 1 < animCount.GetPassCount())
					{
						animCount.Reset();
					}
					getPosErrLine_ = 1;
					for (int i = 0; i < animList[animState_][animCount.GetPassCount()].Length; i++)
					{
						//人間の何を描画するか
						MySprite imge = animList[animState_][animCount.GetPassCount()][i];
						//頭を探す
						if (imge.imageID == DRAW_HEAD)
						{
							retPos_.x += imge.x;
							retPos_.y += imge.y;
						}
					}
					getPosErrLine_ = 2;
					retPos_.Mul(4096);
				}
			}
			catch (System.Exception ex)
			{
				if (main.AppData.DEBUG_INFO)
				{
					Log.Info("get pos err line=" + getPosErrLine_);
				}
				if (main.AppData.DEBUG_INFO)
				{
					Log.Info("state=" + animState_);
				}
				if (main.AppData.DEBUG_INFO)
				{
					Log.Info("count=" + animCount.GetPassCount());
				}
				if (main.AppData.DEBUG_INFO)
				{
					Log.Info(ex);
				}
			}
			return retPos_;
		}
		/// <summary>
		/// Create mode. Step 0 sends the human to its desk, with a greeting chance in the morning;
		/// step 1 runs every later tick for the creation work.
		/// </summary>
		private void ProCreate()
		{
			//メッセージウィンドウが表示されたら、それが消えるまで処理しない
			if (ap_.workWindow_ != null)
			{
				return;
			}
			if (commonStep_ == 0)
			{
				if (ap_.player.CheckMorning())
				{
					//今は仕事に向かわない
					assiGoingWorkFlag_ = 0;
					if (CanvasEx.GetRandInt(gc_, 100) <= 30)
					{
						ObjectBase.BALLOON[] balloons = new ObjectBase.BALLOON[1];
						SetBalloon(balloons[CanvasEx.GetRandInt(gc_, balloons.Length)]);
					}
				}
				//机に移動させる
				ScrGoDesk(ap_.player.CheckMorning());
				// Step 1 starts on the next tick, whether or not the walk has ended.
				commonStep_ = 1;
			}
			else
			{
				if (commonStep_ == 1)
				{
					assiGoingWorkFlag_ = 1;
					int[] cParam = ap_.player.GetTotalParam();
					resource.Comic comic = null;
					// createType_ 2 works on the comic at serialIndex_; any other type works on
					// the newest entry of comicList_.
					if (ap_.player.createType_ == 2)
					{
						comic = ap_.GetComic(ap_.player.serialIndex_);
					}
					else
					{
						comic = (resource.Comic)ap_.comicList_.LastElement();
					}
					// Both checks can apply in one tick: a comic at its end period with
					// createEndFlag_ 1 is first set to sitting and then back to drawing.
					if (comic.createEndPeriod_ <= comic.createNowPeriod_)
					{
						if (animState_ == ANIM_RIGHT_DRAW)
						{
							animState_ = ANIM_RIGHT_SIT;
						}
						if (animState_ == ANIM_LEFT_DRAW)
						{
							animState_ = ANIM_LEFT_SIT;
						}
					}
					if (comic.createEndFlag_ == 1)
					{
						if (animState_ == ANIM_RIGHT_SIT)
						{
							animState_ = ANIM_RIGHT_DRAW;
						}
						if (animState_ == ANIM_LEFT_SIT)
						{
							animState_ = ANIM_LEFT_DRAW;
						}
					}
					//アシの漫画作成作業
					if (defType_ == DEF_TYPE_ASSISTANT)
					{
						// Assistant work runs only when idle, and only once AssistantCreatePro has
						// reached CREATE.
						if (moveScrNum_ == Human.MOVE_SCR_NONE)
						{
							//作業処理をし、作業処理が終了したら先に行く
							if (AssistantCreatePro())
							{
								bool writingFlag = false;
								if (animState_ == ANIM_LEFT_DRAW || animState_ == ANIM_RIGHT_DRAW)
								{
									animCount.CountTypePassCountLoop(false, animList[animState_].Length - 1);
								}
								else
								{
									HeadAngleChange(false);
								}
								// A page is marked when the counter's flag is set on a frame index
								// that is a multiple of 3.
								if (animCount.GetFlag() && animCount.GetPassCount() % 3 == 0)
								{
									writingFlag = true;
								}
								java.util.Vector objList = ap_.GetRoomAllObj();
								for (int i = 0; i < objList.Size(); i++)
								{
									RoomObject ro = (RoomObject)objList.ElementAt(i);
									if (ro.defType == 0 && ro.deskRegistNum_ == assistantID_)
									{
										// Each of this assistant's desks turns its sentinel into 0
										// and cycles 0 to 4 on marked frames.
										if (ro.writingPaperCount_ == ANIM_WALK_STOP)
										{
											ro.writingPaperCount_ = 0;
										}
										if (writingFlag)
										{
											ro.writingPaperCount_ = (ro.writingPaperCount_ + 1) % 5;
										}
									}
								}
								// On hour ticks, assiCreateWait_ counts down; when it drops below
								// 0 it reloads to (150 - assiParam[0]) / 15, e.g. 6 hours for 60,
								// and a type-3 parameter icon is spawned.
								if (ap_.player.GetForwardHour() != 0)
								{
									int[] assiParam = ap_.assiData_[assistantID_].param_;
									assiCreateWait_--;
									if (assiCreateWait_ < 0)
									{
										assiCreateWait_ = (150 - assiParam[0]) / ANIM_GRIP_TOP;
										RoomObject deskObj = GetMyDesk();
										int px = 0;
										int py = 0;
										// Angle 2 places the icon at desk (+21, -21), any other
										// angle at (+26, -17).
										if (deskObj.angle_ == 2)
										{
											px = deskObj.pos_.x + ANIM_GRIP_TOP + 3 + 4 + 2 - 3;
											py = deskObj.pos_.y - 8 - 8 - 8 + 2 + 4 - 3;
										}
										else
										{
											px = deskObj.pos_.x + ANIM_GRIP_TOP + 3 + 2 + 3 + 3;
											py = deskObj.pos_.y - 8 - 1 - 8;
										}
										// Amount is GetRand over half of assiParam[1] (at least 1)
										// up to assiParam[1], times 100 and halved, with a floor
										// of 100: with assiParam[1] of 10 and a draw of 8 it is
										// 400.
										int randMin = assiParam[1] / 2;
										if (randMin <= 0)
										{
											randMin = 1;
										}
										int add = CanvasEx.GetRand(gc_, randMin, assiParam[1]) * 100;
										add /= 2;
										if (add <= 100)
										{
											add = 100;
										}
										comicAddParamObj_ = ObjectBase.CreateParamUpObj(3, add, px, py, 0);
									}
								}
							}
							else
							{
								HeadAngleChange(false);
							}
						}
					}
					//本人の漫画作成作業
					if (defType_ == DEF_TYPE_PLAYER)
					{
						// Player work, also only when idle; unlike the assistant, pages are marked
						// only in a drawing pose.
						if (moveScrNum_ == Human.MOVE_SCR_NONE)
						{
							bool writingFlag = false;
							if (animState_ == ANIM_LEFT_DRAW || animState_ == ANIM_RIGHT_DRAW)
							{
								animCount.CountTypePassCountLoop(false, animList[animState_].Length - 1);
							}
							else
							{
								HeadAngleChange(false);
							}
							if (animState_ == ANIM_LEFT_DRAW || animState_ == ANIM_RIGHT_DRAW)
							{
								if (animCount.GetFlag() && animCount.GetPassCount() % 3 == 0)
								{
									writingFlag = true;
								}
							}
							java.util.Vector objList = ap_.GetRoomAllObj();
							for (int i = 0; i < objList.Size(); i++)
							{
								RoomObject ro = (RoomObject)objList.ElementAt(i);
								// The player's desks are those ScrGoDesk registered with
								// int.MaxValue.
								if (ro.defType == 0 && ro.deskRegistNum_ == int.MaxValue)
								{
									if (ro.writingPaperCount_ == ANIM_WALK_STOP)
									{
										ro.writingPaperCount_ = 0;
									}
									if (writingFlag)
									{
										ro.writingPaperCount_ = (ro.writingPaperCount_ + 1) % 5;
									}
								}
							}
							// Each hour tick costs 5 stamina and one tick of speed boost, then
							// adds the create speed to the comic's progress.
							if (ap_.player.GetForwardHour() != 0)
							{
								//体力を消耗
								ap_.player.physicalPoint_ -= 5;
								//作業速度を取得
								int ccSpper = ap_.player.GetCreateSpeed();
								//作業速度増加ステータスを減らす
								if (0 < ap_.player.createSpeedBoost_[1])
								{
									ap_.player.createSpeedBoost_[1]--;
								}
								int pp = 8;
								//作業速度を制限する
								if ((comic.createEndPeriod_ / pp) < ccSpper)
								{
									ccSpper = comic.createEndPeriod_ / pp;
								}
								comic.createNowPeriod_ += ccSpper;
								//今の作業期間
								int nPeriod = comic.createNowPeriod_;
								//最終作業期間
								int mPeriod = comic.createEndPeriod_;
								//%を計算
								int forParecent = nPeriod * 100 / mPeriod;
								// At 10 percent, event 75, when allowed, chains the parameter
								// window and event 76.
								if (10 <= forParecent && ap_.CheckExeEvent(75))
								{
									ap_.ExeFixedEvent(75);
									ap_.subEvent.AddElement(resource.EventWindow.CreateComicParamInfo(-1));
									ap_.ExeFixedEvent(76);
								}
								//プランの実行
								int[] forint = { 30, 50, 70, 90 };
								// Plans fire once each at 30, 50, 70 and 90 percent: a history
								// slot of 1 means pending and becomes 0 once run; completion
								// restores 1.
								for (int i = 0; i < forint.Length; i++)
								{
									if (forint[i] <= forParecent && comic.planExeHistory_[i] == 1)
									{
										comic.planExeHistory_[i] = 0;
										ap_.planData_[comic.planHistory_[i]].ExeScript(comic);
									}
								}
								bool testFlag = true;
								// Debug builds gate the serial plan window on debugFlag[35]; other
								// builds always pass.
								if (main.AppData.DEBUG_INFO)
								{
									testFlag = main.AppData.debugFlag[35] == 1;
								}
								// Serial comics stop at 10 percent once (planStep_ 0 becomes 1).
								// Serial number 2 picks the event by combined theme and stage
								// volume: 120 and up gives 6, 90 gives 5, 50 gives 4, less gives
								// 3, e.g. 60 + 45 = 105 gives 5; other serial numbers give 14.
								if (ap_.player.createType_ == 2 && 10 <= forParecent && comic.planStep_ == 0)
								{
									if (testFlag)
									{
										comic.planStep_++;
										if (comic.serialNum_ == 2)
										{
											int planLV = ap_.comTheme_[comic.setting_[1]].volume + ap_.comStage_[comic.setting_[2]].volume;
											if (120 <= planLV)
											{
												ap_.ExeFixedEvent(6);
											}
											else
											{
												if (90 <= planLV)
												{
													ap_.ExeFixedEvent(5);
												}
												else
												{
													if (50 <= planLV)
													{
														ap_.ExeFixedEvent(4);
													}
													else
													{
														ap_.ExeFixedEvent(3);
													}
												}
											}
										}
										else
										{
											ap_.ExeFixedEvent(14);
										}
										ap_.subEvent.AddElement(resource.EventWindow.CreatePlanWindow(-1, comic));
										// Returns after queuing the plan window, so the rest of
										// this hour's work is skipped; the progress added above
										// stays.
										return;
									}
								}
								// Parameter gains for this hour, scored through the theme/stage
								// pairing, add to the per-parameter totals shown as icons later.
								int combi = global::script.ComicData.combiList[comic.setting_[1]][comic.setting_[2]];
								int[] colParam = comic.ColComicParam(combi);
								if (colParam != null)
								{
									for (int i = 0; i < colParam.Length; i++)
									{
										comicAddParamTmp_[i] += colParam[i];
									}
								}
								// createStep_ advances one stage per hour at most, since assiWordW
								// is read once before the checks: a jump from 0 to 60 percent
								// moves only 0 to 1, and 1 to 2 follows the next hour.
								int assiWordW = ap_.player.createStep_;
								if (0 <= forParecent && assiWordW == 0)
								{
									// Stage 0 to 1 happens on the first working hour; it clears
									// stateList[14] and the on-desk flag of every desk in room 3.
									ap_.player.stateList[14] = 0;
									Room room = ap_.GetRoom(3);
									for (int i = 0; i < room.obj_.Length; i++)
									{
										RoomObject ro = room.obj_[i];
										if (ro.defType == 0)
										{
											ro.writingOnDeskFlag_ = 0;
										}
									}
									ap_.player.createStep_ = 1;
								}
								// At 25 and 50 percent a first-time window appears for a theme or
								// stage still at level 0 with no finished comic.
								if (25 <= forParecent && assiWordW == 1)
								{
									ap_.player.createStep_ = 2;
									if (ap_.comTheme_[comic.setting_[1]].Lv == 0 && ap_.comTheme_[comic.setting_[1]].createNum == 0)
									{
										ap_.subEvent.AddElement(resource.EventWindow.CreateFirstStageTheme(-1, 2, comic.setting_[1]));
									}
								}
								if (50 <= forParecent && assiWordW == 2)
								{
									ap_.player.createStep_ = 3;
									if (ap_.comStage_[comic.setting_[2]].Lv == 0 && ap_.comStage_[comic.setting_[2]].createNum == 0)
									{
										ap_.subEvent.AddElement(resource.EventWindow.CreateFirstStageTheme(-1, 1, comic.setting_[2]));
									}
								}
								// At 75 percent non-serial comics run one event by pairing value:
								// 2, 1, -1 and -2 give events 10 to 13; pairing 0 gives none.
								if (75 <= forParecent && assiWordW == 3)
								{
									ap_.player.createStep_ = 4;
									//相性に応じたイベント
									if (ap_.player.createType_ != 2)
									{
										int combinum = global::script.ComicData.combiList[comic.setting_[1]][comic.setting_[2]];
										if (combinum == 2)
										{
											ap_.ExeFixedEvent(10);
										}
										if (combinum == 1)
										{
											ap_.ExeFixedEvent(11);
										}
										if (combinum == -1)
										{
											ap_.ExeFixedEvent(12);
										}
										if (combinum == -2)
										{
											ap_.ExeFixedEvent(13);
										}
									}
								}
								//パラメーターの上昇演出
								int fz;
								// With no icon alive, the first nonzero total becomes a single
								// icon of parameter type 3 + index (index 4 keeps type 0), and the
								// total is cleared, so totals drain one per hour.
								if (comicAddParamObj_ == null)
								{
									for (fz = 0; fz < comicAddParamTmp_.Length; fz++)
									{
										if (comicAddParamTmp_[fz] != 0)
										{
											int paramType = 0;
											if (fz == 0)
											{
												paramType = 3;
											}
											if (fz == 1)
											{
												paramType = 4;
											}
											if (fz == 2)
											{
												paramType = 5;
											}
											if (fz == 3)
											{
												paramType = 6;
											}
											RoomObject deskObj = GetMyDesk();
											int px = 0;
											int py = 0;
											if (deskObj.angle_ == 2)
											{
												px = deskObj.pos_.x - 16 + ANIM_GRIP_TOP;
												py = deskObj.pos_.y - 50 + ANIM_LEFT_SIT;
											}
											else
											{
												px = deskObj.pos_.x - 16 + ANIM_GRIP_TOP;
												py = deskObj.pos_.y - 50 + ANIM_LEFT_SIT;
											}
											// Shown amount is total * 8 / 10 with a floor of 100:
											// 250 shows 200 and 90 shows 100.
											int cParamT = (comicAddParamTmp_[fz]) * 8 / ANIM_LEFT_SIT;
											//最低でも１増える
											if (cParamT / 100 <= 0)
											{
												cParamT = 100;
											}
											comicAddParamObj_ = ObjectBase.CreateParamUpObj(paramType, cParamT, px, py, ANIM_LEFT_DRAW);
											comicAddParamTmp_[fz] = 0;
											// A remark chosen from the shown amount is displayed
											// for 12 frames.
											ObjectBase.BALLOON sweet = lotPointComment(paramType, cParamT);
											if (sweet != ObjectBase.BALLOON.MAX)
											{
												SetBalloon(sweet, ANIM_SLEEP, 0);
											}
											break;
										}
									}
								}
								//オーバーした分を除去
								if (comic.createEndPeriod_ <= comic.createNowPeriod_)
								{
									comic.createNowPeriod_ = comic.createEndPeriod_;
								}
								//パラメーターがすべて上がり終わったか
								bool iFlag = true;
								for (int i = 0; i < comicAddParamTmp_.Length; i++)
								{
									if (comicAddParamTmp_[i] != 0)
									{
										iFlag = false;
									}
								}
								if (comicAddParamObj_ == null)
								{
									//完成
									if (iFlag && 100 <= forParecent && 100 <= comic.coledRate_)
									{
										//スパートをリセット
										ap_.player.createSpeedBoost_[0] = 0;
										ap_.player.createSpeedBoost_[1] = 0;
										comic.createEndFlag_ = 0;
										int cs;
										for (cs = 0; cs < comic.planExeHistory_.Length; cs++)
										{
											comic.planExeHistory_[cs] = 1;
										}
										ap_.player.createStep_ = 0;
										comic.ParamMoveReset();
										// Popularity is recomputed, then shifted by pairing: 2
										// adds 40 percent, 1 adds 20, -1 and -2 subtract 20 and
										// 40, so 300 with pairing 2 gives 420.
										comic.param_[4] = ap_.GetColPopular(comic);
										//相性によって加算される人気
										int combi_ = global::script.ComicData.combiList[comic.setting_[1]][comic.setting_[2]];
										int attr = 0;
										if (combi_ == 2)
										{
											attr = 40;
										}
										if (combi_ == 1)
										{
											attr = 20;
										}
										if (combi_ == -1)
										{
											attr = -20;
										}
										if (combi_ == -2)
										{
											attr = -40;
										}
										int up = (comic.param_[4] * attr) / 100;
										if (main.AppData.DEBUG_INFO)
										{
											Log.Info("完成時人気量=" + comic.param_[4]);
										}
										if (main.AppData.DEBUG_INFO)
										{
											Log.Info("相性合算人気量=" + (comic.param_[4] + up));
										}
										comic.param_[4] += up;
										comic.planStep_ = 0;
										if (main.AppData.DEBUG_INFO)
										{
											Log.Info("step=" + comic.planStep_);
										}
										java.util.Vector roomObjList = ap_.GetRoomAllObj();
										for (cs = 0; cs < roomObjList.Size(); cs++)
										{
											RoomObject ro = (RoomObject)roomObjList.ElementAt(cs);
											if (ro.defType == 0)
											{
												// Every desk drops back to the sentinel page count
												// and raises the on-desk flag.
												ro.writingPaperCount_ = ANIM_WALK_STOP;
												ro.writingOnDeskFlag_ = 1;
											}
										}
										for (int gh = 0; gh < ap_.human_.Size(); gh++)
										{
											Human hu = (Human)ap_.human_.ElementAt(gh);
											if (hu.GetDefType() == DEF_TYPE_ASSISTANT)
											{
												// Assistants go back to NONE, so AssistantCreatePro
												// returns false until their mode is set again.
												hu.assiMode_ = ASSI_MODE_NONE;
											}
										}
										global::script.ComicData theme = ap_.comTheme_[comic.setting_[1]];
										global::script.ComicData mate = ap_.comStage_[comic.setting_[2]];
										int addStateExp = 0;
										//シリーズの区切りなら
										bool serialFlag = (comic.serialNum_ > 0 && comic.serialNum_ % 5 == 0 ? true : false);
										bool gaindTLV = false;
										// Theme and stage each count one more comic; when the
										// count reaches LvUpTable at the current level, the level
										// rises and the count restarts. Each adds 1 experience, or
										// 2 when its volume is 50 or more, from a level-up or else
										// from a milestone, so each adds at most once.
										theme.createNum++;
										if (theme.Lv < global::script.ComicData.LvUpTable.Length && global::script.ComicData.LvUpTable[theme.Lv] <= theme.createNum)
										{
											theme.Lv++;
											theme.createNum = 0;
											gaindTLV = true;
											if (theme.volume < 50)
											{
												addStateExp += 1;
											}
											else
											{
												addStateExp += 2;
											}
										}
										if (serialFlag && !gaindTLV)
										{
											if (theme.volume < 50)
											{
												addStateExp += 1;
											}
											else
											{
												addStateExp += 2;
											}
										}
										bool gaindMLV = false;
										mate.createNum++;
										if (mate.Lv < global::script.ComicData.LvUpTable.Length && global::script.ComicData.LvUpTable[mate.Lv] <= mate.createNum)
										{
											mate.Lv++;
											mate.createNum = 0;
											gaindMLV = true;
											if (mate.volume < 50)
											{
												addStateExp += 1;
											}
											else
											{
												addStateExp += 2;
											}
										}
										if (serialFlag && !gaindMLV)
										{
											if (mate.volume < 50)
											{
												addStateExp += 1;
											}
											else
											{
												addStateExp += 2;
											}
										}
										//ジャンルに好印象が入っていれば、その設定の作成数を＋１する
										if (0 < theme.affinity[ap_.player.myRoad_][comic.setting_[0]])
										{
											ap_.comSetting_[ap_.player.myRoad_].settingCreateNum[comic.setting_[0]] += 1;
										}
										if (0 < mate.affinity[ap_.player.myRoad_][comic.setting_[0]])
										{
											ap_.comSetting_[ap_.player.myRoad_].settingCreateNum[comic.setting_[0]] += 1;
										}
										//規定回数を超えているならレベルアップする
										int sNum = ap_.comSetting_[ap_.player.myRoad_].settingCreateNum[comic.setting_[0]];
										int lvNum = ap_.comSetting_[ap_.player.myRoad_].settingLv[comic.setting_[0]];
										if (lvNum < global::script.ComicData.settingLvUpTable.Length && global::script.ComicData.settingLvUpTable[lvNum] <= sNum)
										{
											ap_.comSetting_[ap_.player.myRoad_].settingLv[comic.setting_[0]]++;
											ap_.comSetting_[ap_.player.myRoad_].settingCreateNum[comic.setting_[0]] = 0;
											string settingName = ap_.comSetting_[ap_.player.myRoad_].settingName[comic.setting_[0]];
											ap_.popUpMessasge.AddElement(resource.EventWindow.CreatePopUpMessage(-1, ap_.player.headID_, ap_.player.bodyID_, system.BririlinText.LT("", settingName), 0, 0));
										}
										ap_.player.settingFirstFlag_[comic.setting_[0]] = 1;
										for (int i = 0; i < ap_.publishData_[ap_.player.myRoad_].Length; i++)
										{
											// Deadline extensions of every publish entry for the
											// current road are cleared.
											ap_.publishData_[ap_.player.myRoad_][i].deadLinePlus_ = 0;
										}
										//連載
										if (ap_.player.createType_ == 2)
										{
											ap_.subEvent.AddElement(resource.EventWindow.CreateSerialBalloon(-1, pos_));
											ap_.player.actionState[1] = 1;
											if (ap_.CheckExeEvent(87))
											{
												ap_.ExeFixedEvent(87);
											}
										}
										//持ち込み
										else
										{
											ap_.player.createAllNum_++;
											ap_.subEvent.AddElement(resource.EventWindow.CreateWritingCompleteWindow(-1, null));
											ap_.player.actionState[1] = 1;
											//作品数が上限を超えたら先頭の作品を消す
											if (999 < ap_.comicList_.Size())
											{
												if (ap_.CheckExeEvent(56))
												{
													ap_.ExeFixedEvent(56);
												}
												resource.Comic delComic = (resource.Comic)ap_.comicList_.ElementAt(0);
												if (delComic.comicState_ == 2 || delComic.comicState_ == 9)
												{
													if (delComic.comicState_ == 2)
													{
														if (main.AppData.DEBUG_INFO)
														{
															Log.Info(delComic.createID_ + "作目 特殊投稿判定");
														}
														form.GameScene gc = (form.GameScene)CanvasEx.GetExeProcess(gc_);
														gc.Pro15Hour(delComic);
													}
													if (delComic.comicState_ == 9)
													{
														if (main.AppData.DEBUG_INFO)
														{
															Log.Info(delComic.createID_ + "作目 特殊読切判定");
														}
														form.GameScene gc = (form.GameScene)CanvasEx.GetExeProcess(gc_);
														gc.ProReadOneResult(delComic);
													}
												}
												ap_.comicList_.RemoveElementAt(0);
											}
										}
										// Experience is tripled: a theme level-up with volume 60
										// (2) and a stage milestone with volume 30 (1) give 9.
										addStateExp *= 3;
										if (0 < addStateExp)
										{
											ap_.subEvent.AddElement(resource.EventWindow.CreateGetExp(-1, addStateExp, string.Empty));
											ap_.player.stateList[13] += addStateExp;
											//投入知識ボーナス
											int bonusExp = (int)((addStateExp / 2 + 1) * ((float)comic.setting_[3] / (float)ap_.player.stateList[20]));
											if (bonusExp > 0)
											{
												int totalExp = addStateExp / 2 + bonusExp;
												ap_.subEvent.AddElement(resource.EventWindow.CreateGetExp(-1, totalExp, system.BririlinText.LT("さらに…\n投入知識 <0> ボーナス", comic.setting_[3])));
												ap_.player.stateList[13] += totalExp;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Sleep mode. The player walks to bed (step 1 then sleeps every tick); an assistant walks
		/// to the nearest enabled door (step 2) and leaves once the walk ends.
		/// </summary>
		private void ProSleepMode()
		{
			if (commonStep_ == 0)
			{
				//本人の処理
				if (defType_ == DEF_TYPE_PLAYER)
				{
					ScrGoBed();
					commonStep_ = 1;
				}
				else
				{
					//アシスタントの処理
					if (CanvasEx.GetRandInt(gc_, 100) <= 30 && ap_.player.CheckReturnTime())
					{
						ObjectBase.BALLOON[] balloons = { ObjectBase.BALLOON.SAYONARA, ObjectBase.BALLOON.TUKARETA, ObjectBase.BALLOON.OTUKARESAMA };
						SetBalloon(balloons[CanvasEx.GetRandInt(gc_, balloons.Length)]);
					}
					//玄関を検索
					java.util.Vector objList = ap_.GetRoomAllObj();
					RoomObject getObj = null;
					int px = pos_.x / 4096 + 12;
					int py = pos_.y / 4096 + 27;
					int distance = 0x7fffffff;
					for (int i = 0; i < objList.Size(); i++)
					{
						RoomObject ro = (RoomObject)objList.ElementAt(i);
						if (ro.defType == 5 && ro.doorEnableFlag_ == 0)
						{
							int ox = ro.humanPos_.x - px;
							int oy = ro.humanPos_.y - py;
							int sq = ox * ox + oy * oy;
							if (sq < distance)
							{
								distance = sq;
								getObj = ro;
							}
						}
					}
					SetNextAnime(getObj, false);
					walkGoalPos_ = new Vector2D(getObj.humanPos_);
					moveScrNum_ = MOVE_SCR_MOVE_START;
					if (rootHistory_ != null)
					{
						for (int i = 0; i < rootHistory_.Length; i++)
						{
							rootHistory_[i] = 1;
						}
					}
					commonStep_ = 2;
				}
			}
			else
			{
				//眠り
				if (commonStep_ == 1)
				{
					// Step 1 repeats every tick: recovery on hour ticks, and actionState stays
					// sleeping.
					ScrSleep();
					actionState = STATE_SLEEPING;
					nextActionState = STATE_NONE;
				}
				else
				{
					//玄関に着いたら外出
					if (commonStep_ == 2 && moveScrNum_ == 0)
					{
						moveWait_ = (arrayID_ + 1) * MOVE_DEF_WAIT;
						actionState = STATE_OUT_HOME;
						nextActionState = STATE_NONE;
					}
				}
			}
		}
		/// <summary>
		/// Rest mode cycle: 0 go to the desk, 1 wait there, 2 choose something to look at, 3 watch
		/// it, then back to 0. Assistants advance only when idle, while the player also advances
		/// while walking.
		/// </summary>
		private void ProRestMode()
		{
			//本人か、アシスタントが移動中でないなら
			if (defType_ == DEF_TYPE_PLAYER || (defType_ == DEF_TYPE_ASSISTANT && moveScrNum_ == MOVE_SCR_NONE))
			{
				//モードの最初
				if (commonStep_ == 0)
				{
					// errLine_ values here are only progress markers.
					errLine_ = 0;
					//朝なら何か一言
					if (ap_.player.CheckMorning())
					{
						assiGoingWorkFlag_ = 0;
						if (CanvasEx.GetRandInt(gc_, 100) <= 40)
						{
							ObjectBase.BALLOON[] balloons = { ObjectBase.BALLOON.OHAYOU, ObjectBase.BALLOON.IIASADA, ObjectBase.BALLOON.MUNYA_MUNYA };
							SetBalloon(balloons[CanvasEx.GetRandInt(gc_, balloons.Length)], ANIM_EVENT_RIGHT_DRAW, 5);
						}
					}
					errLine_ = 1;
					//机に移動させる
					ScrGoDesk(restModeReturnDesk_ == 0);
					restModeReturnDesk_ = 1;
					// Desk wait drawn from GetRand(30, 60), lowered by 10 per minute tick in
					// ScrDeskWait.
					restModeDeskWaitTime_ = CanvasEx.GetRand(gc_, 30, 60);
					commonStep_ = 1;
					//プレイヤーが見るべきものがあるならそこへ移動させる
					bool mode = false;
					// An object with watchPlayerFlag_ 0 overrides the desk walk: ScrGoSome heads
					// there and the step jumps straight to watching.
					if (defType_ == DEF_TYPE_PLAYER)
					{
						java.util.Vector objList = ap_.GetRoomAllObj();
						for (int i = 0; i < objList.Size(); i++)
						{
							RoomObject roomItem = (RoomObject)objList.ElementAt(i);
							if (roomItem.watchPlayerFlag_ == 0)
							{
								mode = true;
							}
						}
					}
					if (mode)
					{
						ScrGoSome(true);
						commonStep_ = 3;
					}
					errLine_ = 2;
				}
				else
				{
					//机の前で思考中
					if (commonStep_ == 1)
					{
						errLine_ = 0;
						assiGoingWorkFlag_ = 1;
						actionState = STATE_ON_DESK;
						// The player can start this countdown while still walking to the desk.
						if (ScrDeskWait())
						{
							commonStep_ = 2;
						}
						errLine_ = 1;
					}
					else
					{
						//いろいろ見に行く
						if (commonStep_ == 2)
						{
							ScrGoSome(true);
							// Watch time drawn from GetRand(180, 240), fixed at 180 when the
							// chosen object has defType 0; at 10 per minute tick that is 18 to 24
							// ticks.
							restModeSomeMoveTime_ = CanvasEx.GetRand(gc_, 180, 240);
							RoomObject noDeskObj = ap_.GetRoomObj(watchObjRoomPos_.x, watchObjRoomPos_.y, watchObjIndex_);
							if (noDeskObj.defType == 0)
							{
								restModeSomeMoveTime_ = 180;
							}
							commonStep_ = 3;
						}
						else
						{
							if (commonStep_ == 3)
							{
								actionState = STATE_NEAR_SOME;
								nextActionState = STATE_NONE;
								//見てるもの
								RoomObject roomObj = ap_.GetRoomObj(watchObjRoomPos_.x, watchObjRoomPos_.y, watchObjIndex_);
								// When the watch ends, the object is unlocked, the remark cleared
								// and the cycle restarts at step 0 with the return-to-desk flag
								// set to 0.
								if (ScrSomeMove())
								{
									roomObj = ap_.GetRoomObj(watchObjRoomPos_.x, watchObjRoomPos_.y, watchObjIndex_);
									if (roomObj != null)
									{
										roomObj.watchLockFlag_ = 1;
									}
									restModeBalloon_ = ObjectBase.BALLOON.MAX;
									restModeReturnDesk_ = 0;
									commonStep_ = 0;
								}
							}
						}
					}
				}
				// Every step change refills rootHistory_, so each new walk may use every walk
				// point again.
				if (restModeOldStep_ != commonStep_)
				{
					restModeOldStep_ = commonStep_;
					int i;
					if (rootHistory_ != null)
					{
						for (i = 0; i < rootHistory_.Length; i++)
						{
							rootHistory_[i] = 1;
						}
					}
				}
			}
		}
		/// <summary>
		/// 自分の机の原稿を取得
		/// </summary>
		private RoomObject GetMyDesk()
		{
			java.util.Vector objList = ap_.GetRoomAllObj();
			for (int i = 0; i < objList.Size(); i++)
			{
				RoomObject ro = (RoomObject)objList.ElementAt(i);
				if (ro.defType == 0)
				{
					if (defType_ == DEF_TYPE_PLAYER)
					{
						if (ro.deskRegistNum_ == int.MaxValue)
						{
							return ro;
						}
					}
					else
					{
						if (ro.deskRegistNum_ == assistantID_)
						{
							return ro;
						}
					}
				}
			}
			return null;
		}
		/// <summary>
		/// 机に向かわせる
		/// </summary>
		public void ScrGoDesk(bool flag)
		{
			if (defType_ == DEF_TYPE_PLAYER)
			{
				// Uses the last room in scan order whose attribute is 3, or 7, which SetWalkPoint
				// also accepts.
				Room room = SetWalkPoint(3, 3);
				for (int i = 0; i < room.obj_.Length; i++)
				{
					if (room.obj_[i].defType == 3 || room.obj_[i].defType == 0)
					{
						room.obj_[i].deskRegistNum_ = int.MaxValue;
					}
				}
			}
			else
			{
				for (int i = 0; i < ap_.room_.Length; i++)
				{
					for (int j = 0; j < ap_.room_[i].Length; j++)
					{
						if (ap_.room_[i][j] != null && ap_.room_[i][j].attribute_ == 4)
						{
							Room room = ap_.room_[i][j];
							for (int k = 0; k < room.obj_.Length; k++)
							{
								RoomObject ro = room.obj_[k];
								if (ro.defType == 3 && ro.deskRegistNum_ == assistantID_)
								{
									SetNextAnime(ro, false);
									walkGoalPos_ = new Vector2D(ro.humanPos_);
									moveScrNum_ = MOVE_SCR_MOVE_START;
									return;
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// 机の前で待機
		/// </summary>
		/// <returns>待機が終わった時に真</returns>
		private bool ScrDeskWait()
		{
			if (animState_ == ANIM_RIGHT_DRAW)
			{
				ChangeAnimeState(ANIM_RIGHT_SIT);
			}
			if (animState_ == ANIM_LEFT_DRAW)
			{
				ChangeAnimeState(ANIM_LEFT_SIT);
			}
			bool headFix = false;
			if (restModeDeskWaitTime_ <= 50)
			{
				headFix = true;
			}
			HeadAngleChange(headFix);
			//生活リズムに合わせて待機時間を減らすか
			bool countFlag = true;
			// Rhythm comes from stateList[9], or from lifeRyhthm_ while actionState[1] is 1. The
			// countdown pauses for rhythm 2 or 3 when stateList[5] is 20 or more, for rhythm 1
			// when it is 23 or more, and for rhythm 0 when it is 1 to 8.
			int rhythm = ap_.player.stateList[9];
			if (ap_.player.actionState[1] == 1)
			{
				rhythm = ap_.lifeRyhthm_;
			}
			if (rhythm == 2 || rhythm == 3)
			{
				if (21 - ap_.player.stateList[5] - 2 < 0)
				{
					countFlag = false;
				}
			}
			if (rhythm == 1 && BODY_W - ap_.player.stateList[5] - 2 < 0)
			{
				countFlag = false;
			}
			if (rhythm == 0)
			{
				int hour = ap_.player.stateList[5];
				if (1 <= hour && hour < 9)
				{
					countFlag = false;
				}
			}
			if (countFlag && ap_.player.GetForwardMinute() != 0)
			{
				// From 45 the wait goes 35, 25, 15, 5, -5, so the fifth counting tick clamps to 0
				// and returns true.
				restModeDeskWaitTime_ -= 10;
				// Remark window for waits of 100 to 199: STOCK_NAI when the player has an active
				// request (state 1, or 2 without a serial) and no comic in state 4, otherwise a 30
				// percent chance of NANIWOSIYOU, each only if no balloon is showing.
				if (100 <= restModeDeskWaitTime_ && restModeDeskWaitTime_ < 200)
				{
					bool noStock = false;
					if (defType_ == DEF_TYPE_PLAYER && ap_.player.requestIndex_ != ANIM_WALK_STOP && ap_.player.requestState_[ap_.player.requestIndex_] != 0)
					{
						if (ap_.player.requestState_[ap_.player.requestIndex_] == 1)
						{
							noStock = true;
						}
						if (ap_.player.requestState_[ap_.player.requestIndex_] == 2 && ap_.player.serialIndex_ == ANIM_WALK_STOP)
						{
							noStock = true;
						}
						if (noStock)
						{
							for (int i = 0; i < ap_.comicList_.Size(); i++)
							{
								resource.Comic comic = (resource.Comic)ap_.comicList_.ElementAt(i);
								if (comic.comicState_ == 4)
								{
									noStock = false;
								}
							}
						}
					}
					if (noStock && balloonType_ == ObjectBase.BALLOON.MAX)
					{
						SetBalloon(ObjectBase.BALLOON.STOCK_NAI);
					}
					else
					{
						if (balloonType_ == ObjectBase.BALLOON.MAX && CanvasEx.GetRandInt(gc_, 100) <= 30)
						{
							SetBalloon(ObjectBase.BALLOON.NANIWOSIYOU);
						}
					}
				}
				if (restModeDeskWaitTime_ <= 0)
				{
					restModeDeskWaitTime_ = 0;
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// 見に行くものを決めて向かわせる
		/// </summary>
		private RoomObject ScrGoSome(bool startMove)
		{
			int errLine = 0;
			RoomObject target = null;
			try
			{
				java.util.Vector objList = ap_.GetRoomAllObj();
				target = null;
				//プレイヤーが見るべきもの
				if (defType_ == DEF_TYPE_PLAYER)
				{
					for (int i = 0; i < objList.Size(); i++)
					{
						RoomObject ro = (RoomObject)objList.ElementAt(i);
						if (ro.watchPlayerFlag_ == 0)
						{
							target = ro;
						}
					}
				}
				errLine = 1;
				int minTime = int.MaxValue;
				if (target == null)
				{
					RoomObject kind = null;
					// Desk visits rotate with least-watched picks: starting from 4 the counter
					// gives desk picks at 4, 3, 2, 1 and 0, then at -1 a least-watched pick that
					// reloads it from GetRand(3, 6).
					if (deskWatchCount_ < 0)
					{
						deskWatchCount_ = CanvasEx.GetRand(gc_, 3, 6);
						//一番見ていないものを探す
						for (int i = 0; i < objList.Size(); i++)
						{
							RoomObject ro = (RoomObject)objList.ElementAt(i);
							// Only free objects qualify: lock 1 and player flag 1, defType 2 or 3,
							// and for defType 3 owned by this human.
							if (ro.watchLockFlag_ == 1 && ro.watchPlayerFlag_ == 1)
							{
								if (ro.defType == 2 || ro.defType == 3)
								{
									int time = ap_.player.watchItemAllTime[ro.defType][ro.objType_];
									if (ro.defType == 3)
									{
										// A defType 3 object is ranked by the watch total of the
										// object just before it in the list.
										RoomObject prev = (RoomObject)objList.ElementAt(i - 1);
										time = ap_.player.watchItemAllTime[prev.defType][prev.objType_];
									}
									bool mine = false;
									if (ro.defType == 3)
									{
										if (defType_ == DEF_TYPE_PLAYER)
										{
											mine = ro.deskRegistNum_ == int.MaxValue;
										}
										else
										{
											mine = ro.deskRegistNum_ == assistantID_;
										}
									}
									else
									{
										mine = true;
									}
									if (time < minTime)
									{
										if (mine)
										{
											minTime = time;
											kind = ro;
										}
									}
								}
							}
						}
					}
					else
					{
						deskWatchCount_--;
						for (int i = 0; i < objList.Size(); i++)
						{
							RoomObject ro = (RoomObject)objList.ElementAt(i);
							if (ro.defType == 3)
							{
								kind = ro;
								break;
							}
						}
					}
					errLine = 2;
					//同じ種類のものから選ぶ
					java.util.Vector candidates = new java.util.Vector();
					for (int i = 0; i < objList.Size(); i++)
					{
						RoomObject ro = (RoomObject)objList.ElementAt(i);
						if (ro.watchLockFlag_ == 1 && ro.watchPlayerFlag_ == 1 && kind.defType == ro.defType && kind.objType_ == ro.objType_)
						{
							bool mine = false;
							if (ro.defType == 3)
							{
								if (defType_ == DEF_TYPE_PLAYER)
								{
									mine = ro.deskRegistNum_ == int.MaxValue;
								}
								else
								{
									mine = ro.deskRegistNum_ == assistantID_;
								}
							}
							else
							{
								mine = true;
							}
							if (mine)
							{
								candidates.AddElement(ro);
							}
						}
					}
					target = (RoomObject)candidates.ElementAt(CanvasEx.GetRandInt(gc_, candidates.Size()));
					errLine = 3;
				}
				errLine = 4;
				if (startMove && target != null)
				{
					// The target is fetched again by room position and index before locking; lock
					// 0 keeps other humans from picking it.
					SetNextAnime(target, true);
					walkGoalPos_ = new Vector2D(target.humanPos_);
					watchObjRoomPos_.Copy(target.roomPos_);
					watchObjIndex_ = target.arrayID_;
					target = ap_.GetRoomObj(watchObjRoomPos_.x, watchObjRoomPos_.y, watchObjIndex_);
					target.watchLockFlag_ = 0;
					moveScrNum_ = MOVE_SCR_MOVE_START;
					// One MoveProcess step runs right away, so the walk starts this tick.
					MoveProcess();
				}
				errLine = 5;
			}
			catch (System.Exception ex)
			{
				Log.Info("scrGoSome err line=" + errLine);
				Log.Info(ex);
			}
			return target;
		}
		/// <summary>
		/// ものを見ている間の処理
		/// </summary>
		/// <returns>見終わった時に真</returns>
		private bool ScrSomeMove()
		{
			try
			{
				errLine_ = 111;
				RoomObject watched = ap_.GetRoomObj(watchObjRoomPos_.x, watchObjRoomPos_.y, watchObjIndex_);
				errLine_ = 112;
				int returnTime = ap_.player.GetReturnTime();
				errLine_ = 113;
				// Percent of one viewing done: 128 of 640 units is 20 percent.
				int rate = watchItemTime_[watched.defType][watched.objType_] * 100 / 640;
				errLine_ = 114;
				// A remark is rolled once per watch, when return time is 2 or more, the viewing is
				// at most 20 percent done and at least 50 time remains: 80 percent give one of the
				// object's touch words, or STOCK_NAI under the same stock rule as ScrDeskWait.
				if (2 <= returnTime && rate <= 20 && 50 <= restModeSomeMoveTime_)
				{
					bool noStock = false;
					if (defType_ == DEF_TYPE_PLAYER && ap_.player.requestIndex_ != ANIM_WALK_STOP && ap_.player.requestState_[ap_.player.requestIndex_] != 0)
					{
						if (ap_.player.requestState_[ap_.player.requestIndex_] == 1)
						{
							noStock = true;
						}
						if (ap_.player.requestState_[ap_.player.requestIndex_] == 2 && ap_.player.serialIndex_ == ANIM_WALK_STOP)
						{
							noStock = true;
						}
						if (noStock)
						{
							for (int i = 0; i < ap_.comicList_.Size(); i++)
							{
								resource.Comic comic = (resource.Comic)ap_.comicList_.ElementAt(i);
								if (comic.comicState_ == 4)
								{
									noStock = false;
								}
							}
						}
					}
					if (restModeBalloon_ == ObjectBase.BALLOON.MAX)
					{
						if (CanvasEx.GetRandInt(gc_, 100) <= 80)
						{
							restModeBalloon_ = GetBalloonType(watched.defType, watched.objType_);
							if (!noStock)
							{
								SetBalloon(restModeBalloon_);
							}
							else
							{
								SetBalloon(ObjectBase.BALLOON.STOCK_NAI);
							}
						}
						else
						{
							// -99 records that no remark was chosen; SetBalloon ignores negative
							// types and the check above now fails.
							restModeBalloon_ = (ObjectBase.BALLOON)(-99);
						}
					}
				}
				errLine_ = 1;
				//物を取る動作中
				if (animState_ == ANIM_GRIP_WAIT_DOWN || animState_ == ANIM_GRIP_WAIT_TOP)
				{
					// While in a grip-wait pose the counter advances; past its last frame the pose
					// becomes a standing one (left-down, or right-up for the top variant), and no
					// watching progress is made meanwhile.
					animCount.Count();
					errLine_ = 221;
					if (animList[animState_].Length - 1 < animCount.GetPassCount())
					{
						errLine_ = 222;
						int next = ANIM_LEFT_DOWM_STOP;
						if (animState_ == ANIM_GRIP_WAIT_TOP)
						{
							next = ANIM_RIGHT_UP_STOP;
						}
						ChangeAnimeState(next);
					}
					errLine_ = 223;
					return false;
				}
				// defType 0 objects get head tilts; others loop the current animation.
				if (watched.defType == 0)
				{
					HeadAngleChange(false);
				}
				else
				{
					errLine_ = 224;
					if (animList[animState_].Length - 1 < animCount.GetPassCount())
					{
						animCount.Reset();
					}
					animCount.CountTypePassCountLoop(false, animList[animState_].Length - 1);
					errLine_ = 225;
				}
				errLine_ = 2;
				// Progress needs a minute tick and no balloon: a showing balloon keeps
				// balloonLife_ at -1 or above, while expiry and StateInit set it to the sentinel,
				// so watching pauses during remarks.
				if (ap_.player.GetForwardMinute() != 0 && balloonLife_ <= -20)
				{
					int add = 20;
					if (restModeBalloon_ == (ObjectBase.BALLOON)(-99))
					{
						add = 20;
					}
					watchItemTime_[watched.defType][watched.objType_] += add;
					errLine_ = 3;
					// 640 / 20 = 32 ticks complete a viewing; watchItemTime_ keeps its value
					// between visits, so a watch that times out after 18 ticks (360 units) is
					// finished on a later visit.
					if (watchItemTime_[watched.defType][watched.objType_] % 640 == 0)
					{
						errLine_ = 4;
						// A completed viewing raises the player's all-time count and the object
						// data's experience counter.
						ap_.player.watchItemAllTime[watched.defType][watched.objType_]++;
						errLine_ = 444;
						global::script.ObjectData data = ap_.objData_[watched.defType][watched.objType_];
						errLine_ = 555;
						data.materMaxExpCount_++;
						errLine_ = 5;
						//アイテム発見率のボーナス
						int bonus = 0;
						java.util.Vector objList = ap_.GetRoomAllObj();
						for (int i = 0; i < objList.Size(); i++)
						{
							RoomObject ro = (RoomObject)objList.ElementAt(i);
							if (ro.defType == 4)
							{
								// A defType 4 object with the given name adds 20 to every item
								// chance below.
								if (ap_.objData_[ro.defType][ro.objType_].name.Equals("ﾌﾟﾗｲﾍﾞｰﾄｼｱﾀｰ") || ap_.objData_[ro.defType][ro.objType_].name.Equals(system.BririlinText.LT("ﾌﾟﾗｲﾍﾞｰﾄｼｱﾀｰ")))
								{
									bonus = 20;
								}
							}
						}
						for (int i = 0; i < data.eventScript.Length; i++)
						{
							errLine_ = 11;
							// Each event script counts viewings; at eventData[0] viewings its
							// counter restarts and the item in eventData[2] appears with chance
							// eventData[1] plus the bonus, placed as a 16-pixel icon centred on
							// the object's sprite.
							data.meterMaxCount_[i]++;
							int[] eventData = data.eventScript[i];
							errLine_ = 12;
							if (1 < eventData.Length)
							{
								errLine_ = 13;
								if (eventData[0] <= data.meterMaxCount_[i])
								{
									errLine_ = 14;
									data.meterMaxCount_[i] = 0;
									if (CanvasEx.GetRandInt(gc_, 100) <= eventData[1] + bonus)
									{
										MySprite sprite = null;
										if (watched.defType == 2)
										{
											sprite = RoomObject.itemDrawInfo[ap_.objData_[watched.defType][watched.objType_].imgID_][watched.angle_];
										}
										else
										{
											if (watched.defType == 4)
											{
												sprite = RoomObject.roomDrawInfo[0];
											}
											else
											{
												sprite = RoomObject.objList[watched.defType][0][0];
											}
										}
										SetBalloon(ObjectBase.BALLOON.ITEM_HAKKEN);
										watched.item_ = ObjectBase.CreateItem(eventData[2], sprite.x + watched.pos_.x + sprite.w / 2 - 8, sprite.y + watched.pos_.y + sprite.h / 2 - 8);
										if (ap_.CheckExeEvent(48))
										{
											ap_.ExeFixedEvent(48);
										}
									}
									errLine_ = 15;
								}
							}
						}
						errLine_ = 6;
						//知識の獲得
						foreach (int[] effect in ap_.dataList_[data.meterMaxEffect_])
						{
							if (effect[0] == 8)
							{
								int point = CanvasEx.GetRand(gc_, effect[1], effect[2]);
								int px = 0;
								int py = 0;
								if (watched.defType != 0)
								{
									px = watched.pos_.x + 10;
									py = watched.pos_.y - 64;
								}
								else
								{
									if (watched.angle_ == 2)
									{
										px = watched.pos_.x - 16;
										py = watched.pos_.y - 62;
									}
									else
									{
										px = watched.pos_.x - 16;
										py = watched.pos_.y - 62;
									}
								}
								if (balloonType_ != ObjectBase.BALLOON.ITEM_HAKKEN)
								{
									SetBalloon(ObjectBase.BALLOON.TISHIKI_GET, ANIM_EVENT_RIGHT_DRAW, 7);
								}
								ap_.moveIcon_.AddElement(ObjectBase.CreateParamUpObj(2, point, px, py, 0));
							}
						}
						watchItemTime_[watched.defType][watched.objType_] = 0;
						errLine_ = 7;
						return true;
					}
					// Objects with watchPlayerFlag_ 0 keep their time pinned at 1, so those
					// watches end only at the 640 mark; others lose 10 per tick and end at 0.
					if (watched.watchPlayerFlag_ == 1)
					{
						restModeSomeMoveTime_ -= 10;
					}
					else
					{
						restModeSomeMoveTime_ = 1;
					}
					if (restModeSomeMoveTime_ <= 0)
					{
						return true;
					}
				}
			}
			catch (System.Exception ex)
			{
				Log.Info("scrSomeMove errLine=" + errLine_);
				Log.Info(ex);
			}
			return false;
		}
		/// <summary>
		/// 布団に向かわせる
		/// </summary>
		private void ScrGoBed()
		{
			SetWalkPoint(2, 1);
		}
		/// <summary>
		/// 睡眠による体力回復
		/// </summary>
		private void ScrSleep()
		{
			int[] totalParam = ap_.player.GetTotalParam();
			if (ap_.player.GetForwardHour() != 0)
			{
				ap_.player.physicalPoint_ += 8;
				int spaCount = 0;
				java.util.Vector objList = ap_.GetRoomAllObj();
				for (int i = 0; i < objList.Size(); i++)
				{
					RoomObject ro = (RoomObject)objList.ElementAt(i);
					if (ro.defType == 4)
					{
						if (ap_.objData_[ro.defType][ro.objType_].name.Equals("温泉") || ap_.objData_[ro.defType][ro.objType_].name.Equals(system.BririlinText.LT("温泉")))
						{
							spaCount++;
						}
					}
				}
				ap_.player.physicalPoint_ += 3 * spaCount;
				if (totalParam[0] * 10 <= ap_.player.physicalPoint_)
				{
					ap_.player.physicalPoint_ = totalParam[0] * 10;
				}
			}
		}
		/// <summary>
		/// 移動
		/// </summary>
		/// <returns>移動していない時に真</returns>
		public bool MoveProcess()
		{
			string errLog = string.Empty;
			// The walk animation loops on every call made while a walk is active.
			if (moveScrNum_ != 0)
			{
				animCount.CountTypePassCountLoop(false, animList[animState_].Length - 1);
			}
			int nowLine = 0;
			try
			{
				if (moveScrNum_ == MOVE_SCR_MOVE_START)
				{
					// Every leg restarts the slow start, including legs re-entered after changing
					// rooms.
					moveStartWait_ = 3;
					if (walkGoalPos_ == null)
					{
						return true;
					}
					// Assistants keep their wait during sleep time; others count down on every
					// call.
					if (defType_ == DEF_TYPE_ASSISTANT)
					{
						if (ap_.player.CheckSleepTime() == false)
						{
							moveWait_--;
						}
					}
					else
					{
						moveWait_--;
					}
					if (0 < moveWait_)
					{
						return true;
					}
					moveWait_ = 0;
					nowLine = 1;
					Vector2D foot = GetFootPos();
					Vector2D goalRoom = ap_.GetRoomArrayPos(walkGoalPos_.x, walkGoalPos_.y);
					Vector2D footRoom = ap_.GetRoomArrayPos(foot.x, foot.y);
					if (main.AppData.DEBUG_INFO)
					{
						if (foot == null && main.AppData.DEBUG_INFO)
						{
							Log.Info("foot null");
						}
						if (goalRoom == null)
						{
							if (main.AppData.DEBUG_INFO)
							{
								Log.Info("goal null");
							}
							if (main.AppData.DEBUG_INFO)
							{
								Log.Info("x=" + walkGoalPos_.x + "y=" + walkGoalPos_.y);
							}
						}
						if (footRoom == null && main.AppData.DEBUG_INFO)
						{
							Log.Info("Apos null");
						}
					}
					nowLine = 1;
					// Speed tier comes from the whole remaining distance, fixed once per leg.
					int fdx = walkGoalPos_.x - foot.x;
					int fdy = walkGoalPos_.y - foot.y;
					int gSq = CanvasEx.Sqrt(gc_, fdx * fdx + fdy * fdy);
					//最初に、速度を調整する
					if (200 < gSq)
					{
						speedType_ = SPEED_L;
					}
					else
					{
						if (100 < gSq)
						{
							speedType_ = SPEED_M;
						}
						else
						{
							speedType_ = SPEED_S;
						}
					}
					nowLine = 2;
					//同じ部屋の中の移動
					if (goalRoom.x == footRoom.x && goalRoom.y == footRoom.y)
					{
						nowLine = 3;
						rootNextPos_ = GetNearPoint(foot.x, foot.y);
						Room uRoom = ap_.GetRoom(footRoom.x, footRoom.y);
						int len = 0x7fffffff;
						Vector2D[] rw = main.AppData.roomWalkPos[uRoom.roomType_];
						foreach (mySystem.lib.geom.Vector2D point in rw)
						{
							int dx = walkGoalPos_.x - (point.x + uRoom.pos_.x);
							int dy = walkGoalPos_.y - (point.y + uRoom.pos_.y);
							int sq = CanvasEx.Sqrt(gc_, dx * dx + dy * dy);
							if (sq < len)
							{
								len = sq;
								rootGoalPos_.x = point.x + uRoom.pos_.x;
								rootGoalPos_.y = point.y + uRoom.pos_.y;
							}
						}
						fdx = walkGoalPos_.x - foot.x;
						fdy = walkGoalPos_.y - foot.y;
						int goalDist = CanvasEx.Sqrt(gc_, fdx * fdx + fdy * fdy);
						int limit = ANIM_LEFT_SIT;
						if (walkTargetType_ == WALK_TARGET_TYPE_HUMAN)
						{
							limit = ANIM_GRIP_DOWN;
						}
						// Inside the 20 or 26 pixel radius, if the nearest point lies away from
						// the goal (negative dot product), the waypoint becomes the goal itself.
						if (goalDist <= viewArea_ * limit / ANIM_LEFT_SIT)
						{
							Vector2D toNext = new Vector2D(rootNextPos_.x - foot.x, rootNextPos_.y - foot.y);
							Vector2D toGoal = new Vector2D(walkGoalPos_.x - foot.x, walkGoalPos_.y - foot.y);
							int cosS = toNext.x * toGoal.x + toNext.y * toGoal.y;
							if (cosS < 0)
							{
								rootNextPos_ = new Vector2D(walkGoalPos_);
							}
						}
						else
						{
							len = 0x7fffffff;
							int changeArray = 0x7fffffff;
							//隣接する歩行ポイントから目的地に近いものを求める
							int[] links = main.AppData.roomWalkPosIndex[uRoom.roomType_][moveOldArray_];
							int gooalX = ap_.TransormTopViewX(rootGoalPos_.x, rootGoalPos_.y);
							int gooalY = ap_.TransormTopViewY(rootGoalPos_.x, rootGoalPos_.y);
							for (int i = 1; i < links.Length; i++)
							{
								if (rootHistory_[links[i]] == 0)
								{
									continue;
								}
								Vector2D de = main.AppData.roomWalkPos[uRoom.roomType_][links[i]];
								int actualX = ap_.TransormTopViewX(de.x + uRoom.pos_.x, de.y + uRoom.pos_.y);
								int actualY = ap_.TransormTopViewY(de.x + uRoom.pos_.x, de.y + uRoom.pos_.y);
								int x = gooalX - actualX;
								int y = gooalY - actualY;
								int dist = CanvasEx.Sqrt(gc_, x * x + y * y);
								if (dist < len)
								{
									len = dist;
									changeArray = links[i];
								}
							}
							Vector2D bestPos = main.AppData.roomWalkPos[uRoom.roomType_][changeArray];
							int bestX = bestPos.x + uRoom.pos_.x;
							int bestY = bestPos.y + uRoom.pos_.y;
							Vector2D toNext = new Vector2D(rootNextPos_.x - foot.x, rootNextPos_.y - foot.y);
							Vector2D toBest = new Vector2D(bestX - foot.x, bestY - foot.y);
							// A negative dot product means the nearest point is behind relative to
							// that neighbour, so the neighbour is taken at once and marked used.
							// With the foot at (100,100), nearest (95,100) and neighbour
							// (110,100), (-5,0)·(10,0) = -50.
							int cosF = toNext.x * toBest.x + toNext.y * toBest.y;
							//内積が負なら最寄りポイントを通り越したとみなして次のポイントへ
							if (cosF < 0)
							{
								rootNextPos_ = new Vector2D(bestX, bestY);
								moveOldArray_ = changeArray;
								rootHistory_[changeArray] = 0;
							}
						}
						// This call has addSpeed false: it only sets the walking pose; actual
						// motion begins in MOVE_ROOM.
						Move(rootNextPos_, true, MOVE_DEF_SPEED, false, false);
						moveScrNum_ = MOVE_SCR_MOVE_ROOM;
						nowLine = 4;
					}
					else
					{
						nowLine = 5;
						// Different room: neighbouring rooms are tried toward the goal, horizontal
						// before vertical (priority 2 is x-1, 3 x+1, 0 y-1, 1 y+1).
						int rx = goalRoom.x - footRoom.x;
						int ry = goalRoom.y - footRoom.y;
						int[] priority = { 2, 3, 0, 1 };
						for (int i = 0; i < priority.Length; i++)
						{
							bool canGo = false;
							if (priority[i] == 0 && ry < 0 && ap_.GetRoom(footRoom.x, footRoom.y - 1) != null)
							{
								canGo = true;
							}
							if (priority[i] == 1 && 0 < ry && ap_.GetRoom(footRoom.x, footRoom.y + 1) != null)
							{
								canGo = true;
							}
							if (priority[i] == 2 && rx < 0 && ap_.GetRoom(footRoom.x - 1, footRoom.y) != null)
							{
								canGo = true;
							}
							if (priority[i] == 3 && 0 < rx && ap_.GetRoom(footRoom.x + 1, footRoom.y) != null)
							{
								canGo = true;
							}
							if (canGo == false)
							{
								continue;
							}
							Room[] roomList = new Room[2];
							roomList[0] = ap_.GetRoom(footRoom.x, footRoom.y);
							roomList[1] = ap_.GetRoom(footRoom.x + main.AppData.angleList[priority[i]].x, footRoom.y + main.AppData.angleList[priority[i]].y);
							// connect[room][k] is true when that room has a walk point whose
							// walkState is k + 1, marking an exit on that side.
							bool[][] connect = java.util.JTool.MakeArray<bool[][]>(new int[] { 2, 4 });
							for (int room = 0; room < connect.Length; room++)
							{
								Vector2D[] vList = main.AppData.roomWalkPos[roomList[room].roomType_];
								for (int pointIdx = 0; pointIdx < vList.Length; pointIdx++)
								{
									if (vList[pointIdx].walkState == 1)
									{
										connect[room][0] = true;
									}
									if (vList[pointIdx].walkState == 2)
									{
										connect[room][1] = true;
									}
									if (vList[pointIdx].walkState == 3)
									{
										connect[room][2] = true;
									}
									if (vList[pointIdx].walkState == 4)
									{
										connect[room][3] = true;
									}
								}
							}
							Vector2D[] roomVList = main.AppData.roomWalkPos[roomList[1].roomType_];
							rootGoalPos_ = null;
							// An exit pair needs matching sides: going to y-1 needs walkState 1
							// here and 2 in the neighbour, and so on; the neighbour's matching
							// point is then looked up through entry 0 of its link list.
							for (int j = 0; j < roomVList.Length; j++)
							{
								int connectArray = ANIM_WALK_STOP;
								if (priority[i] == 0 && connect[0][0] && connect[1][1] && roomVList[j].walkState == 2)
								{
									connectArray = 1;
								}
								else
								{
									if (priority[i] == 1 && connect[0][1] && connect[1][0] && roomVList[j].walkState == 1)
									{
										connectArray = 0;
									}
									else
									{
										if (priority[i] == 2 && connect[0][2] && connect[1][3] && roomVList[j].walkState == 4)
										{
											connectArray = 3;
										}
										else
										{
											if (priority[i] == 3 && connect[0][3] && connect[1][2] && roomVList[j].walkState == 3)
											{
												connectArray = 2;
											}
										}
									}
								}
								//自分のいる部屋と繋がっている出入り口なら目的地とする
								if (connectArray != ANIM_WALK_STOP)
								{
									int searchArray = main.AppData.roomWalkPosIndex[roomList[1].roomType_][j][0];
									rootGoalPos_ = new Vector2D(roomVList[searchArray]);
									break;
								}
							}
							//目的地を入手できたら抜ける
							if (rootGoalPos_ != null)
							{
								// The room-relative point becomes an absolute pixel position, and
								// the walk proceeds in MOVE_GOAL_ROOM from the nearest point of
								// the current room.
								rootGoalPos_.x += roomList[1].pos_.x;
								rootGoalPos_.y += roomList[1].pos_.y;
								rootNextPos_ = GetNearPoint(foot.x, foot.y);
								moveScrNum_ = MOVE_SCR_MOVE_GOAL_ROOM;
								break;
							}
						}
						if (rootNextPos_.Equals(rootGoalPos_) == false)
						{
							Room uRoom = ap_.GetRoom(footRoom.x, footRoom.y);
							int shortcut = int.MaxValue;
							int changeArray = int.MaxValue;
							int[] links = main.AppData.roomWalkPosIndex[uRoom.roomType_][moveOldArray_];
							// When the current point is interior (walkState 0), the same overtake
							// test as in the same-room case may jump to a better neighbour now.
							int walkState = main.AppData.roomWalkPos[uRoom.roomType_][links[0]].walkState;
							if (walkState == 0)
							{
								int gooalX = ap_.TransormTopViewX(rootGoalPos_.x, rootGoalPos_.y);
								int gooalY = ap_.TransormTopViewY(rootGoalPos_.x, rootGoalPos_.y);
								for (int i = 1; i < links.Length; i++)
								{
									if (rootHistory_[links[i]] == 0)
									{
										continue;
									}
									Vector2D de = main.AppData.roomWalkPos[uRoom.roomType_][links[i]];
									int actualX = ap_.TransormTopViewX(de.x + uRoom.pos_.x, de.y + uRoom.pos_.y);
									int actualY = ap_.TransormTopViewY(de.x + uRoom.pos_.x, de.y + uRoom.pos_.y);
									int x = gooalX - actualX;
									int y = gooalY - actualY;
									int sq = x * x + y * y;
									if (sq < shortcut)
									{
										shortcut = sq;
										changeArray = links[i];
									}
								}
								Vector2D bestPos = main.AppData.roomWalkPos[uRoom.roomType_][changeArray];
								int bestX = bestPos.x + uRoom.pos_.x;
								int bestY = bestPos.y + uRoom.pos_.y;
								Vector2D toNext = new Vector2D(rootNextPos_.x - foot.x, rootNextPos_.y - foot.y);
								Vector2D toBest = new Vector2D(bestX - foot.x, bestY - foot.y);
								int cosF_ = toNext.x * toBest.x + toNext.y * toBest.y;
								if (cosF_ < 0)
								{
									rootNextPos_ = new Vector2D(bestX, bestY);
									moveOldArray_ = changeArray;
									rootHistory_[changeArray] = 0;
								}
							}
						}
						Move(rootNextPos_, true, MOVE_DEF_SPEED, false, false);
						nowLine = 6;
					}
				}
				// The loop runs once per call.
				if (moveScrNum_ == MOVE_SCR_MOVE_GOAL_ROOM)
				{
					for (int loopMax = 1, loopCount = 0; loopCount < loopMax; loopCount++)
					{
						if (Move(rootNextPos_, true, MOVE_DEF_SPEED, false, true))
						{
							// Reaching the exit point replans from MOVE_START in the same call,
							// which by then lies in the next room.
							if (rootNextPos_.Equals(rootGoalPos_))
							{
								moveScrNum_ = MOVE_SCR_MOVE_START;
								MoveProcess();
								return true;
							}
							nowLine = 1;
							Vector2D foot = GetFootPos();
							Vector2D arrayPos = ap_.GetRoomArrayPos(foot.x, foot.y);
							Room uRoom = ap_.GetRoom(arrayPos.x, arrayPos.y);
							nowLine = 2;
							int len = 0x7fffffff;
							int changeArray = 0x7fffffff;
							int[] links = main.AppData.roomWalkPosIndex[uRoom.roomType_][moveOldArray_];
							//出口のステータスで目的地を決める
							int walkState = main.AppData.roomWalkPos[uRoom.roomType_][links[0]].walkState;
							// Standing on an exit point that faces the goal room (walkState 1 to 4
							// matching the sign of ry or rx) sends the walk straight to the exit.
							if (walkState != 0)
							{
								Vector2D goalRoom = ap_.GetRoomArrayPos(walkGoalPos_.x, walkGoalPos_.y);
								int rx = goalRoom.x - arrayPos.x;
								int ry = goalRoom.y - arrayPos.y;
								int nextS = -1;
								if (ry < 0 && walkState == 1)
								{
									nextS = 0;
								}
								if (ry > 0 && walkState == 2)
								{
									nextS = 1;
								}
								if (rx < 0 && walkState == 3)
								{
									nextS = 2;
								}
								if (rx > 0 && walkState == 4)
								{
									nextS = 3;
								}
								//目的地の方向の出口ならそのまま進む
								if (nextS != -1)
								{
									rootNextPos_.x = rootGoalPos_.x;
									rootNextPos_.y = rootGoalPos_.y;
									MoveProcess();
									return true;
								}
							}
							nowLine = 3;
							int actualGoalX = ap_.TransormTopViewX(rootGoalPos_.x, rootGoalPos_.y);
							int actualGoalY = ap_.TransormTopViewY(rootGoalPos_.x, rootGoalPos_.y);
							//目的地に最も近い歩行ポイントを使う
							for (int i = 1; i < links.Length; i++)
							{
								if (rootHistory_[links[i]] != 1)
								{
									continue;
								}
								Vector2D de = main.AppData.roomWalkPos[uRoom.roomType_][links[i]];
								int ax = ap_.TransormTopViewX(de.x + uRoom.pos_.x, de.y + uRoom.pos_.y);
								int ay = ap_.TransormTopViewY(de.x + uRoom.pos_.x, de.y + uRoom.pos_.y);
								int x = actualGoalX - ax;
								int y = actualGoalY - ay;
								int sq = x * x + y * y;
								if (sq < len)
								{
									len = sq;
									changeArray = links[i];
								}
							}
							nowLine = 4;
							// With every neighbour used, changeArray stays int.MaxValue; the
							// diagnostics are gathered, the index lookup below throws and the
							// catch block resets the human.
							if (changeArray == int.MaxValue)
							{
								errLog += "out room err\n";
								if (main.AppData.DEBUG_INFO)
								{
									Log.Info("out room err");
								}
								errLog += "room name=" + main.AppData.roomName[uRoom.roomNameIndex_] + "\n";
								if (main.AppData.DEBUG_INFO)
								{
									Log.Info("room name=" + main.AppData.roomName[uRoom.roomNameIndex_]);
								}
								for (int h = 0; h < rootHistory_.Length; h++)
								{
									if (main.AppData.DEBUG_INFO)
									{
										Log.Info(h + ":history=" + (rootHistory_[h] != 0 ? "no" : "yes"));
									}
									errLog += h + ":history=" + (rootHistory_[h] != 0 ? "no" : "yes") + "\n";
								}
								errLog += "goal x=" + walkGoalPos_.x + "y=" + walkGoalPos_.y + "\n";
								if (main.AppData.DEBUG_INFO)
								{
									Log.Info("goal x=" + walkGoalPos_.x + "y=" + walkGoalPos_.y);
								}
							}
							Vector2D bestPos = main.AppData.roomWalkPos[uRoom.roomType_][changeArray];
							int dx = bestPos.x + uRoom.pos_.x;
							int dy = bestPos.y + uRoom.pos_.y;
							rootNextPos_ = new Vector2D(dx, dy);
							moveOldArray_ = changeArray;
							rootHistory_[changeArray] = 0;
							nowLine = 5;
							if (Move(rootNextPos_, true, MOVE_DEF_SPEED / 2, false, true))
							{
								if (main.AppData.DEBUG_INFO)
								{
									Log.Info("no move goal");
								}
								loopMax = 0;
							}
							nowLine = 6;
						}
					}
				}
				// Inside the goal room the walk follows the graph until the goal is within the 20
				// or 26 pixel radius, then heads straight for it.
				if (moveScrNum_ == MOVE_SCR_MOVE_ROOM)
				{
					Vector2D footPos = GetFootPos();
					int dx = walkGoalPos_.x - footPos.x;
					int dy = walkGoalPos_.y - footPos.y;
					int sq_ = CanvasEx.Sqrt(gc_, dx * dx + dy * dy);
					int sq_rate = ANIM_LEFT_SIT;
					if (walkTargetType_ == WALK_TARGET_TYPE_HUMAN)
					{
						sq_rate = ANIM_GRIP_DOWN;
					}
					nowLine = 1;
					//目的地が見える範囲なら直接向かう
					if (sq_ <= viewArea_ * sq_rate / ANIM_LEFT_SIT)
					{
						nowLine = 2;
						// Final approach at half speed; for a human target Move stops 15 pixels
						// short and does not snap.
						if (Move(walkGoalPos_, true, MOVE_DEF_SPEED / 2, walkTargetType_ == WALK_TARGET_TYPE_HUMAN, true))
						{
							// A goal reached on the first call of the approach is accepted at
							// once; after an approach (counter 1) the counter must pass 5, which
							// takes five more arrival calls, before the pose and drawPos_ are
							// applied and the walk ends.
							if (arriveGoalWait_ == 0 || ++arriveGoalWait_ > 5)
							{
								arriveGoalWait_ = 0;
								drawPos_.Copy(drawTmpPos_);
								ChangeAnimeState(nextAnimState);
								int i;
								if (rootHistory_ != null)
								{
									for (i = 0; i < rootHistory_.Length; i++)
									{
										rootHistory_[i] = 1;
									}
								}
								moveScrNum_ = MOVE_SCR_NONE;
							}
						}
						else
						{
							arriveGoalWait_ = 1;
						}
						nowLine = 3;
					}
					else
					{
						nowLine = 4;
						for (int loopMax = 1, loopCount = 0; loopCount < loopMax; loopCount++)
						{
							// Same neighbour choice as in MOVE_GOAL_ROOM, aimed at rootGoalPos_,
							// the walk point nearest the goal.
							if (Move(rootNextPos_, true, MOVE_DEF_SPEED, false, true))
							{
								footPos = GetFootPos();
								Vector2D arrayPos = ap_.GetRoomArrayPos(footPos.x, footPos.y);
								Room uRoom = ap_.GetRoom(arrayPos.x, arrayPos.y);
								nowLine = 5;
								int len = 0x7fffffff;
								int changeArray = 0x7fffffff;
								int[] links = main.AppData.roomWalkPosIndex[uRoom.roomType_][moveOldArray_];
								int actualGoalX = ap_.TransormTopViewX(rootGoalPos_.x, rootGoalPos_.y);
								int actualGoalY = ap_.TransormTopViewY(rootGoalPos_.x, rootGoalPos_.y);
								nowLine = 6;
								for (int j = 1; j < links.Length; j++)
								{
									if (rootHistory_[links[j]] != 1)
									{
										continue;
									}
									Vector2D de = main.AppData.roomWalkPos[uRoom.roomType_][links[j]];
									int ax = ap_.TransormTopViewX(de.x + uRoom.pos_.x, de.y + uRoom.pos_.y);
									int ay = ap_.TransormTopViewY(de.x + uRoom.pos_.x, de.y + uRoom.pos_.y);
									int x = actualGoalX - ax;
									int y = actualGoalY - ay;
									int sq = CanvasEx.Sqrt(gc_, x * x + y * y);
									if (sq < len)
									{
										len = sq;
										changeArray = links[j];
									}
								}
								nowLine = 7;
								if (changeArray == int.MaxValue)
								{
									if (main.AppData.DEBUG_INFO)
									{
										Log.Info("goal room err");
									}
									errLog += "goal room err\n";
									if (main.AppData.DEBUG_INFO)
									{
										Log.Info("room name=" + main.AppData.roomName[uRoom.roomNameIndex_]);
									}
									errLog += "room name=" + main.AppData.roomName[uRoom.roomNameIndex_] + "\n";
									for (int h = 0; h < rootHistory_.Length; h++)
									{
										if (main.AppData.DEBUG_INFO)
										{
											Log.Info(h + ":history=" + (rootHistory_[h] != 0 ? "no" : "yes"));
										}
										errLog += h + ":history=" + (rootHistory_[h] != 0 ? "no" : "yes") + "\n";
									}
									errLog += "goal x=" + walkGoalPos_.x + "y=" + walkGoalPos_.y + "\n";
									if (main.AppData.DEBUG_INFO)
									{
										Log.Info("goal x=" + walkGoalPos_.x + "y=" + walkGoalPos_.y);
									}
								}
								Vector2D bestPos = main.AppData.roomWalkPos[uRoom.roomType_][changeArray];
								int nx = bestPos.x + uRoom.pos_.x;
								int ny = bestPos.y + uRoom.pos_.y;
								rootNextPos_ = new Vector2D(nx, ny);
								moveOldArray_ = changeArray;
								rootHistory_[changeArray] = 0;
								nowLine = 8;
								if (Move(rootNextPos_, true, MOVE_DEF_SPEED / 2, false, true))
								{
									Log.Info("no move goal 2 ");
									loopMax = 0;
								}
								nowLine = 9;
							}
						}
					}
				}
				if (moveScrNum_ == MOVE_SCR_NONE)
				{
					walkTargetType_ = WALK_TARGET_TYPE_OBJ;
					return false;
				}
			}
			catch (System.Exception ex)
			{
				// Any exception ends the walk through MoveStateInit, which also moves the human
				// back to the entrance.
				errCount_++;
				Log.Info("err state=" + moveScrNum_ + ":" + nowLine);
				errLog += "err state=" + moveScrNum_ + ":" + nowLine + "\n";
				MoveStateInit();
				errLog += "human type=" + defType_ + "\n";
				if (errCount_ < 4)
				{
					if (main.AppData.DEBUG_INFO)
					{
						Log.Info("human walk err" + errLog);
					}
					if (main.AppData.DEBUG_INFO)
					{
						Log.Info("human walk err確認用" + errLog);
					}
				}
				Log.Info(ex);
				return true;
			}
			return true;
		}
		/// <summary>
		/// Puts the human back at the entrance, hidden and idle: StateInit, no walk, standing pose
		/// 0 and actionState out of the house. moveWait_ is 10, or 5 when an entrance room is
		/// found.
		/// </summary>
		public void MoveStateInit()
		{
			StateInit();
			moveScrNum_ = 0;
			moveWait_ = ANIM_LEFT_SIT;
			actionState = STATE_OUT_HOME;
			animState_ = 0;
			for (int i = 0; i < ap_.room_.Length; i++)
			{
				for (int j = 0; j < ap_.room_[i].Length; j++)
				{
					if (ap_.room_[i][j] != null)
					{
						//入口の部屋から登場させる
						if (ap_.room_[i][j].roomType_ == 1 || ap_.room_[i][j].roomType_ == 19 || ap_.room_[i][j].roomType_ == 21)
						{
							Room room = ap_.room_[i][j];
							Vector2D entryPoint = main.AppData.roomWalkPos[1][0];
							int xWP = entryPoint.x + room.pos_.x + 3;
							int yWP = entryPoint.y + room.pos_.y + 3;
							pos_.x = xWP - 12;
							pos_.y = yWP - 27;
							pos_.Mul(4096);
							moveWait_ = MOVE_DEF_WAIT;
						}
					}
				}
			}
		}
		/// <summary>
		/// Moves the foot point toward next by one step and sets the walking pose from the
		/// direction. Returns true on arrival only when addSpeed is true; arrival snaps the foot
		/// onto next unless nearHuman.
		/// </summary>
		private bool Move(Vector2D next, bool mode, int speed, bool nearHuman, bool addSpeed)
		{
			//人間の座標を取得
			int x = pos_.x / 4096 + 12;
			int y = pos_.y / 4096 + 27;
			//行くべき点の方向を取得
			int dx = next.x - x;
			int dy = next.y - y;
			//直線距離を取得
			int sq = mySystem.ui.CanvasEx.Sqrt(gc_, dx * dx + dy * dy);
			//進むべき速度の初期値
			int step = speed;
			//歩き始めは速度を落とす
			moveStartWait_--;
			// The first three calls after a leg starts use 6/10 of the step: 4 becomes 2 and 2
			// becomes 1.
			if (moveStartWait_ < 0)
			{
				moveStartWait_ = 0;
			}
			else
			{
				step = step * 6 / ANIM_LEFT_SIT;
			}
			int nhf = 0;
			if (nearHuman)
			{
				nhf = ANIM_GRIP_TOP;
			}
			// Arrival means distance below step plus 15 for a human target, or below step alone.
			if ((step + nhf) <= sq)
			{
				//実際に進む距離
				int mx = step * 4096;
				int my = step * 4096 / 2;
				if (mode)
				{
					dx = next.x - x;
					dy = next.y - y;
					sq = mySystem.ui.CanvasEx.Sqrt(gc_, dx * dx + dy * dy);
					// Step times 11 and the tier factor, in tenths of a pixel: step 4 gives 44,
					// and SPEED_L 55. With dx 30, dy 40 and distance 50, mx is 33 * 4096 / 10 =
					// 13516 and my 44 * 4096 / 10 = 18022, about 3.3 and 4.4 pixels.
					step *= ANIM_LEFT_DRAW;
					if (speedType_ == SPEED_S)
					{
						step = step * ANIM_LEFT_SIT / ANIM_LEFT_SIT;
					}
					if (speedType_ == SPEED_M)
					{
						step = step * 120 / 100;
					}
					if (speedType_ == SPEED_L)
					{
						step = step * 125 / 100;
					}
					mx = dx * step / sq * 4096 / 10;
					my = dy * step / sq * 4096 / 10;
				}
				else
				{
					// mode false moves a fixed step in x and half of it in y, signed by the
					// direction.
					mx = step * 4096;
					my = step / 2 * 4096;
					if (dx < 0)
					{
						mx = -mx;
					}
					if (dy < 0)
					{
						my = -my;
					}
				}
				//移動速度を加算
				if (addSpeed)
				{
					// Position and speed_ change only with addSpeed; without it the call just sets
					// the walking pose.
					speed_.SetPos(mx, my);
					pos_.x += mx;
					pos_.y += my;
				}
				//右を向いているか
				bool xMoveF = false;
				//下を向いているか
				bool yMoveF = false;
				// dx of 0 counts as left and dy of 0 as up.
				if (0 < dx)
				{
					xMoveF = true;
				}
				if (0 < dy)
				{
					yMoveF = true;
				}
				//アニメを決定,変更
				int walkAnim = 0;
				if (xMoveF && yMoveF)
				{
					walkAnim = ANIM_RIGHT_DOWN_WALK;
				}
				else
				{
					if (xMoveF && !yMoveF)
					{
						walkAnim = ANIM_RIGHT_UP_WALK;
					}
					else
					{
						if (!xMoveF && yMoveF)
						{
							walkAnim = ANIM_LEFT_DOWN_WALK;
						}
						else
						{
							if (!xMoveF && !yMoveF)
							{
								walkAnim = ANIM_LEFT_UP_WALK;
							}
						}
					}
				}
				// No reset keeps the walk frame running through direction changes.
				ChangeAnimeState(walkAnim, false);
			}
			else
			{
				if (addSpeed)
				{
					if (!nearHuman)
					{
						pos_.x = (next.x - 12) * 4096;
						pos_.y = (next.y - 27) * 4096;
					}
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// 最寄りの歩行ポイントを取得し、経路履歴を初期化する
		/// </summary>
		private Vector2D GetNearPoint(int px, int py)
		{
			mySystem.lib.geom.Vector2D dnp = ap_.GetRoomArrayPos(px, py);
			Room room = ap_.GetRoom(dnp.x, dnp.y);
			int minDistance = int.MaxValue;
			int minArea = int.MaxValue;
			for (int i = 0; i < main.AppData.roomWalkPos[room.roomType_].Length; i++)
			{
				mySystem.lib.geom.Vector2D point = main.AppData.roomWalkPos[room.roomType_][i];
				int dx = point.x + room.pos_.x - px;
				int dy = point.y + room.pos_.y - py;
				int sq = dx * dx + dy * dy;
				if (sq < minDistance)
				{
					minDistance = sq;
					minArea = i;
				}
			}
			mySystem.lib.geom.Vector2D nearest = main.AppData.roomWalkPos[room.roomType_][minArea];
			int cx = nearest.x + room.pos_.x;
			int cy = nearest.y + room.pos_.y;
			moveOldArray_ = minArea;
			rootHistory_ = new int[main.AppData.roomWalkPos[room.roomType_].Length];
			for (int i = 0; i < rootHistory_.Length; i++)
			{
				rootHistory_[i] = 1;
			}
			rootHistory_[minArea] = 0;
			return new Vector2D(cx, cy);
		}
		/// <summary>
		/// Foot point in pixels, 12 right and 27 below the sprite's top-left, written into the
		/// shared footPos_ buffer.
		/// </summary>
		public Vector2D GetFootPos()
		{
			footPos_.x = pos_.x / 4096 + ANIM_SLEEP;
			footPos_.y = pos_.y / 4096 + BODY_H;
			return footPos_;
		}
		/// <summary>
		/// Walks to the first object of defType objType in the last room whose attribute is
		/// roomType, attribute 7 also matching 2 and 3. With no such room the object loop throws;
		/// with no such object the old goal is kept but the walk still starts.
		/// </summary>
		public Room SetWalkPoint(int roomType, int objType)
		{
			//部屋検索
			Room room = null;
			for (int i = 0; i < ap_.room_.Length; i++)
			{
				for (int j = 0; j < ap_.room_[i].Length; j++)
				{
					if (ap_.room_[i][j] == null)
					{
						continue;
					}
					int roomT = ap_.room_[i][j].attribute_;
					if (roomT == roomType || (roomT == 7 && (roomType == 2 || roomType == 3)))
					{
						room = ap_.room_[i][j];
					}
				}
			}
			//目的のものが在ったら
			for (int i = 0; i < room.obj_.Length; i++)
			{
				if (room.obj_[i].defType == objType)
				{
					walkGoalPos_ = new Vector2D(room.obj_[i].humanPos_);
					SetNextAnime(room.obj_[i], false);
					break;
				}
			}
			moveScrNum_ = MOVE_SCR_MOVE_START;
			return room;
		}
		/// <summary>
		/// 目的地セット
		/// </summary>
		/// <param name="target"></param>
		public void MoveStart(RoomObject target)
		{
			walkGoalPos_ = new Vector2D(target.humanPos_);
			SetNextAnime(target, false);
			if (rootHistory_ != null)
			{
				for (int i = 0; i < rootHistory_.Length; i++)
				{
					rootHistory_[i] = 1;
				}
			}
			moveScrNum_ = MOVE_SCR_MOVE_START;
		}
		private void ChangeAnimeState(int state)
		{
			ChangeAnimeState(state, true);
		}
		/// <summary>
		/// Changes the pose only when it differs, except for the sentinel, which maps a walking
		/// pose to its standing one. reset false keeps the frame counter running, as Move needs.
		/// </summary>
		private void ChangeAnimeState(int state, bool reset)
		{
			if (animState_ != state || state == ANIM_WALK_STOP)
			{
				//停止アニメ
				if (state == ANIM_WALK_STOP)
				{
					if (animState_ == ANIM_RIGHT_DOWN_WALK)
					{
						state = ANIM_RIGHT_DOWM_STOP;
					}
					if (animState_ == ANIM_LEFT_DOWN_WALK)
					{
						state = ANIM_LEFT_DOWM_STOP;
					}
					if (animState_ == ANIM_RIGHT_UP_WALK)
					{
						state = ANIM_RIGHT_UP_STOP;
					}
					if (animState_ == ANIM_LEFT_UP_WALK)
					{
						state = ANIM_LEFT_UP_STOP;
					}
				}
				//アニメ変更
				animState_ = state;
				if (reset)
				{
					animCount.Reset();
				}
			}
		}
		/// <summary>
		/// Shows type for 20 frames with no delay.
		/// </summary>
		public void SetBalloon(ObjectBase.BALLOON type)
		{
			SetBalloon(type, ANIM_EVENT_RIGHT_DRAW, 0);
		}
		public void SetBalloon(ObjectBase.BALLOON type, int life, int wait)
		{
			// Negative types, such as the -99 marker, leave the current balloon as it is.
			if ((int)type < 0)
			{
				return;
			}
			balloonType_ = type;
			balloonLife_ = life;
			balloonWait_ = wait;
		}
		private ObjectBase.BALLOON GetBalloonType(int defType, int objType)
		{
			// Random pick among the object data's touch words.
			ObjectBase.BALLOON[] touchWord = ap_.objData_[defType][objType].touchWord;
			return touchWord[CanvasEx.GetRandInt(gc_, touchWord.Length)];
		}
		/// <summary>
		/// Assistant work modes; returns true only in ASSI_MODE_CREATE, the point at which
		/// ProCreate runs the assistant's work.
		/// </summary>
		private bool AssistantCreatePro()
		{
			if (assiMode_ == Human.ASSI_MODE_NONE)
			{
				return false;
			}
			if (assiMode_ == Human.ASSI_MODE_GO_PLAYER)
			{
				//プレイヤーの机まで移動
				Room playerRoom = ap_.GetRoom(3);
				RoomObject playerDesk = null;
				int j;
				for (j = 0; j < playerRoom.obj_.Length; j++)
				{
					if (playerRoom.obj_[j].defType == 0)
					{
						playerDesk = playerRoom.obj_[j];
					}
				}
				Vector2D footPos = GetFootPos();
				int dx = playerDesk.pos_.x + RoomObject.humanDef[playerDesk.defType][0].x - footPos.x;
				int dy = playerDesk.pos_.y + RoomObject.humanDef[playerDesk.defType][0].y - footPos.y;
				int sq_ = CanvasEx.Sqrt(gc_, dx * dx + dy * dy);
				int sq_rate = ANIM_GRIP_TOP;
				// Within 20 * 15 / 10 = 30 pixels the assistant holds the grip pose beside the
				// desk; drawPos_ is the current pixel position minus the first sprite's offsets.
				if (sq_ <= viewArea_ * sq_rate / ANIM_LEFT_SIT)
				{
					MySprite imge = animList[ANIM_GRIP_DOWN][0][0];
					drawPos_.x = pos_.x / 4096 - imge.x;
					drawPos_.y = pos_.y / 4096 - imge.y;
					assiCatchWait_--;
					ChangeAnimeState(ANIM_GRIP_DOWN, false);
					// After assiCatchWait_ drops below 0 (11 calls from 10), the player greets,
					// the desk flag is set, the wait reloads to 10 and ProCreate restarts at step
					// 0.
					if (assiCatchWait_ < 0)
					{
						ap_.GetPlayerHuman().SetBalloon(ObjectBase.BALLOON.YOROSHIKU);
						playerDesk.writingOnDeskFlag_ = 1;
						assiCatchWait_ = ANIM_LEFT_SIT;
						assiMode_ = Human.ASSI_MODE_RETURN_DESK;
						commonStep_ = 0;
						return false;
					}
				}
				else
				{
					// Still far away: walk there, arriving in a standing pose at the current
					// position stored in drawTmpPos_.
					walkGoalPos_ = new Vector2D(playerDesk.humanPos_);
					walkGoalPos_.x = playerDesk.pos_.x + RoomObject.humanDef[playerDesk.defType][0].x;
					walkGoalPos_.y = playerDesk.pos_.y + RoomObject.humanDef[playerDesk.defType][0].y;
					nextAnimState = ANIM_WALK_STOP;
					drawTmpPos_.x = pos_.x / 4096;
					drawTmpPos_.y = pos_.y / 4096;
					moveScrNum_ = Human.MOVE_SCR_MOVE_START;
				}
			}
			else
			{
				if (assiMode_ == Human.ASSI_MODE_RETURN_DESK)
				{
					// Every assistant, this one included, is sent to its desk in CREATE mode at
					// the same moment.
					for (int i = 0; i < ap_.human_.Size(); i++)
					{
						Human h = (Human)ap_.human_.ElementAt(i);
						if (h.GetDefType() == Human.DEF_TYPE_ASSISTANT)
						{
							h.SetBalloon(ObjectBase.BALLOON.GANBARUZO);
							h.assiMode_ = Human.ASSI_MODE_CREATE;
							h.ScrGoDesk(true);
						}
					}
					assiMode_ = Human.ASSI_MODE_CREATE;
				}
				else
				{
					if (assiMode_ == Human.ASSI_MODE_CREATE)
					{
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// 一番近いドアに向かわせる
		/// </summary>
		public void GoNearDoor()
		{
			java.util.Vector objList = ap_.GetRoomAllObj();
			RoomObject getObj = null;
			int px = pos_.x / 4096 + 12;
			int py = pos_.y / 4096 + 27;
			int distance = 0x7fffffff;
			for (int i = 0; i < objList.Size(); i++)
			{
				RoomObject ro = (RoomObject)objList.ElementAt(i);
				if (ro.defType == 5 && ro.doorEnableFlag_ == 0)
				{
					int ox = ro.humanPos_.x - px;
					int oy = ro.humanPos_.y - py;
					int sq = ox * ox + oy * oy;
					if (sq < distance)
					{
						distance = sq;
						getObj = ro;
					}
				}
			}
			SetNextAnime(getObj, false);
			walkGoalPos_ = new Vector2D(getObj.humanPos_);
			int k;
			if (rootHistory_ != null)
			{
				for (k = 0; k < rootHistory_.Length; k++)
				{
					rootHistory_[k] = 1;
				}
			}
			moveScrNum_ = MOVE_SCR_MOVE_START;
		}
		/// <summary>
		/// セーブ
		/// </summary>
		/// <param name="var_out"></param>
		public void Save(java.io.DataOutputStream var_out)
		{
			mySystem.io.MyConnection.WriteInt(var_out, animState_);
			mySystem.io.MyConnection.WriteInt(var_out, nextAnimState);
			animCount.Save(var_out);
			sleepAnimCount.Save(var_out);
			mySystem.io.MyConnection.WriteString(var_out, name_);
			pos_.Save(var_out);
			Apos_.Save(var_out);
			speed_.Save(var_out);
			mySystem.io.MyConnection.WriteInt(var_out, this.actionState);
			mySystem.io.MyConnection.WriteInt(var_out, nextActionState);
			mySystem.io.MyConnection.WriteInt(var_out, bodyID_);
			mySystem.io.MyConnection.WriteInt(var_out, headID_);
			mySystem.io.MyConnection.WriteInt(var_out, defType_);
			mySystem.io.MyConnection.WriteInt(var_out, gender_);
			mySystem.io.MyConnection.WriteInt(var_out, assistantID_);
			mySystem.io.MyConnection.WriteInt(var_out, arrayID_);
			drawTmpPos_.Save(var_out);
			drawPos_.Save(var_out);
			walkGoalPos_.Save(var_out);
			rootGoalPos_.Save(var_out);
			rootNextPos_.Save(var_out);
			mySystem.io.MyConnection.WriteInt(var_out, moveOldArray_);
			mySystem.io.MyConnection.WriteInt(var_out, moveWait_);
			// A null history is replaced by a one-element array before writing, so Load always
			// receives an array.
			if (rootHistory_ == null)
			{
				rootHistory_ = new int[1];
			}
			mySystem.io.MyConnection.WriteIntArray(var_out, rootHistory_);
			mySystem.io.MyConnection.WriteInt(var_out, headAngleCount_);
			mySystem.io.MyConnection.WriteInt(var_out, headAngle);
			mySystem.io.MyConnection.WriteInt(var_out, walkTargetType_);
			watchObjRoomPos_.Save(var_out);
			mySystem.io.MyConnection.WriteInt(var_out, watchObjIndex_);
			mySystem.io.MyConnection.WriteInt(var_out, (int)balloonType_);
			mySystem.io.MyConnection.WriteInt(var_out, balloonLife_);
			//見ている時間
			mySystem.io.MyConnection.WriteIntDoubleArray(var_out, watchItemTime_);
			mySystem.io.MyConnection.WriteInt(var_out, assiGoingWorkFlag_);
			mySystem.io.MyConnection.WriteInt(var_out, assiAddDoorCount_);
			mySystem.io.MyConnection.WriteInt(var_out, assiMode_);
			mySystem.io.MyConnection.WriteInt(var_out, assiCatchWait_);
			mySystem.io.MyConnection.WriteInt(var_out, moveScrNum_);
			mySystem.io.MyConnection.WriteInt(var_out, moveTime_);
			mySystem.io.MyConnection.WriteInt(var_out, restModeDeskWaitTime_);
			mySystem.io.MyConnection.WriteInt(var_out, restModeSomeMoveTime_);
			mySystem.io.MyConnection.WriteInt(var_out, restModeReturnDesk_);
			mySystem.io.MyConnection.WriteInt(var_out, (int)restModeBalloon_);
			mySystem.io.MyConnection.WriteInt(var_out, proExeNum_);
			mySystem.io.MyConnection.WriteInt(var_out, commonStep_);
			mySystem.io.MyConnection.WriteInt(var_out, deskWatchCount_);
			mySystem.io.MyConnection.WriteIntArray(var_out, comicAddParamTmp_);
			// 1 means no icon and 0 means an icon follows.
			if (comicAddParamObj_ == null)
			{
				mySystem.io.MyConnection.WriteInt(var_out, 1);
			}
			else
			{
				mySystem.io.MyConnection.WriteInt(var_out, 0);
				comicAddParamObj_.SaveParamUp(var_out);
			}
			mySystem.io.MyConnection.WriteInt(var_out, speedType_);
			mySystem.io.MyConnection.WriteInt(var_out, balloonWait_);
			mySystem.io.MyConnection.WriteInt(var_out, this.assiCreateWait_);
		}
		/// <summary>
		/// ロード
		/// </summary>
		/// <param name="var_in"></param>
		public void Load(java.io.DataInputStream var_in)
		{
			animState_ = mySystem.io.MyConnection.ReadInt(var_in);
			nextAnimState = mySystem.io.MyConnection.ReadInt(var_in);
			animCount = Counter.Load(var_in);
			sleepAnimCount = Counter.Load(var_in);
			name_ = mySystem.io.MyConnection.ReadString(var_in);
			pos_ = new Vector2D();
			pos_.Load(var_in);
			Apos_ = new Vector2D();
			Apos_.Load(var_in);
			speed_ = new Vector2D();
			speed_.Load(var_in);
			actionState = mySystem.io.MyConnection.ReadInt(var_in);
			nextActionState = mySystem.io.MyConnection.ReadInt(var_in);
			bodyID_ = mySystem.io.MyConnection.ReadInt(var_in);
			headID_ = mySystem.io.MyConnection.ReadInt(var_in);
			defType_ = mySystem.io.MyConnection.ReadInt(var_in);
			gender_ = mySystem.io.MyConnection.ReadInt(var_in);
			assistantID_ = mySystem.io.MyConnection.ReadInt(var_in);
			arrayID_ = mySystem.io.MyConnection.ReadInt(var_in);
			drawTmpPos_ = new Vector2D();
			drawTmpPos_.Load(var_in);
			drawPos_ = new Vector2D();
			drawPos_.Load(var_in);
			walkGoalPos_ = new Vector2D();
			walkGoalPos_.Load(var_in);
			rootGoalPos_ = new Vector2D();
			rootGoalPos_.Load(var_in);
			rootNextPos_ = new Vector2D();
			rootNextPos_.Load(var_in);
			moveOldArray_ = mySystem.io.MyConnection.ReadInt(var_in);
			moveWait_ = mySystem.io.MyConnection.ReadInt(var_in);
			rootHistory_ = mySystem.io.MyConnection.ReadIntArray(var_in);
			headAngleCount_ = mySystem.io.MyConnection.ReadInt(var_in);
			headAngle = mySystem.io.MyConnection.ReadInt(var_in);
			walkTargetType_ = mySystem.io.MyConnection.ReadInt(var_in);
			watchObjRoomPos_ = new Vector2D();
			watchObjRoomPos_.Load(var_in);
			watchObjIndex_ = mySystem.io.MyConnection.ReadInt(var_in);
			balloonType_ = (ObjectBase.BALLOON)mySystem.io.MyConnection.ReadInt(var_in);
			balloonLife_ = mySystem.io.MyConnection.ReadInt(var_in);
			watchItemTime_ = mySystem.io.MyConnection.ReadIntDoubleArray(var_in);
			assiGoingWorkFlag_ = mySystem.io.MyConnection.ReadInt(var_in);
			assiAddDoorCount_ = mySystem.io.MyConnection.ReadInt(var_in);
			assiMode_ = mySystem.io.MyConnection.ReadInt(var_in);
			assiCatchWait_ = mySystem.io.MyConnection.ReadInt(var_in);
			moveScrNum_ = mySystem.io.MyConnection.ReadInt(var_in);
			moveTime_ = mySystem.io.MyConnection.ReadInt(var_in);
			restModeDeskWaitTime_ = mySystem.io.MyConnection.ReadInt(var_in);
			restModeSomeMoveTime_ = mySystem.io.MyConnection.ReadInt(var_in);
			restModeReturnDesk_ = mySystem.io.MyConnection.ReadInt(var_in);
			restModeBalloon_ = (ObjectBase.BALLOON)mySystem.io.MyConnection.ReadInt(var_in);
			proExeNum_ = mySystem.io.MyConnection.ReadInt(var_in);
			commonStep_ = mySystem.io.MyConnection.ReadInt(var_in);
			deskWatchCount_ = mySystem.io.MyConnection.ReadInt(var_in);
			comicAddParamTmp_ = mySystem.io.MyConnection.ReadIntArray(var_in);
			int nullCheck = mySystem.io.MyConnection.ReadInt(var_in);
			if (nullCheck == 0)
			{
				comicAddParamObj_ = ObjectBase.LoadParamUp(var_in);
			}
			else
			{
				comicAddParamObj_ = null;
			}
			speedType_ = mySystem.io.MyConnection.ReadInt(var_in);
			balloonWait_ = mySystem.io.MyConnection.ReadInt(var_in);
			this.assiCreateWait_ = mySystem.io.MyConnection.ReadInt(var_in);
		}
		/// <summary>
		/// 特殊キャラの頭の描画位置補正
		/// </summary>
		public static int GetExHumanHead(int id, int state, int frame, int y)
		{
			if (id != EX_BRIRILIN && id != EX_CHINPAN && id != EX_PANDA)
			{
				return y;
			}
			if (id == EX_BRIRILIN && state == ANIM_EVENT_LEFT_DRAW)
			{
				y += 4;
			}
			bool upState = state == 4 || state == 5 || state == 6 || state == 7;
			//歩行
			if (state == 0 || state == 1 || state == 2 || state == 3 || upState)
			{
				if (id == EX_CHINPAN)
				{
					y += 11;
					if (upState)
					{
						y++;
					}
				}
				if (id == EX_PANDA)
				{
					y += 8;
					if (upState)
					{
						y++;
					}
				}
				if (id == EX_BRIRILIN)
				{
					y += 11;
					if (upState)
					{
						y++;
					}
				}
			}
			// The 8-frame drawing poses group frames as 0-1, 2/4/6 and 3/5/7.
			bool evenFrame = frame == 2 || frame == 4 || frame == 6;
			bool oddFrame = frame == 3 || frame == 5 || frame == 7;
			//着席
			if (state == ANIM_RIGHT_SIT || state == ANIM_RIGHT_DRAW || state == ANIM_LEFT_SIT || state == ANIM_LEFT_DRAW || state == ANIM_EVENT_RIGHT_DRAW)
			{
				if (id == EX_CHINPAN)
				{
					if (state == ANIM_RIGHT_SIT)
					{
						y += 5;
					}
					if (state == ANIM_RIGHT_DRAW || state == ANIM_EVENT_RIGHT_DRAW)
					{
						if (frame == 0 || frame == 1)
						{
							y += 4;
						}
						if (evenFrame)
						{
							y += 3;
						}
						if (oddFrame)
						{
							y += 2;
						}
					}
					if (state == ANIM_EVENT_RIGHT_DRAW)
					{
						if (frame == 0)
						{
							y += -1;
						}
						if (frame == 1)
						{
							y += -3;
						}
					}
					if (state == ANIM_LEFT_SIT || state == ANIM_LEFT_DRAW)
					{
						y += 2;
					}
				}
				if (id == EX_PANDA)
				{
					if (state == ANIM_RIGHT_SIT)
					{
						y += 2;
					}
					if (state == ANIM_RIGHT_DRAW)
					{
						if (frame == 0 || frame == 1)
						{
							y++;
						}
						if (evenFrame)
						{
							y += -1;
						}
						if (oddFrame)
						{
							y += -1;
						}
					}
					if (state == ANIM_EVENT_RIGHT_DRAW)
					{
						if (frame == 1)
						{
							y += -2;
						}
					}
					if (state == ANIM_LEFT_SIT)
					{
						y += 2;
					}
					if (state == ANIM_LEFT_DRAW)
					{
						y++;
					}
				}
				if (id == EX_BRIRILIN)
				{
					if (state == ANIM_RIGHT_SIT)
					{
						y += 6;
					}
					if (state == ANIM_RIGHT_DRAW || state == ANIM_EVENT_RIGHT_DRAW)
					{
						if (frame == 0 || frame == 1)
						{
							y += 4;
						}
						if (evenFrame)
						{
							y += 2;
						}
						if (oddFrame)
						{
							y += 2;
						}
					}
					if (state == ANIM_EVENT_RIGHT_DRAW)
					{
						if (frame == 0)
						{
							y += -1;
						}
						if (frame == 1)
						{
							y += -3;
						}
					}
					if (state == ANIM_LEFT_SIT)
					{
						y += 6;
					}
					if (state == ANIM_LEFT_DRAW)
					{
						y += 5;
					}
				}
			}
			//物を取る
			if (state == ANIM_GRIP_DOWN || state == ANIM_GRIP_TOP || state == ANIM_GRIP_WAIT_DOWN || state == ANIM_GRIP_WAIT_TOP)
			{
				if (id == EX_CHINPAN)
				{
					if (state == ANIM_GRIP_DOWN || state == ANIM_GRIP_WAIT_DOWN)
					{
						y += 11;
					}
					if (state == ANIM_GRIP_TOP || state == ANIM_GRIP_WAIT_TOP)
					{
						y += 12;
					}
				}
				if (id == EX_PANDA)
				{
					if (state == ANIM_GRIP_DOWN || state == ANIM_GRIP_WAIT_DOWN)
					{
						y += 8;
					}
					if (state == ANIM_GRIP_TOP || state == ANIM_GRIP_WAIT_TOP)
					{
						y += 9;
					}
				}
				if (id == EX_BRIRILIN)
				{
					if (state == ANIM_GRIP_DOWN || state == ANIM_GRIP_WAIT_DOWN)
					{
						y += 11;
					}
					if (state == ANIM_GRIP_TOP || state == ANIM_GRIP_WAIT_TOP)
					{
						y += 12;
					}
				}
			}
			return y;
		}
		/// <summary>
		/// 拡大率を指定して人間を描画
		/// </summary>
		public static void UWOON_MarudeOrewaNingenKaryokuHatsudenzyoDa(Graphics g, int x, int y, int body, int head, int anim, int frame, int scale = 100)
		{
			main.AppData ap = main.AppData.GetInstance();
			bririlin.unity.ui.Matrix matrix = null;
			for (int i = 0; i < animList[anim][frame].Length; i++)
			{
				MySprite[] imgList = animList[anim][frame];
				for (int j = 0; j < imgList.Length; j++)
				{
					int dx = x;
					int dy = y;
					int cID = body;
					ImageManager img = null;
					if (imgList[j].imageID == DRAW_HEAD)
					{
						cID = head;
						img = ap.headImg_;
						if (scale != 100)
						{
							matrix = new bririlin.unity.ui.Matrix();
							dy += 10;
							matrix.SetScale(scale / 100f, scale / 100f, imgList[j].w / 2, imgList[j].h);
							g.PushMatrix(matrix);
						}
						dy = GetExHumanHead(cID, anim, frame, dy);
					}
					if (imgList[j].imageID == DRAW_BODY)
					{
						cID = body;
						img = ap.bodyImg_;
						if (scale != 100)
						{
							if (anim == ANIM_LEFT_DOWN_WALK)
							{
								dx -= 3;
							}
							matrix = new bririlin.unity.ui.Matrix();
							matrix.SetScale(scale / 100f, scale / 100f, imgList[j].w / 2, 0f);
							g.PushMatrix(matrix);
						}
					}
					GraphicsEx.DrawImageEx(g, img.GetImg(cID), imgList[j], dx, dy);
					// Each sprite pushes its own matrix and pops it right after drawing, so scales
					// never stack.
					if (matrix != null)
					{
						g.PopMatrix();
						matrix = null;
					}
				}
			}
		}
		/// <summary>
		/// ForwardClockProcess reads these flags each tick and clears both once the sleep-time
		/// check is true.
		/// </summary>
		public void SetSleepDown(bool val)
		{
			sleepDown_ = val;
		}
		public bool GetSleepDown()
		{
			return sleepDown_;
		}
		public void SetRestDown(bool val)
		{
			restDown_ = val;
		}
		public bool GetRestDown()
		{
			return restDown_;
		}
		/// <summary>
		/// パラメーター上昇時のコメントを抽選
		/// </summary>
		public ObjectBase.BALLOON lotPointComment(int type, int point)
		{
			ObjectBase.BALLOON result = ObjectBase.BALLOON.MAX;
			point /= 100;
			int lot = main.AppData.Random(2);
			if (lot == 0)
			{
				//汎用コメント
				ObjectBase.BALLOON[] general = new ObjectBase.BALLOON[0];
				if (type == 3)
				{
					general = new ObjectBase.BALLOON[] { ObjectBase.BALLOON.GENERAL_PIC_UP_01, ObjectBase.BALLOON.GENERAL_PIC_UP_02, ObjectBase.BALLOON.GENERAL_PIC_UP_03, ObjectBase.BALLOON.GENERAL_PIC_UP_04, ObjectBase.BALLOON.GENERAL_PIC_UP_05 };
				}
				else if (type == 4)
				{
					general = new ObjectBase.BALLOON[] { ObjectBase.BALLOON.GENERAL_CHARA_UP_01, ObjectBase.BALLOON.GENERAL_CHARA_UP_02, ObjectBase.BALLOON.GENERAL_CHARA_UP_03, ObjectBase.BALLOON.GENERAL_CHARA_UP_04, ObjectBase.BALLOON.GENERAL_CHARA_UP_05 };
				}
				else if (type == 5)
				{
					general = new ObjectBase.BALLOON[] { ObjectBase.BALLOON.GENERAL_STORY_UP_01, ObjectBase.BALLOON.GENERAL_STORY_UP_02, ObjectBase.BALLOON.GENERAL_STORY_UP_03, ObjectBase.BALLOON.GENERAL_STORY_UP_04, ObjectBase.BALLOON.GENERAL_STORY_UP_05 };
				}
				else if (type == 6)
				{
					general = new ObjectBase.BALLOON[] { ObjectBase.BALLOON.GENERAL_UNIQUE_UP_01, ObjectBase.BALLOON.GENERAL_UNIQUE_UP_02, ObjectBase.BALLOON.GENERAL_UNIQUE_UP_03, ObjectBase.BALLOON.GENERAL_UNIQUE_UP_04, ObjectBase.BALLOON.GENERAL_UNIQUE_UP_05 };
				}
				if (general.Length > 0)
				{
					result = general[main.AppData.Random(general.Length)];
				}
			}
			else
			{
				//上昇量に応じたコメント
				int[] border = { 1, 1, 3, 5, 8, 10, 25, 50, 100, 500 };
				ObjectBase.BALLOON[] words = null;
				if (type == 3)
				{
					words = new ObjectBase.BALLOON[] { ObjectBase.BALLOON.WK_PIC_UP_01, ObjectBase.BALLOON.WK_PIC_UP_02, ObjectBase.BALLOON.WK_PIC_UP_03, ObjectBase.BALLOON.WK_PIC_UP_04, ObjectBase.BALLOON.WK_PIC_UP_05, ObjectBase.BALLOON.WK_PIC_UP_06, ObjectBase.BALLOON.WK_PIC_UP_07, ObjectBase.BALLOON.WK_PIC_UP_08, ObjectBase.BALLOON.WK_PIC_UP_09, ObjectBase.BALLOON.WK_PIC_UP_10 };
				}
				if (type == 4)
				{
					words = new ObjectBase.BALLOON[] { ObjectBase.BALLOON.WK_CHARA_UP_01, ObjectBase.BALLOON.WK_CHARA_UP_02, ObjectBase.BALLOON.WK_CHARA_UP_03, ObjectBase.BALLOON.WK_CHARA_UP_04, ObjectBase.BALLOON.WK_CHARA_UP_05, ObjectBase.BALLOON.WK_CHARA_UP_06, ObjectBase.BALLOON.WK_CHARA_UP_07, ObjectBase.BALLOON.WK_CHARA_UP_08, ObjectBase.BALLOON.WK_CHARA_UP_09, ObjectBase.BALLOON.WK_CHARA_UP_10 };
				}
				if (type == 5)
				{
					words = new ObjectBase.BALLOON[] { ObjectBase.BALLOON.WK_STORY_UP_01, ObjectBase.BALLOON.WK_STORY_UP_02, ObjectBase.BALLOON.WK_STORY_UP_03, ObjectBase.BALLOON.WK_STORY_UP_04, ObjectBase.BALLOON.WK_STORY_UP_05, ObjectBase.BALLOON.WK_STORY_UP_06, ObjectBase.BALLOON.WK_STORY_UP_07, ObjectBase.BALLOON.WK_STORY_UP_08, ObjectBase.BALLOON.WK_STORY_UP_09, ObjectBase.BALLOON.WK_STORY_UP_10 };
				}
				if (type == 6)
				{
					words = new ObjectBase.BALLOON[] { ObjectBase.BALLOON.WK_UNIQUE_UP_01, ObjectBase.BALLOON.WK_UNIQUE_UP_02, ObjectBase.BALLOON.WK_UNIQUE_UP_03, ObjectBase.BALLOON.WK_UNIQUE_UP_04, ObjectBase.BALLOON.WK_UNIQUE_UP_05, ObjectBase.BALLOON.WK_UNIQUE_UP_06, ObjectBase.BALLOON.WK_UNIQUE_UP_07, ObjectBase.BALLOON.WK_UNIQUE_UP_08, ObjectBase.BALLOON.WK_UNIQUE_UP_09, ObjectBase.BALLOON.WK_UNIQUE_UP_10 };
				}
				java.util.Vector<ObjectBase.BALLOON> reached = new java.util.Vector<ObjectBase.BALLOON>();
				if (words != null)
				{
					for (int i = 0; i < words.Length; i++)
					{
						if (point >= border[i])
						{
							reached.AddElement(words[i]);
						}
					}
				}
				if (reached.Size() == 0)
				{
					return result;
				}
				//上位3つに絞る
				while (reached.Size() > 3)
				{
					reached.RemoveElementAt(0);
				}
				int total = 0;
				ObjectBase.BALLOON select = ObjectBase.BALLOON.MAX;
				ObjectBase.BALLOON[] candidates = new ObjectBase.BALLOON[reached.Size()];
				int[] weights = new int[candidates.Length];
				for (int i = 0; i < candidates.Length; i++)
				{
					candidates[i] = reached.ElementAt(i);
					// Weights 80, 160 and 240 by rank. If Random(n) returns 0 to n-1, each
					// candidate is tried against the weight still left, giving chances of 1/6, 1/3
					// and 1/2, and the last candidate is certain once reached.
					weights[i] = (i + 1) * 10 * 8;
					total += weights[i];
				}
				//重み付きで抽選
				for (int i = 0; i < candidates.Length; i++)
				{
					int roll = main.AppData.Random(total * 100);
					if (weights[i] * 100 > roll)
					{
						select = candidates[i];
						break;
					}
					total -= weights[i];
				}
				result = select;
			}
			return result;
		}
		/// <summary>
		/// Same hash as the base object.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
