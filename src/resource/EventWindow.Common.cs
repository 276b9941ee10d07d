/*
 * Draws shared parts of the event windows (a comic's status panel, the fan-count panel, bottom
 * buttons and marks), steps focus and scroll values, and routes touch input. Drawing methods
 * register touch rectangles in the static evTouchList_ shared by all windows, shifted by the
 * current draw offset, and AttachTouchList later forwards them to GameView. Touch events are sent
 * back as a type code, and GetTouchValue/SetTouchValue map that code to the window field or
 * setting it controls. MainMenuDecide either builds the submenu or starts the selected action, and
 * UpdateTextLayout/DrawTextLayout page through textLays_ using winFocus_[0] as the page index.
 */
namespace resource {
using System;
using bririlin.unity.io;
using bririlin.unity.ui;
using bririlin.unity.util;
using main;
using mySystem.resource;
using mySystem.ui;
using objects;
using script;
using system;
using UnityEngine;
using TouchOption = bririlin.unity.surface.TouchOption;

public partial class EventWindow 
{
	/// <summary>
	/// 連載状態の描画
	/// </summary>
	private void DrawComicState( Graphics g , Comic com , int type , int win_w , int win_h, bool space=true )
	{
		//連載ステータスバックグラウンド
		GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg(146), 19, 71 );
		
		// Unused below; every label in this method comes from images or BririlinText.LT.
		string[] str = Comic.paramNameStr;
		
		winBlinkCount_.SetInterval(12);
		// Advances the shared blink timer once per draw; the stat highlights and DrawFunList's
		// change numbers read its flag.
		winBlinkCount_.BlinkCount();
		//連載値
		for(int i = 0; i < com.param_.Length-1; i ++)
		{
			// Loops over every parameter except the last, placing them in a two-column grid.
			int x;
			int y;
			
			// Column from i%2 and row from i/2, e.g. i=3 gives x=114+99=213 and y=77+29=106.
			x = 114 + i % 2 * 99;
			y = 77 + i / 2 * 29;
			
			// In these two states the value shown is an average rather than the current value,
			// e.g. serialAveParam_ 3000 with 5 history entries and restCount_ 1 gives 3000/100/6 =
			// 5.
			if ( com.comicState_ == 12 ||
				com.comicState_ == 13 )
			{
				//整数化
				int get = (com.serialAveParam_[i]/100)/(com.rankHistory.Size()+com.restCount_);
				
				AppData.DrawNumImage( g, ap_.commonImg.GetImg(1) , ""+get,x,y+10, 1, 54, 10, 12 , 0 , 4 );
			}
			else
			{
				// Stored values are scaled by 100, so 4567 is drawn as 45.
				AppData.DrawNumImage( g, ap_.commonImg.GetImg(1) , ""+com.param_[i]/100,x,y+10, 1, 54, 10, 12 , 0 , 4 );
			}
			
			// When createID_ is not 1, a stat above the player's recorded maximum gets a marker
			// that appears only on the blink flag's on phase.
			if ( com.createID_ != 1 ){
				if ( ap_.player.comicMaxParam_[i] < com.param_[i] && winBlinkCount_.GetFlag() ){
					GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg(14), x-38, y-5, 111, 147, 38, 14 );
				}
			}
			
		}
		
		//人気度
		if ( com.comicState_ != 4 || type != 0 ){
			// The popularity block is shifted down 5 pixels while drawing and restored by the
			// matching AddOffSet(0,-5) below, so other content is unaffected.
			if ( space ){
				GraphicsEx.AddOffSet(0,5);
			}
			GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg(DISP_DIALOG_HEIGHT), 14, 139 );
			
			GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg(7), 26, 133, 1, 66, 182, 42 );
			
			//人間の描画
			Human h = ap_.GetPlayerHuman();
			// Clips to a small box so only part of the player's figure shows.
			GraphicsEx.SetClipEx( g, 176, 157, 21, 24);
			Human.DrawHuman( g , 2 , h.headID_ , h.bodyID_ , 173 , 174);
			GraphicsEx.ClearClipEx( g );
			
			AppData.DrawNumImage( g, ap_.commonImg.GetImg(1) , ""+com.setting_[3],99,137, 1, 54, 10, 12 , 0 , 2 );
		
			
			GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg(2), 41, 135, 194, 179, 37, 16 );
			GraphicsEx.DrawAnchorString( g, BririlinText.LT("を使った"), 140, 149, 2 );
			
			//-------コンビ表示
			string[] stmode = {BririlinText.LT("初挑戦"),BririlinText.LT("最悪"),BririlinText.LT("微妙"),BririlinText.LT("普通"),BririlinText.LT("良作"),BririlinText.LT("傑作")};
			
			// int.MinValue marks that the player's first-time flag for this theme/setting pair is
			// set, and the combination label is then skipped.
			int combiNum = 0;
			if(ap_.player.comicCombiFirstFlag_[ap_.comTheme_[com.setting_[1]].ID][com.setting_[2]]==0)
			{
				combiNum = ComicData.combiList[ap_.comTheme_[com.setting_[1]].ID][com.setting_[2]];
			}
			else
			{
				combiNum = int.MinValue;
			}
			if(combiNum != int.MinValue)
			{
				int color_font=GraphicsEx.DEFAULT_COLOR_WHITE;
				// combiNum+3 indexes stmode, so values -3..2 map to indices 0..5. Index 0 matches
				// no case and keeps the default white, and each of indices 1..5 gets its own
				// color.
				switch(combiNum+3)
				{
					case 1:
						color_font = Graphics.GetColorOfRGB(64, 64, 160);
						break;
					case 2:
						color_font = Graphics.GetColorOfRGB(128, 128, 160);
						break;
					case 3:
						color_font = Graphics.GetColorOfRGB(255, 255, 255);
						break;
					case 4:
						color_font = Graphics.GetColorOfRGB(255, 160,  96);
						break;
					case 5:
						color_font = Graphics.GetColorOfRGB(255, 255, 128);
						break;
				}
				// Uses the same combiNum+3 index as the switch above.
				GraphicsEx.DrawStringBoldEx( g, stmode[combiNum+3] , 66, 166 , color_font , GraphicsEx.DEFAULT_COLOR_BLACK, 4 );
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
				GraphicsEx.DrawAnchorString( g, BririlinText.LT("な組合せ"), 69, 166, 1 );
			}
			if ( space ){
				GraphicsEx.AddOffSet(0,-5);
			}
		}
		else
		{	//掲載禁止
			// Shown when the comic is in state 4 and type is 0.
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			DrawGeneralBottom(g, win_w/2-40,168,BririlinText.LT("作品を送る"),false);
			
			// Registers the touch area that goes with the button drawn just above.
			AddTouchListEx( 4, 60, 144, 100, 32, 65556 );
		}
		
		// This offset is not undone here, so it carries into whatever the caller draws next.
		if ( type != 1 ){
			GraphicsEx.AddOffSet(0,7);
		}

		// Only type 1 gets the confirm button at the bottom of the window.
		if ( type == 1 ){
			DrawWindowBottom(g,win_w,win_h-14,BririlinText.LT("決定"),true);
		}
	} //DrawComicState
	
	/// <summary>
	/// ファンの数を描画する
	/// </summary>
	/// <param name="g">Graphicsオブジェクト</param>
	/// <param name="pub">出版社</param>
	/// <param name="drawWindow">ウィンドウを描画するならtrue</param>
	/// <param name="addList">fan_数</param>
	/// <param name="posList">座標</param>
	/// <param name="step">アニメーションするかどうか</param>
	private void DrawFunList( Graphics g , Publisher pub , bool drawWindow, int[] addList, int[] posList, int step )
	{
		// addList and posList are laid out with index 0 for the player's own fans and index j+1
		// for pub.fanLayer_[j].
		int tmpW = EventWindow.DISP_WINDOW_WITDH;
		int tmpH = 218;
		if ( drawWindow ){
			AppData.DrawWindow( g, -1, BririlinText.LT("ファンの数"), tmpW, tmpH, 1, null, true );
			AppData.DrawBox( g, 8 , 43, 218, 139);
			// Everything after this point is shifted 4 pixels right while a window is drawn.
			GraphicsEx.AddOffSet( 4, 0 );
		}
		
		g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
		
		GraphicsEx.DrawAnchorString(g, pub.name , 0, 38, tmpW , 0 , GraphicsEx.ANCHOR_WIDTH_CENTER );
		
		//mytowerの描画
		GraphicsEx.SetClipEx(g, 14 , 45 , 23 , 20 );
		Human.DrawHuman( g, 0 , 0 , ap_.player.headID_ , ap_.player.bodyID_ , 17 , 60);
		GraphicsEx.ClearClipEx( g );
		//mytower値
		GraphicsEx.DrawStringEx( g , BririlinText.LT("固有ﾌｧﾝ層"),41,61,1);
		
		// Receives the pixel width of the drawn digits so the sign image can sit just left of
		// them.
		int sum = 0;
		
		int xClip;
		// At step 1 the gauge already includes the change; at step 0 it shows the old value.
		if ( addList != null && posList != null ){
			int a = 0;
			if ( step == 1 ){
				a = addList[0];
			}
			// Converts fans to a percentage of 9999, e.g. 5000 fans gives 50.
			xClip = ( ap_.player.playerFan_ + a) *100 /9999;
		}
		else {
			xClip = (ap_.player.playerFan_)*100/9999;
		}
		
		// Scales the percentage to the 101-pixel gauge: 100 becomes 101 and 50 stays 50.
		xClip = 101*xClip/100;// MAX100%時に位置調整
		
		// A negative total would give a negative width, so it is clamped to 0.
		if ( xClip < 0 ){
			xClip = 0;
		}
		
		// The player's gauge and number are drawn only while the publisher's confidence is
		// positive.
		if ( 0 < pub.confidence_ ){
			g.SetColor(GraphicsEx.DEFAULT_COLOR_GRAY);
			g.FillRect( 106, 61, 101, 12);
			
			//ゲージの描画
			GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg( 14 ) , 104 , 51, 91, 39, xClip, 10 );
			
			g.SetColor(27, 99, 0);
			// Marks the current end of the gauge.
			GraphicsEx.DrawLineEx( g , 104 + xClip, 51 , 104 + xClip, 60);
			
			//FAN Effect Start
			if ( addList != null && posList != null ){
				// Clips the number area so the step 1 number, offset by posList, cannot spill out
				// of its row.
				GraphicsEx.SetClipEx(g,113,51,64,9);
				//PLUS
				if ( step == 0 && winBlinkCount_.GetFlag() && addList[0] != 0 ){
					if ( 0 > addList[0] ){
						sum = AppData.DrawNumImage( g, ap_.commonImg.GetImg( 1 ) , ""+(-addList[0]) , 160,51, 1, 119, 7, 9 , 0 , 4 );
						// Places the sign image left of the digits using the width returned above.
						GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg( 1 ), 150 - sum - 8 - 3, 51, 72, 119, 7, 9 );
					}
					else {
						sum = AppData.DrawNumImage( g, ap_.commonImg.GetImg( 1 ) , ""+addList[0] , 160,51, 1, 128, 7, 9 , 0 , 4 );
						GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg( 1 ), 150 - sum - 8 - 3, 51, 72, 128, 7, 9 );
					}
				}
				//fan_
				if ( step == 1 ){
					// Step 1 draws the new total, shifted vertically by posList[0]/4096 pixels.
					AppData.DrawNumImage( g, ap_.commonImg.GetImg( 1 ), ""+(ap_.player.playerFan_+addList[0]) , 160,51+posList[0]/4096, 1, 137, 7, 9 , 0 , 4 );
				}
				
				GraphicsEx.ClearClipEx(g);
			}
			else {
				AppData.DrawNumImage( g, ap_.commonImg.GetImg( 1 ) , ""+ap_.player.playerFan_ , 160,51, 1, 137, 7, 9 , 0 , 4 );
			}
			
			//FAN Effect End
		}
		
		//掲載
		g.SetColor(244,244,244);
		// Background panel for the magazine's fan layers.
		GraphicsEx.FillRectEx( g, 13 , 70,202,106 );

		g.SetColor(107, 173, 214); 

		GraphicsEx.DrawRectEx(g, 12, 70, 204, 108);

		g.SetColor(37, 83, 255);
		GraphicsEx.DrawAnchorString( g, BririlinText.LT("<0>　ﾌｧﾝ層", pub.magazineName), 0, 85, tmpW, 0, GraphicsEx.ANCHOR_WIDTH_CENTER );
		
		int allPoint=0;
		
		//掲載
		for(int j = 0 ; j < pub.fanLayer_.Length ; j ++)
		{
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			// fanLayer_[j][0] selects the layer's name and fanLayer_[j][1] holds its count.
			GraphicsEx.DrawStringEx( g , Publisher.fanLisrStr[pub.fanLayer_[j][0]] ,20,103+j*16,1);
			
			int xClip2;
			if ( addList != null && posList != null ){
				int a = 0;
				if ( step == 1 ){
					a = addList[j+1];
				}
				// Layer counts are scaled against 999 rather than 9999, then fitted to the same
				// 101-pixel gauge.
				xClip2 = ( pub.fanLayer_[j][1] + a) *100 /999;
			}
			else {
				xClip2 = ( pub.fanLayer_[j][1] ) *100 / 999;
			}
			
			xClip2 = 101*xClip2/100;// MAX100%時に位置調整
			
			if ( xClip2 < 0 ){
				xClip2 = 0;
			}
			
			g.SetColor(GraphicsEx.DEFAULT_COLOR_GRAY);
			// Grey backing bar for this row's gauge.
			g.FillRect( 106 , 92+j*16 - 2 + 12, 101, 12);
			
			GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg( 14 ) , 104 , 92+j*16, 91, 39, xClip2, 10 );
			g.SetColor(27, 99, 0);
			GraphicsEx.DrawLineEx( g , 104 + xClip2, 92+j*16 , 104 + xClip2, 92+j*16 + 10-1);
			
			//FAN Effect Start
			if ( addList != null && posList != null ){
				// Each row repeats the player's gauge logic with its own addList/posList entry at
				// j+1.
				GraphicsEx.SetClipEx( g, 113, 92+j*16,64,9);
				//PLUS
				if ( step == 0 && winBlinkCount_.GetFlag() && addList[j+1] != 0 ){
					if ( 0 > addList[j+1] ){
						sum = AppData.DrawNumImage( g, ap_.commonImg.GetImg( 1 ) , ""+(-addList[j+1]) , 160,92+j*16, 1, 119, 7, 9 , 0 , 4 );
						GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg( 1 ), 150 - sum - 8 - 3, 92+j*16, 72, 119, 7, 9 );
					}
					else {
						sum = AppData.DrawNumImage( g, ap_.commonImg.GetImg( 1 ) , ""+addList[j+1] , 160,92+j*16, 1, 128, 7, 9 , 0 , 4 );
						GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg( 1 ), 150 - sum - 8 - 3, 92+j*16, 72, 128, 7, 9 );
					}
				}
				//fan_
				if ( step == 1 ){
					AppData.DrawNumImage( g, ap_.commonImg.GetImg( 1 ), ""+(pub.fanLayer_[j][1]+addList[j+1]) , 160,92+j*16+posList[j+1]/4096, 1, 137, 7, 9 , 0 , 4 );
				}
				
				GraphicsEx.ClearClipEx(g);
			}
			else {
				AppData.DrawNumImage( g, ap_.commonImg.GetImg( 1 ), ""+pub.fanLayer_[j][1] , 160,92+j*16, 1, 137, 7, 9 , 0 , 4 );
			}
			
			//FAN Effect End
		}
		
		// The circulation line uses a font one size smaller, restored after the total is drawn.
		GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE-1);
		//掲載
		g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
		// English text gets small horizontal nudges for both labels.
		int offset = Language.English() ? -4 : 0;
		GraphicsEx.DrawStringEx( g , pub.magazineName ,17+offset,201,1);
		offset = Language.English() ? 6 : 0;
		GraphicsEx.DrawStringEx( g , BririlinText.LT("発行部数"),92+offset,201,1);
		
		// Sums all layer counts, adding the pending changes only at step 1 so the total matches
		// the gauges.
		for(int j = 0 ; j < pub.fanLayer_.Length ; j ++)
		{
			allPoint += pub.fanLayer_[j][1];
			
			if ( addList != null && posList != null ){
				if ( step == 1 ){
					allPoint += addList[j+1];
				}
			}
		}
		
		// Circulation is (layer total + player fans/10)/2, e.g. 600 and 2000 fans give (600+200)/2
		// = 400.
		GraphicsEx.DrawAnchorString( g, BririlinText.LT("<0>万部", CanvasEx.CommaSeparate(( allPoint + ap_.player.GetPlayerFan() / 10 ) / 2 )) , 205, 201, 4);
		
		GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);

		// The touch entry is registered only when this method drew its own window.
		if ( drawWindow ){
			AddTouchListEx( 2 );
		}
	}
	
	/// <summary>
	/// スクロール処理
	/// </summary>
	/// <param name="focus">スクロールしたいフォーカスの項目</param>
	/// <param name="max">要素数</param>
	/// <param name="langeChange">一度に描画する要素数</param>
	/// <param name="up">フォーカスが上に</param>
	/// <param name="down">フォーカスが下に</param>
	private void ScrollPro(int focus , int max , int langeChange , bool up , bool down )
	{
		// scrollFocus_ is the first visible row; it is moved just enough to keep focus inside the
		// langeChange visible rows.
		if ( up )
		{
			if ( focus < scrollFocus_ ){
				scrollFocus_ --;
			}
			
			// Moving up from the first item wraps focus to the last, so the view jumps to the
			// final page.
			if ( focus == max-1 )
			{
				scrollFocus_ = max - langeChange;
			}
			
			if ( focus <= 0  )
			{
				scrollFocus_ = 0;
			}
		}
		if ( down )
		{
			// Example: 4 visible rows starting at 0, focus moves to 4; 0+3 < 4, so the view
			// scrolls to start at 1.
			if ( scrollFocus_ + langeChange-1 < focus ){
				scrollFocus_ ++;
			}
			
			// Moving down past the last item wraps focus to 0, so the view returns to the top.
			if ( focus <= 0  )
			{
				scrollFocus_ = 0;
			}
		}
		
		// max - langeChange is negative when the list is shorter than the view, so the result is
		// clamped.
		if ( scrollFocus_ < 0 ){ scrollFocus_ = 0; }
		
	} //ScrollPro
	
	/// <summary>
	/// メインメニューを決定した瞬間の処理
	/// </summary>
	/// <param name="menu">メインメニューのid</param>
	public bool MainMenuDecide(int menu)
	{
		menuMainFocus_ = menu;
		// Entry [0][0] is the action id; a second row, if present, lists the indices into
		// menuStrList used for the submenu.
		int[][] menuData = (int[][])menuExeList.ElementAt(menuMainFocus_);
		
		// Resets the submenu focus for the newly chosen menu.
		winFocus_[0] = 0;
		//サブメニューを持っているか
		if ( 1 < menuData.Length )
		{
			// With a submenu, only the label list is built and false is returned, so the caller
			// keeps the menu open.
			subMenuList = new string[ menuData[1].Length ];
			for(int i = 0 ; i < subMenuList.Length ; i ++)
			{
				subMenuList[i] = java.lang.JString.New( menuStrList[ menuData[1][i] ] );
			}
		}
		else
		{
			// Action id 1 is handled here; any other id opens the window that GetMenuWindow
			// returns, if any.
			if ( menuData[0][0] != 1 ){
				//メインメニュー以外のイベント追加
				EventWindow menuWin = GetMenuWindow(menuData[0][0]);
				if( menuWin != null ){
					ap_.subEvent.AddElement(menuWin);
				}
			}
			else
			{
				// Action id 1 uses the player's action state to choose between the go-out window,
				// with fixed event 30 run first when it is pending, and a dialog.
				if ( ap_.player.actionState[3] == 1 ){
					if ( ap_.CheckExeEvent(30) ){
						ap_.ExeFixedEvent(30);
					}
					ap_.workWindow_ = CreateGoOutHome(-1);
				}
				else {
					ap_.subEvent.AddElement( CreateDialogWindow( -1, BririlinText.LT("入院中です") , 0 ) );
				}
			}
			
			// Clearing the submenu and returning true tells the caller the choice was executed.
			subMenuList = null;
			
			return true;
		}
		return false;
	} //MainMenuDecide

	
	/// <summary>
	/// フォーカスの値を押下に合わせて変化させ、正規化する
	/// </summary>
	/// <returns>フォーカスの値</returns>
	/// <param name="focus">現在のフォーカスの値</param>
	/// <param name="max">フォーカス値の最大値</param>
	private int FocusPro(int focus , int max , int type)
	{
		// A list with no items keeps its focus, which also avoids the modulo by zero below.
		if ( max == 0 )
		{
			return focus;
		}
		
		bool act=false,pass=false;
		// Type 0 and type 1 read different key pairs; any other type moves nothing.
		if ( type == 0){
			act  = CanvasEx.GetKeyDtoA(gc_,524288);
			pass = CanvasEx.GetKeyDtoA(gc_,131072);
		}
		if ( type == 1){
			act  = CanvasEx.GetKeyDtoA(gc_,262144);
			pass = CanvasEx.GetKeyDtoA(gc_,65536);
		}
		
		if( act )
		{
			// Wraps forward, e.g. max 5: 4 becomes 0.
			focus = (focus + 1) % max;
		}
		
		if( pass )
		{
			// Adding max before the modulo keeps the result non-negative, e.g. 0 becomes (0-1+5)%5
			// = 4.
			focus = (focus - 1 + max) % max;
		}
		
		return focus;
	} //FocusPro
	
	/// <summary>
	/// マークの描画
	/// </summary>
	/// <param name="g">Graphicsオブジェクト</param>
	/// <param name="x">x座標</param>
	/// <param name="y">y座標</param>
	/// <param name="type">マークの種類</param>
	public static void DrawMark( Graphics g , int x , int y , int type)
	{
		// Each mark is a 20x20 cell whose row is chosen by type, drawn 4 pixels up and left of the
		// given point.
		GraphicsEx.DrawImageEx( g, AppData.GetInstance().commonImg.GetImg(83), x-4 , y-4, 0 , 20*type, 20 , 20);
	}
	
	/// <summary>
	/// Draws a centered button image with its label near the bottom of a window and registers its
	/// touch areas; -1 for the color arguments means the default color.
	/// </summary>
	public static void DrawWindowBottom( Graphics g , int win_w , int win_h, string str , bool focus, int select_touch=-1,int strColor = -1,int fillColor = -1 )
	{
		if(strColor == -1)	strColor = GraphicsEx.DEFAULT_COLOR_BLACK;
		if(fillColor == -1)	fillColor = GraphicsEx.DEFAULT_CURSOR_COLOR;

		int strWidth = g.GetFont(null).StringWidth(str);
		int strHeight = g.GetFont(null).GetHeight();
		// Finds where the label goes when centered horizontally across win_w.
		int[] arealeftpos=GraphicsEx.GetAnchorPos(strWidth, strHeight, 0, win_h-12+2+2+2, win_w, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
		// Centers the 80-pixel-wide button image on the label and aligns it vertically with the
		// text.
		GraphicsEx.DrawImageEx( g, AppData.GetInstance().commonImg.GetImg(110),
								arealeftpos[0] - (80 - g.GetFont(null).StringWidth(str)) / 2,
								arealeftpos[1] - (24 - GraphicsEx.GetFontOffset(g)) / 2 + 3);

		g.SetColor(strColor);

		GraphicsEx.FillString(g, str, arealeftpos[0], arealeftpos[1] + 2, strColor, focus, fillColor);
		
		// When no touch entries exist yet, the button gets a 60-pixel touch margin; otherwise the
		// margin is 20/20/15/15 so it does not overlap other areas.
		if(evTouchList_.Size() == 0)
		{
			if (select_touch != -1)	// select_touch が -1（ダミー）なら渡さない
				AddTouchListEx(4, arealeftpos[0] - 12, arealeftpos[1] - strHeight, strWidth + 24, strHeight + 2, select_touch, TouchOption.Create(9).Margin(60, 60, 60, 60));
			// The button area is always registered with value 65556, plus an optional select entry
			// with a different option.
			AddTouchListEx(4, arealeftpos[0] - 12, arealeftpos[1] - strHeight, strWidth + 24, strHeight + 2, 65556, TouchOption.Create(2).Margin(60, 60, 60, 60));
		}
		else
		{
			if (select_touch != -1)	// select_touch が -1（ダミー）なら渡さない
				AddTouchListEx(4, arealeftpos[0] - 12, arealeftpos[1] - strHeight, strWidth + 24, strHeight + 2, select_touch, TouchOption.Create(9).Margin(20, 20, 15, 15));
			AddTouchListEx(4, arealeftpos[0] - 12, arealeftpos[1] - strHeight, strWidth + 24, strHeight + 2, 65556, TouchOption.Create(2).Margin(20, 20, 15, 15));
		}
	}
	
	/// <summary>
	/// Draws a button image at x, y with its label starting 40 pixels in, and a finger cursor when
	/// focused.
	/// </summary>
	public static void DrawGeneralBottom( Graphics g , int x , int y , string str , bool focus=false )
	{
		GraphicsEx.DrawImageEx( g, AppData.GetInstance().commonImg.GetImg( 110 ), x , y-(24 - GraphicsEx.GetFontOffset(g)) / 2 );
		GraphicsEx.FillString(g, str, x + 40, y, GraphicsEx.DEFAULT_COLOR_BLACK, focus, GraphicsEx.DEFAULT_CURSOR_COLOR, 2, 4, 0);
		if ( focus ){
			AppData.DrawRectFinger(g, focus, GraphicsEx.GetFillStrArea(g), 2);
		}
	}

	/// <summary>
	/// 縦スクロールバー値の描画時、maxとlargeChangeから表示を計算
	/// </summary>
	/// <param name="g">Graphics オブジェクト</param>
	/// <param name="x">描画x座標</param>
	/// <param name="y">描画y座標</param>
	/// <param name="w">描画スクロールバー横幅</param>
	/// <param name="h">描画スクロールバー縦幅</param>
	/// <param name="value">Listの表示開始位置</param>
	/// <param name="maximum">List要素数</param>
	/// <param name="largeChange">一度に表示するList要素数</param>
	public void DrawVerticalScroll(Graphics g, int x, int y, int w, int h, int value, int maximum, int largeChange) { 
		// Draws nothing itself; registers a touch entry carrying maximum, largeChange and value so
		// the scroll bar is handled from the touch list.
		AddTouchListEx( 12, x, y, w, h, 262144, TouchOption.Create(new int[] { maximum, largeChange, value }) );
	} //DrawVerticalScroll
	
	/// <summary>
	/// Returns help text for an item command, or an empty string for any command not listed; 9 and
	/// 10 share a message.
	/// </summary>
	public string GetItemExplainText( int cmd )
	{
		string str = "";
		if ( cmd == 7 ){
			str = BririlinText.LT("体力が回復します");
		}
		else if ( cmd == 8 ){
			str = BririlinText.LT("知識ﾎﾟｲﾝﾄを入手します");
		}
		else if ( cmd == 9 ){
			str = BririlinText.LT("経験値ﾎﾟｲﾝﾄを入手します");
		}
		else if ( cmd == 10 ){
			str = BririlinText.LT("経験値ﾎﾟｲﾝﾄを入手します");
		}
		else if ( cmd == 11 ){
			str = BririlinText.LT("原稿の進みが早くなります");
		}
		else if ( cmd == 3 ){
			str = BririlinText.LT("主人公のﾊﾟﾗﾒｰﾀｰがｱｯﾌﾟします");
		}
		
		return str;
	} //getItemExplainText
	
	public int GetTouchValue(int type, int index)
	{
		// Clears the low 16 bits so that entries carrying an index in those bits still match the
		// case values, e.g. 262144+3 reads scrollFocus_.
		type &= ~0xffff;
		switch (type)
		{
			case 851968: 	return newGameRoadSelectFocus_;
			case 786432: 	return nextGameSelect_;
			case 131072: 	return winExeNum_;
			case 917504: 	return menuMainFocus_;
			case 983040:	return helpFocus_.y;
			case 262144: 	return scrollFocus_;
			case 196608: 	return (winFocus_ == null ) ? 0 : winFocus_[0];
			case 1048576: 	return ( winFocus_ == null || winFocus_.Length <= 1 ) ? 0 : winFocus_[1];
			// These two cases check only winFocus_, then index the problem arrays with
			// winFocus_[0].
			case 1441792: 	return ( winFocus_ == null ) ? 0 : problemFocus_[ winFocus_[0] ];
			case 1114112: 	return ( winFocus_ == null ) ? 0 : problemWorkFocus_[ winFocus_[0] ];
			case 1179648:	return createStartTmpFocus_.y;
			case 1245184:	return writingCompParamCheckFocus_;
			case 1310720: 	return getStateFocus_.y;
			case 1376256:	return detailsFocus_.y;
			// Packs the trophy grid position as x*10+y; SetTouchValue unpacks it the same way, so
			// y must stay below 10.
			case 1507328:	return trophyFocus_.x*10 + trophyFocus_.y;
			case 1572864:	return trophyPageFocus_;

			case 589824: 	return ap_.systemSettingInfo_[2];
			case 524288: 	return ap_.systemSettingInfo_[1];
			case 458752: 	return ap_.systemSettingInfo_[0];
			case 393216: 	return ap_.systemSettingInfo_[8];
			case 1638400: 	return ap_.player.stateList[9];
			
			case 1703936: 	return ap_.lifeRyhthm_;
			
			case 1769472: 	return selectObjWorkFocus_;
			case 65536: 	return 0;
			default:
				break;
		}
		return 0;
	} //getTouchValue
	
	public void SetTouchValue(int type, int value)
	{
		// Uses the same masking as GetTouchValue so both resolve a type to the same field.
		type &= ~0xffff;
		switch (type)
		{
			case 851968:	newGameRoadSelectFocus_ = value;				break;
			case 786432:	nextGameSelect_ = value;						break;
			case 131072:	winExeNum_ = value;								break;
			// Choosing another main menu item also resets the submenu focus, list and open timer.
			case 917504:
				menuMainFocus_ = value;
				winFocus_[0] = 0;
				subMenuList = null;
				subMenuOpenTime_ = 0;
				break;
			case 983040: helpFocus_.y = value; break;
			case 262144: scrollFocus_ = value; break;
			// Besides storing the focus, on the title screen this mirrors it into
			// titleEndingFocus_ in mode 1, and returns winExeNum_ 2 or 3 to 1.
			case 196608: 
				if ( winFocus_ != null ){
					winFocus_[0] = value;
					/* タイトル画面の処理 */
					if ( this.winType_ == TYPE_TITLE && titleMode_ == 1 ){
						titleEndingFocus_ = value;
					}
					/* 同上 */
					if ( this.winType_ == TYPE_TITLE ){
						if ( winExeNum_ == 2 || winExeNum_ == 3 ){
							winExeNum_ = 1;
						}
					}
					// In window type 17 at step 0, the newly selected problem's work focus starts
					// from 0.
					if ( this.winType_ == 17 && winExeNum_ == 0 ){
						problemWorkFocus_[winFocus_[0]] = 0;
					}
				}
				break;
			case 1048576: if ( winFocus_ != null && 1 < winFocus_.Length ){ winFocus_[1] = value; } break;
			case 1441792: problemFocus_[winFocus_[0]] = value; break;
			case 1114112: problemWorkFocus_[ winFocus_[0] ] = value; break;

			case 1245184: writingCompParamCheckFocus_ = value; break;
			case 1179648: createStartTmpFocus_.y = value; break;
			case 1310720: getStateFocus_.y = value; break;
			case 1376256: detailsFocus_.y = value; break;
			// Example: 23 gives x=2 and y=3.
			case 1507328: trophyFocus_.x = (value / 10); trophyFocus_.y = (value % 10); break;
			case 1572864: trophyPageFocus_ = value; break;
			
			case 1835008:
				Main.QRCode = true;
				GameDefines.canclickbutton = true;
				break;
			case 1900544:
				// Reads the stored key before setting it, so the first click reports 0 and every
				// later one reports 1.
				siteClickFlag_ = UnityEngine.PlayerPrefs.HasKey("isclick") ? 1 : 0;
				if (siteClickFlag_ == 0)
				{
					UnityEngine.PlayerPrefs.SetInt("isclick", 1);
				}
				// The report is sent on its own thread so the page opens without waiting for the
				// request.
				java.lang.JThread _jthread = new java.lang.JThread(OnClick);
				_jthread.Start();
				UnityEngine.Application.OpenURL(GameDefines.ButtonsURL_SeltSite);
				break;
			case 65536:
				// Converts the value into a single key bit and feeds it in as a key press.
				Canvas.GetInstance().KeyClick(1 << value);
				break;
			case 393216: ap_.systemSettingInfo_[8] = value; break;
			case 458752: ap_.systemSettingInfo_[0] = value; break;
			case 524288:
				// Unchanged volumes return early so the volume is not reapplied.
				if (ap_.systemSettingInfo_[1] == value)	break;
				ap_.systemSettingInfo_[1] = value;
				SoundManager.GetInstance().SetVolBgm( SoundManager.ToVol( ap_.systemSettingInfo_[1] ) );
				break;
			case 589824:
				if (ap_.systemSettingInfo_[2] == value)	break;
				ap_.systemSettingInfo_[2] = value;
				SoundManager.GetInstance().SetVolSe( SoundManager.ToVol( ap_.systemSettingInfo_[2] ) );
				// Plays a sample sound at the new effect volume.
				ap_.sndMana_.PlaySe(5);
				break;
				
			case 1638400: ap_.player.stateList[9] = value; break;
			case 1703936: ap_.lifeRyhthm_ = value; break;
			
			case 1769472: selectObjWorkFocus_ = value; break;
			default:
				break;
		}
	} //setTouchValue
	/// <summary>
	/// First-click flag set by SetTouchValue just before OnClick runs on its thread.
	/// </summary>
	private int siteClickFlag_;
	private void OnClick()
    {
        try
        {
            // Builds the report query from the first-click flag, channel id, game id, player id
            // and a fixed button id.
            int isclick = siteClickFlag_;
            string channel = "&channel=" + ThirdPartyPlatform.ChannelId;
            string pid = "&pid=" + GameDefines.GAME_ID;
            string roleid = "&roleid=" + Singleton<Globals>.Instance.MGameDataManager.MActorData.PlayerID;
			string buttonid = "&buttonid=0";
			string isclickstr = "&isclick=" + isclick; //初回は0, 2回目以降は1

            Http.Connect(cfg.MyConfig.URL_SITECLICK + pid + channel + roleid + buttonid + isclickstr, null);
        }
        catch (Exception e)
        {
            // Failures are only logged so an exception does not escape the background thread.
            Debug.LogWarning(e);
        }
    }

	public static void ResetTouchList()
	{
		// Clears the list shared by all windows, which DrawWindowBottom checks when choosing its
		// touch margin.
		evTouchList_.Clear();
	}
	public static void AddTouchList(int id ,int x = 0, int y = 0, int w = 0, int h = 0, int val = 0, TouchOption opt = null )
	{
		sEvTouchPoint tmp = new sEvTouchPoint();
		
		tmp.id	= id;
		tmp.x	= x;
		tmp.y	= y;
		tmp.w	= w;
		tmp.h	= h;
		tmp.val	= val;
		tmp.opt = opt;
		
		evTouchList_.Add( tmp );
	}
	
	public static void AddTouchListEx( int id ,int x = 0, int y = 0, int w = 0 , int h = 0, int val = 0, TouchOption opt = null )
	{
		// Adds the current draw offset so touch areas line up with content drawn after AddOffSet
		// calls.
		AddTouchList( id, x + GraphicsEx.getDrawOffsetPosX() ,y + GraphicsEx.getDrawOffsetPosY(), w, h, val, opt );
	}
	
	public static void AttachTouchList( Graphics g )
	{
		for(int i = 0 ; i < evTouchList_.Size() ; i ++)
		{
			sEvTouchPoint tmp = (sEvTouchPoint)evTouchList_.ElementAt(i);
			
			// Entries with id 2 are passed to GameView by id alone; all others are sent with their
			// rectangle and value, and with the option only when one was set.
			if( tmp.id == 2 )
			{
				surface.GameView.AddTouch(tmp.id);
			}
			else
			{
				if(tmp.opt != null)
				{
					surface.GameView.AddTouch(g, tmp.id, tmp.x, tmp.y, tmp.w, tmp.h, tmp.val, tmp.opt);
				}
				else
				{
					surface.GameView.AddTouch(g, tmp.id, tmp.x, tmp.y, tmp.w, tmp.h, tmp.val);
				}
			}
		}
	}    	
    
    public override int GetHashCode() {
    	return base.GetHashCode();
    }

	//--------------------------------------------------
	public void TextLayOutSet( int areaX , int areaY )
	{
	}

	//--------------------------------------------------
	//テキストレイアウト更新
	public bool UpdateTextLayout(int pageNum)
	{
		// Runs the current page's layout for one frame; with no layout for this page, true is
		// returned at once.
		if ( textLays_ != null && winFocus_[0] < textLays_.Length && textLays_[ winFocus_[0] ] != null )
		{
			textLays_[ winFocus_[0] ].Frame();
		}
		else {
			return true;
		}

		// On the key press, an unfinished page is flushed to show the rest, and a finished page
		// moves to the next one.
		if( CanvasEx.GetKeyD(gc_ , 1048576 ) )
		{
			if ( !textLays_[ winFocus_[0] ].IsEnd() )
			{
				textLays_[ winFocus_[0] ].Flush();
			}
			else {
				winFocus_[0] ++;
				
				// Past the last page, focus stays on the last page and true signals that the text
				// has ended.
				if ( textLays_.Length-1 < winFocus_[0] )
				{
					winFocus_[0] = textLays_.Length-1;
					return true;
				}
			}
		}
		return false;
	}
	
	//--------------------------------------------------
	//テキストレイアウト描画
	public void DrawTextLayout( Graphics g , int darwX, int drawY )
	{
		if ( textLays_ != null && winFocus_[0] < textLays_.Length && textLays_[ winFocus_[0] ] != null )
		{
			// Adds the current offset so the text moves with the rest of the window.
			textLays_[ winFocus_[0] ].Draw(g, darwX + GraphicsEx.GetOffSetPosX() , drawY + GraphicsEx.GetOffSetPosY());
		}
	}
	public TextFormat LF( string format )
	{
		return TextFormat.Create( format );
	}
}
}
