/*
 * Holds one player's saved game state: money, a 21-slot state array for calendar and progress
 * values, skills, owned items, and unlock flags for comic settings, themes, stages, companies,
 * plans and assistants. It also holds the rules that advance and read this state. The constructor
 * seeds the starting calendar and skill values. Init sizes each per-entry array from the data
 * tables on the shared AppData, so myRoad_ must be set before Init runs. ForwardClock is called
 * once per tick to advance minute, hour, day and month and to raise one-tick flags, and the sleep
 * and return-time checks read the resulting hour. UpdateEquip rebuilds the equipment bonuses that
 * GetTotalParam and GetCreateSpeed add to skills, and Save and Load write and read the persisted
 * fields in one shared order.
 */
namespace resource
{
	public class Player
	{
		/// <summary>
		/// Starting values, per the STATE_ index constants below: year 1, month 4, date 1, hour 9
		/// and life rhythm 1. skillState gets 25 in the SKILL_POW_MAX slot and 5 in each other
		/// slot. Item, unlock and problem arrays stay null until Init runs.
		/// </summary>
		public Player()
		{
			// ap_ and gc_ are fetched here and again in Init, so either entry point leaves them
			// set.
			this.ap_ = main.AppData.GetInstance();
			this.gc_ = bririlin.unity.ui.Canvas.GetInstance();
			this.haveMoney = 300L;
			this.rankingMoney_ = 300L;
			// The array is sized to STATE_ALL_NUM; slots not assigned below, such as
			// STATE_FIRST_SAVE and STATE_AGE, stay 0.
			this.stateList = new int[21];
			this.stateList[2] = 1;
			this.stateList[3] = 4;
			this.stateList[4] = 1;
			this.stateList[5] = 9;
			this.stateList[6] = 0;
			this.stateList[10] = 0;
			this.stateList[7] = 1;
			this.stateList[8] = 15;
			this.stateList[13] = 0;
			this.stateList[19] = 50;
			this.stateList[20] = 30;
			this.stateList[9] = 1;
			// actionState slots 1 to 4 (CREATE, JOB, HOSPITAL, SLEEP) start at 1 and slot 0 stays
			// 0; CheckSleepTime rewrites slot 4 on every call.
			this.actionState = new int[5];
			this.actionState[1] = 1;
			this.actionState[2] = 1;
			this.actionState[3] = 1;
			this.actionState[4] = 1;
			this.stateList[14] = 1;
			this.skillState = new int[6];
			this.skillState[0] = 25;
			this.skillState[1] = 5;
			this.skillState[2] = 5;
			this.skillState[3] = 5;
			this.skillState[4] = 5;
			this.skillState[5] = 5;
			this.physicalPoint_ = 250;
		}

		/// <summary>
		/// Builds the per-entry tables from AppData. myRoad_ must already hold the chosen road,
		/// because it picks the comic setting list and the per-road default columns for themes,
		/// stages and plans and the company list. Calling Init again discards any progress held in
		/// these arrays.
		/// </summary>
		public void Init()
		{
			this.ap_ = main.AppData.GetInstance();
			this.gc_ = bririlin.unity.ui.Canvas.GetInstance();
			this.firstComicName_ = string.Empty;
			// itemList is [category][entry][state], with the state index given by ITEM_HAVE_NUM,
			// ITEM_FIND_FLAG and ITEM_BUY_NUM; categories 2 and 4 take their entry counts from the
			// draw-info tables, the rest from objList.
			this.itemList = new int[8][][];
			for (int i = 0; i < this.itemList.Length; i++)
			{
				if (i == 2)
				{
					this.itemList[i] = java.util.JTool.MakeArray<int[][]>(new int[]
					{
						objects.RoomObject.itemDrawInfo.Length,
						3
					});
				}
				else if (i == 4)
				{
					this.itemList[i] = java.util.JTool.MakeArray<int[][]>(new int[]
					{
						objects.RoomObject.roomDrawInfo.Length,
						3
					});
				}
				else
				{
					this.itemList[i] = java.util.JTool.MakeArray<int[][]>(new int[]
					{
						objects.RoomObject.objList[i].Length,
						3
					});
				}
				for (int j = 0; j < this.itemList[i].Length; j++)
				{
					// Entry 0 is tested first, so it stays all zero even in category 2. Entries 2
					// and 3 of category 2 start with a held count of 1, and every other entry
					// starts with its find flag at 1.
					if (j == 0)
					{
						this.itemList[i][j][0] = 0;
						this.itemList[i][j][1] = 0;
						this.itemList[i][j][2] = 0;
					}
					else if (i == 2 && (j == 2 || j == 3))
					{
						this.itemList[i][j][0] = 1;
						this.itemList[i][j][1] = 0;
						this.itemList[i][j][2] = 0;
					}
					else
					{
						this.itemList[i][j][0] = 0;
						this.itemList[i][j][1] = 1;
						this.itemList[i][j][2] = 0;
					}
				}
			}
			// One counter per object in each of the first 8 objData_ lists, all starting at 0.
			this.watchItemAllTime = new int[8][];
			for (int k = 0; k < this.watchItemAllTime.Length; k++)
			{
				this.watchItemAllTime[k] = new int[this.ap_.objData_[k].Length];
			}
			// Rows are [flag, 0, random value]. The flag becomes 1 only for problems whose
			// defEquip_ is 0, and slot 2 takes a random value from GetRand with bounds 5 and 8.
			this.problemList = java.util.JTool.MakeArray<int[][]>(new int[]
			{
				this.ap_.problemData_.Length,
				3
			});
			for (int l = 0; l < this.problemList.Length; l++)
			{
				if (this.ap_.problemData_[l].defEquip_ == 0)
				{
					this.problemList[l][0] = 1;
				}
				this.problemList[l][1] = 0;
				this.problemList[l][2] = mySystem.ui.CanvasEx.GetRand(this.gc_, 5, 8);
			}
			this.serialPlanHistory_ = new int[this.ap_.planData_.Length];
			for (int m = 0; m < this.serialPlanHistory_.Length; m++)
			{
				this.serialPlanHistory_[m] = 0;
			}
			// A setting gets 0 when its default-equip value is nonzero and 1 otherwise;
			// oldCreateSetting_ records the first index marked 0.
			this.comicSetting_ = new byte[this.ap_.comSetting_[this.myRoad_].settingDefEquip.Length];
			this.oldCreateSetting_ = int.MinValue;
			for (int n = 0; n < this.comicSetting_.Length; n++)
			{
				this.comicSetting_[n] = 1;
				if (this.ap_.comSetting_[this.myRoad_].settingDefEquip[n] != 0)
				{
					this.comicSetting_[n] = 0;
					// -2147483648 is int.MinValue, so only the first default entry is stored, and
					// the field stays int.MinValue when no setting is a default.
					if (this.oldCreateSetting_ == -2147483648)
					{
						this.oldCreateSetting_ = n;
					}
				}
			}
			this.settingFirstFlag_ = new byte[this.ap_.comSetting_[this.myRoad_].settingDefEquip.Length];
			for (int settingId = 0; settingId < this.settingFirstFlag_.Length; settingId++)
			{
				this.settingFirstFlag_[settingId] = 0;
			}
			// Themes repeat the setting pass, reading defEquip_ in the myRoad_ column.
			this.comicTheme_ = new byte[this.ap_.comTheme_.Length];
			this.oldCreateTheme_ = int.MinValue;
			for (int themeId = 0; themeId < this.comicTheme_.Length; themeId++)
			{
				this.comicTheme_[themeId] = 1;
				if (this.ap_.comTheme_[themeId].defEquip_[this.myRoad_] != 0)
				{
					this.comicTheme_[themeId] = 0;
					if (this.oldCreateTheme_ == -2147483648)
					{
						this.oldCreateTheme_ = themeId;
					}
				}
			}
			// Stages follow the same pattern, and oldCreateStage_ gets the first stage marked 0.
			this.comicStage_ = new byte[this.ap_.comStage_.Length];
			this.oldCreateStage_ = int.MinValue;
			for (int stageId = 0; stageId < this.comicStage_.Length; stageId++)
			{
				this.comicStage_[stageId] = 1;
				if (this.ap_.comStage_[stageId].defEquip_[this.myRoad_] != 0)
				{
					this.comicStage_[stageId] = 0;
					if (this.oldCreateStage_ == -2147483648)
					{
						this.oldCreateStage_ = stageId;
					}
				}
			}
			// For companies, go-out entries, plans and assistants a 0 also means open; an entry is
			// open from the start when its data's default is 0.
			this.openCompany_ = new byte[this.ap_.publishData_[this.myRoad_].Length];
			for (int companyId = 0; companyId < this.openCompany_.Length; companyId++)
			{
				this.openCompany_[companyId] = 1;
				if (this.ap_.publishData_[this.myRoad_][companyId].defOpen_ == 0)
				{
					this.openCompany_[companyId] = 0;
				}
			}
			// One request slot per company, matching openCompany_'s length, each starting at 0
			// (REQUEST_NONE).
			this.requestState_ = new int[this.openCompany_.Length];
			for (int companyId = 0; companyId < this.requestState_.Length; companyId++)
			{
				this.requestState_[companyId] = 0;
			}
			// Every trophy starts at 1, with no default check, unlike the other open flags.
			this.openTrophy_ = new byte[this.ap_.trophyList_.Length];
			for (int trophyId = 0; trophyId < this.openTrophy_.Length; trophyId++)
			{
				this.openTrophy_[trophyId] = 1;
			}
			this.openGoOut_ = new byte[this.ap_.goOutData_.Length];
			for (int goOutId = 0; goOutId < this.openGoOut_.Length; goOutId++)
			{
				this.openGoOut_[goOutId] = 1;
				if (this.ap_.goOutData_[goOutId].defOpen_ == 0)
				{
					this.openGoOut_[goOutId] = 0;
				}
			}
			this.openPlan_ = new byte[this.ap_.planData_.Length];
			for (int planId = 0; planId < this.openPlan_.Length; planId++)
			{
				this.openPlan_[planId] = 1;
				// Plans become 0 when their default in the myRoad_ column is 0, the reverse of the
				// test used for themes and stages.
				if (this.ap_.planData_[planId].defEquip_[this.myRoad_] == 0)
				{
					this.openPlan_[planId] = 0;
				}
			}
			this.openAssi_ = new byte[this.ap_.assiData_.Length];
			for (int assiId = 0; assiId < this.openAssi_.Length; assiId++)
			{
				this.openAssi_[assiId] = 1;
				if (this.ap_.assiData_[assiId].defEquip_ == 0)
				{
					this.openAssi_[assiId] = 0;
				}
			}
			// One flag per theme-and-stage pair, sized theme count by stage count and set to 1
			// throughout.
			this.comicCombiFirstFlag_ = java.util.JTool.MakeArray<byte[][]>(new int[]
			{
				this.ap_.comTheme_.Length,
				this.ap_.comStage_.Length
			});
			for (int themeId = 0; themeId < this.comicCombiFirstFlag_.Length; themeId++)
			{
				for (int stageId = 0; stageId < this.comicCombiFirstFlag_[themeId].Length; stageId++)
				{
					this.comicCombiFirstFlag_[themeId][stageId] = 1;
				}
			}
			// Counts how many times each fan-letter entry has been issued, capped at 99 by
			// PublishFanLetter; fanLetterStack_ holds letters queued for later.
			this.fanLetterCount_ = new byte[this.ap_.fanLetter_.Length];
			this.fanLetterStack_ = new java.util.Vector();
		}

		/// <summary>
		/// Advances the clock by one minute tick, or returns false and moves nothing when
		/// forwardClockFlag is off. Every flag is cleared at the start, so each one is true only
		/// for the single call in which its unit changed and must be read before the next call.
		/// </summary>
		public bool ForwardClock()
		{
			this.forwardMinuteFlag_ = false;
			this.forwardHourFlag_ = false;
			this.forwardDayFlag_ = false;
			this.forwardMonth_ = false;
			this.forwardYear_ = false;
			this.forwardMinuteFlag2_ = false;
			if (!this.forwardClockFlag)
			{
				this.forwardHourFlag_ = false;
				return false;
			}
			// Minute ticks count from 0 up to TimeHourWidth. With the default of 23 an hour lasts
			// 24 ticks, because the hour rolls only once the minute exceeds that width.
			int[] minuteList = this.stateList;
			int minuteIdx = 6;
			int oldValue = minuteList[minuteIdx];
			minuteList[minuteIdx] = oldValue + 1;
			// forwardMinuteFlag_ rises when minute/4 changes, which is every 4 ticks: going from 3
			// to 4 gives 4/4=1 against a stored 0. forwardMinuteFlag2_ rises on every changed
			// minute value.
			if (this.stateList[6] / 4 != this.oldMinute_)
			{
				this.oldMinute_ = this.stateList[6] / 4;
				this.forwardMinuteFlag_ = true;
			}
			if (this.oldMinute2_ != this.stateList[6])
			{
				this.forwardMinuteFlag2_ = true;
				this.oldMinute2_ = this.stateList[6];
			}
			if (Player.TimeHourWidth < this.stateList[6])
			{
				this.forwardHourFlag_ = true;
				this.stateList[6] = 0;
				int[] hourList = this.stateList;
				int hourIdx = 5;
				oldValue = hourList[hourIdx];
				hourList[hourIdx] = oldValue + 1;
				// The day rolls once the hour passes 23. This advances gameAllDate_ and the
				// weekday (0 to 6, MONDAY to SUNDAY), which wraps by % 7.
				if (23 < this.stateList[5])
				{
					this.gameAllDate_++;
					this.forwardDayFlag_ = true;
					this.stateList[10] = (this.stateList[10] + 1) % 7;
					this.stateList[5] = 0;
					int[] dateList = this.stateList;
					int dateIdx = 4;
					oldValue = dateList[dateIdx];
					dateList[dateIdx] = oldValue + 1;
					// A garbage collection is requested on each date divisible by 4 (4, 8, 12 and
					// so on).
					if (this.stateList[4] % 4 == 0)
					{
						java.lang.JSystem.Gc();
					}
					// Month lengths are fixed, with February always 28 days. The date is
					// incremented first and then compared, so April 30 becomes 31, exceeds 30 and
					// turns into May 1. After a rollover the date is 1, so the later checks cannot
					// fire in the same call.
					if (31 < this.stateList[4] && (this.stateList[3] == 1 || this.stateList[3] == 3 || this.stateList[3] == 5 || this.stateList[3] == 7 || this.stateList[3] == 8 || this.stateList[3] == 10 || this.stateList[3] == 12))
					{
						int[] monthList = this.stateList;
						int monthIdx = 3;
						oldValue = monthList[monthIdx];
						monthList[monthIdx] = oldValue + 1;
						this.stateList[4] = 1;
						this.forwardMonth_ = true;
					}
					if (28 < this.stateList[4] && this.stateList[3] == 2)
					{
						int[] monthList = this.stateList;
						int monthIdx = 3;
						oldValue = monthList[monthIdx];
						monthList[monthIdx] = oldValue + 1;
						this.stateList[4] = 1;
						this.forwardMonth_ = true;
					}
					if (30 < this.stateList[4] && (this.stateList[3] == 4 || this.stateList[3] == 6 || this.stateList[3] == 9 || this.stateList[3] == 11))
					{
						int[] monthList = this.stateList;
						int monthIdx = 3;
						oldValue = monthList[monthIdx];
						monthList[monthIdx] = oldValue + 1;
						this.stateList[4] = 1;
						this.forwardMonth_ = true;
					}
					// December rolls to month 13, which wraps to 1 here; STATE_YEAR and
					// forwardYear_ are left as they are.
					if (12 < this.stateList[3])
					{
						this.stateList[3] = 1;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// These getters turn the per-tick flags into 0 or 1, so they reflect only the most recent
		/// ForwardClock call.
		/// </summary>
		public int GetForwardMinute()
		{
			return (!this.forwardMinuteFlag_) ? 0 : 1;
		}

		public int GetForwardHour()
		{
			return (!this.forwardHourFlag_) ? 0 : 1;
		}

		public int GetForwardDay()
		{
			return (!this.forwardDayFlag_) ? 0 : 1;
		}

		/// <summary>
		/// Returns true when the hour lies in the active rhythm's sleep window and records this by
		/// setting actionState[4] to 0; otherwise actionState[4] stays 1. The rhythm comes from
		/// stateList unless ap_.player (not necessarily this instance) has actionState[1] set, in
		/// which case AppData's lifeRyhthm_ is used. The windows are: rhythms 2 and 3 before 9 or
		/// after 17, rhythm 1 before 9 or after 24, and rhythm 0 from 4 to 8 inclusive.
		/// </summary>
		public bool CheckSleepTime()
		{
			this.actionState[4] = 1;
			int rhythm = this.stateList[9];
			if (this.ap_.player.actionState[1] == 1)
			{
				rhythm = this.ap_.lifeRyhthm_;
			}
			if ((rhythm == 2 || rhythm == 3) && (this.stateList[5] < 9 || this.stateList[5] > 17))
			{
				this.actionState[4] = 0;
				return true;
			}
			if (rhythm == 1 && (this.stateList[5] < 9 || this.stateList[5] > 24))
			{
				this.actionState[4] = 0;
				return true;
			}
			if (rhythm == 0 && 4 <= this.stateList[5] && this.stateList[5] <= 8)
			{
				this.actionState[4] = 0;
				return true;
			}
			return false;
		}

		/// <summary>
		/// True only at hour 9, the hour the constructor starts on and where rhythms 1 to 3 leave
		/// their sleep window.
		/// </summary>
		public bool CheckMorning()
		{
			return this.stateList[5] == 9;
		}

		/// <summary>
		/// The return hour is 21 for rhythms 2 and 3, 24 for rhythm 1 and 4 for rhythm 0, with the
		/// rhythm chosen as in CheckSleepTime.
		/// </summary>
		public bool CheckReturnTime()
		{
			int rhythm = this.stateList[9];
			if (this.ap_.player.actionState[1] == 1)
			{
				rhythm = this.ap_.lifeRyhthm_;
			}
			if (rhythm == 2 || rhythm == 3)
			{
				return this.stateList[5] == 21;
			}
			if (rhythm == 1)
			{
				return this.stateList[5] == 24;
			}
			return rhythm == 0 && this.stateList[5] == 4;
		}

		/// <summary>
		/// Hours until the return hour, negative once it has passed: rhythm 2 at hour 18 gives 3,
		/// and rhythm 0 at hour 9 gives -5. Rhythms outside 0 to 3 give -1.
		/// </summary>
		public int GetReturnTime()
		{
			int rhythm = this.stateList[9];
			if (this.ap_.player.actionState[1] == 1)
			{
				rhythm = this.ap_.lifeRyhthm_;
			}
			if (rhythm == 2 || rhythm == 3)
			{
				return 21 - this.stateList[5];
			}
			if (rhythm == 1)
			{
				return 24 - this.stateList[5];
			}
			if (rhythm == 0)
			{
				return 4 - this.stateList[5];
			}
			return -1;
		}

		/// <summary>
		/// Counts against 20 for rhythms 2 and 3 and against 24 for rhythms 1 and 0, where hour 0
		/// returns 0 rather than 24. For example, rhythm 1 at hour 9 gives 15 and rhythm 2 at hour
		/// 9 gives 11. Rhythm values outside 0 to 3 return int.MinValue.
		/// </summary>
		public int GetReturnTimeLeft()
		{
			int rhythm = this.stateList[9];
			if (this.ap_.player.actionState[1] == 1)
			{
				rhythm = this.ap_.lifeRyhthm_;
			}
			if (rhythm == 2 || rhythm == 3)
			{
				return 20 - this.stateList[5];
			}
			if (rhythm == 1)
			{
				if (this.stateList[5] == 0)
				{
					return 0;
				}
				return 24 - this.stateList[5];
			}
			else
			{
				if (rhythm != 0)
				{
					return int.MinValue;
				}
				if (this.stateList[5] == 0)
				{
					return 0;
				}
				return 24 - this.stateList[5];
			}
		}

		/// <summary>
		/// Adds the equipment bonus to each skill and floors the sum at 0, so negative equipment
		/// cannot push a total below zero. The result is the shared tmpTotalParam_ buffer, which
		/// the next call overwrites, so a caller that keeps it must copy it. equipParam_ is only as
		/// current as the last UpdateEquip.
		/// </summary>
		public int[] GetTotalParam()
		{
			for (int i = 0; i < this.tmpTotalParam_.Length; i++)
			{
				this.tmpTotalParam_[i] = 0;
				this.tmpTotalParam_[i] = this.skillState[i] + this.equipParam_[i];
				if (this.tmpTotalParam_[i] < 0)
				{
					this.tmpTotalParam_[i] = 0;
				}
			}
			return this.tmpTotalParam_;
		}

		/// <summary>
		/// Rebuilds equipParam_ from scratch. Objects of def type 2 or 4 add their full parameters,
		/// only the first def-type-0 object in the room list contributes, and each human of def
		/// type 1 adds its assistant data. Call this after room objects or assistants change,
		/// before reading GetTotalParam.
		/// </summary>
		public void UpdateEquip()
		{
			java.util.Vector roomAllObj = this.ap_.GetRoomAllObj();
			for (int i = 0; i < this.equipParam_.Length; i++)
			{
				this.equipParam_[i] = 0;
			}
			int deskCount = 0;
			for (int j = 0; j < roomAllObj.Size(); j++)
			{
				objects.RoomObject roomObject = (objects.RoomObject)roomAllObj.ElementAt(j);
				if (roomObject.defType == 2 || roomObject.defType == 4)
				{
					for (int k = 0; k < this.equipParam_.Length; k++)
					{
						this.equipParam_[k] += this.ap_.objData_[roomObject.defType][roomObject.objType_].GetParam(k);
					}
				}
				if (roomObject.defType == 0)
				{
					if (deskCount == 0)
					{
						for (int l = 0; l < this.equipParam_.Length; l++)
						{
							this.equipParam_[l] += this.ap_.objData_[roomObject.defType][roomObject.objType_].GetParam(l);
						}
					}
					deskCount++;
				}
			}
			for (int m = 0; m < this.ap_.human_.Size(); m++)
			{
				objects.Human human = (objects.Human)this.ap_.human_.ElementAt(m);
				if (human.GetDefType() == 1)
				{
					script.AssistantData assistantData = this.ap_.assiData_[human.assistantID_];
					// Assistant parameters are shifted by one slot, so param_[0] lands on
					// SKILL_SPEED and SKILL_POW_MAX never gets an assistant bonus. A param_ longer
					// than 5 would index past equipParam_.
					for (int n = 0; n < assistantData.param_.Length; n++)
					{
						this.equipParam_[n + 1] += assistantData.param_[n];
					}
				}
			}
		}

		/// <summary>
		/// In English the given name comes first, followed by a space; otherwise the family name
		/// comes first and string.Empty adds no separator.
		/// </summary>
		public string GetFullName()
		{
			if (bririlin.unity.util.Language.English())
			{
				return this.name_ + " " + this.familyName_;
			}
			return this.familyName_ + string.Empty + this.name_;
		}

		/// <summary>
		/// Shortens only in English, and only when the full name is at least MaxLength characters
		/// and both parts are non-empty. For example, with name_ "Abcde", familyName_ "fghij" and
		/// MaxLength 8, "Abcde fghij" has 11 characters, so the result is "Abcde F.". The shortened
		/// form can still exceed MaxLength.
		/// </summary>
		public string GetFullNameShortening(int MaxLength)
		{
			string fullName = this.GetFullName();
			if (!bririlin.unity.util.Language.English())
			{
				return fullName;
			}
			if (fullName.Length < MaxLength)
			{
				return fullName;
			}
			if (this.familyName_.Length == 0 || this.name_.Length == 0)
			{
				return fullName;
			}
			return this.name_ + " " + java.lang.StringEx.ToUpperCase(this.familyName_.Substring(0, 1)) + ".";
		}

		/// <summary>
		/// With English text and englishConv true this returns name_ rather than familyName_; pass
		/// false to always get familyName_.
		/// </summary>
		public string GetFamilyName(bool englishConv = true)
		{
			if (bririlin.unity.util.Language.English() && englishConv)
			{
				return this.name_;
			}
			return this.familyName_;
		}

		/// <summary>
		/// Derives work speed from the SKILL_SPEED total plus createSpeedBoost_[0], which counts
		/// only while createSpeedBoost_[1] is positive. The branch is chosen on the unboosted
		/// total, but both formulas use the boosted one.
		/// </summary>
		public int GetCreateSpeed()
		{
			int[] totalParam = this.GetTotalParam();
			int boost = 0;
			if (0 < this.createSpeedBoost_[1])
			{
				boost = this.createSpeedBoost_[0];
			}
			int speed;
			// Up to 200, the speed is 20 scaled by total/200 (at least 5), plus total/10, with a
			// floor of 6. Total 100 gives 100*100/200=50%, then 20*50/100=10, plus 10 for 20.
			// Total 0 gives 5 and then 6, and total 200 gives 20+20=40.
			if (totalParam[1] <= 200)
			{
				int speedPercent = (totalParam[1] + boost) * 100 / 200;
				speed = 20 * speedPercent / 100;
				if (speed <= 5)
				{
					speed = 5;
				}
				speed += (totalParam[1] + boost) / 10;
				if (speed < 6)
				{
					speed = 6;
				}
			}
			else
			{
				// Above 200 the speed grows by one per 50 points: total 201 gives 38+4=42, and
				// total 300 gives 44.
				speed = 38 + (totalParam[1] + boost) / 50;
			}
			return speed;
		}

		/// <summary>
		/// Fans count only under create types 2 (CREATE_TYPE_SERIAL) and 3 (CREATE_TYPE_REST), read
		/// from ap_.player rather than this instance; other types report 0.
		/// </summary>
		public int GetPlayerFan()
		{
			if (this.ap_.player.createType_ == 2 || this.ap_.player.createType_ == 3)
			{
				return this.playerFan_;
			}
			return 0;
		}

		/// <summary>
		/// Writes the persisted fields in a fixed order that Load reads back one for one. Adding,
		/// removing or reordering a field here needs the same change in Load, or streams written
		/// earlier will be misread. Values such as the clock flags, dreamingRecverId_, ap_ and gc_
		/// are not written.
		/// </summary>
		public void Save(java.io.DataOutputStream var_out)
		{
			mySystem.io.MyConnection.WriteString(var_out, this.familyName_);
			mySystem.io.MyConnection.WriteString(var_out, this.name_);
			mySystem.io.MyConnection.WriteLong(var_out, this.haveMoney);
			mySystem.io.MyConnection.WriteString(var_out, this.firstComicName_);
			mySystem.io.MyConnection.WriteIntArray(var_out, this.stateList);
			mySystem.io.MyConnection.WriteIntArray(var_out, this.actionState);
			mySystem.io.MyConnection.WriteIntArray(var_out, this.skillState);
			mySystem.io.MyConnection.WriteInt(var_out, this.physicalPoint_);
			mySystem.io.MyConnection.WriteIntTripleArray(var_out, this.itemList);
			mySystem.io.MyConnection.WriteIntDoubleArray(var_out, this.watchItemAllTime);
			mySystem.io.MyConnection.WriteInt(var_out, this.createStep_);
			mySystem.io.MyConnection.WriteInt(var_out, this.assiState_);
			mySystem.io.MyConnection.WriteIntDoubleArray(var_out, this.problemList);
			mySystem.io.MyConnection.WriteInt(var_out, this.assiAddDoorCount_);
			mySystem.io.MyConnection.WriteInt(var_out, this.headID_);
			mySystem.io.MyConnection.WriteInt(var_out, this.bodyID_);
			mySystem.io.MyConnection.WriteInt(var_out, this.myRoad_);
			mySystem.io.MyConnection.WriteInt(var_out, this.playerFan_);
			mySystem.io.MyConnection.WriteInt(var_out, this.contractCompany_);
			mySystem.io.MyConnection.WriteByteArray(var_out, this.comicSetting_);
			mySystem.io.MyConnection.WriteByteArray(var_out, this.comicTheme_);
			mySystem.io.MyConnection.WriteByteArray(var_out, this.comicStage_);
			mySystem.io.MyConnection.WriteByteArray(var_out, this.openCompany_);
			mySystem.io.MyConnection.WriteByteArray(var_out, this.openTrophy_);
			mySystem.io.MyConnection.WriteInt(var_out, this.requestIndex_);
			mySystem.io.MyConnection.WriteIntArray(var_out, this.requestState_);
			mySystem.io.MyConnection.WriteByteArray(var_out, this.openGoOut_);
			mySystem.io.MyConnection.WriteInt(var_out, this.serialIndex_);
			mySystem.io.MyConnection.WriteInt(var_out, this.createType_);
			mySystem.io.MyConnection.WriteInt(var_out, this.oldCreateSetting_);
			mySystem.io.MyConnection.WriteInt(var_out, this.oldCreateTheme_);
			mySystem.io.MyConnection.WriteInt(var_out, this.oldCreateStage_);
			mySystem.io.MyConnection.WriteInt(var_out, this.createAllNum_);
			mySystem.io.MyConnection.WriteIntArray(var_out, this.createSpeedBoost_);
			mySystem.io.MyConnection.WriteByteArray(var_out, this.openPlan_);
			mySystem.io.MyConnection.WriteInt(var_out, this.comicRank_);
			mySystem.io.MyConnection.WriteByteArray(var_out, this.openAssi_);
			mySystem.io.MyConnection.WriteByteDoubleArray(var_out, this.comicCombiFirstFlag_);
			mySystem.io.MyConnection.WriteIntArray(var_out, this.serialPlanHistory_);
			// Each request and shop list is written as a count followed by its items, and only
			// element 0 of each int[] entry is kept.
			mySystem.io.MyConnection.WriteInt(var_out, this.requestPlanList_.Size());
			for (int i = 0; i < this.requestPlanList_.Size(); i++)
			{
				int planId = ((int[])this.requestPlanList_.ElementAt(i))[0];
				mySystem.io.MyConnection.WriteInt(var_out, planId);
			}
			mySystem.io.MyConnection.WriteIntArray(var_out, this.comicEventAddParam_);
			mySystem.io.MyConnection.WriteByteArray(var_out, this.settingFirstFlag_);
			mySystem.io.MyConnection.WriteInt(var_out, this.shopThemeList_.Size());
			for (int j = 0; j < this.shopThemeList_.Size(); j++)
			{
				mySystem.io.MyConnection.WriteInt(var_out, ((int[])this.shopThemeList_.ElementAt(j))[0]);
			}
			mySystem.io.MyConnection.WriteInt(var_out, this.shopStageList_.Size());
			for (int k = 0; k < this.shopStageList_.Size(); k++)
			{
				mySystem.io.MyConnection.WriteInt(var_out, ((int[])this.shopStageList_.ElementAt(k))[0]);
			}
			mySystem.io.MyConnection.WriteInt(var_out, this.shopPlanList_.Size());
			for (int l = 0; l < this.shopPlanList_.Size(); l++)
			{
				mySystem.io.MyConnection.WriteInt(var_out, ((int[])this.shopPlanList_.ElementAt(l))[0]);
			}
			mySystem.io.MyConnection.WriteInt(var_out, this.gameAllDate_);
			mySystem.io.MyConnection.WriteLong(var_out, this.rankingMoney_);
			mySystem.io.MyConnection.WriteIntArray(var_out, this.comicMaxParam_);
			mySystem.io.MyConnection.WriteInt(var_out, this.rankOneCount_);
			mySystem.io.MyConnection.WriteInt(var_out, this.maxSaleUpdataAnimCount_);
			// netRank_ and each FanLetterEvent write their own data into the stream at these
			// points, so their formats are part of this layout.
			this.netRank_.Save(var_out);
			mySystem.io.MyConnection.WriteLong(var_out, this.maxHaveMoney_);
			mySystem.io.MyConnection.WriteIntArray(var_out, this.serialEventUp_);
			mySystem.io.MyConnection.WriteInt(var_out, this.gender_);
			mySystem.io.MyConnection.WriteByteArray(var_out, this.fanLetterCount_);
			mySystem.io.MyConnection.WriteInt(var_out, this.fanLetterStack_.Size());
			for (int m = 0; m < this.fanLetterStack_.Size(); m++)
			{
				FanLetterEvent fanLetterEvent = (FanLetterEvent)this.fanLetterStack_.ElementAt(m);
				fanLetterEvent.Save(var_out);
			}
		}

		/// <summary>
		/// Replaces each field with what the stream holds, so array sizes come from the save rather
		/// than the current data tables, unlike Init. ap_ and gc_ are left as they are and must
		/// already be set, as the constructor does.
		/// </summary>
		public void Load(java.io.DataInputStream var_in)
		{
			this.familyName_ = mySystem.io.MyConnection.ReadString(var_in);
			this.name_ = mySystem.io.MyConnection.ReadString(var_in);
			this.haveMoney = mySystem.io.MyConnection.ReadLong(var_in);
			this.firstComicName_ = mySystem.io.MyConnection.ReadString(var_in);
			this.stateList = mySystem.io.MyConnection.ReadIntArray(var_in);
			this.actionState = mySystem.io.MyConnection.ReadIntArray(var_in);
			this.skillState = mySystem.io.MyConnection.ReadIntArray(var_in);
			this.physicalPoint_ = mySystem.io.MyConnection.ReadInt(var_in);
			this.itemList = mySystem.io.MyConnection.ReadIntTripleArray(var_in);
			this.watchItemAllTime = mySystem.io.MyConnection.ReadIntDoubleArray(var_in);
			this.createStep_ = mySystem.io.MyConnection.ReadInt(var_in);
			this.assiState_ = mySystem.io.MyConnection.ReadInt(var_in);
			this.problemList = mySystem.io.MyConnection.ReadIntDoubleArray(var_in);
			this.assiAddDoorCount_ = mySystem.io.MyConnection.ReadInt(var_in);
			this.headID_ = mySystem.io.MyConnection.ReadInt(var_in);
			this.bodyID_ = mySystem.io.MyConnection.ReadInt(var_in);
			this.myRoad_ = mySystem.io.MyConnection.ReadInt(var_in);
			this.playerFan_ = mySystem.io.MyConnection.ReadInt(var_in);
			this.contractCompany_ = mySystem.io.MyConnection.ReadInt(var_in);
			this.comicSetting_ = mySystem.io.MyConnection.ReadByteArray(var_in);
			this.comicTheme_ = mySystem.io.MyConnection.ReadByteArray(var_in);
			this.comicStage_ = mySystem.io.MyConnection.ReadByteArray(var_in);
			this.openCompany_ = mySystem.io.MyConnection.ReadByteArray(var_in);
			this.openTrophy_ = mySystem.io.MyConnection.ReadByteArray(var_in);
			this.requestIndex_ = mySystem.io.MyConnection.ReadInt(var_in);
			this.requestState_ = mySystem.io.MyConnection.ReadIntArray(var_in);
			this.openGoOut_ = mySystem.io.MyConnection.ReadByteArray(var_in);
			this.serialIndex_ = mySystem.io.MyConnection.ReadInt(var_in);
			this.createType_ = mySystem.io.MyConnection.ReadInt(var_in);
			this.oldCreateSetting_ = mySystem.io.MyConnection.ReadInt(var_in);
			this.oldCreateTheme_ = mySystem.io.MyConnection.ReadInt(var_in);
			this.oldCreateStage_ = mySystem.io.MyConnection.ReadInt(var_in);
			this.createAllNum_ = mySystem.io.MyConnection.ReadInt(var_in);
			this.createSpeedBoost_ = mySystem.io.MyConnection.ReadIntArray(var_in);
			this.openPlan_ = mySystem.io.MyConnection.ReadByteArray(var_in);
			this.comicRank_ = mySystem.io.MyConnection.ReadInt(var_in);
			this.openAssi_ = mySystem.io.MyConnection.ReadByteArray(var_in);
			this.comicCombiFirstFlag_ = mySystem.io.MyConnection.ReadByteDoubleArray(var_in);
			this.serialPlanHistory_ = mySystem.io.MyConnection.ReadIntArray(var_in);
			// The int[] lists are rebuilt as new Vectors of one-element arrays, matching the
			// single value Save wrote per entry.
			int count = mySystem.io.MyConnection.ReadInt(var_in);
			this.requestPlanList_ = new java.util.Vector();
			for (int i = 0; i < count; i++)
			{
				this.requestPlanList_.AddElement(new int[]
				{
					mySystem.io.MyConnection.ReadInt(var_in)
				});
			}
			this.comicEventAddParam_ = mySystem.io.MyConnection.ReadIntArray(var_in);
			this.settingFirstFlag_ = mySystem.io.MyConnection.ReadByteArray(var_in);
			this.shopThemeList_ = new java.util.Vector();
			count = mySystem.io.MyConnection.ReadInt(var_in);
			for (int j = 0; j < count; j++)
			{
				this.shopThemeList_.AddElement(new int[]
				{
					mySystem.io.MyConnection.ReadInt(var_in)
				});
			}
			this.shopStageList_ = new java.util.Vector();
			count = mySystem.io.MyConnection.ReadInt(var_in);
			for (int k = 0; k < count; k++)
			{
				this.shopStageList_.AddElement(new int[]
				{
					mySystem.io.MyConnection.ReadInt(var_in)
				});
			}
			this.shopPlanList_ = new java.util.Vector();
			count = mySystem.io.MyConnection.ReadInt(var_in);
			for (int l = 0; l < count; l++)
			{
				this.shopPlanList_.AddElement(new int[]
				{
					mySystem.io.MyConnection.ReadInt(var_in)
				});
			}
			this.gameAllDate_ = mySystem.io.MyConnection.ReadInt(var_in);
			this.rankingMoney_ = mySystem.io.MyConnection.ReadLong(var_in);
			this.comicMaxParam_ = mySystem.io.MyConnection.ReadIntArray(var_in);
			this.rankOneCount_ = mySystem.io.MyConnection.ReadInt(var_in);
			this.maxSaleUpdataAnimCount_ = mySystem.io.MyConnection.ReadInt(var_in);
			// netRank_ is loaded into the existing instance rather than replaced.
			this.netRank_.Load(var_in);
			this.maxHaveMoney_ = mySystem.io.MyConnection.ReadLong(var_in);
			this.serialEventUp_ = mySystem.io.MyConnection.ReadIntArray(var_in);
			this.gender_ = mySystem.io.MyConnection.ReadInt(var_in);
			this.fanLetterCount_ = mySystem.io.MyConnection.ReadByteArray(var_in);
			int letterCount = mySystem.io.MyConnection.ReadInt(var_in);
			this.fanLetterStack_ = new java.util.Vector();
			for (int m = 0; m < letterCount; m++)
			{
				// Each queued fan letter is rebuilt through FanLetterEvent.Load, in saved order.
				FanLetterEvent fanLetterEvent = new FanLetterEvent();
				fanLetterEvent.Load(var_in);
				this.fanLetterStack_.AddElement(fanLetterEvent);
			}
		}

		/// <summary>
		/// Issues at most one fan letter for the given timing. Candidates are entries whose mode is
		/// 3 or the current road, whose timing matches, whose issue count is below max_ (a max_ of
		/// -1 means no limit) and whose term script passes for this comic and publisher.
		/// </summary>
		public void PublishFanLetter(int timing, Comic comic, script.Publisher publisher)
		{
			java.util.Vector candidates = new java.util.Vector();
			for (int i = 0; i < this.ap_.fanLetter_.Length; i++)
			{
				script.FanLetter fanLetter = this.ap_.fanLetter_[i];
				if (fanLetter.mode_ == 3 || fanLetter.mode_ == this.myRoad_)
				{
					if (fanLetter.timing_ == timing)
					{
						if (fanLetter.max_ == -1 || (int)this.fanLetterCount_[i] < fanLetter.max_)
						{
							bool termsMet = script.SerialEvent.TermAnalysis(this.ap_.subEvent, fanLetter.termScr_, fanLetter.termRepParam_, comic, publisher);
							if (termsMet)
							{
								// The chance in percent is ratioValue_ for ratio type 0, and the
								// publisher's commodityRatio_ minus ratioValue_ for type 1 (70
								// minus 40 gives 30). Any other type keeps 0.
								int percent = 0;
								if (fanLetter.ratioType_ == 0)
								{
									percent = fanLetter.ratioValue_;
								}
								else if (fanLetter.ratioType_ == 1)
								{
									percent = publisher.commodityRatio_ - fanLetter.ratioValue_;
								}
								candidates.AddElement(new int[]
								{
									i,
									percent
								});
							}
						}
					}
				}
			}
			// Bubble sort by chance, highest first, so the likeliest letters are rolled first.
			// Only strictly smaller-before-larger pairs swap, so equal chances keep their table
			// order.
			for (int j = 0; j < candidates.Size() - 1; j++)
			{
				for (int k = candidates.Size() - 1; k > j; k--)
				{
					int[] prevEntry = (int[])candidates.ElementAt(k - 1);
					int[] nextEntry = (int[])candidates.ElementAt(k);
					if (prevEntry[1] < nextEntry[1])
					{
						candidates.SetElementAt(nextEntry, k - 1);
						candidates.SetElementAt(prevEntry, k);
					}
				}
			}
			bool issued = false;
			// Each candidate gets its own roll against its chance, and the first success ends the
			// loop.
			for (int l = 0; l < candidates.Size(); l++)
			{
				int[] candidate = (int[])candidates.ElementAt(l);
				int randInt = mySystem.ui.CanvasEx.GetRandInt(this.gc_, 100);
				if (randInt < candidate[1])
				{
					issued = true;
					if (main.AppData.DEBUG_PRINT)
					{
						bririlin.unity.util.Log.Info("ファンレター発行:" + randInt + "%", null);
					}
					// The count is capped at 99 so it stays inside the byte range.
					this.fanLetterCount_[candidate[0]] += 1;
					if (this.fanLetterCount_[candidate[0]] > 99)
					{
						this.fanLetterCount_[candidate[0]] = 99;
					}
					FanLetterEvent fanLetterEvent = new FanLetterEvent();
					// Timing 1 runs the letter at once with no delay. Timing 0 queues it with a
					// delay of (3 + roll) * 24, so a roll of 2 gives 120. Any other timing still
					// counts the letter but neither runs nor queues it.
					if (timing == 1)
					{
						fanLetterEvent.Init(candidate[0], 0, comic, publisher);
						fanLetterEvent.Execute();
					}
					else if (timing == 0)
					{
						fanLetterEvent.Init(candidate[0], (3 + mySystem.ui.CanvasEx.GetRandInt(this.gc_, 5)) * 24, comic, publisher);
						this.fanLetterStack_.AddElement(fanLetterEvent);
					}
					break;
				}
			}
			if (main.AppData.DEBUG_PRINT && !issued)
			{
				bririlin.unity.util.Log.Info("ファンレターは発行されません", null);
			}
		}

		/// <summary>
		/// Picks one row of dreamingRecoverData_ by the weights in column 2 (60, 20, 10, 7, 3,
		/// total 100) and stores its index in dreamingRecverId_, or -1 if no row is picked.
		/// </summary>
		public void CalcDreamingRecover()
		{
			int remainWeight = 0;
			int pickedId = -1;
			for (int i = 0; i < this.dreamingRecoverData_.Length; i++)
			{
				remainWeight += (int)this.dreamingRecoverData_[i][2];
			}
			// Each row is tried against the weight still remaining, so if Random(n) yields 0 to
			// n-1, a row's overall chance is its weight over the total. Row 0 wins when a roll in
			// 0..9999 is below 6000 (60%). Otherwise 40 remains, and row 1 wins when a roll in
			// 0..3999 is below 2000, half of the remaining 40%, so 20%. The last row then holds
			// all the remaining weight.
			for (int j = 0; j < this.dreamingRecoverData_.Length; j++)
			{
				int weight = (int)this.dreamingRecoverData_[j][2];
				int roll = main.AppData.Random(remainWeight * 100);
				if (weight * 100 > roll)
				{
					pickedId = j;
					break;
				}
				remainWeight -= (int)this.dreamingRecoverData_[j][2];
			}
			this.dreamingRecverId_ = pickedId;
		}

		/// <summary>
		/// -1 is the same value CalcDreamingRecover stores when no row is picked.
		/// </summary>
		public void ResetDreamingRecover()
		{
			this.dreamingRecverId_ = -1;
		}

		public const int GAME_CREAR_YEAR = 6;

		public const int MAN = 0;

		public const int WOMAN = 1;

		public const int MONDAY = 0;

		public const int TUESDAY = 1;

		public const int WEDNESDAY = 2;

		public const int THURSDAY = 3;

		public const int FRIDAY = 4;

		public const int SATURDAY = 5;

		public const int SUNDAY = 6;

		/// <summary>
		/// Indices into stateList; STATE_ALL_NUM equals the length the constructor gives it.
		/// </summary>
		public const int STATE_FIRST_SAVE = 0;

		public const int STATE_PLAYER_TYPE = 1;

		public const int STATE_YEAR = 2;

		public const int STATE_MONTH = 3;

		public const int STATE_DATE = 4;

		public const int STATE_HOUR = 5;

		public const int STATE_MINUTE = 6;

		public const int STATE_LEVEL = 7;

		public const int STATE_KNOW = 8;

		public const int STATE_LIFE_RHYTHM = 9;

		public const int STATE_WEEK = 10;

		public const int STATE_ROOM_LV = 11;

		public const int STATE_TIME_TMP = 12;

		public const int STATE_EXP_STOCK = 13;

		public const int STATE_ON_PAPER = 14;

		public const int STATE_AGE = 15;

		public const int STATE_BIRTH_MONTH = 16;

		public const int STATE_BIRTH_DAY = 17;

		public const int STATE_ADD_ROOM_COUNT = 18;

		public const int STATE_KNOW_MAX = 19;

		public const int STATE_USE_KNOW_MAX = 20;

		public const int STATE_ALL_NUM = 21;

		/// <summary>
		/// Values of stateList[STATE_LIFE_RHYTHM], which select the sleep and return-time windows.
		/// </summary>
		public const int LIFE_RHYTHM_HARD = 0;

		public const int LIFE_RHYTHM_NORMAL = 1;

		public const int LIFE_RHYTHM_EASY = 2;

		public const int LIFE_RHYTHM_REST = 3;

		/// <summary>
		/// Indices into actionState, whose length matches ACTION_STATE_ALL_NUM.
		/// </summary>
		public const int ACTION_STATE_NONE = 0;

		public const int ACTION_STATE_CREATE = 1;

		public const int ACTION_STATE_JOB = 2;

		public const int ACTION_STATE_HOSPITAL = 3;

		public const int ACTION_STATE_SLEEP = 4;

		public const int ACTION_STATE_ALL_NUM = 5;

		/// <summary>
		/// Indices into skillState, equipParam_ and the GetTotalParam result.
		/// </summary>
		public const int SKILL_POW_MAX = 0;

		public const int SKILL_SPEED = 1;

		public const int SKILL_PICTURE = 2;

		public const int SKILL_PRODUCTION = 3;

		public const int SKILL_DEVELOP = 4;

		public const int SKILL_UNIQUE = 5;

		public const int SKILL_ALL_NUM = 6;

		/// <summary>
		/// Third index of itemList entries.
		/// </summary>
		public const int ITEM_HAVE_NUM = 0;

		public const int ITEM_FIND_FLAG = 1;

		public const int ITEM_BUY_NUM = 2;

		public const int ITEM_STATE_ALL_NUM = 3;

		public const int CREATE_STEP_IDEA = 0;

		public const int CREATE_STEP_NAME = 1;

		public const int CREATE_STEP_DRAFT = 2;

		public const int CREATE_STEP_PEN = 3;

		public const int CREATE_STEP_COMPLETE = 4;

		public const int CREATE_TYPE_ORG = 0;

		public const int CREATE_TYPE_ONE = 1;

		public const int CREATE_TYPE_SERIAL = 2;

		public const int CREATE_TYPE_REST = 3;

		public const int ASSI_STATE_FREE = 0;

		public const int ASSI_STATE_CREATE = 1;

		public const int REQUEST_NONE = 0;

		public const int REQUEST_ONE = 1;

		public const int REQUEST_SERIAL = 2;

		public const int REQEST_WAIT = 3;

		public const int HP_DANGER_PT = 20;

		public const int SE_EV_COMMODITY_UP = 0;

		public const int SE_EV_ANIM_UP = 1;

		public const int SE_EV_MOVIE_UP = 2;

		public const int SE_EV_GOOD_UP = 3;

		public const int SE_EV_HOLLYWOOD = 4;

		public const int SE_EV_ALL_NUM = 5;

		public const int DREAM_ID_NINE = 0;

		public const int DREAM_ID_OK = 1;

		public const int DREAM_ID_GOOD = 2;

		public const int DREAM_ID_GREAT = 3;

		public const int DREAM_ID_BEST = 4;

		/// <summary>
		/// Column indices of dreamingRecoverData_ rows; DREAM_KEY_REC_RATE is the weight column
		/// that CalcDreamingRecover uses.
		/// </summary>
		public const int DREAM_KEY_REC_POINT = 0;

		public const int DREAM_KEY_REC_TEXT = 1;

		public const int DREAM_KEY_REC_RATE = 2;

		public static readonly string[] genderStr = new string[]
		{
			"男",
			"女"
		};

		public string name_ = string.Empty;

		public string familyName_ = string.Empty;

		public int gender_;

		public long haveMoney;

		public long maxHaveMoney_;

		public int[] stateList;

		public int[] actionState;

		public int myRoad_;

		public int physicalPoint_;

		public string firstComicName_;

		public int[] skillState;

		public static readonly string[] skillStrList = new string[]
		{
			"体力",
			"作業量",
			"ﾃﾞｯｻﾝ",
			"魅力",
			"ｼﾅﾘｵ",
			"個性"
		};

		/// <summary>
		/// Sized from skillStrList (6 entries), matching SKILL_ALL_NUM; rebuilt by UpdateEquip.
		/// </summary>
		public int[] equipParam_ = new int[Player.skillStrList.Length];

		public int[][][] itemList;

		public int[][] watchItemAllTime;

		public int createStep_;

		public int createType_;

		public int serialIndex_ = int.MinValue;

		public java.util.Vector requestPlanList_ = new java.util.Vector();

		/// <summary>
		/// Slot 0 is a speed bonus and slot 1 gates it: GetCreateSpeed adds slot 0 only while slot
		/// 1 is positive.
		/// </summary>
		public int[] createSpeedBoost_ = new int[2];

		public int comicRank_ = 1;

		public int assiState_;

		public int[] comicEventAddParam_ = new int[5];

		public int[][] problemList;

		public int headID_;

		public int bodyID_;

		public int assiAddDoorCount_;

		/// <summary>
		/// Static, so shared by every Player. The hour rolls when the minute passes this width,
		/// giving TimeHourWidth + 1 ticks per hour.
		/// </summary>
		public static int TimeHourWidth = 23;

		public int playerFan_;

		public int contractCompany_;

		public int createAllNum_;

		public byte[] comicSetting_;

		public byte[] comicTheme_;

		public byte[] comicStage_;

		public byte[] openCompany_;

		public byte[] openTrophy_;

		public byte[] openGoOut_;

		public byte[] openPlan_;

		public byte[] openAssi_;

		public int requestIndex_ = int.MinValue;

		public java.util.Vector shopThemeList_ = new java.util.Vector();

		public java.util.Vector shopStageList_ = new java.util.Vector();

		public java.util.Vector shopPlanList_ = new java.util.Vector();

		public int[] comicMaxParam_ = new int[5];

		public int[] serialPlanHistory_;

		public int oldCreateSetting_;

		public int oldCreateTheme_;

		public int oldCreateStage_;

		public int[] requestState_;

		public byte[] settingFirstFlag_;

		public int gameAllDate_;

		public long rankingMoney_;

		public int rankOneCount_;

		public int maxSaleUpdataAnimCount_;

		public NetRankPoint netRank_ = new NetRankPoint();

		public byte[][] comicCombiFirstFlag_;

		public int[] serialEventUp_ = new int[5];

		/// <summary>
		/// One issue counter per fan-letter table entry, stored as bytes and saved with the player.
		/// </summary>
		public byte[] fanLetterCount_;

		public java.util.Vector fanLetterStack_;

		internal main.AppData ap_;

		internal bririlin.unity.ui.Canvas gc_;

		/// <summary>
		/// While false, ForwardClock leaves the clock unchanged and only clears its flags.
		/// </summary>
		public bool forwardClockFlag = true;

		public bool forwardMinuteFlag_;

		public bool forwardHourFlag_;

		public bool forwardDayFlag_;

		public bool forwardMonth_;

		public bool forwardYear_;

		private int oldMinute_;

		public bool forwardMinuteFlag2_;

		/// <summary>
		/// Starts at -1 so the first ticking call always sets forwardMinuteFlag2_.
		/// </summary>
		private int oldMinute2_ = -1;

		public int dreamingRecverId_;

		/// <summary>
		/// Scratch buffer that GetTotalParam fills and returns on each call.
		/// </summary>
		private int[] tmpTotalParam_ = new int[Player.skillStrList.Length];

		/// <summary>
		/// Rows are [DREAM_KEY_REC_POINT, DREAM_KEY_REC_TEXT, DREAM_KEY_REC_RATE]. The numbers are
		/// boxed ints and are read back with (int) casts.
		/// </summary>
		public object[][] dreamingRecoverData_ = new object[][]
		{
			new object[]
			{
				0,
				string.Empty,
				60
			},
			new object[]
			{
				2,
				"ｽｯｷﾘ目覚めた",
				20
			},
			new object[]
			{
				4,
				"目覚めﾊﾞｯﾁﾘ",
				10
			},
			new object[]
			{
				6,
				"いい夢をみた",
				7
			},
			new object[]
			{
				10,
				"ｽｺﾞｲ夢をみた",
				3
			}
		};
	}
}
