/*
 * Draws and drives three EventWindow screens: an equipment replacement screen, a profile window
 * and a comic details list. winExeNum_ selects the sub-screen, and winFocus_ holds cursor and page
 * indices that the Pro methods update and the Draw methods read. The two static Create methods
 * construct windows and fill the lists the other methods index. Those lists are profilePlanList_
 * for the profile and detailsComicList_ with detailsFocus_ for the details screen. Each Create
 * method has to run before the matching Pro or Draw method. The replacement screen reads
 * selectObjList_, whose int.MinValue entries mark unused slots, and the point arrays
 * selectObjTmpPoint_ and selectObjPointPos_.
 */
using java.lang;
using java.util;
using bririlin.unity.surface;
using bririlin.unity.ui;
using bririlin.unity.util;
using main;
using mySystem.lib.geom;
using mySystem.lib.graphics;
using mySystem.resource;
using mySystem.ui;
using objects;
using script;
using system;

namespace resource
{
    public partial class EventWindow
    {
        #region 家具置き
        /// <summary>
        /// 家具置き換えの描画
        /// </summary>
        private void DrawObjSelect( Graphics g )
        {
            // State 0 is the selection screen, and states 1 and 2 are the confirmation dialog
            // drawn further down; the two blocks are separate ifs but their conditions cannot both
            // hold.
            if( winExeNum_ == 0 )
            {
                int w = EventWindow.DISP_WINDOW_WITDH;
                int h = 218;
                AppData.DrawWindow( g, 5, system.BririlinText.LT( "機材の置き換え" ), w, h, 0, null, true, false );

                g.SetColor( 154, 201, 192 );
                GraphicsEx.DrawRectEx( g, 15, 39, 49, 49 );

                // 変更前
                string name = system.BririlinText.LT( "変更前" );

                // Preview origin for the current object; for defType 4 it moves 20 px left and up,
                // from (15,65) to (-5,45), so that sprite lands inside the 48x48 clip box.
                int xx = 15, yy = 65;

                if( selectObjDefType_ == 4 )
                {
                    xx -= 20;
                    yy -= 20;
                }

                // The clip keeps the sprite inside the 49x49 frame just drawn, one pixel in from
                // its border.
                GraphicsEx.SetClipEx( g, 16, 40, 48, 48 );
                MySprite draw = null;
                ImageManager mg = null;
                // Type 2 objects take their sprite from objImg via itemDrawInfo, indexed by the
                // object's imgID_ in column 1. Every other type indexes roomDrawInfo directly by
                // object id from roomImg. winFocus_[0] is the id of the current object.
                if( selectObjDefType_ != 2 )
                {
                    mg = ap_.roomImg;
                    draw = RoomObject.roomDrawInfo[ winFocus_[0] ];
                }
                else
                {
                    mg = ap_.objImg;
                    int index = ap_.objData_[2][winFocus_[0]].imgID_;
                    draw = RoomObject.itemDrawInfo[index][1];
                }
                // mg is chosen once here and reused for the after preview, which is valid because
                // both previews share selectObjDefType_.
                GraphicsEx.DrawImageEx( g, mg.GetImg( draw.imageID ), draw, xx, yy );
                GraphicsEx.ClearClipEx( g );

                g.SetColor( 215, 243, 228 );
                GraphicsEx.FillRectEx( g, 22, 31, g.GetFont( null ).StringWidth( name ) + 2, 15 );
                g.SetColor( GraphicsEx.DEFAULT_COLOR_BLACK );
                GraphicsEx.DrawStringEx( g, name, 23, 44, 1 );

                // 変更後
                g.SetColor( 154, 201, 192 );
                GraphicsEx.DrawRectEx( g, 15, 100, 49, 49 );

                xx = 15;
                yy = 126;

                if( selectObjDefType_ == 4 )
                {
                    xx -= 20;
                    yy -= 20;
                }

                GraphicsEx.SetClipEx( g, 16, 101, 48, 48 );
                if( selectObjDefType_ != 2 )
                {
                    // The after preview shows the candidate under the list cursor: winFocus_[1] is
                    // a list position, and selectObjList_ maps it to an object id.
                    draw = RoomObject.roomDrawInfo[ selectObjList_[winFocus_[1]] ];
                }
                else
                {
                    int index = ap_.objData_[2][selectObjList_[winFocus_[1]]].imgID_;
                    draw = RoomObject.itemDrawInfo[index][1];
                }
                GraphicsEx.DrawImageEx( g, mg.GetImg( draw.imageID ), draw, xx, yy );
                GraphicsEx.ClearClipEx( g );

                GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg( 7 ), 33, 88, 170, 109, 14, 12 );

                // 候補リスト
                int itemLength = 0;
                // Counts real entries only; unused slots hold int.MinValue. Example: {0, 3,
                // MinValue} gives 2.
                for( int i = 0; i < selectObjList_.Length; i++ )
                {
                    if( selectObjList_[i] != int.MinValue )
                    {
                        itemLength++;
                    }
                }

                int from = this.selectObjWorkFocus_;
                int length = itemLength;
                if( from < 0 )
                {
                    from = 0;
                }
                // With four or fewer entries the scroll bar is registered with length 0 and page
                // size 1. Otherwise it gets the entry count and page size 5. Example: 3 entries
                // give length 0; 7 entries give length 7, page 5.
                int pageMax = 5;
                if( ( length - ( 4 ) ) <= 0 )
                {
                    from = 0;
                    length = 0;
                    pageMax = 1;
                }
                AddTouchListEx( 12, EventWindow.DISP_SCROLL_BAR_X, 26, 3, 178, 1769472, TouchOption.Create(
                        length,
                        pageMax, 1048576 ) );
                // Converts the absolute cursor index into a visible row 0..4. Example: window
                // start 3 and cursor 5 give row 2. If no visible row matches, lsnFocus keeps the
                // absolute index.
                int lsnFocus = this.winFocus_[1];
                for( int item = 0; item < 5; item++ )
                {
                    if( ( this.selectObjWorkFocus_ + item ) == this.winFocus_[1] )
                    {
                        lsnFocus = item;
                    }
                }
                g.SetColor( GraphicsEx.DEFAULT_CURSOR_COLOR );
                GraphicsEx.FillRectEx( g, 74, 36 + ( 16 * lsnFocus ) + 2, 137, 15 );

                int dispPos = 0;
                // Walks at most five slots from the scroll start. The bounds test stops at the
                // array end, and dispPos only advances for drawn entries, so skipped slots leave
                // no gap.
                for( int item = this.selectObjWorkFocus_; item < this.selectObjWorkFocus_ + 5; item++ )
                {
                    if( ( item < selectObjList_.Length ) && ( selectObjList_[item] != int.MinValue ) )
                    {
                        // 現在のポイント実表示
                        int[] ints = ap_.player.itemList[selectObjDefType_][selectObjList_[item]];
                        // ints comes from the player's item list for this type and id, and its
                        // first value is also printed as the count. An entry is drawn black when
                        // that value is nonzero or the id is 0, and gray otherwise.
                        if( ints[0] != 0 || ( selectObjList_[item] == 0 ) )
                        {
                            g.SetColor( GraphicsEx.DEFAULT_COLOR_BLACK );
                        }
                        else
                        {
                            g.SetColor( GraphicsEx.DEFAULT_COLOR_GRAY );
                        }
                        ObjectData obj = ap_.objData_[selectObjDefType_][selectObjList_[item]];

                        // Id 0 gets a full-width space prefix. Non-type-2 entries append another
                        // one, so id 0 there gets two and others one, while type 2 ids other than
                        // 0 get none.
                        string cursol = string.Empty;
                        if( selectObjList_[item] == 0 )
                        {
                            cursol = "　";
                        }

                        // Row 1 of common image 134, offset 24 px down in the source, is used for
                        // the focused row and row 0 for the others.
                        int row = ( ( lsnFocus == dispPos ) ? 1 : 0 );

                        GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg( 134 ), 72, ( 45 + ( dispPos * 24 ) ) - 14, 0, 24 * row, 150, 24 );
                        if( selectObjDefType_ == 2 )
                        {
                            GraphicsEx.DrawStringEx( g, cursol + obj.name, 80, 46 + ( dispPos * 24 ) + 2, 1 );

                            if( selectObjList_[item] != 0 )
                            {
                                // Shows the next level while LvUpScr_ is longer than Lv, else
                                // LvMax. Example: Lv 2 with length 3 shows "Lv3"; with length 2 it
                                // shows "LvMax".
                                if( obj.LvUpScr_.Length > obj.Lv )
                                {
                                    GraphicsEx.DrawStringEx( g, "Lv" + ( obj.Lv + 1 ), 164, 46 + ( dispPos * 24 ) + 2, 1 );
                                }
                                else
                                {
                                    GraphicsEx.DrawStringEx( g, "LvMax", 164, 46 + ( dispPos * 24 ) + 2, 1 );
                                }
                            }
                        }
                        else
                        {
                            cursol += "　";
                            GraphicsEx.DrawStringEx( g, cursol + obj.name, 80, 46 + ( dispPos * 24 ) + 2, 1 );
                        }
                        // Id 0 gets no count; it is also the id whose confirmation text is 撤去した
                        // instead of 設置した.
                        if( selectObjList_[item] != 0 )
                        {
                            GraphicsEx.DrawAnchorString( g, string.Empty + ints[0], 205, 46 + ( dispPos * 24 ) + 2, 4 );
                        }
                        // Each drawn row registers a 150x24 touch area whose value ORs the
                        // absolute list index item into 1048576, so entries scrolled off stay
                        // distinguishable.
                        AddTouchListEx( 11, 72, ( ( 45 + ( dispPos * 24 ) ) - 14 ), 150, 24, 1048576 | item, TouchOption.Create(
                            16 ).Margin( 0, 0, 0, 0 ) );
                        dispPos++;
                    }
                }

                // 能力明記
                string[] skillStrList = Player.skillStrList;

                g.SetColor( 154, 201, 192 );
                int shadowY = 160;
                GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg( 138 ), 9, shadowY );

                // Six labels sit in three columns 71 px apart and two rows 19 px apart. item =
                // itemX*2 + itemY fills column by column (0,1 / 2,3 / 4,5). In English the font
                // shrinks by one point per label and is restored after it.
                for( int itemX = 0; itemX < 3; itemX++ )
                {
                    for( int itemY = 0; itemY < 2; itemY++ )
                    {
                        int item = ( itemX * 2 ) + itemY;

                        g.SetColor( 59, 112, 112 );
                        if( Language.English() )
                        {
                            GraphicsEx.SetFontSize( g, GraphicsEx.DEFUALT_FONT_SIZE - 1 );
                        }
                        GraphicsEx.DrawStringEx( g, Player.skillStrList[item], 16 + ( itemX * 71 ), shadowY + ( itemY * 19 ) + 15, 1 );

                        if( Language.English() )
                        {
                            GraphicsEx.SetFontSize( g, GraphicsEx.DEFUALT_FONT_SIZE );
                        }
                    }
                }

                // 能力の増減
                for( int itemX = 0; itemX < 3; itemX++ )
                {
                    for( int itemY = 0; itemY < 2; itemY++ )
                    {
                        int item = ( itemX * 2 ) + itemY;

                        // Delta between the focused candidate's parameter and the currently placed
                        // roomObj_ parameter. Example: 5 vs 3 gives up = 2, drawn as ":2" from
                        // glyph row 80. 0 is drawn as "0" with no colon. -4 is drawn as ":4" from
                        // glyph row 67, so the sign shows only through the glyph row.
                        int up = ap_.objData_[selectObjDefType_][selectObjList_[winFocus_[1]]].GetParam( item ) - ap_.objData_[roomObj_.defType][roomObj_.objType_].GetParam( item );
                        if( up >= 0 )
                        {
                            AppData.DrawNumImage( g, ap_.commonImg.GetImg( 1 ), ( up <= 0 ? string.Empty : ":" ) + up, 78 + ( itemX * 71 ), shadowY + ( itemY * 19 ) + 4, 1, 80, 8, 12, 0, 4 );
                        }
                        else
                        {
                            AppData.DrawNumImage( g, ap_.commonImg.GetImg( 1 ), ":" + JMath.Abs( up ), 78 + ( itemX * 71 ), shadowY + ( itemY * 19 ) + 4, 1, 67, 8, 12, 0, 4 );
                        }
                    }
                }
            }
            // Both dialog states share this layout; state 1 blinks pending changes and state 2
            // shows the totals.
            if( winExeNum_ == 1 || winExeNum_ == 2 )
            {
                // ダイアログ
                int w = EventWindow.DISP_DIALOG_WITDH;
                int h = EventWindow.DISP_DIALOG_HEIGHT;
                AppData.DrawWindow( g, 0, system.BririlinText.LT( "機材の置き換え" ), w, h, 0, null, true, true );
                g.SetColor( GraphicsEx.DEFAULT_COLOR_BLACK );
                MySprite draw = null;
                ImageManager mg = null;

                // The preview is skipped when there is no room object. Type 2 objects use objImg
                // at offset (15,60), while other types use roomImg at (0,25).
                if( roomObj_ != null )
                {
                    g.SetColor( Graphics.GetColorOfRGB( 172, 218, 255 ) );
                    GraphicsEx.FillRectEx( g, 12, 23, 60, 70 );
                    GraphicsEx.SetClipEx( g, 13, 26, 59, 52 );
                    if( roomObj_.defType != 2 )
                    {
                        mg = ap_.roomImg;
                        draw = RoomObject.roomDrawInfo[roomObj_.objType_];
                        GraphicsEx.DrawImageEx( g, mg.GetImg( draw.imageID ), draw, 0, 25 );
                    }
                    else
                    {
                        mg = ap_.objImg;
                        int index = ap_.objData_[2][roomObj_.objType_].imgID_;
                        draw = RoomObject.itemDrawInfo[index][1];
                        GraphicsEx.DrawImageEx( g, mg.GetImg( draw.imageID ), draw, 15, 60 );
                    }

                    GraphicsEx.ClearClipEx( g );
                    g.SetColor( GraphicsEx.DEFAULT_COLOR_BLACK );

                    // 施設名

                    if( Language.English() )
                    {
                        // The name font is three points smaller in English and two otherwise, then
                        // reset to default after drawing.
                        GraphicsEx.SetFontSize( g, GraphicsEx.DEFUALT_FONT_SIZE - 3 );
                    }
                    else
                    {
                        GraphicsEx.SetFontSize( g, GraphicsEx.DEFUALT_FONT_SIZE - 2 );
                    }
                    GraphicsEx.DrawAnchorString( g, this.ap_.objData_[roomObj_.defType][roomObj_.objType_].name, 42, h - 42, 2 );

                    GraphicsEx.SetFontSize( g, GraphicsEx.DEFUALT_FONT_SIZE );
                }

                // 能力

                g.SetColor( 59, 112, 112 );
                // Totals from GetTotalParam are read only in state 2.
                int[] skilPoints = ap_.player.GetTotalParam();
                int[] dispX = new int[] { 150, 212 };

                // This grid is two columns of three, with item = itemX*3 + itemY, so column 0
                // holds 0..2, unlike the three-column grid on the selection screen. The second
                // column is shifted 15 px right.
                for( int itemX = 0; itemX < 2; itemX++ )
                {
                    for( int itemY = 0; itemY < 3; itemY++ )
                    {
                        int item = ( itemX * 3 ) + itemY;
                        int xx = 0;
                        if( itemX != 0 )
                        {
                            xx += 15;
                        }

                        if( Language.English() )
                        {
                            GraphicsEx.SetFontSize( g, GraphicsEx.DEFUALT_FONT_SIZE - 1 );
                        }
                        GraphicsEx.DrawStringEx( g, Player.skillStrList[item], ( dispX[itemX] - 74 ) + xx, 46 + ( itemY * 17 ), 1 );

                        if( Language.English() )
                        {
                            GraphicsEx.SetFontSize( g, GraphicsEx.DEFUALT_FONT_SIZE );
                        }
                        // Clipping each value cell to 92x15 cuts off the sliding number in state 2
                        // at the cell edges.
                        GraphicsEx.SetClipEx( g, ( dispX[itemX] - 74 ) + xx, ( 46 + ( itemY * 17 ) ) - 14, 92, 15 );

                        int percentAdjust = !Language.English() ? -2 : 1;
                        // In state 1 a nonzero pending change is drawn only on frames where the
                        // blink flag is set. Negative values show their magnitude from glyph row
                        // 67 with an 8x4 image, positive ones use row 80 with an 8x8 image. The
                        // width returned by DrawNumImage places that image 11 px left of the
                        // number's extent.
                        if( ( winExeNum_ == 1 ) && winBlinkCount_.GetFlag() && ( selectObjTmpPoint_[item] != 0 ) )
                        {
                            if( selectObjTmpPoint_[item] < 0 )
                            {
                                int add = AppData.DrawNumImage( g, ap_.commonImg.GetImg( 1 ), string.Empty + ( -selectObjTmpPoint_[item] ), dispX[itemX] + percentAdjust, 35 + ( itemY * 17 ), 1, 67, 8, 12, 0, 4 );
                                GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg( 1 ), ( dispX[itemX] - add ) - 8 - 3, 39 + ( itemY * 17 ), 81, 71, 8, 4 );
                            }
                            else
                            {
                                int add = AppData.DrawNumImage( g, ap_.commonImg.GetImg( 1 ), string.Empty + ( selectObjTmpPoint_[item] ), dispX[itemX] + percentAdjust, 35 + ( itemY * 17 ), 1, 80, 8, 12, 0, 4 );
                                GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg( 1 ), ( dispX[itemX] - add ) - 8 - 3, 37 + ( itemY * 17 ), 82, 82, 8, 8 );
                            }
                        }

                        if( winExeNum_ == 2 )
                        {
                            // The vertical offset is selectObjPointPos_ scaled down by 4096 with
                            // integer division. Example: 40960 draws the total 10 px lower, and
                            // anything under 4096 adds nothing.
                            AppData.DrawNumImage( g, ap_.commonImg.GetImg( 1 ), string.Empty + skilPoints[item], dispX[itemX] + percentAdjust, ( 35 + ( itemY * 17 ) ) + ( selectObjPointPos_[item] / 4096 ), 1, 80, 8, 12, 0, 4 );
                        }

                        GraphicsEx.ClearClipEx( g );
                    }
                }
                // The bottom message appears, in either dialog state, only once every entry of
                // selectObjPointPos_ is 0.
                bool finFlag = true;

                for( int item = 0; item < this.selectObjPointPos_.Length; item++ )
                {
                    if( selectObjPointPos_[item] != 0 )
                    {
                        finFlag = false;
                    }
                }

                if( finFlag )
                {
                    if( selectObjList_[winFocus_[1]] == 0 )
                    {
                        DrawWindowBottom( g, w, h - 14, system.BririlinText.LT( "撤去した" ), true, -1, -1, -1 );
                    }
                    else
                    {
                        DrawWindowBottom( g, w, h - 14, system.BririlinText.LT( "設置した" ), true, -1, -1, -1 );
                    }
                }
            }
        }
        #endregion
        #region プロフィール

        /// <summary>
        /// プロフィールウィンドウを作成します
        /// </summary>
        /// <param name="after"></param>
        public static EventWindow CreateProfileWindow( int after )
        {
            // Plans are taken from index 1 upward where openPlan_ is 0, and index 0 is never
            // considered. Example: openPlan_ = {x, 0, 1, 0} collects plans 1 and 3 in that order.
            EventWindow rs = new EventWindow( 7, after, 1 );
            rs.profilePlanList_ = new Vector();
            // プランリスト作成
            for( int i = 1; i < rs.ap_.player.openPlan_.Length; i++ )
            {
                if( rs.ap_.player.openPlan_[i] == 0 )
                {
                    rs.profilePlanList_.AddElement( rs.ap_.planData_[i] );
                }
            }
            return rs;
        }

        bool ProProfile()
        {
            gc_.SetSoftLabel( string.Empty, system.BririlinText.LT( "戻る" ), null, null );
            // Pressing key 4194304 closes the window by returning true before any paging runs.
            if( CanvasEx.GetKeyD( gc_, 4194304 ) )
            {
                return true;
            }
            // This is the ceiling of the plan count over 18. For example, 19 plans give 2 pages.
            // One more page is added because page 0 is the profile card itself.
            int totalPage = profilePlanList_.Size() / 18;
            if( profilePlanList_.Size() % 18 != 0 )
            {
                totalPage++;
            }
            // winFocus_[0] is the page index that DrawProfile renders.
            winFocus_[0] = this.FocusPro( winFocus_[0], ( totalPage + 1 ), 0 );

            return false;
        }

        /// <summary>
        /// プロフィールウィンドウを表示する
        /// </summary>
        private void DrawProfile( Graphics g )
        {
            // ウィンドウ
            int w = EventWindow.DISP_WINDOW_WITDH;
            int h = 218;

            AppData.DrawWindow( g, -1, system.BririlinText.LT( "プロフィール" ), w, h, 1, null, true, false );

            // プロフィール書式
            AppData.DrawBox( g, 8, 43, 218, 160 );

            // This must match the page count in ProProfile so the scroll bar's totalPage + 1
            // entries line up with the pages FocusPro allows.
            int totalPage = profilePlanList_.Size() / 18;
            if( profilePlanList_.Size() % 18 != 0 )
            {
                totalPage++;
            }
            AddTouchListEx( 12, 224, 51, 3, 154, 262144, TouchOption.Create( totalPage + 1, 1, 196608 ) );

            if( winFocus_[0] == 0 )
            {
                GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg( 127 ), 8, 43 );

                // 名前
                g.SetColor( Graphics.GetColorOfRGB( 255, 128, 128, 128 ) );
                GraphicsEx.SetClipEx( g, 16, 24, 88, 16 );
                g.SetColor( GraphicsEx.DEFAULT_COLOR_BLACK );

                string name = ap_.player.GetFullName();
                if( Language.English() )
                {
                    // English shows a name from GetFullNameShortening with argument 8 instead of
                    // the full name; the clip still limits it to 88x16.
                    name = ap_.player.GetFullNameShortening( 8 );
                }
                GraphicsEx.DrawStringEx( g, name, 16, 38, 1 );
                GraphicsEx.ClearClipEx( g );

                // 年齢
                GraphicsEx.DrawAnchorString( g, system.BririlinText.LT( "<0>歳", ap_.player.stateList[15] ), 135, 38, 4 );

                // 生月
                GraphicsEx.DrawAnchorString( g, system.BririlinText.LT( "<0>月生まれ", ap_.player.stateList[16] ), 207, 38, 4 );

                // 最高売り上げ
                g.SetColor( GraphicsEx.DEFAULT_COLOR_BLACK );
                GraphicsEx.DrawStringEx( g, system.BririlinText.LT( "最高売上" ), 79, 63, 1 );
                GraphicsEx.DrawAnchorString( g, system.BririlinText.LT( "<0>冊" , ap_.player.netRank_.maxSaleNum_ ), 214, 63, 4 );

                // 固有ファン数
                GraphicsEx.DrawStringEx( g, system.BririlinText.LT( "固有ﾌｧﾝ層" ), 79, 81, 1 );
                // Gauge width scales playerFan_ to a percentage of 9999 and then by 101/100,
                // truncating each step. Example: 5000 gives 50 then 50, and 9999 gives 100 then
                // 101. The marker line is drawn at the last filled column.
                int per = ( ap_.player.playerFan_ * 100 ) / 9999;
                per = ( 101 * per ) / 100;
                GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg( 14 ), 136, 72, 91, 39, per, 10 );

                // マーカー
                g.SetColor( 27, 99, 0 );
                GraphicsEx.DrawLineEx( g, 136 + per - 1, 72, 136 + per - 1, 81 );

                // 実数
                AppData.DrawNumImage( g, ap_.commonImg.GetImg( 1 ), string.Empty + ap_.player.playerFan_, 214, 72, 1, 137, 7, 9, 0, 4 );

                // パラメータ領域
                GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg( 2 ), 83, 86, 194, 179, 37, 16 );

                // 最大所有漫画数
                g.SetColor( GraphicsEx.DEFAULT_COLOR_BLACK );
                GraphicsEx.DrawStringEx( g, system.BririlinText.LT( "最大所持" ), 130, 99, 1 );
                GraphicsEx.DrawAnchorString( g, ( string.Empty + ap_.player.stateList[19] ), 214, 99, 4 );

                // 現在最大平行賞有数
                GraphicsEx.DrawStringEx( g, system.BririlinText.LT( "最大投入" ), 130, 115, 1 );
                GraphicsEx.DrawAnchorString( g, ( string.Empty + ap_.player.stateList[20] ), 214, 115, 4 );

                // 主人公の顔
                Human owner = ap_.GetPlayerHuman();
                Human.DrawHuman( g, 0, owner.headID_, owner.bodyID_, 31, 89 );

                // ランク表示
                g.SetColor( 59, 112, 112 );
                GraphicsEx.DrawStringEx( g, system.BririlinText.LT( "ﾗﾝｸ" ), 49, 139, 1 );
                g.SetColor( GraphicsEx.DEFAULT_COLOR_BLACK );
                int rankCount = 0;
                // rankCount ends at the last entry matching both the player's road and comic rank;
                // if none match, entry 0 is shown.
                for( int i = 0; i < ap_.rankData_.Length; i++ )
                {
                    RankData rk = ap_.rankData_[i];
                    if( ( rk.mode_ == ap_.player.myRoad_ ) && ( rk.rank_ == ap_.player.comicRank_ ) )
                    {
                        rankCount = i;
                    }
                }
                GraphicsEx.DrawStringEx( g, ap_.rankData_[rankCount].name_, 116, 139, 1 );
                AppData.DrawNumImage( g, ap_.commonImg.GetImg( 1 ), string.Empty + ap_.rankData_[rankCount].rank_, 92, 128, 1, 80, 8, 12, 0, 2 );

                // スキル
                int[] xy = GraphicsEx.GetOffSetPos();
                // The skill panel below is shifted up 18 px.
                GraphicsEx.AddOffSet( 0, -18 );
                g.SetColor( 101, 188, 255 );
                GraphicsEx.DrawRectEx( g, 16, 164, 189, 52 );
                g.SetColor( 249, 249, 249 );
                GraphicsEx.FillRectEx( g, 17, 165, 187, 50 );

                int[] skilPoints = ap_.player.GetTotalParam();

                if( Language.English() )
                {
                    GraphicsEx.SetFontSize( g, GraphicsEx.DEFUALT_FONT_SIZE - 1 );
                }

                // English shifts the numbers 4 px right to suit the smaller label font.
                int langAdjust = !Language.English() ? 0 : 4;

                g.SetColor( 59, 112, 112 );
                // Skills 1 and 0 fill the top row, then param = x*2 + y + 2 fills a 2x2 grid by
                // column: 2 and 3 on the left, 4 and 5 on the right.
                GraphicsEx.DrawStringEx( g, Player.skillStrList[1], 38, 179, 1 );
                AppData.DrawNumImage( g, ap_.commonImg.GetImg( 1 ), string.Empty + skilPoints[1], 104 + langAdjust, 168, 1, 80, 8, 12, 0, 4 );
                GraphicsEx.DrawStringEx( g, Player.skillStrList[0], 116, 179, 1 );
                AppData.DrawNumImage( g, ap_.commonImg.GetImg( 1 ), string.Empty + skilPoints[0], 182 + langAdjust, 168, 1, 80, 8, 12, 0, 4 );
                for( int x = 0; x < 2; x++ )
                {
                    for( int y = 0; y < 2; y++ )
                    {
                        int param = ( x * 2 ) + y + 2;

                        GraphicsEx.DrawStringEx( g, Player.skillStrList[param], 38 + ( x * 78 ), 195 + ( y * 16 ), 1 );
                        AppData.DrawNumImage( g, ap_.commonImg.GetImg( 1 ), string.Empty + skilPoints[param], 104 + ( x * 78 ) + langAdjust, 186 + ( y * 16 ), 1, 80, 8, 12, 0, 4 );
                    }
                }

                if( Language.English() )
                {
                    GraphicsEx.SetFontSize( g, GraphicsEx.DEFUALT_FONT_SIZE );
                }
                GraphicsEx.SetOffsetPos( xy[0], xy[1] );
            }

            // 所有プランリストの場合
            if( winFocus_[0] != 0 )
            {
                g.SetColor( GraphicsEx.DEFAULT_COLOR_BLACK );
                GraphicsEx.DrawAnchorString( g, system.BririlinText.LT( "所持プラン" ), 0, 38, w, 0, GraphicsEx.ANCHOR_WIDTH_CENTER );
                for( int y = 0; y < 2; y++ )
                {
                    for( int x = 0; x < 9; x++ )
                    {
                        // 枠
                        g.SetColor( 195, 218, 235 );
                        GraphicsEx.DrawRectEx( g, 13 + ( y * 106 ), 51 + ( x * 16 ), 98, 16 );

                        // 文字
                        int page = ( ( y * 9 ) + x ) + ( ( this.winFocus_[0] - 1 ) * 18 );
                        if( page < profilePlanList_.Size() )
                        {
                            PlanData plan = (PlanData)profilePlanList_.ElementAt( page );

                            int planColor = GraphicsEx.DEFAULT_COLOR_BLACK;
                            // Attribute 1 draws blue, attribute 2 green, and any other value
                            // black.
                            if( plan.attribute_ == 1 )
                            {
                                planColor = Graphics.GetColorOfRGB( 34, 108, 215 );
                            }
                            if( plan.attribute_ == 2 )
                            {
                                planColor = Graphics.GetColorOfRGB( 0, 128, 64 );
                            }
                            g.SetColor( planColor );
                            GraphicsEx.DrawStringEx( g, plan.name, 18 + ( y * 106 ), 65 + ( x * 16 ), 1 );
                        }
                        else // 領域外
                        {
                            g.SetColor( 155, 178, 195 );
                            GraphicsEx.FillRectEx( g, 13 + ( y * 106 ) + 1, 51 + ( x * 16 ) + 1, 97, 15 );
                        }
                    }
                }
            }
        }
        #endregion

        #region 詳細

        /// <summary>
        /// 詳細を作成
        /// </summary>
        public static EventWindow CreateDetails( int after, Comic com )
        {
            // The window starts in state 0 and moves to 1 only when at least one comic remains.
            // While it stays 0, ProDetiles closes it on its first call.
            EventWindow rs = new EventWindow( TYPE_DETAILS, after, 0 );
            rs.winExeNum_ = 0;

            // リスト化して渡す必要が有るので
            rs.detailsComicList_ = new java.util.Vector();
            for( int i = 0; i < rs.ap_.comicList_.Size(); i++ )
            {
                Comic c = (Comic)rs.ap_.comicList_.ElementAt( i );
                // Comics in state 1 are dropped, so the list keeps the global order minus those.
                if( c.comicState_ != 1 )// 終了済みを除外
                {
                    rs.detailsComicList_.AddElement( c );
                }
            }
            if( 0 < rs.detailsComicList_.Size() )
            {
                rs.winExeNum_ = 1;
            }
            else
            {
                // With an empty list a dialog is inserted at the front of subEvent, ahead of this
                // window.
                rs.ap_.subEvent.InsertElementAt(
                    CreateDialogWindow( -1, system.BririlinText.LT( "作品がありません" ), 0 ), 0 );
            }

            // Focus defaults to the last comic, and the loop moves it to the last comic in state
            // 12 if any. An empty list leaves x at -1, but state 0 keeps it from being used.
            rs.detailsFocus_ = new Vector2D( rs.detailsComicList_.Size() - 1, 0 );
            for( int i = 0; i < rs.detailsComicList_.Size(); i++ )
            {
                Comic c = (Comic)rs.detailsComicList_.ElementAt( i );
                if( c.comicState_ == 12 )
                {
                    rs.detailsFocus_.x = i;
                }
            }

            // 主に主人公会話から飛んでらした時様に一応取っておく。
            rs.winCom_ = com;
            return rs;
        }

        /// <summary>
        /// 一覧型ウィンドウ
        /// </summary>
        private bool ProDetiles()
        {
            // 空っぽの場合
            if( winExeNum_ == 0 )
            {
                return true;
            }
            // 詳細
            if( winExeNum_ == 1 )
            {
                gc_.SetSoftLabel( system.BririlinText.LT( "詳細" ), system.BririlinText.LT( "戻る" ), null, null );
                if( CanvasEx.GetKeyDtoA( gc_, 4194304 ) )
                {
                    // Closing marks this window's background for refresh. When subEvent holds more
                    // than one element, the one at index 1 is marked as well.
                    refreshBackImgFlag_ = true;

                    // 今回の最初が主人公会話から(初回脚本と進捗の間に入りますよ)
                    if( 1 < ap_.subEvent.Size() )
                    {
                        EventWindow end = (EventWindow)ap_.subEvent.ElementAt( 1 );
                        end.refreshBackImgFlag_ = true;
                    }
                    return true;
                }
                if( CanvasEx.GetKeyD( gc_, 2097152 ) )
                {
                    refreshBackImgFlag_ = true;
                    // The info window goes to the front of subEvent; returning false keeps this
                    // window underneath it.
                    ap_.subEvent.InsertElementAt( CreateComicParamInfo( -1 ), 0 );
                    return false;
                }

                // アイテム数
                Comic com = null;
                if( winCom_ != null )
                {
                    com = winCom_;
                }
                else
                {
                    // Changing comics resets the menu cursor to the top so it cannot point past a
                    // shorter menu.
                    int itemBefore = detailsFocus_.x;
                    detailsFocus_.x = FocusPro( detailsFocus_.x, detailsComicList_.Size(), 1 );
                    if( itemBefore != detailsFocus_.x )
                    {
                        detailsFocus_.y = 0;
                    }
                    com = (Comic)detailsComicList_.ElementAt( detailsFocus_.x );
                }

                // Menu length is 2 by default, 4 for states 12 and 13, and 1 for state 4.
                int itemMax = 2;
                // 作るメニューなら最大ね
                if( com.comicState_ == 12 ||
                    com.comicState_ == 13 )
                {
                    itemMax = 4;
                }
                // 脚本で書かない読切は、書き上げられない
                if( com.comicState_ == 4 )
                {
                    itemMax = 1;
                }
                if( CanvasEx.GetKeyDtoA( gc_, 131072 ) )
                {
                    detailsFocus_.y--;
                    if( detailsFocus_.y < 0 )
                    {
                        detailsFocus_.y = 0;
                    }
                }
                if( CanvasEx.GetKeyDtoA( gc_, 524288 ) )
                {
                    detailsFocus_.y++;
                    if( ( itemMax - 1 ) < detailsFocus_.y )
                    {
                        detailsFocus_.y = itemMax - 1;
                    }
                }
                // Re-clamps every frame because itemMax can shrink without a key press, for
                // example when the focused comic changes. Example: y = 3 on a 4-item menu becomes
                // 1 on a 2-item menu.
                if( ( itemMax - 1 ) < detailsFocus_.y )
                {
                    detailsFocus_.y = itemMax - 1;
                }
                // 作成可能である漫画の場合
                if( CanvasEx.GetKeyD( gc_, 1048576 ) && ( detailsFocus_.y == 0 ) && ( com.comicState_ == 4 ) )
                {
                    refreshBackImgFlag_ = true;
                    ap_.subEvent.AddElement( CreateWritingCompleteWindow( -1, com ) );
                    return true;
                }
            }

            return false;
        }
        #endregion
    }
}
