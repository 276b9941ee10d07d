/*
 * Renders the room grid and everything in it for one frame, back to front. Floors, edge strips and
 * wall bases are drawn straight away; wall halves, placed objects, the kind-6 sprites and people
 * are then queued into ap_ with InsertGameObject as a kind code, an index and a foot-point depth
 * key. ap_.Zsort orders that queue, and a switch on the kind code draws each entry. Overlays that
 * sit above the scene follow: sleep and dream panels, talk balloons, desk buttons, cursors,
 * storage and level-up markers, watch and progress gauges, and debug lines. Drawing is bracketed
 * by UseCamera and UnuseCamera, and the method ends by registering this frame's touch areas.
 */
using UnityEngine;

namespace form {

    public partial class GameScene : MyFormBase {

        /// <summary>
        /// Reads ap_ room, human and player state. It writes drawing output, the z-sort queue,
        /// touch registrations, errLine_, arrowMoveCount_ and the player's sleep animation counter.
        /// </summary>
        private void DrawField(bririlin.unity.ui.Graphics g) {
            // The camera is set and switched on before any drawing, so every call until
            // UnuseCamera at the end goes through it. ZSrotListClear drops the previous frame's
            // queue so old keys are not sorted again.
            mySystem.ui.GraphicsEx.SetCamera(ap_.mainCamera_);
            mySystem.ui.GraphicsEx.UseCamera();
            ap_.ZSrotListClear();
            for (int i = 0; i < ap_.room_.Length; i++) {
                for (int j = 0; j < ap_.room_[i].Length; j++) {
                    if (ap_.room_[i][j] != null) {
                        // Isometric placement: each step in j moves 94 right and 47 down, each
                        // step in i moves 94 left and 47 down, and the next two lines shift each
                        // row a further 32 left and 16 down. For i = 1, j = 2 this gives posX =
                        // 188 - 94 - 32 = 62 and posY = 47 + 94 + 16 = 157.
                        int posX = j * 94 - i * 94;
                        int posY = i * 47 + j * 47;
                        // heightの影響を受ける
                        posX -= i * 32;
                        posY += i * 16;
                        // This first pass uses the two-argument wall calls. The same walls are
                        // drawn again later from the sorted queue with the three-argument
                        // overloads, once per half.
                        ap_.room_[i][j].DrawWallTop(g, true);
                        ap_.room_[i][j].DrawWallLeft(g, true);
                        ap_.room_[i][j].Draw(g, posX, posY);
                        // A floorType_ of -1 marks a cell with no floor, so it gets no edge
                        // strips, and its neighbours treat it as open space.
                        if (ap_.room_[i][j].floorType_ != -1) {
                            // The right strip shows where the floor stops along j: at the last
                            // column, or when the next cell is null or floorless. Both strips come
                            // from floor-set image 3, each with its own source rectangle.
                            bool drawRightEdge = false;
                            if (j == ap_.room_[i].Length - 1 && (ap_.room_[i][j] != null)) {
                                drawRightEdge = true;
                            } else if (((j + 1) <= ap_.room_[i].Length - 1) && (ap_.room_[i][j + 1] == null || ap_.room_[i][j + 1].floorType_ == -1)) {
                                drawRightEdge = true;
                            }
                            if (drawRightEdge) {
                                mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.getFloorSetImg().GetImg(3), posX + 94, posY + 47, 94, 0, 126, 81);
                            }
                            // Same test along i: drawn on the last row, or when the cell at i + 1
                            // in this column is null or floorless.
                            bool drawLowerEdge = false;
                            if (i == ap_.room_.Length - 1 && (ap_.room_[i][j] != null)) {
                                drawLowerEdge = true;
                            } else if (((i + 1) <= ap_.room_.Length - 1) && (ap_.room_[i + 1][j] == null || ap_.room_[i + 1][j].floorType_ == -1)) {
                                drawLowerEdge = true;
                            }
                            if (drawLowerEdge) {
                                mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.getFloorSetImg().GetImg(3), posX, posY + 63, 0, 16, 94, 65);
                            }
                        }
                    }
                }
            }
            //--------(物)セットできる壁な(床へセットできる場所で)
            errLine_ = 1;
            // Filled only while debug flag 20 is on. Each entry is a vertical line from a depth
            // key up to a point above it: red for wall halves, green for objects, blue for people.
            java.util.Vector debugLineList = new java.util.Vector();
            // Holds the objects whose draw order depends on depth. Kind-5 queue entries store an
            // index into this list, so it must not change until the sorted queue has been drawn.
            java.util.Vector objList = new java.util.Vector();
            // mainCurPos_ is fixed point with 4096 units per pixel, hence the division. The
            // resulting cell may be null, which the check below allows for.
            mySystem.lib.geom.Vector2D humanRoomPos = ap_.GetRoomArrayPos(ap_.mainCurPos_.x / 4096, ap_.mainCurPos_.y / 4096);
            for (int i = 0; i < ap_.room_.Length; i++) {
                for (int j = 0; j < ap_.room_[i].Length; j++) {
                    if (ap_.room_[i][j] != null) {
                        // Packs the cell into one int for the queue: i = 2, j = 5 gives 2005, and
                        // the switch decodes it with / 1000 and % 1000. This works only while a
                        // row has fewer than 1000 cells.
                        int entryIndex = i * 1000 + j;
                        bool bDrawWallPut = true;
                        // With setting 8 at 1, the cell one column past the one under mainCurPos_
                        // gets no wall-half entries. With setting 8 at 2, no cell gets them.
                        if (humanRoomPos != null && ap_.systemSettingInfo_[8] == 1) {
                            // 主人公の居る所
                            if (humanRoomPos.x + 1 == j && humanRoomPos.y == i) {
                                bDrawWallPut = false;
                            }
                        }
                        if (ap_.systemSettingInfo_[8] != 2) {
                            if (bDrawWallPut) {
                                // Each wall is queued as two halves, keyed at a quarter and three
                                // quarters of the sprite width, so each half sorts against people
                                // and objects on its own. Kind 4 is the left wall's quarter point
                                // and kind 3 its three-quarter point. The y offsets reduce to 68
                                // and 56.
                                mySystem.lib.graphics.MySprite wallPut = objects.Room.wallLeftList[ap_.room_[i][j].wallLeft_];
                                int x = ap_.room_[i][j].pos_.x + wallPut.x + wallPut.w / 4;
                                int y = ap_.room_[i][j].pos_.y + wallPut.y + 63 + 15 - 5 - 5 - 10 + 10;
                                ap_.InsertGameObject(4, entryIndex, x, y);
                                if (main.AppData.DEBUG_INFO && main.AppData.GetDebugFlag(20)) debugLineList.AddElement(new mySystem.lib.geom.Line(x, y, x, ap_.room_[i][j].pos_.y + wallPut.y + 10 + 5 + 5, bririlin.unity.ui.Graphics.GetColorOfRGB(255, 0, 0)));
                                x = ap_.room_[i][j].pos_.x + wallPut.x + wallPut.w * 3 / 4;
                                y = ap_.room_[i][j].pos_.y + wallPut.y + 63 - 5 - 5 - 10 + 3 + 10;
                                ap_.InsertGameObject(3, entryIndex, x, y);
                                if (main.AppData.DEBUG_INFO && main.AppData.GetDebugFlag(20)) debugLineList.AddElement(new mySystem.lib.geom.Line(x, y, x, ap_.room_[i][j].pos_.y + wallPut.y + 10, bririlin.unity.ui.Graphics.GetColorOfRGB(255, 0, 0)));
                                // Kinds 1 and 2 do the same for the top wall, whose y offsets
                                // reduce to 54 and 65 above the room and sprite y.
                                wallPut = objects.Room.wallTopList[ap_.room_[i][j].wallTop_];
                                x = ap_.room_[i][j].pos_.x + wallPut.x + wallPut.w / 4;
                                y = ap_.room_[i][j].pos_.y + wallPut.y + 58 - 4 - 4 - 3 - 3 + 10;
                                ap_.InsertGameObject(1, entryIndex, x, y);
                                if (main.AppData.DEBUG_INFO && main.AppData.GetDebugFlag(20)) debugLineList.AddElement(new mySystem.lib.geom.Line(x, y, x, ap_.room_[i][j].pos_.y + wallPut.y + 10, bririlin.unity.ui.Graphics.GetColorOfRGB(255, 0, 0)));
                                x = ap_.room_[i][j].pos_.x + wallPut.x + wallPut.w * 3 / 4;
                                y = ap_.room_[i][j].pos_.y + wallPut.y + 58 + 21 - 4 - 4 - 10 - 3 - 3 + 10;
                                ap_.InsertGameObject(2, entryIndex, x, y);
                                if (main.AppData.DEBUG_INFO && main.AppData.GetDebugFlag(20)) debugLineList.AddElement(new mySystem.lib.geom.Line(x, y, x, ap_.room_[i][j].pos_.y + wallPut.y + 10 + 5 + 5, bririlin.unity.ui.Graphics.GetColorOfRGB(255, 0, 0)));
                            }
                        }
                        // Objects are split here. Queued ones go through depth sorting; the rest
                        // are drawn at once and so sit under everything queued.
                        if (ap_.room_[i][j].obj_ != null) {
                            for (int k = 0; k < ap_.room_[i][j].obj_.Length; k++) {
                                objects.RoomObject objData = ap_.room_[i][j].obj_[k];
                                // Queued when defType is not 7 and objType_ is nonzero, and always
                                // when defType is 5. So defType 7 objects, and objType_ 0 objects
                                // of other kinds, are drawn immediately.
                                if ((objData.defType != 7 && objData.objType_ != 0) || objData.defType == 5) {
                                    objList.AddElement(ap_.room_[i][j].obj_[k]);
                                } else {
                                    ap_.room_[i][j].obj_[k].Draw(g);
                                }
                            }
                        }
                    }
                }
            }
            //--(物)置いたオブジェクトを描画
            errLine_ = 2;
            // The depth key for each queued object is the sprite's foot point: half its width
            // across, and by default 85% of its height down. For example, a 60x100 sprite gets footX
            // = 30 and footY = 85. The defType cases below move that baseline.
            for (int i = 0; i < objList.Size(); i++) {
                // The sprite that sets the foot point is picked by category: defType 2 by type and
                // angle, defType 4 by type alone, and any other kind by type and current animation
                // frame.
                objects.RoomObject objData = (objects.RoomObject)objList.ElementAt(i);
                mySystem.lib.graphics.MySprite spr = null;
                if (objData.defType == 2) {
                    spr = objects.RoomObject.itemDrawInfo[objData.objType_][objData.angle_];
                } else if (objData.defType == 4) {
                    spr = objects.RoomObject.roomDrawInfo[objData.objType_];
                } else {
                    spr = objects.RoomObject.objList[objData.defType][objData.objType_][objData.animCount.GetPassCount()];
                }
                int footY = spr.h * 85 / 100;
                int footX = spr.w / 2;
                if (objData.defType == 4) {
                    footY -= 15;
                }
                // defType 1 replaces the default with mid-height. A 100-pixel-tall sprite gives 50
                // + 2 - 15 = 37, or 52 when stateList[11] is 2.
                if (objData.defType == 1) {
                    footY = spr.h * 50 / 100 + 2 - 15;
                    if (ap_.player.stateList[11] == 2) {
                        footY += 15;
                    }
                }
                if (objData.defType == 0) {
                    footY -= 4;
                }
                if (objData.defType == 3) {
                    footY += objData.GetChairOffset()[1];
                }
                // defType 5 keys on the sprite's left edge instead of its centre, and angle 1
                // lowers the key by 15.
                if (objData.defType == 5) {
                    footX = 0;
                    if (objData.angle_ == 1) {
                        footY += 15;
                    }
                }
                //Zsort用に情報を追加
                int x = objData.pos_.x + spr.x + footX;
                // The key is the object's position plus the sprite offset plus the foot point. The
                // entry index i is the object's slot in objList, which case 5 reads back.
                int y = objData.pos_.y + spr.y + footY;
                ap_.InsertGameObject(5, i, x, y);
                if (main.AppData.DEBUG_INFO && main.AppData.GetDebugFlag(20)) debugLineList.AddElement(new mySystem.lib.geom.Line(x, y, x, objData.pos_.y + spr.y, bririlin.unity.ui.Graphics.GetColorOfRGB(0, 255, 0)));
            }
            // The kind-6 sprites in objList[6] are handled only while stateList[11] is 0 or 1. At
            // 0 all of them show; at 1, entry 3 is left out.
            if (ap_.player.stateList[11] < 2) {
                mySystem.lib.graphics.MySprite[][] takingSuitAnimList = objects.RoomObject.objList[6];
                for (int i = 0; i < takingSuitAnimList.Length; i++) {
                    if ((ap_.player.stateList[11] == 0) || (ap_.player.stateList[11] == 1 && i != 3)) {
                        // Entry 3 is drawn at once rather than queued, so it lies under the sorted
                        // pass. At stateList[11] 0, it and the queued kind-6 sprites are shifted
                        // 94 left and 47 up, the size of one grid step.
                        if (i == 3) {
                            mySystem.lib.graphics.MySprite texture = objects.RoomObject.objList[6][i][0];
                            int offX = 0;
                            int offY = 0;
                            if (ap_.player.stateList[11] == 0) {
                                offX = -94;
                                offY = -47;
                            }
                            int ih = 15;
                            mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.getFloorSetImg().GetImg(ih), texture, offX, offY + 3);
                        } else {
                            // The key is built from the sprite's own x and y offsets and a foot
                            // point at half width and 85% of height plus 2. It is stored with the
                            // sprite index i, which case 6 uses to pick the sprite again.
                            int footY = takingSuitAnimList[i][0].h * 85 / 100 + 2;
                            int footX = takingSuitAnimList[i][0].w / 2;
                            ap_.InsertGameObject(6, i, takingSuitAnimList[i][0].x + takingSuitAnimList[i][0].x + footX, takingSuitAnimList[i][0].y + takingSuitAnimList[i][0].y + footY);
                        }
                    }
                }
            }
            errLine_ = 3;
            // Every person gets a kind-0 entry carrying their index in human_.
            for (int i = 0; i < ap_.human_.Size(); i++) {
                objects.Human humanData = (objects.Human)ap_.human_.ElementAt(i);
                int X = humanData.pos_.x / 4096;
                int Y = humanData.pos_.y / 4096;
                if (humanData.moveScrNum_ == 0) {
                    X = humanData.drawPos_.x;
                    Y = humanData.drawPos_.y;
                }
                // The key comes from GetPos, divided by 4096 to turn fixed point into pixels.
                mySystem.lib.geom.Vector2D humanPos = humanData.GetPos();
                X = humanPos.x / 4096;
                Y = humanPos.y / 4096;
                int drawX = X + 12;
                // The offsets add up to 12 right and 42 down, with 13 more for animState_ 9. A
                // person at pixel (100, 200) keys at (112, 242).
                int drawY = Y + 33 + 3 + 2 + 2 + 2;
                if (humanData.animState_ == 9) {
                    drawY += 13;
                }
                ap_.InsertGameObject(0, i, drawX, drawY);
                if (main.AppData.DEBUG_INFO && main.AppData.GetDebugFlag(20)) debugLineList.AddElement(new mySystem.lib.geom.Line(drawX, drawY, drawX, Y, bririlin.unity.ui.Graphics.GetColorOfRGB(0, 0, 255)));
            }
            errLine_ = 4;
            // Zsort orders the queued entries. Each row of ZSrotList is then {kind, index}, and
            // the loop below draws them in that order, so later entries cover earlier ones.
            ap_.Zsort();
            //--（物）床へセットされてい物を描画する順番にソートして描画する------
            int curHumanIndex = 0;
            // Set to the locked person when that person is drawn. The talk balloon further down
            // reads it, and it stays null if no drawn person matches curLockHumanIndex_.
            objects.Human curHumanData = null;
            for (int j = 0; j < ap_.ZSrotList.Length; j++) {
                int[] zSort = ap_.ZSrotList[j];
                switch (zSort[0]) {
                    case 0: {
                            //(人)人描画
                            objects.Human humanData = (objects.Human)ap_.human_.ElementAt(zSort[1]);
                            humanData.Draw(g, ap_.curLockHumanIndex_ == zSort[1], curLockHumanTime_);
                            if (ap_.curLockHumanIndex_ == zSort[1]) {
                                curHumanData = humanData;
                            }
                            break;
                        }
                    // Kinds 3 and 4 both decode i * 1000 + j and redraw that cell's left wall,
                    // differing only in the last argument. Kinds 1 and 2 do the same for the top
                    // wall.
                    case 3: {
                            //(物)置く壁の描画
                            int i = zSort[1] / 1000;
                            int column = zSort[1] % 1000;
                            ap_.room_[i][column].DrawWallLeft(g, false, true);
                            break;
                        }
                    case 4: {
                            //(物)置く壁の描画
                            int i = zSort[1] / 1000;
                            int column = zSort[1] % 1000;
                            ap_.room_[i][column].DrawWallLeft(g, false, false);
                            break;
                        }
                    case 1: {
                            //(物)置く壁の描画
                            int i = zSort[1] / 1000;
                            int column = zSort[1] % 1000;
                            if (ap_.room_[i][column].DrawWallTop(g, false, true)) {
                                curHumanIndex++;
                            }
                            break;
                        }
                    case 2: {
                            //(物)置く壁の描画
                            int i = zSort[1] / 1000;
                            int column = zSort[1] % 1000;
                            if (ap_.room_[i][column].DrawWallTop(g, false, false)) {
                                curHumanIndex++;
                            }
                            break;
                        }
                    // The index points into objList as it was when the queue was filled, which is
                    // why objList is reassigned only after this loop.
                    case 5: {
                            objects.RoomObject objData = (objects.RoomObject)objList.ElementAt(zSort[1]);
                            objData.Draw(g);
                            break;
                        }
                    // Draws the kind-6 sprite chosen by the queued index, with the same offsets as
                    // the immediate entry-3 draw above.
                    case 6: {
                            mySystem.lib.graphics.MySprite texture = objects.RoomObject.objList[6][zSort[1]][0];
                            int offX = 0;
                            int offY = 0;
                            if (ap_.player.stateList[11] == 0) {
                                offX = -94;
                                offY = -47;
                            }
                            int ih = 15;
                            mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.getFloorSetImg().GetImg(ih), texture, offX, offY + 3);
                            break;
                        }
                }
            }
            errLine_ = 5;
            // 主人公周辺表示
            objects.Human playerHuman = ap_.GetPlayerHuman();
            // The sleep overlay needs a bed of defType 1 in room 2. If there is more than one, the
            // last one found is used. Without such a bed, the sleep animation is skipped.
            if (ap_.player.actionState[2] == 1 && ap_.player.actionState[3] == 1) {
                // The sleep panel needs player action flags 2 and 3 both at 1, and the player's
                // person in actionState 2 or animState_ 12.
                if (playerHuman.actionState == 2 || playerHuman.animState_ == 12) {
                    objects.Room room = ap_.GetRoom(2);
                    objects.RoomObject bedObject = null;
                    for (int ib = 0; ib < room.obj_.Length; ib++) {
                        if (room.obj_[ib].defType == 1) {
                            bedObject = room.obj_[ib];
                        }
                    }
                    int objX = playerHuman.drawPos_.x;
                    int objY = playerHuman.drawPos_.y;
                    if (bedObject != null) {
                        // Advances the person's sleep counter, looping within the bed type's frame
                        // count minus one, and draws that frame at the person's draw position.
                        playerHuman.sleepAnimCount.CountTypePassCountLoop(false, objects.RoomObject.bedAnimeList[bedObject.objType_].Length - 1);
                        mySystem.lib.graphics.MySprite spr = objects.RoomObject.bedAnimeList[bedObject.objType_][playerHuman.sleepAnimCount.GetPassCount()];
                        mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.getFloorSetImg().GetImg(spr.imageID), spr, objX, objY);
                    }
                    // The status panel sits 25 right and 40 up from the person's draw position. It
                    // is drawn even when no bed was found.
                    int hpX = objX - 5 + 20 + 10;
                    int hpY = objY - 30 - 30 + 10 + 10;
                    mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(2), hpX, hpY, 25, 129, 80, 30);
                    // 体力
                    mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(53), hpX + 22 - 1, hpY - 1 - 3);
                    mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), hpX + 35, hpY + 11, 101, 55, 5, 10);
                    int[] param = ap_.player.GetTotalParam();
                    int hp = param[0];
                    // physicalPoint_ is shown divided by 10 with integer division, so 345 displays
                    // as 34. hp is the first entry of GetTotalParam.
                    int pp = ap_.player.physicalPoint_ / 10;
                    main.AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), "" + pp, hpX + 34, hpY + 10, 1, 54, 10, 12, 0, 4);
                    main.AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), "" + hp, hpX + 71, hpY + 10, 1, 54, 10, 12, 0, 4);
                }
                // The dream balloon needs a positive dreamingRecverId_ and a bed in room 2. It
                // sits 80 pixels above the bed and shows entry 1 of that id's dreamingRecoverData_
                // as text and entry 0 as digits.
                if (ap_.player.dreamingRecverId_ > 0) {
                    objects.Room room = ap_.GetRoom(2);
                    objects.RoomObject bedObject = null;
                    for (int ib = 0; ib < room.obj_.Length; ib++) {
                        if (room.obj_[ib].defType == 1) {
                            bedObject = room.obj_[ib];
                        }
                    }
                    if (bedObject != null) {
                        int blX = bedObject.pos_.x;
                        int blY = bedObject.pos_.y - 80;
                        mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(168), blX, blY);
                        string recverTitle = (string)ap_.player.dreamingRecoverData_[ap_.player.dreamingRecverId_][1];
                        g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
                        // Unlike the image calls around it, the text position adds the graphics
                        // origin.
                        mySystem.ui.GraphicsEx.DrawStringEx(g, recverTitle, blX + 55 - 1 + g.GetOriginX(), blY + 21 + g.GetOriginY(), 2);
                        int balance = (int)ap_.player.dreamingRecoverData_[ap_.player.dreamingRecverId_][0];
                        mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(53), blX + 12 - 1, blY + 28 - 2);
                        mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(169), blX + 70, blY + 28);
                        main.AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), "" + balance, blX + 65, blY + 28, 1, 54, 10, 12, 0, 4);
                    }
                }
            }
            // Everything in this block is skipped while stateList[11] is 0.
            if (ap_.player.stateList[11] != 0) {
                // The talk balloon shows while curLockHumanTime_ runs from 1 to 59. Before 30, or
                // at any time for a person of def type 1, the first image is used; otherwise the
                // second.
                if (curHumanData != null && curLockHumanTime_ != 0 && curLockHumanTime_ < 60) {
                    int py = curHumanData.pos_.y;
                    // Subtracting 14 * 4096 in fixed point lifts the balloon 14 pixels before
                    // conversion. With the -16 + 70 - 20 added after, it lands 20 pixels below the
                    // person's pixel y.
                    py -= 14 * 4096;
                    if (curLockHumanTime_ < 30 || curHumanData.GetDefType() == 1) {
                        // お話ししたい
                        mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(7), curHumanData.pos_.x / 4096 - 10, py / 4096 - 16 + 70 - 20, 72, 169, 45, 12);
                    } else {
                        // お話しれない
                        mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(7), curHumanData.pos_.x / 4096 - 30, py / 4096 - 16 + 70 - 20, 49, 150, 93, 15);
                    }
                }
                //--(物)机選択表示
                // カメラモードか否でここから先の処理が変化する
                if (ap_.cameraMode_ != 1) {
                    // Desk buttons and cursors are drawn only when cameraMode_ is not 1.
                    if (selectDesk_ != null) {
                        // 実際の位置に居させるため
                        int offsetX = g.GetOriginX();
                        int offsetY = g.GetOriginY();
                        float scale = ap_.scale_ / 100.0f;
                        mySystem.lib.graphics.MySprite spr = objects.RoomObject.objList[selectDesk_.defType][selectDesk_.objType_][selectDesk_.animCount.GetPassCount()];
                        // deskRegistNum_ works as a marker. Any value but int.MinValue shows the
                        // button with touch id 65563. int.MaxValue also shows the second button,
                        // id 65564, unless the player's person is lying down or CheckSleepTime is
                        // true. Each touch area is 32 by 32.
                        if (selectDesk_.deskRegistNum_ != int.MinValue) {
                            // 机登録ボタン
                            mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(114), selectDesk_.pos_.x + spr.x - 5, selectDesk_.pos_.y + spr.y + 70 - 30);
                            // The touch rectangle starts from the drawn position, adjusted by the
                            // graphics origin read above.
                            AddTouchListExScale(4, selectDesk_.pos_.x + spr.x - 5 - offsetX, selectDesk_.pos_.y + spr.y + 70 - 30 + offsetY, 32, 32, 65563, null);
                        }
                        objects.Human humanData = ap_.GetPlayerHuman();
                        if (selectDesk_.deskRegistNum_ == int.MaxValue && !humanData.GetSleepDown() && !ap_.player.CheckSleepTime()) {
                            // 机解除每ボタン
                            mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(170), selectDesk_.pos_.x + spr.x + 40, selectDesk_.pos_.y + spr.y + 70 - 30);
                            AddTouchListExScale(4, selectDesk_.pos_.x + spr.x - offsetX + 40, selectDesk_.pos_.y + spr.y + 70 - 30 + offsetY, 32, 32, 65564, null);
                        }
                    }
                    // Cursors appear only while no sub event is open and cursorInvisibleCount_ is
                    // under 32.
                    if (ap_.subEvent.Size() == 0) {
                        if (cursorInvisibleCount_ < 32) {
                            bool SetHumanFlag = false;
                            // A locked person takes precedence: selectObject_ is not highlighted
                            // while curLockHumanIndex_ is set, even when moveWait_ holds the arrow
                            // back.
                            if (ap_.curLockHumanIndex_ != int.MinValue) {
                                SetHumanFlag = true;
                                objects.Human humanData = (objects.Human)ap_.human_.ElementAt(ap_.curLockHumanIndex_);
                                if (humanData.moveWait_ <= 0) {
                                    mySystem.lib.geom.Vector2D humanPos = humanData.GetPos();
                                    //人の上アローマーク
                                    mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.getFloorSetImg().GetImg(6), humanPos.x / 4096, humanPos.y / 4096 + 35, 115, 50, 30, 13);
                                }
                            }
                            //---(人)対象表示
                            if (SetHumanFlag == false && selectObject_ != null) {
                                selectObject_.Draw(g, true);
                            }
                        }
                    }
                }
            }
            errLine_ = 6;
            // objList now takes every room object. The queued list is no longer needed because the
            // sorted pass is done.
            objList = ap_.GetRoomAllObj();
            for (int i = 0; i < objList.Size(); i++) {
                objects.RoomObject data = (objects.RoomObject)objList.ElementAt(i);
                // objType_ 0 of defType 2 or 4 gets the bobbing marker. arrowMoveCount2_ / 20
                // moves it down one pixel per 20 counts, and for defType 4 it sits further right
                // and higher.
                if ((data.defType == 2 && data.objType_ == 0) || (data.defType == 4 && data.objType_ == 0)) {
                    // 仕舞える扱いになっているオブジェクト対に表示
                    if (data.defType == 2) {
                        mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(178), data.pos_.x + 16, data.pos_.y - 18 + arrowMoveCount2_ / 20);
                    } else {
                        mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(178), data.pos_.x + 52, data.pos_.y - 24 + arrowMoveCount2_ / 20);
                    }
                }
                // レベルアップ可能状態なら可視へ
                if (data.defType == 2 || data.defType == 4) {
                    // A level-up marker shows while Lv is still inside LvUpScr_ and that level's
                    // first entry is at most materMaxExpCount_. It is hidden while the first sub
                    // event window is type 13. The Lv bound is tested first, so the index stays in
                    // range.
                    script.ObjectData thisObjData = main.AppData.GetInstance().objData_[data.defType][data.objType_];
                    if (thisObjData.Lv < thisObjData.LvUpScr_.Length && thisObjData.LvUpScr_[thisObjData.Lv][0] <= thisObjData.materMaxExpCount_) {
                        resource.EventWindow eventWindow = null;
                        if (ap_.subEvent.Size() > 0) {
                            eventWindow = (resource.EventWindow)ap_.subEvent.FirstElement();
                        }
                        if (eventWindow == null || eventWindow.GetWindowType() != 13) {
                            if (data.angle_ == 1) {
                                mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(177), data.pos_.x + 22, data.pos_.y - 32);
                            } else {
                                mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(177), data.pos_.x + 9, data.pos_.y - 32);
                            }
                        }
                    }
                }
                // Held items are drawn with an argument of -15 unless watchPlayerFlag_ is 1.
                if (data.item_ != null) {
                    if (data.watchPlayerFlag_ == 1) {
                        data.item_.Draw(g);
                    } else {
                        data.item_.Draw(g, -15);
                    }
                }
                // The examine tab is placed from the category's first sprite, not the object's
                // own. Angle 1 shifts it 6 pixels right of the other case.
                if (data.watchPlayerFlag_ == 0) {
                    // 調べるタブ
                    mySystem.lib.graphics.MySprite spr = null;
                    if (data.defType == 2) {
                        spr = objects.RoomObject.itemDrawInfo[0][0];
                    } else if (data.defType == 4) {
                        spr = objects.RoomObject.roomDrawInfo[0];
                    } else {
                        spr = objects.RoomObject.objList[data.defType][0][0];
                    }
                    if (data.angle_ == 1) {
                        mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(2), data.pos_.x + spr.w / 2 - 5 - 5 - 3 - 2, data.pos_.y + spr.h / 2 - 36 + 3, 153, 2, 29, 13);
                    } else {
                        mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(2), data.pos_.x + spr.w / 2 - 5 - 5 - 3 - 8, data.pos_.y + spr.h / 2 - 36 + 3, 153, 2, 29, 13);
                    }
                }
            }
            errLine_ = 7;
            // Walks moveIcon_ from last to first, so element 0 is drawn last and ends up on top.
            for (int i = ap_.moveIcon_.Size() - 1; 0 <= i; i--) {
                objects.ObjectBase iconObj = (objects.ObjectBase)ap_.moveIcon_.ElementAt(i);
                iconObj.Draw(g);
            }
            // 漫画で流れるスキル
            for (int i = 0; i < ap_.human_.Size(); i++) {
                objects.Human humanData = (objects.Human)ap_.human_.ElementAt(i);
                if (humanData.comicAddParamObj_ != null) {
                    humanData.comicAddParamObj_.Draw(g);
                }
            }
            if (ap_.player.actionState[2] == 1 && ap_.player.actionState[3] == 1) {
                for (int i = 0; i < ap_.human_.Size(); i++) {
                    objects.Human humanDataMem = (objects.Human)ap_.human_.ElementAt(i);
                    // The watch gauge shows for a person in actionState 6 at commonStep_ 3 once
                    // balloonLife_ has fallen to -60 or below.
                    if (humanDataMem.actionState == 6 && humanDataMem.balloonLife_ <= -60 && humanDataMem.commonStep_ == 3) {
                        objects.RoomObject seeObj = ap_.GetRoomObj(humanDataMem.watchObjRoomPos_.x, humanDataMem.watchObjRoomPos_.y, humanDataMem.watchObjIndex_);
                        // The watched object is found from the stored room cell and object index,
                        // and its def type and type select the elapsed watch time.
                        int lookAloneTime = humanDataMem.watchItemTime_[seeObj.defType][seeObj.objType_];
                        int overLookTime = 640;
                        // The fill is scaled to 45 pixels over 640 ticks: 320 ticks gives 50%,
                        // which is 22 pixels.
                        int drawX = lookAloneTime * 100 / overLookTime;
                        drawX = drawX * 45 / 100;
                        // The frame is drawn first. The fill goes over it 2 right and 14 down, 3
                        // pixels tall and drawX wide.
                        mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(93), humanDataMem.pos_.x / 4096 - 10, humanDataMem.pos_.y / 4096 - 20 - 13, 0, 22, 50, 22);
                        mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(93), humanDataMem.pos_.x / 4096 + 2 - 10, humanDataMem.pos_.y / 4096 + 14 - 20 - 13, 52, 36, drawX, 3);
                        int seeX = humanDataMem.pos_.x / 4096 - 10;
                        int seeY = humanDataMem.pos_.y / 4096 - 20 - 10;
                        script.ObjectData sData = ap_.objData_[seeObj.defType][seeObj.objType_];
                        // When Lv + 1 exceeds the LvUpScr_ length and objType_ is nonzero, a fixed
                        // label image is drawn. Otherwise the number Lv + 1 is drawn as digits.
                        if (sData.LvUpScr_.Length < sData.Lv + 1 && seeObj.objType_ != 0) {
                            mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(14), seeX + 40 - 10 + 5 + 2 - 1 - 2 + 1, seeY + 2 - 4 + 2 - 1 + 2 - 1 + 1 + 1, 133, 162, 20, 8);
                        } else {
                            main.AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), "" + (sData.Lv + 1), seeX + 41 - 4 + 1, seeY - 3 + 2 + 1, 1, 137, 7, 9, 0, 2);
                        }
                    }
                }
            }
            errLine_ = 8;
            //デバッグ時のz端表示位置確認線
            if (main.AppData.DEBUG_INFO && main.AppData.GetDebugFlag(20)) {
                // Each line sets its own colour, so this blue is replaced before the first line is
                // drawn.
                g.SetColor(0, 0, 255);
                for (int i = 0; i < debugLineList.Size(); i++) {
                    mySystem.lib.geom.Line line = (mySystem.lib.geom.Line)debugLineList.ElementAt(i);
                    g.SetColor(line.color);
                    mySystem.ui.GraphicsEx.DrawLineEx(g, line);
                }
            }
            errLine_ = 88;
            // This and the next two blocks apply only while player action flag 1 is 0 and the
            // player's person is in animState_ 8 to 11.
            if (ap_.player.actionState[1] == 0) {
                objects.Human humanData = ap_.GetPlayerHuman();
                if (ap_.player.stateList[9] == 0 || ap_.player.stateList[9] == 2) {
                    if (humanData.animState_ == 8 || humanData.animState_ == 9 || humanData.animState_ == 10 || humanData.animState_ == 11) {
                        mySystem.lib.geom.Vector2D humanPos = humanData.pos_;
                        int ajX = 59;
                        int ajY = 146;
                        // stateList[9] picks the label source: 0 uses y 146, 2 uses y 162, and any
                        // other value draws nothing.
                        if (ap_.player.stateList[9] == 2) {
                            ajX = 59;
                            ajY = 162;
                        }
                        mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(14), humanPos.x / 4096 - 8, humanPos.y / 4096 + 40 - 3 + 2, ajX, ajY, 49, 16);
                    }
                }
            }
            // 正座してる時に描く物
            if (ap_.player.actionState[1] == 0) {
                // With createType_ 2 the comic comes from serialIndex_; otherwise it is the last
                // entry of comicList_.
                int evFrame = -1;
                resource.Comic comic = null;
                if (ap_.player.createType_ == 2) {
                    comic = ap_.GetComic(ap_.player.serialIndex_);
                } else {
                    comic = (resource.Comic)ap_.comicList_.LastElement();
                }
                objects.Human humanData = ap_.GetPlayerHuman();
                if (humanData.animState_ == 8 || humanData.animState_ == 9 || humanData.animState_ == 10 || humanData.animState_ == 11) {
                    mySystem.lib.geom.Vector2D humanPos = humanData.pos_;
                    int nowPeriod = comic.createNowPeriod_;
                    int endPeriod = comic.createEndPeriod_;
                    // Progress as a percentage picks one of five 14-pixel rows: 0 gives row 0, 1
                    // to 24 row 1, 25 to 49 row 2, 50 to 74 row 3, and 75 up row 4. For now 30 of
                    // end 80, 3000 / 80 = 37, so row 2.
                    int overPeriodNum = nowPeriod * 100 / endPeriod;
                    if (75 <= overPeriodNum) {
                        evFrame = 4;
                    } else if (50 <= overPeriodNum) {
                        evFrame = 3;
                    } else if (25 <= overPeriodNum) {
                        evFrame = 2;
                    } else if (1 <= overPeriodNum) {
                        evFrame = 1;
                    } else if (overPeriodNum == 0) {
                        evFrame = 0;
                    }
                    mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(173), humanPos.x / 4096 - 6, humanPos.y / 4096 + 27 - 3 + 2, 0, 14 * evFrame, 53, 14);
                }
            }
            // 空白バー
            errLine_ = 99;
            if (ap_.player.actionState[1] == 0) {
                objects.Human humanData = ap_.GetPlayerHuman();
                if (humanData.animState_ == 8 || humanData.animState_ == 9 || humanData.animState_ == 10 || humanData.animState_ == 11) {
                    resource.Comic comic = null;
                    if (ap_.player.createType_ == 2) {
                        comic = ap_.GetComic(ap_.player.serialIndex_);
                    } else {
                        comic = (resource.Comic)ap_.comicList_.LastElement();
                    }
                    // The gauge appears only if at least one planHistory_ entry is nonzero.
                    bool ddDanClearFlag = false;
                    int ddDanClearNum = 0;
                    for (int i = 0; i < comic.planHistory_.Length; i++) {
                        if (comic.planHistory_[i] != 0) {
                            ddDanClearNum = i;
                            ddDanClearFlag = true;
                        }
                    }
                    if (ddDanClearFlag) {
                        int nowPeriod = comic.createNowPeriod_;
                        int endPeriod = comic.createEndPeriod_;
                        int overPeriodNum = nowPeriod * 100 / endPeriod;
                        // The theme and stage volumes of the comic's settings set how many
                        // checkpoints apply: under 50 gives 1, 50 to 89 gives 2, 90 to 119 gives
                        // 3, and 120 up gives 4.
                        int valueBoar = ap_.comTheme_[comic.setting_[1]].volume + ap_.comStage_[comic.setting_[2]].volume;
                        int ddNum = 0;
                        if (120 <= valueBoar) {
                            ddNum = 4;
                        } else if (90 <= valueBoar) {
                            ddNum = 3;
                        } else if (50 <= valueBoar) {
                            ddNum = 2;
                        } else {
                            ddNum = 1;
                        }
                        // Checkpoints fall at 10, 30, 50, 70 and 90 percent. The gauge shows from
                        // just past 10 until 2 past the checkpoint at index ddNum, so with ddNum 2
                        // it shows for progress 11 to 51.
                        int[] ddCheckFlame = {10, 30, 50, 70, 90};
                        if (10 < overPeriodNum && overPeriodNum < ddCheckFlame[ddNum] + 2) {
                            // Counts checkpoints among the first ddNum whose planExeHistory_ entry
                            // is still 0. That count picks the span the bar fills.
                            int backCount = 0;
                            for (int i = 0; i < ddNum; i++) {
                                if (comic.planExeHistory_[i] == 0) {
                                    backCount++;
                                }
                            }
                            int bar = 0;
                            // The bar is progress through the span from backCount to backCount +
                            // 1. With backCount 1 and progress 40: (40 - 30) * 100 / 20 = 50, then
                            // 50 * 26 / 100 = 13 pixels. When backCount reaches ddNum the bar is
                            // full; before the span starts it is clamped at 0.
                            if (backCount + 1 < ddCheckFlame.Length && backCount < ddNum) {
                                bar = (overPeriodNum - ddCheckFlame[backCount]) * 100 / (ddCheckFlame[backCount + 1] - ddCheckFlame[backCount]);
                            } else {
                                bar = 100;
                            }
                            bar = bar * 26 / 100;
                            if (bar < 0) {
                                bar = 0;
                            }
                            mySystem.lib.geom.Vector2D humanPos = humanData.pos_;
                            int gaugeOffX = 46;
                            int gaugeOffY = 3;
                            mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(14), humanPos.x / 4096 + gaugeOffX, humanPos.y / 4096 + gaugeOffY, 33, 123, 20, 12);
                            mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(96), humanPos.x / 4096 + 3 + gaugeOffX, humanPos.y / 4096 + 12 + gaugeOffY, 4, 0, 6, 30);
                            // The fill grows up from the bottom of the 26-pixel track, so its top
                            // moves down by 26 - bar.
                            mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(96), humanPos.x / 4096 + 3 + gaugeOffX + 2, humanPos.y / 4096 + 12 + gaugeOffY + 3 + 26 - bar - 1, 1, 1, 2, bar);
                            // One 7-pixel marker per checkpoint, stacked 7 apart. Source y is 1
                            // for an entry of 1 and 9 otherwise.
                            for (int i = 0; i < ddNum; i++) {
                                if (comic.planExeHistory_[i] == 1) {
                                    mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(96), humanPos.x / 4096 + 9 + gaugeOffX, humanPos.y / 4096 + 13 + (i) * 7 + gaugeOffY, 11, 1, 7, 7);
                                } else {
                                    mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(96), humanPos.x / 4096 + 9 + gaugeOffX, humanPos.y / 4096 + 13 + (i) * 7 + gaugeOffY, 11, 9, 7, 7);
                                }
                            }
                        }
                    }
                }
            }
            errLine_ = 100;
            // カメラモードでない時
            if (ap_.player.stateList[11] != 0 && ap_.subEvent.Size() == 0 && ap_.cameraMode_ != 1) {
                // The arrow above the sub cursor bobs through the eight offsets in moveArrowY, one
                // step per frame while it is shown.
                if (cursorInvisibleCount_ < 32) {
                    if (ap_.curLockHumanIndex_ != int.MinValue) {
                        int[] moveArrowY = {0, 3, 4, 4, 5, 4, 4, 3};
                        arrowMoveCount_ = (arrowMoveCount_ + 1) % moveArrowY.Length;
                        mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), ap_.subCurPos_.x / 4096 + 10, ap_.subCurPos_.y / 4096 - 18 - moveArrowY[arrowMoveCount_] + 5, 1, 34, 11, 18);
                    }
                }
            }
            // タッチチャンスを作成するコード
            if (ap_.player.stateList[11] == 0) {
                // At stateList[11] 0, a single AddTouchListEx entry with id 2 and no area is
                // added. Otherwise id 17 covers the whole game area, with drag options that depend
                // on CheckFirstTouch(17).
                AddTouchListEx(2, 0, 0, 0, 0, 0, null);
            } else if (view_.CheckFirstTouch(17)) {
                AddTouchList(17, 0, 0, view_.GetGameWidth(), view_.GetGameHeight(), 0, bririlin.unity.surface.TouchOption.Drag(1, 1).Flag(2 | 32));
            } else {
                AddTouchList(17, 0, 0, view_.GetGameWidth(), view_.GetGameHeight(), 0, bririlin.unity.surface.TouchOption.Drag(4, 4).Flag(1 | 8));
            }
            errLine_ = 9;
            // Ends the camera scope opened at the top of the method.
            mySystem.ui.GraphicsEx.UnuseCamera();
        }
    }
}
