/*
 * Draws and handles the event window's debug overlay and its system menus. DrawDebug paints a
 * black panel with one page of debugStr_ labels. Beside each label it shows a value taken from
 * AppData.debugFlag, winFocus_ or the player, and it registers touch regions for four arrows and a
 * confirm button. DrawSystemSetteng draws four setting rows from ap_.systemSettingInfo_ and
 * registers touch regions whose ids carry a row or target value in their low bits.
 * MenuSystemGameSetting and MenuSystemHelp handle input and return true when the menu should
 * close. The help handler uses winExeNum_ to switch between a topic list (0) and a text view (1),
 * and both modes share helpFocus_.
 */
namespace resource
{
	using bririlin.unity.surface;
	using bririlin.unity.ui;
	using bririlin.unity.util;
	using main;
	using mySystem.lib.geom;
	using mySystem.lib.graphics;
	using mySystem.ui;
	using objects;
	using surface;
	using system;

	public partial class EventWindow
	{
		/// <summary>
		/// Draws nothing unless AppData.DEBUG_INFO is set. A page holds 15 rows, so with
		/// debugPageFocus_ = 2 it lists debugStr_[30] to debugStr_[44]. Each row is placed at y =
		/// 20 + c * 15, where c counts only the rows actually drawn.
		/// </summary>
		private void DrawDebug(Graphics g)
		{
			if (AppData.DEBUG_INFO) {
				g.SetColor(0, 0, 0);
				GraphicsEx.FillRectEx(g, 0, 0, 240, 300);
				g.SetColor(255, 255, 255);
				int c = 0;
				{
					// start is the absolute debugStr_ index of the page's first row, and the loop
					// stops after 15 indices.
					int start = debugPageFocus_ * 15;
					int end = start + 15;
					int i = start;
					while (i < end) {
						// Indices past the end of debugStr_ are skipped without advancing c, so
						// the last page can be short.
						if (i < debugStr_.Length) {
							// The value column is chosen by absolute index. Toggle rows show ○
							// when their debugFlag entry is 0 and × otherwise; row 35 reverses
							// this and shows ○ only when its flag is 1.
							if (i == 0) {
								if (AppData.debugFlag[0] == 0) {
									GraphicsEx.DrawStringEx(g, BririlinText.LT("○"), 200, 20 + c * 15, 1);
								} else {
									GraphicsEx.DrawStringEx(g, BririlinText.LT("×"), 200, 20 + c * 15, 1);
								}
							} else {
								if (i == 1) {
									if (AppData.debugFlag[1] == 0) {
										GraphicsEx.DrawStringEx(g, BririlinText.LT("○"), 200, 20 + c * 15, 1);
									} else {
										GraphicsEx.DrawStringEx(g, BririlinText.LT("×"), 200, 20 + c * 15, 1);
									}
								} else {
									if (i == 3) {
										string[] org = new string[] { BririlinText.LT("コミックス発売"), BririlinText.LT("映画化"), };
										// winFocus_[1] indexes a two-entry array here, so it must
										// be 0 or 1.
										GraphicsEx.DrawStringEx(g, BririlinText.LT("←<0>→", org[winFocus_[1]]), 140, 20 + c * 15, 1);
									} else {
										if (i == 4) {
											// Rows 4 to 10 and row 41 show player values drawn
											// with DrawAnchorString at x 212 and anchor 4.
											// Selector rows instead draw arrow-wrapped text at x
											// 130 to 200.
											GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>月", ap_.player.stateList[3]), 212, 20 + c * 15, 4);
										} else {
											if (i == 5) {
												GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>日", ap_.player.stateList[4]), 212, 20 + c * 15, 4);
											} else {
												if (i == 6) {
													GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>万円", CanvasEx.CommaSeparate(ap_.player.haveMoney)), 212, 20 + c * 15, 4);
												} else {
													if (i == 7) {
														GraphicsEx.DrawAnchorString(g, CanvasEx.CommaSeparate(ap_.player.stateList[8]) + "pt", 212, 20 + c * 15, 4);
													} else {
														// Row 10 is tested before rows 8 and 9; the order
														// has no effect because every test is an equality on
														// i.
														if (i == 10) {
															GraphicsEx.DrawAnchorString(g, CanvasEx.CommaSeparate(ap_.player.stateList[13]) + "pt", 212, 20 + c * 15, 4);
														} else {
															if (i == 8) {
																GraphicsEx.DrawAnchorString(g, CanvasEx.CommaSeparate(ap_.player.stateList[19]) + "pt", 212, 20 + c * 15, 4);
															} else {
																if (i == 9) {
																	GraphicsEx.DrawAnchorString(g, CanvasEx.CommaSeparate(ap_.player.stateList[20]) + "pt", 212, 20 + c * 15, 4);
																} else {
																	if (i == 11) {
																		GraphicsEx.DrawStringEx(g, BririlinText.LT("←<0>→", ap_.player.headID_), 200, 20 + c * 15, 1);
																	} else {
																		if (i == 12) {
																			GraphicsEx.DrawStringEx(g, BririlinText.LT("←<0>→", ap_.player.bodyID_), 200, 20 + c * 15, 1);
																		} else {
																			if (i == 16) {
																				GraphicsEx.DrawStringEx(g, BririlinText.LT("←全て<0>→", winFocus_[0]), 160, 20 + c * 15, 1);
																			} else {
																				if (i == 17) {
																					GraphicsEx.DrawStringEx(g, BririlinText.LT("←漫画家ﾗﾝｸ <0>→", ap_.player.comicRank_), 160, 20 + c * 15, 1);
																				} else {
																					if (i == 20) {
																						if (AppData.debugFlag[20] == 0) {
																							GraphicsEx.DrawStringEx(g, BririlinText.LT("○"), 200, 20 + c * 15, 1);
																						} else {
																							GraphicsEx.DrawStringEx(g, BririlinText.LT("×"), 200, 20 + c * 15, 1);
																						}
																					} else {
																						if (i == 21) {
																							if (AppData.debugFlag[21] == 0) {
																								GraphicsEx.DrawStringEx(g, BririlinText.LT("○"), 200, 20 + c * 15, 1);
																							} else {
																								GraphicsEx.DrawStringEx(g, BririlinText.LT("×"), 200, 20 + c * 15, 1);
																							}
																						} else {
																							if (i == 22) {
																								GraphicsEx.DrawStringEx(g, BririlinText.LT("←全て<0>→", winFocus_[2]), 160, 20 + c * 15, 1);
																							} else {
																								if (i == 23) {
																									GraphicsEx.DrawStringEx(g, BririlinText.LT("←全て<0>→", winFocus_[3]), 160, 20 + c * 15, 1);
																								} else {
																									if (i == 24) {
																										GraphicsEx.DrawStringEx(g, BririlinText.LT("←全て<0>→", winFocus_[4]), 160, 20 + c * 15, 1);
																									} else {
																										if (i == 26) {
																											if (AppData.debugFlag[26] == 0) {
																												GraphicsEx.DrawStringEx(g, BririlinText.LT("○"), 200, 20 + c * 15, 1);
																											} else {
																												GraphicsEx.DrawStringEx(g, BririlinText.LT("×"), 200, 20 + c * 15, 1);
																											}
																										} else {
																											if (i == 32) {
																												GraphicsEx.DrawStringEx(g, BririlinText.LT("←全て<0>→", winFocus_[5]), 160, 20 + c * 15, 1);
																											} else {
																												if (i == 35) {
																													if (AppData.debugFlag[35] == 1) {
																														GraphicsEx.DrawStringEx(g, BririlinText.LT("○"), 200, 20 + c * 15, 1);
																													} else {
																														GraphicsEx.DrawStringEx(g, BririlinText.LT("×"), 200, 20 + c * 15, 1);
																													}
																												} else {
																													if (i == 36) {
																														if (AppData.debugFlag[36] == 1) {
																															// Row 36 has three states (1, 0 and 2) in its
																															// debugFlag entry; any other value leaves the value
																															// column blank.
																															GraphicsEx.DrawStringEx(g, BririlinText.LT("←受賞→"), 165, 20 + c * 15, 1);
																														} else {
																															if (AppData.debugFlag[36] == 0) {
																																GraphicsEx.DrawStringEx(g, BririlinText.LT("←落選→"), 165, 20 + c * 15, 1);
																															} else {
																																if (AppData.debugFlag[36] == 2) {
																																	GraphicsEx.DrawStringEx(g, BririlinText.LT("←候補者閲覧→"), 165, 20 + c * 15, 1);
																																}
																															}
																														}
																													} else {
																														if (i == 39) {
																															if (AppData.debugFlag[39] == 0) {
																																GraphicsEx.DrawStringEx(g, BririlinText.LT("○"), 200, 20 + c * 15, 1);
																															} else {
																																GraphicsEx.DrawStringEx(g, BririlinText.LT("×"), 200, 20 + c * 15, 1);
																															}
																														} else {
																															if (i == 40) {
																																if (AppData.debugFlag[40] == 0) {
																																	GraphicsEx.DrawStringEx(g, BririlinText.LT("○"), 200, 20 + c * 15, 1);
																																} else {
																																	GraphicsEx.DrawStringEx(g, BririlinText.LT("×"), 200, 20 + c * 15, 1);
																																}
																															} else {
																																if (i == 41) {
																																	GraphicsEx.DrawAnchorString(g, CanvasEx.CommaSeparate(ap_.player.playerFan_), 212, 20 + c * 15, 4);
																																} else {
																																	if (i == 46) {
																																		GraphicsEx.DrawStringEx(g, BririlinText.LT("←<0>→", winFocus_[6]), 160, 20 + c * 15, 1);
																																	} else {
																																		if (i == 47) {
																																			GraphicsEx.DrawStringEx(g, BririlinText.LT("←会話<0>番→", winFocus_[7]), 160, 20 + c * 15, 1);
																																		} else {
																																			if (i == 48) {
																																				GraphicsEx.DrawStringEx(g, BririlinText.LT("←ニュース<0>番→", winFocus_[8]), 160, 20 + c * 15, 1);
																																			} else {
																																				if (i == 49) {
																																					GraphicsEx.DrawStringEx(g, BririlinText.LT("←ﾌｧﾝﾚﾀｰ<0>番→", winFocus_[9]), 160, 20 + c * 15, 1);
																																				} else {
																																					if (i == 50) {
																																						// winFocus_[10] and winFocus_[11] are used directly
																																						// as indices into goOutData_ and knowEffect_, so
																																						// they must stay within those arrays.
																																						GraphicsEx.DrawStringEx(g, "← <" + BririlinText.LT(ap_.goOutData_[winFocus_[10]].name_) + ">→", 160, 20 + c * 15, 1);
																																					} else {
																																						if (i == 51) {
																																							GraphicsEx.DrawStringEx(g, "← <" + BririlinText.LT(ap_.knowEffect_[winFocus_[11]].name_) + ">→", 160, 20 + c * 15, 1);
																																						} else {
																																							if (i == 52) {
																																								// A value of -1 hides row 52's preview. Otherwise it
																																								// draws a 72x18 frame and a 5x5 piece from image 7
																																								// at y = c * 15 + 16, centres balloon sprite
																																								// winFocus_[12] in the frame, and then draws the
																																								// balloon itself.
																																								if (winFocus_[12] != -1) {
																																									int sx = 90;
																																									int sy = c * 15;
																																									sy += 16;
																																									GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(7), sx, sy, 2, 130, 72, 18);
																																									GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(7), sx + 32, sy + 16, 74, 130, 5, 5);
																																									MySprite sp = ObjectBase.balloonList[winFocus_[12]];
																																									int[] pos = GraphicsEx.GetAnchorPos(sp.w, sp.h, sx, sy, 72, 18, 2);
																																									GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(8), sp, pos[0], pos[1]);
																																									ObjectBase.DrawFukidashi(g, sx + 36, sy, (ObjectBase.BALLOON)(winFocus_[12]));
																																									GraphicsEx.DrawStringEx(g, BririlinText.LT("←<0>番→", winFocus_[12]), 160, 20 + c * 15, 1);
																																								}
																																							} else {
																																								if (i == 53) {
																																									if (winFocus_[13] != -1) {
																																										int sx = 90;
																																										int sy = c * 15;
																																										// Image 175 is read as 90x23 cells stacked 15 to a
																																										// column, counting from id 100. For example, 132
																																										// gives offset 32, so column 32 / 15 = 2 (ix 180)
																																										// and row 32 % 15 = 2 (iy 46).
																																										int ix = 90 * ((winFocus_[13] - 100) / 15);
																																										int iy = 23 * ((winFocus_[13] - 100) % 15);
																																										GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(175), sx, sy, ix, iy, 90, 23);
																																										ObjectBase.DrawFukidashi(g, sx + 36, sy, (ObjectBase.BALLOON)(winFocus_[13]));
																																										GraphicsEx.DrawStringEx(g, BririlinText.LT("←<0>番→", winFocus_[13]), 160, 20 + c * 15, 1);
																																									}
																																								} else {
																																									if (i == 54) {
																																										string[] org = new string[] { "喜び", "悲しみ", "入金", "表彰", };
																																										// evMessageType_[winFocus_[14]] picks one of four
																																										// labels, so its values must lie in 0 to 3.
																																										GraphicsEx.DrawStringEx(g, BririlinText.LT("← " + org[ap_.evMessageType_[winFocus_[14]]] + " <0>番→", winFocus_[14]), 160, 20 + c * 15, 1);
																																									} else {
																																										if (i == 55) {
																																											GraphicsEx.DrawStringEx(g, BririlinText.LT("←  <0>番→", winFocus_[15]), 160, 20 + c * 15, 1);
																																										} else {
																																											if (i == 56) {
																																												// The number and name of entry winFocus_[16] of
																																												// seEvent_ are drawn together inside the arrows.
																																												GraphicsEx.DrawStringEx(g, BririlinText.LT("←<0>:" + ap_.seEvent_[winFocus_[16]].name_ + "→", winFocus_[16]), 130, 20 + c * 15, 1);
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
													}
												}
											}
										}
									}
								}
							}
							// The row label is drawn after its value on every visible row; c
							// advances only here.
							GraphicsEx.DrawStringEx(g, debugStr_[i], 20, 20 + c * 15, 1);
							c++;
						}
						// debugFocus_ is used directly as a row offset within the page (0 to 14),
						// not as an absolute debugStr_ index.
						GraphicsEx.DrawStringEx(g, BririlinText.LT("◆"), 0, 20 + debugFocus_ * 15, 1);
						i++;
					}
				}
				// The four arrows sit at y 240, 40px apart. Each has a 16x16 touch region widened
				// by a 20px margin, with ids 16, 17, 19 and 18 for left, up, down and right.
				int baseY = 240;
				g.DrawString(BririlinText.LT("←"), 20f, baseY);
				GameView.AddTouch(g, 23, 20, baseY, 16, 16, 16, TouchOption.Create().Margin(20, 20, 20, 20));
				g.DrawString(BririlinText.LT("↑"), 60f, baseY);
				GameView.AddTouch(g, 23, 60, baseY, 16, 16, 17, TouchOption.Create().Margin(20, 20, 20, 20));
				g.DrawString(BririlinText.LT("↓"), 100f, baseY);
				GameView.AddTouch(g, 23, 100, baseY, 16, 16, 19, TouchOption.Create().Margin(20, 20, 20, 20));
				g.DrawString(BririlinText.LT("→"), 140f, baseY);
				GameView.AddTouch(g, 23, 140, baseY, 16, 16, 18, TouchOption.Create().Margin(20, 20, 20, 20));
				g.SetColor(Graphics.GetColorOfRGB(255, 192, 192));
				g.DrawRect(180f, baseY - 20, 60f, 30f);
				g.DrawString(BririlinText.LT("決定"), 210f, baseY + 9 - 20, 2);
				// The confirm box is 60x30 at (180, 220) and registers touch type 5 with id 65556
				// and no TouchOption.
				GameView.AddTouch(g, 5, 180, baseY - 20, 60, 30, 65556);
			}
		}
		/// <summary>
		/// Lays out four setting rows 32px apart starting at y 64, inside a window
		/// DISP_WINDOW_WITDH wide and 218 high. It then adds the help text for the row selected by
		/// winFocus_[0].
		/// </summary>
		private void DrawSystemSetteng(Graphics g)
		{
			string[] optionNameArray = new string[] { BririlinText.LT("描画"), BririlinText.LT("ｹﾞｰﾑｽﾋﾟｰﾄﾞ"), "BGM", BririlinText.LT("効果音"), };
			string[] graphSetting = new string[] { BririlinText.LT("高"), BririlinText.LT("中"), BririlinText.LT("低"), };
			string[] speedChange = new string[] { BririlinText.LT("普通"), BririlinText.LT("高速"), };
			string[] menuVolume = new string[] { BririlinText.LT("なし"), "1", "2", "3", "4", "5", };
			int mx = DISP_WINDOW_WITDH;
			int my = 218;
			int space = 32;
			AppData.DrawWindow(g, -1, BririlinText.LT("設定"), mx, my, 2, null, true, false);
			AppData.DrawBox(g, 8, 30, 218, 138);
			int[] off = GraphicsEx.GetOffSetPos();
			GraphicsEx.AddOffSet(-off[0], -off[1]);
			int ty = 64;
			int selectNum = winFocus_[0];
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			{
				int start = 0;
				int end = start + optionNameArray.Length;
				int i = start;
				while (i < end) {
					GraphicsEx.DrawStringEx(g, optionNameArray[i], 20, ty + i * space, 1);
					// Each row's 220x32 touch region has id 196608 | i. The row index sits in the
					// low bits, so a handler can tell the rows apart.
					AddTouchListEx(3, 20, ty + i * space - 20, 220, 32, 196608 | i, TouchOption.Create(9).Margin(0, 0, 0, 0));
					i++;
				}
			}
			g.SetColor(GraphicsEx.DEFAULT_CURSOR_COLOR);
			// Graphics quality lives in systemSettingInfo_[8] with range 0 to 2. The highlight is
			// 28 wide and centred at 120 + 36n, so n = 1 covers x 142 to 170.
			int nowOption = ap_.systemSettingInfo_[8];
			g.SetColor(GraphicsEx.DEFAULT_CURSOR_COLOR);
			GraphicsEx.FillRectEx(g, 120 + 36 * nowOption - 14, ty + GraphicsEx.GetFontOffset(g) - 2, 28, 16);
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			{
				int start = 0;
				int end = start + graphSetting.Length;
				int i = start;
				while (i < end) {
					GraphicsEx.DrawStringEx(g, graphSetting[i], 120 + 36 * i, ty, 2);
					i++;
				}
			}
			AppData.DrawMoveArrow(g, 1, 2, 94, ty + space * 0 - 9, 114);
			// The arrow targets are clamped neighbours, so at an end the arrow re-sends the
			// current value. For example, n = 2 gives max 2 and min 1, and n = 0 gives min 0.
			int max = nowOption + 1 <= 2 ? nowOption + 1 : 2;
			int min = nowOption - 1 >= 0 ? nowOption - 1 : 0;
			// The left and right arrow regions for quality use id 393216 ORed with the target
			// value.
			AddTouchListEx(4, 76, ty - 10 + space * 0 - 10, 48, 32, 393216 | min, TouchOption.Create(4));
			AddTouchListEx(4, DISP_PAGE_ARRORW_SPACE, ty - 10 + space * 0 - 10, 48, 32, 393216 | max, TouchOption.Create(4));
			// Game speed lives in systemSettingInfo_[0] with range 0 to 1. Its cells are 45px
			// apart and centred from x 133; its arrows use id 458752 | value.
			int nowOption2 = ap_.systemSettingInfo_[0];
			g.SetColor(GraphicsEx.DEFAULT_CURSOR_COLOR);
			GraphicsEx.FillRectEx(g, 133 + 45 * nowOption2 - 17, ty + space * 1 + GraphicsEx.GetFontOffset(g) - 2, 34, 16);
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			{
				int start = 0;
				int end = start + speedChange.Length;
				int i = start;
				while (i < end) {
					GraphicsEx.DrawStringEx(g, speedChange[i], 133 + 45 * i, ty + space * 1, 2);
					i++;
				}
			}
			AppData.DrawMoveArrow(g, 1, 2, 94, ty + space * 1 - 9, 114);
			max = nowOption2 + 1 <= 1 ? nowOption2 + 1 : 1;
			min = nowOption2 - 1 >= 0 ? nowOption2 - 1 : 0;
			AddTouchListEx(4, 76, ty - 10 + space * 1 - 10, 48, 32, 458752 | min, TouchOption.Create(4));
			AddTouchListEx(4, DISP_PAGE_ARRORW_SPACE, ty - 10 + space * 1 - 10, 48, 32, 458752 | max, TouchOption.Create(4));
			// BGM volume lives in systemSettingInfo_[1] with range 0 to 5 and indexes menuVolume
			// for its label. It gets left and right touch regions plus a 90px drag region at x
			// 111, and the drag region's id carries no value in its low bits.
			int nowOption3 = ap_.systemSettingInfo_[1];
			max = nowOption3 + 1 <= 5 ? nowOption3 + 1 : 5;
			min = nowOption3 - 1 >= 0 ? nowOption3 - 1 : 0;
			GraphicsEx.DrawAnchorString(g, menuVolume[nowOption3], 81, ty + 2 * space, 4);
			GameView.AddTouch(g, 21, 61, ty + 2 * space - 20, 48, 32, 524288 | min, TouchOption.Create().ExtendValues(65552));
			GameView.AddTouch(g, 20, 201, ty + 2 * space - 20, 48, 32, 524288 | max, TouchOption.Create().ExtendValues(65554));
			GameView.AddTouch(g, 19, 111, ty + 2 * space - 12, 90, 16, 524288, TouchOption.Drag(106, 0, 90, 0, 6, 0).Flag(4));
			// Effect volume in systemSettingInfo_[2] uses the same layout one row lower, with id
			// 589824.
			int nowOption4 = ap_.systemSettingInfo_[2];
			max = nowOption4 + 1 <= 5 ? nowOption4 + 1 : 5;
			min = nowOption4 - 1 >= 0 ? nowOption4 - 1 : 0;
			GraphicsEx.DrawAnchorString(g, menuVolume[nowOption4], 81, ty + 3 * space, 4);
			GameView.AddTouch(g, 21, 61, ty + 3 * space - 20, 48, 32, 589824 | min, TouchOption.Create().ExtendValues(65552));
			GameView.AddTouch(g, 20, 201, ty + 3 * space - 20, 48, 32, 589824 | max, TouchOption.Create().ExtendValues(65554));
			GameView.AddTouch(g, 19, 111, ty + 3 * space - 12, 90, 16, 589824, TouchOption.Drag(106, 0, 90, 0, 6, 0).Flag(4));
			GraphicsEx.AddOffSet(off[0], off[1]);
			string[] settingWord = new string[] { BririlinText.LT("中、低に設定すると一部の演出や\n表示が削除されます"), BririlinText.LT("ゲームの動作速度を変更します"), BririlinText.LT("ゲーム中のBGMボリュームを\n設定します"), BririlinText.LT("ゲーム中の効果音ボリュームを\n設定します"), };
			// The help text follows winFocus_[0], so it changes as the focused row changes.
			// English text is split on "<br>" instead of a newline.
			string[] settingWordL = CanvasEx.Split(settingWord[winFocus_[0]], "\n");
			if (Language.English()) {
				settingWordL = CanvasEx.Split(settingWord[winFocus_[0]], "<br>");
			}
			{
				int start = 0;
				int end = start + settingWordL.Length;
				int i = start;
				while (i < end) {
					g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
					// Lines are drawn centred at mx / 2, starting 28px above the window height,
					// with 16px between lines.
					GraphicsEx.DrawAnchorString(g, settingWordL[i], mx / 2, my - 28 + i * 16 + 1, 2);
					i++;
				}
			}
			// The offset is reset to (0, 0) rather than left at the value restored earlier.
			GraphicsEx.SetOffsetPos(0, 0);
		}
		/// <summary>
		/// Moves winFocus_[0] over the four rows. When key 4194304 is pressed, it saves the
		/// settings and returns true so the caller can close the menu; otherwise it returns false.
		/// </summary>
		private bool MenuSystemGameSetting()
		{
			gc_.SetSoftLabel(string.Empty, BririlinText.LT("戻る"), null, null);
			winFocus_[0] = FocusPro(winFocus_[0], 4, 0);
			if (CanvasEx.GetKeyD(gc_, 4194304)) {
				ap_.SaveSettingData();
				return true;
			}
			return false;
		}
		private bool MenuSystemHelp()
		{
			// helpFocus_ is created lazily, so the selection persists across calls. x is the page
			// and y is the row within a 7-row page.
			if (helpFocus_ == null) {
				helpFocus_ = new Vector2D();
			}
			if (winExeNum_ == 0) {
				gc_.SetSoftLabel(string.Empty, BririlinText.LT("戻る"), null, null);
				if (CanvasEx.GetKeyD(gc_, 4194304)) {
					return true;
				}
				// pageMax is the ceiling of helpData_.Length / 7, so 15 topics give 3 pages.
				int pageMax = ap_.helpData_.Length / 7;
				if (ap_.helpData_.Length % 7 != 0) {
					pageMax++;
				}
				helpFocus_.y = FocusPro(helpFocus_.y, 7, 0);
				helpFocus_.x = FocusPro(helpFocus_.x, pageMax, 1);
				if (CanvasEx.GetKeyD(gc_, 1048576)) {
					// The topic index is page * 7 + row. A short last page can point past the end,
					// so the guard ignores it: with 15 topics, page 2 row 3 gives 17 and nothing
					// happens.
					int helpIndex = helpFocus_.x * 7 + helpFocus_.y;
					if (helpIndex < ap_.helpData_.Length) {
						helpItemFocus_ = 0;
						ap_.helpData_[helpIndex].look = 0;
						// Opening a topic sets its look to 0, resets the line scroll, splits the
						// text into lines and switches to text mode 1.
						helpTxt_ = CanvasEx.ToStrCustomArray(CanvasEx.Split(ap_.helpData_[helpIndex].text, "\n", false, false, false, true), 1, 16);
						winExeNum_ = 1;
					}
				}
			} else {
				// In text mode, the back key only returns to the list and resets both scroll
				// fields. The method still returns false, so the menu closes only from list mode.
				if (winExeNum_ == 1) {
					gc_.SetSoftLabel(string.Empty, BririlinText.LT("戻る"), null, null);
					if (CanvasEx.GetKeyD(gc_, 4194304)) {
						helpItemFocus_ = 0;
						scrollFocus_ = 0;
						winExeNum_ = 0;
					}
					int pageMax = ap_.helpData_.Length / 7;
					if (ap_.helpData_.Length % 7 != 0) {
						pageMax++;
					}
					bool keyUp = CanvasEx.GetKeyDtoA(gc_, 131072);
					bool keyDown = CanvasEx.GetKeyDtoA(gc_, 524288);
					bool keyLeft = CanvasEx.GetKeyDtoA(gc_, 65536);
					bool keyRight = CanvasEx.GetKeyDtoA(gc_, 262144);
					int scrollMax;
					int nextIndex;
					// Scrolling applies only to texts longer than 7 lines. helpItemFocus_ is
					// clamped to 0 through scrollMax - 1, so a 10-line text gives scrollMax 4 and
					// a range of 0 to 3.
					if (7 < helpTxt_.Length) {
						scrollMax = helpTxt_.Length - 6;
						if (keyUp) {
							helpItemFocus_--;
							if (helpItemFocus_ < 0) {
								helpItemFocus_ = 0;
							}
						}
						if (keyDown) {
							helpItemFocus_++;
							if (scrollMax - 1 < helpItemFocus_) {
								helpItemFocus_ = scrollMax - 1;
							}
						}
						ScrollPro(helpItemFocus_, scrollMax + 1, 1, keyUp, keyDown);
						// When the up key is pressed while the line focus sits at the bottom
						// limit, scrollFocus_ is set to match helpItemFocus_.
						if (keyUp && helpItemFocus_ == scrollMax - 1) {
							scrollFocus_ = helpItemFocus_;
						}
					}
					// Left steps to the previous topic and wraps to row 6 of the previous page.
					// From the first page it goes to the last topic: with 15 topics that is page
					// 2, row 15 % 7 - 1 = 0.
					if (keyLeft) {
						helpFocus_.y--;
						if (helpFocus_.y < 0) {
							helpFocus_.y = 6;
							helpFocus_.x--;
							if (helpFocus_.x < 0) {
								helpFocus_.x = pageMax - 1;
								if (ap_.helpData_.Length % 7 != 0) {
									helpFocus_.y = ap_.helpData_.Length % 7 - 1;
								}
							}
						}
					}
					// Right steps forward and wraps to the next page, and the first page follows
					// the last. If the resulting index passes the last topic, it goes back to (0,
					// 0): with 15 topics, page 2 row 0 gives index 15, which resets.
					if (keyRight) {
						helpFocus_.y++;
						if (6 < helpFocus_.y) {
							helpFocus_.y = 0;
							helpFocus_.x++;
							if (pageMax - 1 < helpFocus_.x) {
								helpFocus_.x = 0;
							}
						}
						nextIndex = helpFocus_.x * 7 + helpFocus_.y;
						if (ap_.helpData_.Length - 1 < nextIndex) {
							helpFocus_.SetPos(0, 0);
						}
					}
					int helpIndex = helpFocus_.x * 7 + helpFocus_.y;
					// Changing topic resets both scroll fields, sets the new topic's look to 0 and
					// rebuilds helpTxt_ from its text.
					if (keyLeft || keyRight) {
						helpItemFocus_ = 0;
						scrollFocus_ = 0;
						ap_.helpData_[helpIndex].look = 0;
						helpTxt_ = CanvasEx.ToStrCustomArray(CanvasEx.Split(ap_.helpData_[helpIndex].text, "\n", false, false, false, true), 1, 16);
					}
				}
			}
			return false;
		}
	}
}
