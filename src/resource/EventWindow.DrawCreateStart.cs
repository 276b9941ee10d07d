/*
 * Draws the comic-creation window for whichever sub-screen winExeNum_ selects, and registers the
 * touch areas that go with it. States 0 and 4 show the main form. It has genre, theme and stage
 * rows with level marks, popularity icons and a pairing verdict, or a read-only serial summary
 * when createMode_ is 1. Below these come the knowledge cost, a forecast line and the confirm
 * button. State 1 lays out the setting boxes in a three-column grid, states 2 and 3 page through
 * the theme or stage list five rows at a time, and state 6 hands drawing to dialog_. Every state
 * reads createComic, ap_ and the winFocus_ slots, and the drawing offset is saved and restored
 * around each shifted section.
 */
using main;
using script;
using system;
using java.lang;
using java.util;
using mySystem.ui;
using bririlin.unity.surface;
using bririlin.unity.ui;
using bririlin.unity.util;

namespace resource
{
	public partial class EventWindow
	{
		// 箱の配置 //
		private void DrawCreateStart(bririlin.unity.ui.Graphics g)
		{
			// The winExeNum_ blocks are independent ifs: 0 and 4 share this form, while 1, 2, 3
			// and 6 each match one later block. Any other value draws nothing.
			if (winExeNum_ == 0 || winExeNum_ == 4)
			{
				// 背景の描画 //
				int wx = DISP_WINDOW_WITDH;
				int wy = 218;
				string tile = system.BririlinText.LT("まんがを描く");
				// Mode 2 changes the title and also sets editComicName_ while drawing, so from
				// then on the title row always shows createComic.name_ instead of the placeholder
				// prompt.
				if (createMode_ == 2)
				{
					tile = system.BririlinText.LT("知識の追加");
					editComicName_ = true;
				}
				// Only mode 0 registers touch areas for the four setting rows; in other modes the
				// rows are drawn but cannot be tapped.
				bool effectFlag = (createMode_ == 0);
				main.AppData.DrawWindow(g, 0, tile, wx, wy, 1, null, true, true);

				// Captured before the AddOffSet shifts below. It is restored at the end of the
				// setting rows and again before the forecast text, so later drawing uses the
				// original position.
				int[] offset = mySystem.ui.GraphicsEx.GetOffSetPos();

				if (createMode_ != 1)
				{
					// 作品名 //
					mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(142), 12, 28, 0, 0, DISP_DLG_BOX_SIZE, 27);
					g.SetColor(15, 55, 4);
					mySystem.ui.GraphicsEx.DrawAnchorString(g, string.Empty + createComic.createID_, 38, 46, 4);
					g.SetColor(34, 108, 215);
					mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("作目"), 40, 46, 1);
					g.SetColor(15, 55, 4);
					// The name-the-work prompt is shown until editComicName_ has been set.
					string showTitle = (editComicName_ ? createComic.name_ : system.BririlinText.LT("作品名をつける"));
					mySystem.ui.GraphicsEx.FillString(g, showTitle, 212, 46, bririlin.unity.ui.Graphics.GetColorOfRGB(15, 55, 4), winFocus_[0] == 0, mySystem.ui.GraphicsEx.DEFAULT_CURSOR_COLOR, 4, 0, 0);
					// GetFillStrArea is read right after each FillString, so the finger frame
					// surrounds the row just drawn. That is why every DrawRectFinger follows its
					// own FillString.
					main.AppData.DrawRectFinger(g, (winFocus_[0] == 0), mySystem.ui.GraphicsEx.GetFillStrArea(g), 2);

					// 作品名タッチ //
					int[] rect = mySystem.ui.GraphicsEx.GetFillStrArea(g);
					if (effectFlag)
					{
						// The id packs 3 into the upper 16 bits and the row index into the lower
						// bits, so the title, genre, theme and stage rows give 0x30000 through
						// 0x30003.
						AddTouchListEx(3, 2, 28, DISP_DLG_BOX_SIZE, 27, (3 << 16) | 0, TouchOption.Create().Margin(0, 0, 0, 0));
					}

					// ジャンル //
					mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(142), 12, 55, 0, 0, DISP_DLG_BOX_SIZE, 27);
					g.SetColor(15, 55, 4);
					// The genre name comes from the setting table for the player's myRoad_,
					// indexed by setting_[0].
					mySystem.ui.GraphicsEx.FillString(g, ap_.comSetting_[ap_.player.myRoad_].settingName[createComic.setting_[0]], 78, 73, bririlin.unity.ui.Graphics.GetColorOfRGB(15, 55, 4), winFocus_[0] == 1, mySystem.ui.GraphicsEx.DEFAULT_CURSOR_COLOR, 1, 0, 0);
					main.AppData.DrawRectFinger(g, (winFocus_[0] == 1), mySystem.ui.GraphicsEx.GetFillStrArea(g), 3);

					// ジャンルタッチ //
					rect = mySystem.ui.GraphicsEx.GetFillStrArea(g);
					if (effectFlag)
					{
						AddTouchListEx(3, 2, 55, DISP_DLG_BOX_SIZE, 27, (3 << 16) | 1, TouchOption.Create().Margin(0, 0, 0, 0));
					}

					//左メニュー右アンカー位置検出//
					int left_x = mySystem.ui.GraphicsEx.GetFillStrArea(g)[0] + mySystem.ui.GraphicsEx.GetFillStrArea(g)[2];
					//新レベル表示
					int newOffsetY = (!bririlin.unity.util.Language.English() ? 0 : 17);
					// A settingFirstFlag_ of 0 draws mark variant 1 alone. Otherwise mark 0 is
					// drawn with the level shown one above settingLv, so a stored 2 appears as 3.
					// In English both move 17 pixels right.
					if (ap_.player.settingFirstFlag_[createComic.setting_[0]] == 0)
					{
						DrawMark(g, 163 + newOffsetY, 63, 1);
					}
					else
					{
						DrawMark(g, 158 + newOffsetY, 63, 0);
						main.AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty + (ap_.comSetting_[ap_.player.myRoad_].settingLv[createComic.setting_[0]] + 1), 174 + newOffsetY, 61, 1, 80, 8, 12, 0, 1);
					}

					// Lifts the theme and stage rows 4 pixels until the offset is restored.
					mySystem.ui.GraphicsEx.AddOffSet(0, -4);


					// ----- 表示のスタート ----// 

					//ジャンル記号//
					mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(142), 12, 86, 0, 0, DISP_DLG_BOX_SIZE, 27);
					mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(22), 16, 90, 16, 0, 16, 16);

					//テーマ//
					mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(142), 12, 122, 0, 0, DISP_DLG_BOX_SIZE, 27);
					mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(22), 16, 126, 0, 0, 16, 16);

					// 左メニュー文字 //
					g.SetColor(53, 123, 224);
					mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("テーマ"), 34, 104, 1);
					mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("舞台"), 39, 140, 1);

					// ------ テーマ ---------- //
					mySystem.ui.GraphicsEx.FillString(g, ap_.comTheme_[createComic.setting_[1]].name, 78, 104, bririlin.unity.ui.Graphics.GetColorOfRGB(15, 55, 4), winFocus_[0] == 2, mySystem.ui.GraphicsEx.DEFAULT_CURSOR_COLOR, 1, 0, 0);
					main.AppData.DrawRectFinger(g, (winFocus_[0] == 2), mySystem.ui.GraphicsEx.GetFillStrArea(g), 3);

					//テーマのメモリ表示//
					if (ap_.comTheme_[createComic.setting_[1]].Lv == 0)
					{
						// A theme at Lv 0 gets only mark 1. Above that it gets mark 0 and the raw
						// Lv, without the +1 used for genres.
						DrawMark(g, 163, 94, 1);
					}
					else
					{
						DrawMark(g, 158, 94, 0);
						main.AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty + ap_.comTheme_[createComic.setting_[1]].Lv, 174, 92, 1, 80, 8, 12, 0, 1);
					}
					// Popularity picks one of ten 14-pixel icon frames. For example, GetPopular(0)
					// of 50 gives 50/12 = 4, so source x is 56. Values of 120 or more clamp to
					// frame 9, and negative values clamp to frame 0.
					int tmpPopular = (ap_.comTheme_[createComic.setting_[1]].GetPopular(0) / 12);
					tmpPopular = main.AppData.Clamp(tmpPopular, 0, 9);
					mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(23), 196, 92, tmpPopular * 14, 0, 14, 14);
					int[] themeRect = mySystem.ui.GraphicsEx.GetFillStrArea(g);
					if (effectFlag)
					{
						AddTouchListEx(3, 2, 86, DISP_DLG_BOX_SIZE, 27, (3 << 16) | 2, TouchOption.Create().Margin(0, 0, 0, 0));
					}

					//舞台//
					g.SetColor(128, 128, 128);
					mySystem.ui.GraphicsEx.FillRectEx(g, 12, 110, DISP_DLG_BOX_SIZE, 14);
					mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(141), 12, 110);
					int comboFlag = 0;
					// A zero flag for this theme ID and stage shows the pairing score from
					// combiList. Any other flag value sets int.MinValue, which selects the first
					// label.
					if (ap_.player.comicCombiFirstFlag_[ap_.comTheme_[createComic.setting_[1]].ID][createComic.setting_[2]] == 0)
					{
						comboFlag = ComicData.combiList[ap_.comTheme_[createComic.setting_[1]].ID][createComic.setting_[2]];
					}
					else
					{
						comboFlag = int.MinValue;
					}

					// Index 0 is the first-try label, and indexes 1 to 5 match pairing scores -2
					// to 2 after the +3 shift below.
					string[] comboRuleStr = { system.BririlinText.LT("初挑戦"), system.BririlinText.LT("最悪"), system.BririlinText.LT("微妙"), system.BririlinText.LT("普通"), system.BririlinText.LT("良作"), system.BririlinText.LT("傑作") };
					if (comboFlag != int.MinValue)
					{
						int randerColor = mySystem.ui.GraphicsEx.DEFAULT_COLOR_WHITE;
						// The score is shifted by 3, so -2 gives case 1 (dark blue), 0 gives case
						// 3 (white) and 2 gives case 5 (yellow). Any case not listed leaves the
						// color white.
						switch (comboFlag + 2 + 1)
						{
							case 1:
								randerColor = bririlin.unity.ui.Graphics.GetColorOfRGB(64, 64, 160);
								break;
							case 2:
								randerColor = bririlin.unity.ui.Graphics.GetColorOfRGB(128, 128, 160);
								break;
							case 3:
								randerColor = bririlin.unity.ui.Graphics.GetColorOfRGB(255, 255, 255);
								break;
							case 4:
								randerColor = bririlin.unity.ui.Graphics.GetColorOfRGB(255, 160, 96);
								break;
							case 5:
								randerColor = bririlin.unity.ui.Graphics.GetColorOfRGB(255, 255, 128);
								break;
						}
						mySystem.ui.GraphicsEx.DrawStringBoldEx(g, comboRuleStr[comboFlag + 2 + 1], 55, 122, randerColor, mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK, 1);
					}
					else
					{
						mySystem.ui.GraphicsEx.DrawStringBoldEx(g, comboRuleStr[0], 55, 122, mySystem.ui.GraphicsEx.DEFAULT_COLOR_WHITE, mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK, 1);
					}
					mySystem.ui.GraphicsEx.FillString(g, ap_.comStage_[createComic.setting_[2]].name, 78, 140, bririlin.unity.ui.Graphics.GetColorOfRGB(15, 55, 4), winFocus_[0] == 3, mySystem.ui.GraphicsEx.DEFAULT_CURSOR_COLOR, 1, 0, 0);
					main.AppData.DrawRectFinger(g, (winFocus_[0] == 3), mySystem.ui.GraphicsEx.GetFillStrArea(g), 3);

					if (ap_.comStage_[createComic.setting_[2]].Lv == 0)
					{
						DrawMark(g, 163, 130, 1);
					}
					else
					{
						DrawMark(g, 158, 130, 0);
						main.AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty + ap_.comStage_[createComic.setting_[2]].Lv, 174, 128, 1, 80, 8, 12, 0, 1);
					}
					tmpPopular = (ap_.comStage_[createComic.setting_[2]].GetPopular(0) / 12);
					tmpPopular = main.AppData.Clamp(tmpPopular, 0, 9);
					mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(23), 196, 128, tmpPopular * 14, 0, 14, 14);
					int[] middleStageRect = mySystem.ui.GraphicsEx.GetFillStrArea(g);
					if (effectFlag)
					{
						AddTouchListEx(3, 2, 122, DISP_DLG_BOX_SIZE, 27, (3 << 16) | 3, TouchOption.Create().Margin(0, 0, 0, 0));
					}
					// Ends the row shift begun at the AddOffSet above.
					mySystem.ui.GraphicsEx.SetOffsetPos(offset[0], offset[1]);
				}
				else
				{
					// Mode 1 shows a summary instead of editable rows. The genre, theme and stage
					// names are joined with tabs to fill the template's three placeholders.
					string titleInfo = system.BririlinText.LT("<co=3d64c8><0></co> × <co=3d64c8><1></co>  × <co=3d64c8><2></co>", ap_.comSetting_[ap_.player.myRoad_].settingName[createComic.setting_[0]] + "\t" + ap_.comTheme_[createComic.setting_[1]].name + "\t" + ap_.comStage_[createComic.setting_[2]].name);
					g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
					// The font is one size smaller for this line only and is reset right after it.
					mySystem.ui.GraphicsEx.SetFontSize(g, mySystem.ui.GraphicsEx.DEFUALT_FONT_SIZE - 1);
					g.DrawString2(titleInfo, 120f, 40 + mySystem.ui.GraphicsEx.GetOffSetPosY() + mySystem.ui.GraphicsEx.GetFontOffset(g), 2);
					mySystem.ui.GraphicsEx.SetFontSize(g, mySystem.ui.GraphicsEx.DEFUALT_FONT_SIZE);
					mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(145), 15, 46);
					g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_WHITE);
					mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("<0>話", createComic.serialNum_), 28, 62, 1);
					g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
					mySystem.ui.GraphicsEx.DrawAnchorString(g, createComic.name_, 20, 62, wx, 0, mySystem.ui.GraphicsEx.ANCHOR_WIDTH_CENTER);
					int boxY = 86;
					mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(146), 19, boxY);


					g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(212, 220, 255));
					mySystem.ui.GraphicsEx.DrawRectEx(g, 19, 69, 197, 15);
					g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_WHITE);
					mySystem.ui.GraphicsEx.FillRectEx(g, 20, 70, 195, 13);

					g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_GRAY);
					mySystem.ui.GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("前回の数値"), 118, 82, 2);


					string[] paramName = Comic.paramNameStr;
					// Lays out all but the last entry of param_ in two columns 99 pixels apart and
					// rows 29 pixels apart. For example, i = 3 lands at x 213 on the second row.
					for (int i = 0; i < createComic.param_.Length - 1; i++)
					{
						int x = 114 + ((i % 2) * 99);
						int y = boxY + 6 + ((i / 2) * 29);

						// 変化数値 //
						if (oldSerialParam_ != null)
						{
							// Previous values are stored scaled by 100, so 4560 shows as 45.
							// Nothing is drawn when oldSerialParam_ is null.
							main.AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty + (oldSerialParam_[i] / 100), x, y + 10, 1, 54, 10, 12, 0, 4);
						}
					}
				}
				// Lifts the cost row 16 pixels until the offset is restored further down.
				mySystem.ui.GraphicsEx.AddOffSet(0, -16);

				// ボーナス知識 & コスト内訳 //
				int addKnow = 0;
				// The remaining figure starts as the smaller of stateList[8] and stateList[20].
				int know = (ap_.player.stateList[8] <= ap_.player.stateList[20] ? ap_.player.stateList[8] : ap_.player.stateList[20]);
				if (createMode_ == 2)
				{
					// ボーナス知識 //
					g.SetColor(255, 123, 53);
					mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("現在の知識"), 16, 178, 1);
					// 現在持っている知識
					main.AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty + (createComic.setting_[3] + addKnowPoint_), 102, 167, 1, 80, 8, 12, 0, 4);
					addKnow = addKnowPoint_;

					// In mode 2, stateList[20] is first reduced by what the comic already holds.
					// For example, stateList[8] 30, stateList[20] 50 and setting_[3] 35 give
					// min(30, 15) = 15.
					know = (ap_.player.stateList[8] <= (ap_.player.stateList[20] - createComic.setting_[3]) ? ap_.player.stateList[8] : ap_.player.stateList[20] - createComic.setting_[3]);
				}
				else
				{
					g.SetColor(53, 123, 224);
					mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("使う知識"), 16, 178, 1);
					// コスト内訳 //
					addKnow = createComic.setting_[3];
				}

				// 的中ハイライト //
				if (winFocus_[0] == 4)
				{
					// A cursor bar behind the cost number marks focus slot 4.
					g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_CURSOR_COLOR);
					mySystem.ui.GraphicsEx.FillRectEx(g, 146, 166, 62, 14);
				}
				// 更新矢印
				main.AppData.DrawMoveArrow(g, 1, 2, 130, 168, 80);
				// 使用知識
				main.AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty + addKnow, 167, 167, 1, 80, 8, 12, 0, 4);
				// 知識残り
				main.AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty + (":" + know), 170, 167, 1, 106, 8, 12, 0, 1);

				// 超過で警告 //
				if (createComic.setting_[3] >= ap_.player.stateList[20])
				{
					// The warning image appears once setting_[3] reaches or passes stateList[20].
					mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(187), 141, 145);
				}

				// フォーカス //
				if (winFocus_[0] != 4)
				{
					// The cost row is tappable only while it is not focused. The two arrow areas
					// below are always registered, with group 1 ids 16 and 18.
					AddTouchListEx(3, 106, 161, 128, 24, (3 << 16) | 4, null);
				}
				AddTouchListEx(1, 106, 161, 48, 24, (1 << 16) | 16, TouchOption.Create(5).Margin(5, 5, 2, 6));
				AddTouchListEx(1, 190, 161, 48, 24, (1 << 16) | 18, TouchOption.Create(5).Margin(5, 5, 2, 6));

				// 戻る //
				mySystem.ui.GraphicsEx.SetOffsetPos(offset[0], offset[1]);

				// 文字表示 //
				int he1 = 0;

				// This clears the strip for the forecast line in raw coordinates with FillRect,
				// after the offset has been restored.
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_WHITE);
				g.FillRect(13, 176, 212, 16);
				// Creation types 2 and 3, and mode 2, forecast a knowledge-effect name. Other
				// cases forecast a volume and a number of working days.
				if (ap_.player.createType_ == 2 || ap_.player.createType_ == 3 || createMode_ == 2)
				{
					// 新知識追加 //
					int newKnow = int.MinValue;
					for (int i = 0; i < ap_.knowEffect_.Length; i++)
					{
						// Only the first index that passes CheckExEffect is kept, because later
						// matches fail the int.MinValue test.
						if (newKnow == int.MinValue && ap_.knowEffect_[i].CheckExEffect(createComic))
						{
							newKnow = i;
						}
					}
					string newKnowName = string.Empty;

					if (newKnow != int.MinValue)
					{
						newKnowName = ap_.knowEffect_[newKnow].name_;
					}
					else
					{
						// When no effect passes CheckExEffect, the first effect that passes
						// CheckUseKnowCheck with the pending addKnowPoint_ is used.
						for (int i = 0; i < ap_.knowEffect_.Length; i++)
						{
							if (newKnow == int.MinValue && ap_.knowEffect_[i].CheckUseKnowCheck(createComic, addKnowPoint_))
							{
								newKnow = i;
								newKnowName = ap_.knowEffect_[i].name_;
							}
						}
					}

					// 知識チェック追加 //
					if (createMode_ == 2)
					{
						// Mode 2 replaces the search result with the last knowEffectHistory_
						// entry. An int.MinValue entry leaves the name found above unchanged.
						newKnow = createComic.knowEffectHistory_[createComic.knowEffectHistory_.Length - 1];
						if (newKnow != int.MinValue)
						{
							// An attribute_ of 0 repeats the CheckUseKnowCheck search. If nothing
							// matches, newKnowName keeps whatever the earlier search set.
							if (ap_.knowEffect_[newKnow].attribute_ == 0)
							{
								newKnow = int.MinValue;
								for (int i = 0; i < ap_.knowEffect_.Length; i++)
								{
									if (newKnow == int.MinValue && ap_.knowEffect_[i].CheckUseKnowCheck(createComic, addKnowPoint_))
									{
										newKnow = i;
										newKnowName = ap_.knowEffect_[i].name_;
									}
								}
							}
							else
							{
								newKnowName = ap_.knowEffect_[newKnow].name_;
							}
						}
					}

					// 表示 //
					g.SetColor(34, 108, 215);
					// 中央位置決め
					int[] anchorPos = GraphicsEx.GetAnchorPos(g.GetFont(null).StringWidth(system.BririlinText.LT("", newKnowName)), 0, 0, 179, wx, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
					// The effect name is centered across the window width, and the trailing phrase
					// is drawn right after it using the name's measured width.
					mySystem.ui.GraphicsEx.DrawStringEx(g, newKnowName, anchorPos[0], 179, 1);
					int wid = g.GetFont(null).StringWidth(newKnowName);
					g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
					mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT(" になりそうです。"), anchorPos[0] + wid, 179, 1);
				}
				else
				{
					g.SetColor(34, 108, 215);
					int volumeVal = ap_.comTheme_[createComic.setting_[1]].volume * 10;
					int volume_ = ap_.comStage_[createComic.setting_[2]].volume * 10;
					int impression = (createComic.setting_[3] + 1) / 5;

					// 描く量計算 //
					he1 = (volumeVal + volume_) * 2;
					mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("ﾎﾞﾘｭｰﾑ <0>", he1 / 100 / 2), 35, 179, 1);
					if (createMode_ == 2)
					{
						// In mode 2 the remaining work is the gap between createEndPeriod_ and
						// createNowPeriod_, not the volume total.
						he1 = createComic.createEndPeriod_ - createComic.createNowPeriod_;
					}

					int createSpeed = ap_.player.GetCreateSpeed();
					int halfDayTime = createSpeed * 15;

					// Converts work units into days, with 15 × createSpeed units per day. For
					// example, createSpeed 10 and he1 400 give day 2 and hour 10. Adding 9 × (2 −
					// 1) makes hour 19, which is past 15, so day becomes 3.
					int day = he1 / halfDayTime;
					int hour = (he1 % halfDayTime) / createSpeed;
					hour += 9 * (day - 1);
					day += hour / 24;
					hour %= 24;
					if (0 < hour - 15)
					{
						day++;
					}

					g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
					string time = string.Empty;
					// Zero or negative days show the same-day label instead of a count.
					if (day <= 0)
					{
						time = system.BririlinText.LT("本日中");
					}
					else
					{
						time = system.BririlinText.LT("", day);
					}
					mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("作業 "), 129, 179, 1);
					mySystem.ui.GraphicsEx.DrawAnchorString(g, time, 193, 179, 4);
				}

				//知識0の場合、残量表示の下の説明を切り替える
				if (ap_.player.stateList[8] <= 0)
				{
					// A stateList[8] of 0 or less swaps the confirm label for a red one. The
					// button id 0x30005 and focus slot 5 stay the same either way.
					DrawWindowBottom(g, wx, wy - 14, system.BririlinText.LT("知識不足"), winFocus_[0] == 5, (3 << 16) | 5, mySystem.ui.GraphicsEx.DEFAULT_COLOR_RED, -1);
				}
				else
				{
					DrawWindowBottom(g, wx, wy - 14, system.BririlinText.LT("決定"), winFocus_[0] == 5, (3 << 16) | 5, -1, -1);
				}

				// ボトム表示 //
				mySystem.ui.GraphicsEx.SetOffsetPos(0, 0);
				// The two bottom corner buttons are drawn at offset 0,0 from halves of one
				// 68-pixel image, and their touch ids are 26 and 25.
				mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(144), 10, wy - 22, 0, 0, 34, 24);
				mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(144), 198, wy - 22, 34, 0, 34, 24);

				AddTouchListEx(4, 11, wy - 22, 34, 24, 26, TouchOption.Create().Margin(5, 5, 5, 5));
				AddTouchListEx(4, 198, wy - 22, 34, 24, 25, TouchOption.Create().Margin(5, 5, 5, 5));

				//デバッグ：計算式の表示//
				if (main.AppData.DEBUG_INFO && main.AppData.GetDebugFlag(21))
				{
					// The debug panel forces a background refresh every frame while it is shown.
					refreshBackImgFlag_ = true;

					g.SetColor(255, 255, 255);
					mySystem.ui.GraphicsEx.FillRectEx(g, 5, 100, 80, 140);
					g.SetColor(255, 0, 0);
					mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("人気基本=<0>", ap_.comTheme_[createComic.setting_[1]].GetPopular(0) + ap_.comStage_[createComic.setting_[2]].GetPopular(0)), 10, 120, 1);
					mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("人気加工=<0>", ap_.GetColPopular(createComic)), 10, 140, 1);
					mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("速度=<0>", ap_.player.GetCreateSpeed()), 10, 160, 1);
					mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("", he1), 10, 180, 1);
					// The pairing score sets a percentage: 2 → 40, 1 → 20, -1 → -20, -2 → -40,
					// anything else → 0. For example, GetColPopular 200 with score 1 adds 40, so
					// the final value is 240.
					int com = ComicData.combiList[createComic.setting_[1]][createComic.setting_[2]];
					int mat = 0;
					if (com == 2)
					{
						mat = 40;
					}
					if (com == 1)
					{
						mat = 20;
					}
					if (com == -1)
					{
						mat = -20;
					}
					if (com == -2)
					{
						mat = -40;
					}
					int matAdd = ap_.GetColPopular(createComic) * mat / 100;
					mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("", matAdd), 10, 200, 1);
					mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("最終人気=<0>", ap_.GetColPopular(createComic) + matAdd), 10, 216, 1);
				}
			}

			// 設定の読み込み //
			if (winExeNum_ == 1)
			{
				// 背景の描画 //
				int wx = DISP_WINDOW_WITDH;
				int wy = 218;
				// State 1 is the setting picker, and winFocus_[1] holds its focused slot.
				main.AppData.DrawWindow(g, -1, system.BririlinText.LT("まんがの設定"), wx, wy, 1, null, true, false);

				// 箱リスト表示 //
				main.AppData.DrawBox(g, 8, 28, 218, DISP_DIALOG_HEIGHT);
				int nowBox = 0;
				for (int i = 0; i < createSettingList_.Length; i++)
				{
					// Boxes are 70 × 60 in three columns. For example, i = 4 sits at x 84, y 96.
					int boxX = 14 + (i % 3) * 70;
					int boxY = 36 + (i / 3) * 60;

					// 存在しない枠 //
					if (createSettingList_[i] != int.MinValue)
					{
						// An int.MinValue entry is an empty slot. It is drawn from the second
						// sprite column and gets no touch area.
						mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(143), boxX, boxY, 0, 0, 70, 60);
						g.SetColor(15, 55, 4);
						if (bririlin.unity.util.Language.English())
						{
							// English names are drawn three sizes smaller and the font is reset
							// afterwards.
							mySystem.ui.GraphicsEx.SetFontSize(g, mySystem.ui.GraphicsEx.DEFUALT_FONT_SIZE - 3);
						}
						mySystem.ui.GraphicsEx.DrawAnchorString(g, ap_.comSetting_[ap_.player.myRoad_].settingName[createSettingList_[i]], boxX + 34, boxY + 20, 2);
						if (bririlin.unity.util.Language.English())
						{
							mySystem.ui.GraphicsEx.SetFontSize(g, mySystem.ui.GraphicsEx.DEFUALT_FONT_SIZE);
						}
						// Slots with settingFirstFlag_ 1 show mark 0 and settingLv + 1. The others
						// show only mark 1.
						if (ap_.player.settingFirstFlag_[createSettingList_[i]] == 1)
						{
							DrawMark(g, boxX + 25, boxY + 30, 0);
							main.AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty + (ap_.comSetting_[ap_.player.myRoad_].settingLv[createSettingList_[i]] + 1), boxX + 40, boxY + 28, 1, 80, 8, 12, 0, 1);
						}
						else
						{
							DrawMark(g, boxX + 30, boxY + 30, 1);
						}
						// フォーカス対象 //
						AddTouchListEx(3, boxX, boxY, 70, 60, (16 << 16) | i, TouchOption.Create(16).Margin(0, 0, 0, 0));
						nowBox++;
					}
					else
					{
						mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(143), boxX, boxY, 70, 0, 70, 60);
					}

					// フォーカス表示 //
					if (winFocus_[1] == i)
					{
						// The focus frame is drawn whether or not the slot is empty.
						g.SetColor(200, 168, 15);
						mySystem.ui.GraphicsEx.DrawRectEx(g, boxX, boxY, 69, 59);
					}
				}
				// 解説部分 //
				main.AppData.DrawBox(g, 8, 163, 218, 44);
				// Shows the explanation for the focused slot, split on newlines. All lines start
				// at the x that centers the first line, 16 pixels apart.
				string[] explain = mySystem.ui.CanvasEx.Split(ap_.comSetting_[ap_.player.myRoad_].explain[createSettingList_[winFocus_[1]]], "\n");
				int[] anchorPos = mySystem.ui.GraphicsEx.GetAnchorPos(g.GetFont(null).StringWidth(explain[0]), 0, 0, 0, wx, 0, mySystem.ui.GraphicsEx.ANCHOR_WIDTH_CENTER);
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
				for (int i = 0; i < explain.Length; i++)
				{
					mySystem.ui.GraphicsEx.DrawStringEx(g, explain[i], anchorPos[0], 182 + i * 16, 1);
				}
			}

			// テーマ・舞台の選択 //
			if (winExeNum_ == 2 || winExeNum_ == 3)
			{
				// 背景の描画 //
				int wx = DISP_WINDOW_WITDH;
				int wy = 218;
				int numThemeMax = 0;
				string windowTitle = string.Empty;
				int lineMax = 5;
				java.util.Vector itemList = null;

				// テーマ //
				if (winExeNum_ == 2)
				{
					itemList = createThemeList_;
					// The page count rounds up. For example, 12 items over 5 rows give 2 remainder
					// 2, so 3 pages.
					numThemeMax = itemList.Size() / lineMax;
					if (itemList.Size() % lineMax != 0)
					{
						numThemeMax++;
					}
					// createStartTmpFocus_.x is the zero-based page, and the title shows it plus
					// one over the total.
					windowTitle = system.BririlinText.LT("テーマの設定　<0>/<1>", string.Empty + (createStartTmpFocus_.x + 1) + "\t" + numThemeMax);
				}
				// 舞台 //
				if (winExeNum_ == 3)
				{
					itemList = createStageList_;
					numThemeMax = itemList.Size() / lineMax;
					if (itemList.Size() % lineMax != 0)
					{
						numThemeMax++;
					}
					windowTitle = system.BririlinText.LT("舞台の設定　<0>/<1>", string.Empty + (createStartTmpFocus_.x + 1) + "\t" + numThemeMax);
				}

				main.AppData.DrawWindow(g, -1, windowTitle, wx, wy, 1, null, true, false);
				// 右矢印 //
				main.AppData.DrawMoveArrow(g, 1, 2, 20, lineMax, wx - 40);
				// 上下スワイプ //
				AddTouchListEx(1, 0, 0, 120, 48, (1 << 16) | 16, TouchOption.Create(4).Margin(0, 0, 0, 0));
				// Two half-width strips across the top send the same group 1 ids, 16 and 18, as
				// the arrow buttons on the main form.
				AddTouchListEx(1, 120, 0, 120, 48, (1 << 16) | 18, TouchOption.Create(4).Margin(0, 0, 0, 0));

				// テーマ //
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
				if (winExeNum_ == 2)
				{
					mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(22), 14, 25, 16, 0, 16, 16);
					mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("テーマ"), 34, 38, 1);
				}
				// 舞台 //
				if (winExeNum_ == 3)
				{
					mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(22), 14, 25, 0, 0, 16, 16);
					mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("舞台"), 34, 38, 1);
				}
				// The three header labels are cut 32 pixels wide, or 36 in English.
				int langMagni = (!bririlin.unity.util.Language.English() ? 32 : 36);
				mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(90), 92, 27, 0, 0, langMagni, 14);
				mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(90), 143, 27, 0, 14, langMagni, 14);
				mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(90), 188, 27, 0, 28, langMagni, 14);
				main.AppData.DrawBox(g, 8, 43, 218, 148);
				int boxNum = 0;
				int boxSet = 27;

				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_CURSOR_COLOR);
				// 色選択
				g.SetColor(15, 55, 4);
				// Draws only the current page. Slots past the end of the list on the last page are
				// skipped.
				for (int i = createStartTmpFocus_.x * lineMax; i < createStartTmpFocus_.x * lineMax + lineMax; i++)
				{
					if (i < itemList.Size())
					{
						script.ComicData item = (script.ComicData)itemList.ElementAt(i);

						// Each row is 27 pixels below the previous one, starting with its text
						// baseline at y 68.
						mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(142), 13, 68 + boxNum * boxSet - 18, 0, 27, DISP_DLG_BOX_SIZE, 27);

						mySystem.ui.GraphicsEx.DrawStringEx(g, item.name, 23, 68 + boxNum * boxSet, 1);

						// 人気度 //
						if (item.Lv == 0)
						{
							DrawMark(g, 104, 57 + boxNum * boxSet, 1);
						}
						else
						{
							DrawMark(g, 99, 59 + boxNum * boxSet, 0);
							main.AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty + item.Lv, 115, 59 + boxNum * boxSet - 2, 1, 80, 8, 12, 0, 1);
							// 俺オススメ表示 //
							if ((createStartTmpFocus_.y == i - createStartTmpFocus_.x * lineMax))
							{
								// The recommendation badge appears only on the focused row and
								// only when Lv is above 0. Its sprite row is picked by goodFan_ in
								// 18-pixel steps.
								mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(172), 17, 68 + boxNum * boxSet - 18 - 9, 0, 18 * item.goodFan_, 66, 18);
							}
						}

						// それぞれのボリュームの数値参照 //
						for (int j = 0; j < item.volume / 10; j++)
						{
							// One 6-pixel bar is drawn per 10 volume, so volume 35 draws 3 bars.
							mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), 133 + j * 6, 55 + boxNum * boxSet + 2, 65, 38, 6, 13);
						}

						int tmpPopular = (item.GetPopular(0) / 12);
						tmpPopular = main.AppData.Clamp(tmpPopular, 0, 9);
						mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(23), 200, 56 + boxNum * boxSet + 1, tmpPopular * 14, 0, 14, 14);

						// フォーカス対象 //
						AddTouchListEx(10, 13, 68 + boxNum * boxSet - 18 + 1, DISP_DLG_BOX_SIZE, 23, (18 << 16) | i % lineMax, TouchOption.Create(16).Margin(0, 0, 0, 0));

						// boxNum counts only the rows drawn. The touch id above carries the row's
						// position on the page, i % 5, in group 18.
						boxNum++;
					}
				}

				// 表示相性 //
				string focusTheme = string.Empty;
				int combinationScore = int.MinValue;
				// Turns the page and row into a list index. For example, page 2, row 3 gives 13.
				int winFoc = createStartTmpFocus_.x * lineMax + createStartTmpFocus_.y;

				// For a theme, the pairing is checked against the comic's current stage, indexed
				// by the item's ID.
				if (winExeNum_ == 2 && winFoc < createThemeList_.Size())
				{
					script.ComicData item = (script.ComicData)createThemeList_.ElementAt(winFoc);
					focusTheme = ap_.comStage_[createComic.setting_[2]].name;
					if (ap_.player.comicCombiFirstFlag_[item.ID][createComic.setting_[2]] == 0)
					{
						combinationScore = ComicData.combiList[item.ID][createComic.setting_[2]];
					}
					else
					{
						combinationScore = int.MinValue;
					}
				}
				// For a stage, the pairing uses the comic's current theme setting and the item's
				// ID.
				if (winExeNum_ == 3 && winFoc < createStageList_.Size())
				{
					script.ComicData item = (script.ComicData)createStageList_.ElementAt(winFoc);
					focusTheme = ap_.comTheme_[createComic.setting_[1]].name;
					if (ap_.player.comicCombiFirstFlag_[createComic.setting_[1]][item.ID] == 0)
					{
						combinationScore = ComicData.combiList[createComic.setting_[1]][item.ID];
					}
					else
					{
						combinationScore = int.MinValue;
					}
				}
				// 描画
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);

				string[] comboRuleStr = { system.BririlinText.LT("初挑戦"), system.BririlinText.LT("最悪"), system.BririlinText.LT("微妙"), system.BririlinText.LT("普通"), system.BririlinText.LT("良作"), system.BririlinText.LT("傑作") };
				// focusTheme stays empty when the focus is past the end of the list, and then the
				// pairing line is not drawn.
				if (0 < java.lang.StringEx.Length(focusTheme))
				{
					// The partner name is centered on x 49 and the verdict on x 182. The verdict
					// uses the same score-to-color mapping as the main form.
					mySystem.ui.GraphicsEx.DrawStringBoldEx(g, focusTheme, 49 - g.GetFont(null).StringWidth(focusTheme) / 2, 208, mySystem.ui.GraphicsEx.DEFAULT_COLOR_WHITE, mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK, 1);
					g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
					mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("との相性"), 91, 208, 1);

					if (combinationScore != int.MinValue)
					{
						int randerCol = mySystem.ui.GraphicsEx.DEFAULT_COLOR_WHITE;
						switch (combinationScore + 2 + 1)
						{
							case 1:
								randerCol = bririlin.unity.ui.Graphics.GetColorOfRGB(64, 64, 160);
								break;
							case 2:
								randerCol = bririlin.unity.ui.Graphics.GetColorOfRGB(128, 128, 160);
								break;
							case 3:
								randerCol = bririlin.unity.ui.Graphics.GetColorOfRGB(255, 255, 255);
								break;
							case 4:
								randerCol = bririlin.unity.ui.Graphics.GetColorOfRGB(255, 160, 96);
								break;
							case 5:
								randerCol = bririlin.unity.ui.Graphics.GetColorOfRGB(255, 255, 128);
								break;
						}
						mySystem.ui.GraphicsEx.DrawStringBoldEx(g, comboRuleStr[combinationScore + 2 + 1], 182 - g.GetFont(null).StringWidth(comboRuleStr[combinationScore + 2 + 1]) / 2, 208, randerCol, mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK, 1);
					}
					else
					{
						mySystem.ui.GraphicsEx.DrawStringBoldEx(g, comboRuleStr[0], 182 - g.GetFont(null).StringWidth(comboRuleStr[0]) / 2, 208, mySystem.ui.GraphicsEx.DEFAULT_COLOR_WHITE, mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK, 1);
					}
				}
			}


			// 新知識追加 //
			if (winExeNum_ == 6 && dialog_ != null)
			{
				// State 6 draws nothing unless dialog_ has been set.
				dialog_.Draw(g);
			}
		}
  }
}
