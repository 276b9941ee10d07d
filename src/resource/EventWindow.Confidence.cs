/*
 * Adds more EventWindow dialogs, again each as a create, process and draw trio: a comic evaluation
 * card, an auto-reject setting choice for a publisher, a confidence up/down notice, a receipt for
 * a serial installment, an experience reward for a first stage or theme, a general report and a
 * circulation notice. The Pro methods advance per-frame counters that time sound cues, star
 * effects and when input is accepted. The Draw methods read the same counters to grow clip
 * heights, so text is revealed gradually. State is shared through the partial class fields
 * winPub_, winCom_, winExeNum_, growUpStar_ and the blink counters.
 */
using System;
using mySystem.ui;
using mySystem.lib.counter;
using bririlin.unity.ui;

using bririlin.unity.util;
using main;
using script;
using objects;
using system;


/// <summary>システム用イベントウインドウ</summary>
namespace resource {
  public partial class EventWindow {

    #region ★独自ウィンドウ

    /// <summary>
    /// 評価ウインドウ描画処理
    /// </summary>
    private void DrawEvaluation(Graphics g) {
      // All these dialogs share the fixed dialog size from EventWindow.
      int dw = EventWindow.DISP_DIALOG_WITDH;
      int dh = EventWindow.DISP_DIALOG_HEIGHT;

      AppData.DrawWindow(g, 0, BririlinText.LT("<0>の評価", winCom_.name_), dw, dh, 1, null, true, false);

      GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(165), 14, 24);

      // セリフ
      string serfBalloon = BririlinText.LT("まあまあじゃないかな");
      // winExeNum_ values 1 to 4 pick the editor's line. Any other value keeps the default line.
      if (winExeNum_ == 1) serfBalloon = BririlinText.LT("ウチの雑誌での掲載は難しい\nです");
      if (winExeNum_ == 2) serfBalloon = BririlinText.LT("まあまあ面白かったです");
      if (winExeNum_ == 3) serfBalloon = BririlinText.LT("なかなか読み応えのある作品\nでした");
      if (winExeNum_ == 4) serfBalloon = BririlinText.LT("素晴らしい内容でした!!");
      g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
      GraphicsEx.DrawStringEx(g, serfBalloon, 20, 39, 1);


      int addY = 0;
      // When the head and body IDs are equal and one of 37, 38 or 39, the portrait is raised by 15
      // px so it fits the 30x34 clip.
      if (winPub_.headID_ == winPub_.bodyID_) {
        if (winPub_.headID_ == 37 || winPub_.headID_ == 
                                               38 || winPub_.headID_ == 39) addY = -15;
      }

      // キャラクター
      GraphicsEx.SetClipEx(g, 196, 24, 30, 34);
      Human.DrawHuman(g, 2, winPub_.headID_, winPub_.bodyID_, 196, 46 + addY);
      GraphicsEx.ClearClipEx(g);

      // 項目名
      int bx = 29;
      int by = 61;
      // In English the grade labels and icons move 5 px left.
      int addX = (bririlin.unity.util.Language.English()) ? -5: 0;
      GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(148), bx - 15, by);
      g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
      GraphicsEx.DrawStringEx(g, BririlinText.LT("総合評価"), bx + 5 + 2, by + 15, 1);
      GraphicsEx.DrawStringEx(g, BririlinText.LT("画力"), (bx + 5 + 16 + addX), (by + 15) + 16 + 1, 1);
      GraphicsEx.DrawStringEx(g, BririlinText.LT("ｽﾄｰﾘｰ"), (bx + 5 + 16 + addX), (by + 15) + 16 + 16 + 2 + 1, 1);
      GraphicsEx.DrawStringEx(g, BririlinText.LT("ｷｬﾗｸﾀｰ"), bx + 104 + 16 - 4 - 4 + addX, (by + 15) + 16 + 1, 1);
      GraphicsEx.DrawStringEx(g, BririlinText.LT("個性"), bx + 92 + 16 - 4 - 1 + 10 + addX, (by + 15) + 16 + 16 + 2 + 1, 1);
      // These are the grade badge positions: index 0 is the overall slot, and the other four
      // follow the label layout. gradePoint_[i] is drawn at points[i], so it must have at most
      // five entries.
      int[][] points = { new int[] {bx + 118, by + 4 - 1}, new int[]{bx + 57 + 8, by + 20}, 
                         new int[]{bx + 57 + 8, by + 38},  new int[]{bx + 165, by + 20}, new int[]{bx + 165, by + 38}};
      GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(39), bx + 0 * 94 + 4 - 2 - 3 + addX, by + 19 + 0 * 18, 0, 0, 15, 15);
      GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(39), bx + 1 * 94 + 4 - 2 - 3 + addX, by + 19 + 0 * 18, 0, 15, 15, 15);
      GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(39), bx + 0 * 94 + 4 - 2 - 3 + addX, by + 19 + 1 * 18, 0, 30, 15, 15);
      GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(39), bx + 1 * 94 + 4 - 2 - 3 + addX, by + 19 + 1 * 18, 0, 45, 15, 15);
      // 評価表示(ダメ０、D２、C３、A４、S５)
      for (int i = 0; i < winCom_.gradePoint_.Length; i++) {
        // A negative grade uses the first cell of row y=28 in image 23. Otherwise the cell x is
        // (grade + 1) * 14, so grade 2 reads x = 42.
        if (winCom_.gradePoint_[i] < 0)
          GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(23), points[i][0] + 1, points[i][1] - 1 + 1, 0, 28, 14, 14);
        else 
          GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(23), points[i][0] + 1, points[i][1] - 1 + 1, (winCom_.gradePoint_[i] + 1) * 14, 28, 14, 14);

      }
      AddTouchListEx(BUTTON.BASE_DEFAULT,0,0,0,0,0,null);
    }
    #endregion

    #region オートリジェクト確認

    /// <summary>
    /// オートリジェクト確認作成
    /// </summary>
    public static EventWindow CreateAutoDenial(int after, Publisher pub, int type) {
      EventWindow win = new EventWindow(TYPE_AUTO_DENIAL, after, 1);
      win.winPub_ = pub;
      win.denialType = type;
      return win;
    }
    /// <summary>
    /// オートリジェクト確認処理
    /// </summary>
    private bool ProAutoDenial() {
      // Cancel closes the window and leaves both auto-reject settings unchanged.
      gc_.SetSoftLabel(string.Empty, BririlinText.LT("戻る"));
      if (CanvasEx.GetKeyD(gc_,  Formula.BUTTON_CANCEL)) return true;

      winFocus_[0] = FocusPro(winFocus_[0], 2, 1);
      if (CanvasEx.GetKeyD(gc_, Formula.BUTTON_PUSH)) {
        // denialType 0 writes readOneAutoDenial_ and type 1 writes serialAutoDenial_. Focus 1
        // stores 0 and focus 0 stores 1.
        if (denialType == 0) {
          if (winFocus_[0] == 1) {
            winPub_.readOneAutoDenial_ = 0;
          } else {
            winPub_.readOneAutoDenial_ = 1;
          }
        } else if (denialType == 1) {
          if (winFocus_[0] == 1) {
            winPub_.serialAutoDenial_ = 0;
          } else {
            winPub_.serialAutoDenial_ = 1;
          }
        }
        return true;
      }
      return false;
    }
    /// <summary>
    /// オートリジェクト確認描画
    /// </summary>
    private void DrawAutoDenial(Graphics g) {
      int dw = EventWindow.DISP_DIALOG_WITDH;
      int dh = EventWindow.DISP_DIALOG_HEIGHT;

      string str = (denialType == 0) ? BririlinText.LT("読切") : BririlinText.LT("連載");
      AppData.DrawWindow(g, 0, BririlinText.LT("自動判断", str), dw, dh, 1, null, true, true);


      string choise1 = BririlinText.LT("手動で判断");
      string choise3 = BririlinText.LT("常に断る");
      g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
      GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>の", winPub_.name), 120, 47, 2);
      GraphicsEx.DrawAnchorString(g, BririlinText.LT("", str), 120, 63, 2);



      // ボトムのドローとコマンドの衝突判定
      DrawGeneralBottom(g, 132, dh - 17, choise1, (winFocus_[0] == 0));
      // Each touch box sits over the button drawn for the same focus: x 132 for focus 0 and x 24
      // for focus 1.
      AddTouchListEx(BUTTON.BASE_ONLY_TOUCH,132,90,80,24,196608,null);
      DrawGeneralBottom(g, 24, dh - 17, choise3, (winFocus_[0] == 1));
      AddTouchListEx(BUTTON.BASE_ONLY_TOUCH,24,90,80,24,196609,null);
    }


    #endregion

    #region 親密度

    /// <summary>
    /// 親密度アップダウンウインドウ作成
    /// </summary>
    public static EventWindow CreateConfidenceChange(int after, Publisher pub, int type) {
      EventWindow win = new EventWindow(TYPE_CONFIDENCE_CHANGE, after, 1);
      win.winPub_ = pub;
      win.confidenceChangeType = type;
      win.confidenceChangeCount_ = 0;

      // Six stars are placed around the publisher portrait. Each one gets a direction of plus or
      // minus dist, or 0, per axis.
      ObjectBase[] obj = new ObjectBase[6];
      int dist = 1;
      obj[0] = ObjectBase.CreateGrowStar(28, 43, -dist, -dist, 3);
      obj[1] = ObjectBase.CreateGrowStar(52, 44, dist, -dist, 3);
      obj[2] = ObjectBase.CreateGrowStar(58, 54, dist, 0, 3);
      obj[3] = ObjectBase.CreateGrowStar(53, 71, dist, dist, 3);
      obj[4] = ObjectBase.CreateGrowStar(33, 76, -dist, dist, 3);
      obj[5] = ObjectBase.CreateGrowStar(25, 57, -dist, 0, 3);
      
      win.growUpStar_ = new java.util.Vector();
      for (int i = 0; i < obj.Length; i++) win.growUpStar_.AddElement(obj[i]);

      return win;
    }

    /// <summary>
    /// 親密度アップダウンウインドウ処理
    /// </summary>
    private bool ProConfidenceChange() {
      // The counter times everything: the sound on frame 5, the clip growth in
      // DrawConfidenceChange, and input, which is accepted only after frame 20.
      confidenceChangeCount_++;

      if (confidenceChangeCount_ == 5) {
        if (confidenceChangeType == 1) ap_.sndMana_.PlaySe(SE.UP);
        if (confidenceChangeType == 2) ap_.sndMana_.PlaySe(SE.DOWN);
      }

      if (confidenceChangeType == 1) {
        // Stars animate only for an increase. Each one is dropped by index once its Process
        // returns true, walking backwards so indices stay valid.
        for (int i = growUpStar_.Size() - 1; 0 <= i; i--) {
          ObjectBase obj = (ObjectBase)growUpStar_.ElementAt(i);
          if (obj.Process()) growUpStar_.RemoveElementAt(i);
        }
      }

      gc_.SetSoftLabel(string.Empty, string.Empty);

      // 待機時間＆完了処理
      if (confidenceChangeCount_ > (80 / 4)) {
        gc_.SetSoftLabel(string.Empty, BririlinText.LT("戻る"));
        if (CanvasEx.GetKeyD(gc_, Formula.BUTTON_PUSH) || CanvasEx.GetKeyD(gc_,  Formula.BUTTON_CANCEL)) return true;
      }
      return false;
    }

    /// <summary>
    /// 親密度アップダウンウインドウ描画
    /// </summary>
    private void DrawConfidenceChange(Graphics g) {
      int dw = EventWindow.DISP_DIALOG_WITDH;
      int dh = EventWindow.DISP_DIALOG_HEIGHT;

      string str = BririlinText.LT("親密度<0>", (confidenceChangeType != 1) ? BririlinText.LT("ダウン") : BririlinText.LT("アップ"));
      AppData.DrawWindow(g, 0, str, dw, dh, 1, null, true, false);
      GraphicsEx.DrawStringBoldEx(g, winPub_.name, 140, 43, GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK, 2);
      // The text clip grows by 2 px per frame up to 50 px, so the message is revealed from the top
      // down.
      int h = confidenceChangeCount_ * 2;
      if (h > 50) h = 50;
      GraphicsEx.SetClipEx(g, 74, 44, 144, h);
      g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
      string str2 = (confidenceChangeType != 1) ? BririlinText.LT("気まずくなった…") : BririlinText.LT("関係が深まった!");
      GraphicsEx.DrawAnchorString(g, str2, 140, 61, 2);
      g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
      GraphicsEx.DrawAnchorString(g, BririlinText.LT("親密度"), 92, 79, 1);

      int i;
      // With confidence 0 the text "なし" is shown. Otherwise five empty icons are drawn, and the
      // filled icons for the confidence level are drawn over them only when noRequestModeFlag_ is
      // 1.
      if (winPub_.confidence_ != 0) {
        for (i = 0; i < 5; i++) {
          GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(7), 130 + i * 14, 63, 18, 15 * 10, 13, 13);
        }

         if (winPub_.noRequestModeFlag_ == 1) {
          for (i = 0; i < winPub_.confidence_; i++) {
            GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(7), 130 + i * 14, 63, 4, 150, 13, 13);
          }
        } 
      } else {
        g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
        GraphicsEx.DrawStringEx(g, BririlinText.LT("なし"), 150, 79, 1);
      }
      GraphicsEx.ClearClipEx(g);
      winPub_.Draw(g, 14, 28);

      if (confidenceChangeType == 1) {
        for (i = growUpStar_.Size() - 1; 0 <= i; i--) {
          ObjectBase obj = (ObjectBase)growUpStar_.ElementAt(i);
          obj.Draw(g);
        }
      } else {
        // For a decrease, the portrait darkens by 2 alpha per frame until it reaches 96.
        int alpha = confidenceChangeCount_ * 2;
        if (alpha > 96) alpha = 96;
        g.SetRenderMode(1, alpha, 255 - alpha);
        g.SetColor(0, 0, 0);
        GraphicsEx.FillRectEx(g, 14, 28, 58, 58);
        g.SetRenderMode();
      }

      // ボトムのドローとコマンドの衝突判定
      g.SetColor(222, 222, 222);
      GraphicsEx.FillRectEx(g, 12, dh - 40, 206, 24);
      // The small clip frames the portrait inside the bottom bar, next to the closing line.
      GraphicsEx.SetClipEx(g, 10, dh - 40, 34, 24);

      string endMes = BririlinText.LT("今後ともよろしくお願いします");
      // Confidence levels 0 to 4 each pick a closing line. Any other value keeps the default.
      if (winPub_.confidence_ == 0) endMes = BririlinText.LT("もう依頼したくありません");
      if (winPub_.confidence_ == 1) endMes = BririlinText.LT("読切を…たまに依頼するかも");
      if (winPub_.confidence_ == 2) endMes = BririlinText.LT("読切を結構依頼するかも");
      if (winPub_.confidence_ == 3) endMes = BririlinText.LT("読切や連載を依頼するかも");
      if (winPub_.confidence_ == 4) endMes = BririlinText.LT("次は是非､連載をお願いします");

      int addY = 0;
      if (winPub_.headID_ == winPub_.bodyID_) {
        if (winPub_.headID_ == 37 || winPub_.headID_ == 
                                               38 || winPub_.headID_ == 39) addY = -10;
      }

      Human.DrawHuman(g, 0 , winPub_.headID_, winPub_.bodyID_, 15, dh - 48 + 25 + addY);
      GraphicsEx.ClearClipEx(g);
      g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
      GraphicsEx.DrawAnchorString(g, endMes, 38, dh - 40 + 11 + 6, 1);
      AddTouchListEx(BUTTON.BASE_DEFAULT,0,0,0,0,0,null);
    }

    #endregion

    #region 連載お疲れ様読み込み

    /// <summary>
    /// 連載お疲れ様作成
    /// </summary>
    public static EventWindow CreateRecieveSerial(int after, Publisher pub, Comic com) {
      EventWindow win = new EventWindow(TYPE_RECIEVE_SERIAL, after, 0);
      win.winPub_ = pub;
      win.winCom_ = com;
      // AppData.Random(3) picks which second balloon line DrawRecieveSerial shows.
      win.winExeNum_ = AppData.Random(3);
      win.oldSerialParam_ = new int[com.param_.Length];
      // Copies the installment's parameters as they are now. They are shown, and later compared
      // against the player's best values.
      for (int i = 0; i < com.param_.Length; i++) win.oldSerialParam_[i] = com.param_[i];
      win.winBlinkCount_ = new Counter(6);

      return win;
    }

    /// <summary>
    /// 連載お疲れ様読み込み処理
    /// </summary>
    private bool ProRecieveSerial() {
      winBlinkCount_.BlinkCount();

      // On push, each best value in comicMaxParam_ is raised to the snapshot where the snapshot is
      // higher. The draw step's new-record badge checks the same comparison before this update.
      if (CanvasEx.GetKeyD(gc_, Formula.BUTTON_PUSH)) {
        for (int i = 0; i < oldSerialParam_.Length; i++) {
          if (ap_.player.comicMaxParam_[i] < oldSerialParam_[i]) ap_.player.comicMaxParam_[i] = oldSerialParam_[i];
        }
        return true;
      }
      return false;
    }

    /// <summary>
    /// 連載お疲れ様読み込み描画
    /// </summary>
    private void DrawRecieveSerial(Graphics g) {
      int dw = EventWindow.DISP_DIALOG_WITDH;
      int dh = EventWindow.DISP_DIALOG_HEIGHT;

      string str = winCom_.name_;
      if (winCom_.serialState_ == 2) {
        str += BririlinText.LT(" 最終話");
      } else {
        str += BririlinText.LT(" 連載<0>話目", winCom_.serialNum_);
      }
      AppData.DrawWindow(g, 0, str, dw, dh, 1, null, true, false);

      int by = 59;
      GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(146), 17, by);
      // Draws param_.Length - 1 values in two columns 99 px apart and rows 29 px apart, each
      // divided by 100. For example, i = 3 lands at x = 211, y = by + 35.
      for (int i = 0; i < winCom_.param_.Length - 1; i++) {
        int x = 112 + (i % 2) * 99;
        int y = by + 6 + ((i / 2) * 29);
        if (oldSerialParam_ != null) {
          AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), "" + (oldSerialParam_[i] / 100), x, y + 10, 1, 54, 10, 12, 0, 4);
        } else if (winCom_.param_ != null) {
          AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), "" + (winCom_.param_[i] / 100), x, y + 10, 1, 54, 10, 12, 0, 4);
        }
        // The badge is skipped when createID_ is 1, and otherwise blinks with winBlinkCount_.
        if (winCom_.createID_ != 1 && 
            ap_.player.comicMaxParam_[i] < oldSerialParam_[i] && winBlinkCount_.GetFlag()) {
          GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(14), x - 38, y - 5, 111, 147, 38, 14);
        }
      }
      GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(165), 14, 23);
      string serfBalloon = BririlinText.LT("原稿確かに受け取りました。");
      string serfBalloon2 = "";
      if (winExeNum_ == 1) serfBalloon2 = BririlinText.LT("次回も期待していますよ!");
      if (winExeNum_ == 2) serfBalloon2 = BririlinText.LT("良い展開ですね。");
      // A final installment always replaces the second line, whatever winExeNum_ chose.
      if (winCom_.serialState_ == 2) serfBalloon2 = BririlinText.LT("連載お疲れ様でした!!");
      g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
      GraphicsEx.DrawStringEx(g, serfBalloon, 22, 38, 1);
      if (0 < serfBalloon2.Length) {
        GraphicsEx.DrawStringEx(g, serfBalloon2, 22, 54, 1);
      }

      int addY = 0;
      if (winPub_.headID_ == winPub_.bodyID_) {
        if (winPub_.headID_ == 37 || winPub_.headID_ == 
                                               38 || winPub_.headID_ == 39) addY = -10;
      }

      // キャラクター
      GraphicsEx.SetClipEx(g, 196, 24, 30, 34);
      Human.DrawHuman(g, 2, winPub_.headID_, winPub_.bodyID_, 196, 46 + addY);
      GraphicsEx.ClearClipEx(g);

      AddTouchListEx(BUTTON.BASE_DEFAULT,0,0,0,0,0,null);
    }

    #endregion

    /// <summary>
    /// new 初挑戦ウインドウ(ストーリーモード限定)
    /// </summary>
    public static EventWindow CreateFirstStageTheme(int after, int type, int index) {
      EventWindow win = new EventWindow(TYPE_FIRST_STAGE_THEME, after, 0);

      win.stageThemeType = type;
      win.stageThemeIndex = index;
      // Types other than 1 and 2 leave the reward at 0.
      int point = 0;
      if (type == 1) {
        //ステージの場合はvolumeから算出
        point = (AppData.GetInstance().comStage_[index].volume / 10) * 3 + 1;
        point = AppData.Clamp(point, 3, 25);

      } else if (type == 2) {
        point = (AppData.GetInstance().comTheme_[index].volume / 10) * 3 + 1;
        point = AppData.Clamp(point, 3, 25);
      }
      win.stageThemePoint = point;
 
      return win;
    }

    /// <summary>
    /// 初挑戦ウインドウ処理
    /// </summary>
    private bool ProFirstStageTheme() {
      // The sound plays on frame 2. Input is accepted after frame 30.
      stageThemeCount_++;



      if (stageThemeCount_ == 2) {
        ap_.sndMana_.PlaySe(SE.UP);
      }
      
      gc_.SetSoftLabel(string.Empty, string.Empty);

      if (stageThemeCount_ > 30) {
        gc_.SetSoftLabel(string.Empty, BririlinText.LT("戻る"));
        if (CanvasEx.GetKeyD(gc_, Formula.BUTTON_PUSH) || CanvasEx.GetKeyD(gc_,  Formula.BUTTON_CANCEL)) {
          // The experience is added to stateList[13] only when the window is closed by a key, so
          // it is granted once per window.
          AppData.GetInstance().player.stateList[13] += stageThemePoint;
          return true;
        }
      }
      return false;
    }

    private void DrawFirstStageTheme(Graphics g) {
      int dw = DISP_DIALOG_WITDH;
      int dh = DISP_DIALOG_HEIGHT;
      AppData.DrawWindow(g, 0, BririlinText.LT("経験値を入手"), dw, dh, 1, null, true, false);


      GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(165), 14 ,24);
      string str = "";
      if (stageThemeType == 1) {
        // The stage name and its fan label are joined with a tab into one argument that fills <0>
        // and <1>.
        str = BririlinText.LT("初挑戦の舞台「<co=2020ff><0></co>」 \nこれは<1>向けですね", ap_.comStage_[stageThemeIndex].name + "\t" + Publisher.fanLisrStr[ap_.comStage_[stageThemeIndex].goodFan_]);
        }
      else if (stageThemeType == 2) {
        str = BririlinText.LT("初挑戦のテーマ「<co=2020ff><0></co>」 \nこれは<1>向けですね", ap_.comTheme_[stageThemeIndex].name + "\t" + Publisher.fanLisrStr[ap_.comTheme_[stageThemeIndex].goodFan_]);
      }

      g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
      g.DrawString2(str, (22 + GraphicsEx.getDrawOffsetPosX()), (42 + GraphicsEx.getDrawOffsetPosY() + GraphicsEx.GetFontOffset(g)));

      GraphicsEx.SetClipEx(g, 196, 24, 30, 34);
      Human.DrawHuman(g, 2, ap_.player.headID_, ap_.player.bodyID_, 196, 46);
      GraphicsEx.ClearClipEx(g);
      AddTouchListEx(BUTTON.BASE_DEFAULT,0,0,0,0,0,null);


      // The reward line is revealed 2 px per frame through a clip up to 60 px high, in step with
      // the counter in ProFirstStageTheme.
      int h = stageThemeCount_ * 2;
      if (h > 60) h = 60;
      GraphicsEx.SetClipEx(g, 20, 60, 200, h);
      GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(68), 37, 76, 0, 0, 19, 20);
      AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), "" + stageThemePoint, 67, 79, 1, 54, 10, 12, 0, 2);
      g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
      GraphicsEx.DrawStringEx(g, BririlinText.LT("を手に入れました"), 83, 15 * 6 + 1, 1);
      GraphicsEx.ClearClipEx(g);
      if (stageThemeCount_ > 30) {
        if (blinkCount_.BlinkCount()) {
          GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), 185 + 0, 110, 86, 21, 7, 5);
        }
      }
    }
    //報告ウィンドウ
    public static EventWindow CreateGeneralReport(int after, int type, int[] value = null) {
      // generalReportVal_ may be null. Types 1 and 2 read entries 0 and 1 of it, and type 3 reads
      // entry 0 as a planData_ index.
      EventWindow win = new EventWindow(TYPE_GENERAL_REPORT, after, 0);

      win.generalReportType = type;
      win.generalReportVal_ = value;
      win.generalReportCount_ = 0;
      return win;
    }

    private bool ProGeneralReport() {
      generalReportCount_++;
      if (generalReportCount_ == 2) {
        ap_.sndMana_.PlaySe(SE.UP);
      }

      // Only the push key closes this window, and only after frame 30.
      if (CanvasEx.GetKeyD(gc_, Formula.BUTTON_PUSH) && generalReportCount_ > 30) {
        return true;
      }
      return false;
    }

    private void DrawGeneralReport(Graphics g) {
      int dw = DISP_DIALOG_WITDH;
      int dh = DISP_DIALOG_HEIGHT;
      AppData.DrawWindow(g, 0, BririlinText.LT("報告"), dw, dh, 1, null,true,true);

      //2倍速で表示
      int drawLen = generalReportCount_ * 2;
      if (drawLen > 60) drawLen = 60;
      string[] str = null;
      if (generalReportType == 1) {
        str = new string[]{ BririlinText.LT("所持知識の最大量"),
                          BririlinText.LT("<co=6060ff><0> → <1></co>", generalReportVal_[0] + "\t" + generalReportVal_[1]),
                          BririlinText.LT("になった!")};
      }
      if (generalReportType == 2) {
        str = new string[]{ BririlinText.LT("次回から投入できる知識量"),
                          BririlinText.LT("<co=6060ff><0> → <1></co>", generalReportVal_[0] + "\t" + generalReportVal_[1]),
                          BririlinText.LT("になった!")};
      }
      if (generalReportType == 3) {
        str = new string[]{ BririlinText.LT("プラン<co=6060ff>「<0>」</co>", ap_.planData_[generalReportVal_[0]].name),
                          BririlinText.LT("熟練度アップ!"),
                          BririlinText.LT("効果が上がりそうだ!")};
      }

      GraphicsEx.SetClipEx(g, 20, 30, 190, drawLen);
      if (str != null) {
        for (int i = 0; i < str.Length; i++) {
          // Centers the block vertically by line count. Three lines start at y = 30, and each
          // later line is 16 px lower.
          int y = 48 - str.Length * 6;
          g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
          g.DrawString2(str[i], (118 + GraphicsEx.getDrawOffsetPosX()), (y + 15 + 3 + GraphicsEx.getDrawOffsetPosY() + GraphicsEx.GetFontOffset(g) + (16 * i)), 2);     
        }
      }
      GraphicsEx.ClearClipEx(g);

      GraphicsEx.SetClipEx(g, 12,66 , 24, 27);
      Human.DrawHuman(g, 0, ap_.player.headID_, ap_.player.bodyID_, 16, 83);
      GraphicsEx.ClearClipEx(g);
      // After frame 30, the blinking cue and the bottom button appear, matching when
      // ProGeneralReport accepts input.
      if (generalReportCount_ > 30) {
        if (blinkCount_.BlinkCount()) {
          GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), 185 + 20, 85, 86, 21, 7, 5);
        }
        DrawWindowBottom(g,dw,dh - 14,BririlinText.LT("了解"),true);
      }
    }

    /// <summary>
    /// 回覧ウィンドウ
    /// </summary>
    public static EventWindow CreateCirculation(int after, Publisher pub, int[] value = null) {
      EventWindow win = new EventWindow(TYPE_CIRCULATION, after, 0);
      win.winPub_ = pub;
      win.circulationCount_ = 0;
      win.circulationValue_ = value;

      // Uses the same six-star layout as the confidence-up notice, placed around the publisher
      // portrait.
      ObjectBase[] obj = new ObjectBase[6];
      int dist = 1;
      obj[0] = ObjectBase.CreateGrowStar(28, 43, -dist, -dist, 3);
      obj[1] = ObjectBase.CreateGrowStar(52, 44, dist, -dist, 3);
      obj[2] = ObjectBase.CreateGrowStar(58, 54, dist, 0, 3);
      obj[3] = ObjectBase.CreateGrowStar(53, 71, dist, dist, 3);
      obj[4] = ObjectBase.CreateGrowStar(33, 76, -dist, dist, 3);
      obj[5] = ObjectBase.CreateGrowStar(25, 57, -dist, 0, 3);
      
      win.growUpStar_ = new java.util.Vector();
      for (int i = 0; i < obj.Length; i++) win.growUpStar_.AddElement(obj[i]);

      return win;
    }
    /// <summary>
    /// The stars animate on every frame here, with no type check. The sound plays on frame 5, and
    /// the push key closes the window only after frame 40.
    /// </summary>
    private bool ProCirculation() {
      circulationCount_++;

      if (circulationCount_ == 5) {
        ap_.sndMana_.PlaySe(SE.UP);
      }
      for (int i = growUpStar_.Size() - 1; 0 <= i; i--) {
        ObjectBase obj = (ObjectBase)growUpStar_.ElementAt(i);
        if (obj.Process()) growUpStar_.RemoveElementAt(i);
      }

      if (CanvasEx.GetKeyD(gc_, Formula.BUTTON_PUSH) && circulationCount_ > 40) {
        return true;
      }
      return false;
    }
  }
}
