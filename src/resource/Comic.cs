/*
 * Holds the state of one manuscript in a manga-making game: its lifecycle state code, five ratings
 * kept scaled by 100, creation progress, serialization counters and several histories.
 * ColComicParam turns the creation progress made since its last call into per-rating gains,
 * AddParam adds a gain to one rating and restarts that rating's animation counter, ParamPro
 * advances all counters, and DrawParam draws a rating with a jump effect driven by its counter.
 * Save and Load write and read the fields in one fixed sequence, so the two must change together.
 * The constructor sizes several arrays from AppData tables, so those tables must be loaded before
 * a Comic is built.
 */
using System;
using mySystem.ui;
using mySystem.io;
using mySystem.lib.counter;
using bririlin.unity.ui;
using main;

namespace resource {
	public class Comic {
		// ステート
		public const int
			STATE_NONE = 0 ,			// ステートなし
			STATE_CREATE_NOW = 1 ,		// 製作中
			STATE_CONTRIBUTION  = 2 ,   // 投稿コンテストに投稿中
			STATE_CARRY = 3 ,			// 持込に向かう途中
			STATE_STOCK = 4 ,
			STATE_CONTRIBUTION_OK = 5 , // 投稿採用
			STATE_CONTRIBUTION_NG = 6 , // 投稿落選
			STATE_CARRY_OK = 7 ,		// 持ち込み採用
			STATE_CARRY_NG = 8 ,		// 持ち込み落選
			STATE_READ_ONE_RESULT_WAIT = 9 ,   // 読み切り依頼合否待ち
			STATE_READ_ONE_RESULT_OK = 10 , // 読み切り依頼了承
			STATE_READ_ONE_RESULT_NG = 11 , // 読み切り依頼不採用
			STATE_SERIAL_NOW = 12 ,		// 連載中
			STATE_SERIAL_END = 13 ,		// 連載終了
			
			STATE_PRIZE_SELECTION  = 14 ,   // 新人賞候補中
			STATE_PRIZE_LOW_RANK = 15 , // 新人賞最終候補
			STATE_PRIZE_FINE = 16 , // 新人賞佳作
			STATE_PRIZE_GRAND = 17 , // 新人賞大賞
			STATE_PRIZE_REJECTED = 18 , // 新人賞落選

			STATE_CARRY_CONTRIBUTION = 19 , // 持ち込み兼投稿
			STATE_EX_READ_ONE = 20 ; // 特殊読み切り

		// ストック原稿の状態
		public static class COMIC_STATE {
			/// <summary>
			/// GANBARU is the same value as STATE_STOCK, so the stock condition and the stock state
			/// compare equal.
			/// </summary>
			public const int GANBARU = STATE_STOCK;
		}

		// 連載イベントの種類（Player.serialEventUp_ の添字）
		public const int
			SERIAL_EVENT_COMI = 0 ,		// 商品化
			SERIAL_EVENT_ANIME = 1 ,	// アニメ化
			SERIAL_EVENT_MOVIE = 2 ,	// 映画化
			SERIAL_EVENT_EVENT = 3 ,	// グッドイベント
			SERIAL_EVENT_WORLD = 4 ;	// ハリウッド
		
		public int publisherIndex_;		// 連載が可能な作家レベル（出版社）
		public int comicState_;			// 漫画の状態
		public int serialState_;		// 連載の状態（前話のステートを保持しておく）
		public int oldSettingKnow_;
		public int createEndPeriod_;	// 製作完了までにかかった日数
		public int createNowPeriod_;	// 現在の製作具合（日数換算）
		
		public int[] eventHistory_;	// 発生させたイベントの記録
		public int[] planHistory_;	// 企画書イベントの履歴
		public int[] planExeHistory_;	// 企画書イベントの履歴
		public int planStep_;
		public int pointUpDefRate_;	// 数値上昇の初期値
		public int pointUpRate_;
		
		// 読切
		public int coledRate_;		// 読切で作品をコール状態を％化
		public int createID_ ;		// 製作ID
		public int createDay_ = 1;		// 製作に掛かった日数（読み切り用）
		public int readOneWait_;	// 読み切り依頼戻り時間
		
		// イベント系
		public int [] knowEffectHistory_;
		public long movieGuestNum_; // 実写映画化ファン

		public int serialNum_;		// 本数
		public string name_ = string.Empty;			// 名前
		public string createDate_ = string.Empty;	// 製作完了日
		/// <summary>
		/// Holds int[] elements, but Save writes only element [0] of each and Load rebuilds
		/// one-element arrays, so any further entries do not survive a round trip.
		/// </summary>
		public java.util.Vector rankHistory = new java.util.Vector(); // 順位履歴
		public int comicSaleNum_;		// 発行部数
		public long comicSaleAllNum_;	// 総発行部数
		public int comicSaleRate_;		// 発行部数のサポート
		public string serialEndDay_ = string.Empty;    // 連載が終了した日付
		public int serialEndCount_;     // 連載終了の経過日数
		public int[] serialEventCount_; // 連載終了イベントの経過日数とフラグ
		public int restCount_;          // イベントより起こした休載の時間
		/// <summary>
		/// Has one entry per ap_.seEvent_ entry whose attribute_ is 0, each starting at 1.
		/// </summary>
		public byte[] serialEventFlag_;   // イベントが活動中か判断

		public int createEndWait_ = 2;    // 製作完了告知待ち

		public byte createEndFlag_ = 1;	// 製作完了フラグ
		public int contributeJudgeDay_ = int.MinValue;	// 投稿本の投稿条件スケジュール用＆判定用

		/* 連載中に更新される値 */
		public int[] param_ = new int[5];			// 評価[0]絵,[1]演出,[2]ストーリ,[3]個性,[4]人気
		public int[] serialAveParam_ = new int[5];    // 連載中の比較
		/// <summary>
		/// The constructor replaces this array with one whose entries are all -1.
		/// </summary>
		public sbyte[] gradePoint_ = new sbyte[5]; // 紙面掲載の評価

		public byte comicMaxSaleUpdataFlag_ = 1;

		public byte nominationFlag_ = 1;
		// ∠スクールランキング出品の有無
		// 0が出品した状態　1が未出品、未出品の時連載終了時に出品画面へ飛ぶ

		// 漫画のパラメータ
		public static readonly string[] stateStrList = {
			"なし", "創作中", "投稿中", "持込中", "一時保管",
			"投稿 採用", "投稿 不採用", "持込 採用", "持込 不採用",
			"読切依頼 合否待ち", "読切依頼 採用", "読切依頼 不採用",
			"連載中", "連載終了",
			"新人賞 投稿中", "新人賞 最終候補", "新人賞 佳作", "新人賞 大賞", "新人賞 落選",
			"審査中", "読切掲載"
		};
		
		public const int
		  SERIAL_STATE_NONE	 = 0 ,		// 連載：終了
		  SERIAL_STATE_FINAL_START	 = 1 ,	// 連載：最終回(終了へ向かう)
		  SERIAL_STATE_FINAL	 = 2 ;		// 連載：最終回入りきった状態
		
		public const int
			PARAM_PICTURE = 0 ,				// 絵柄
			PARAM_PRODUCTION = 1 ,			// 演出
			PARAM_DEVELOP = 2 ,				// ストーリー
			PARAM_UNIQUE = 3 ,				// 個性
			PARAM_POPULAR = 4 ,				// 人気
			PARAM_ALL_NUM = 5 ;				// 評価の数

		/* 評価の名前 */
		public static string[] paramNameStr = { "画力" , "ｷｬﾗｸﾀｰ" , "ｽﾄｰﾘｰ", "個性" , "人気" };
		/// <summary>
		/// Has four names, with none for the popularity rating.
		/// </summary>
		public static readonly string[] paramNameStr2 = { "絵" , "演出" , "ｽﾄｰﾘｰ", "個性" };
		
		// 設定用
		public const int
			SETTING_SETTING = 0 ,				// 設定
			SETTING_THEME = 1 ,					// 世界観
			SETTING_STAGE = 2 ,					// 世界観の舞台
			SETTING_KNOW = 3 ,					// 知識蓄積
			SETTING_ALL_NUM = 4 ;				// 数
		
		// 設定
		public int[] setting_ = new int[4];
		
		private AppData ap_ = AppData.GetInstance();
		private Canvas gc_ = Canvas.GetInstance();
		
		/// <summary>
		/// One counter per rating index 0 to 4: AddParam restarts one, ParamPro advances all, and
		/// DrawParam reads its elapsed count.
		/// </summary>
		private Counter[] paramUpAnimeCount = new Counter[] {
			new Counter(0) , new Counter(0) , new Counter(0) , new Counter(0) , new Counter(0)
		};

		// ジャンプ用数値表
		private static readonly int[] TJump = { 0, 1, 2, 3, 4, 4, 3, 2, 1, 0, 0, 0, 0, 0, 0, 0, 0 };




		// ■PA00
		public Comic() {
			// イベントヒストリの初期化
			eventHistory_ = new int[ap_.comEvent_.Length];
			for (int i = 0; i < eventHistory_.Length; i++) {
				eventHistory_[i] = 1;	// 未発生
			}

			// 企画書イベント履歴
			planHistory_ = new int[4];
			planExeHistory_ = new int[4];
			for (int i = 0; i < planHistory_.Length; i++) {
				planHistory_[i] = 0;	// 未発生
				planExeHistory_[i] = 1;	// 未発生
			}

			// アニメカウンタ
			for (int i = 0; i < paramUpAnimeCount.Length; i++) {
				// Stopping every counter means no rating animates until AddParam starts its
				// counter.
				paramUpAnimeCount[i].StopCount();
			}

			// ▼連載終了____________________
			int comEndEventNum = 0;
			// serialEventCount_ gets one entry per seEvent_ entry, while serialEventFlag_ gets one
			// only per entry with attribute_ 0; for example 5 events, 3 of them attribute 0, give
			// lengths 5 and 3.
			serialEventCount_ = new int[ap_.seEvent_.Length];
			for (int i = 0; i < serialEventCount_.Length; i++) {
				serialEventCount_[i] = 0; // フラグ
				if (ap_.seEvent_[i].attribute_ == 0) comEndEventNum += 1;
			}
			serialEventFlag_ = new byte[comEndEventNum];
			for (int i = 0; i < serialEventFlag_.Length; i++) {
				serialEventFlag_[i] = 1;
			}
			// ▲連載終了____________________

			//▼エフェクト___________________
			knowEffectHistory_ = new int[ 7 ];
			for (int i = 0; i < knowEffectHistory_.Length; i++) {
				knowEffectHistory_[i] = int.MinValue;
			}
			//▲エフェクト___________________

			gradePoint_ = new sbyte[ PARAM_ALL_NUM ];
			for(int i = 0; i < gradePoint_.Length; i++){
				gradePoint_[i] = -1;
			}
		}//PA00

		// ■PA01
		public void AddParam( int type , int point ) {
			// Ratings are kept scaled by 100; DrawParam shows param_/100. One animation counter per
			// entry of param_.
			param_[ type ] += point;
			// Resetting before starting makes the counter run from the beginning again, so a new
			// gain replays the jump even while an earlier one is still showing.
			paramUpAnimeCount[ type ].Reset();
			paramUpAnimeCount[ type ].StartCount();
		}//PA01
		
		// ■PA02
		public void ParamPro() {
			// Must be called once per tick for the rating animations in DrawParam to move.
			for ( int i = 0 ; i < paramUpAnimeCount.Length ; i++ ) {
				paramUpAnimeCount[ i ].Count();
			}
		}//PA02
		
		// ■PA03
		public void ParamMoveReset() {
			for ( int i = 0 ; i < paramUpAnimeCount.Length ; i++ ) {
				paramUpAnimeCount[ i ].Reset();
			}
		}//PA03

		// ■PA04
		// progress次第で評価値を決定する計算
		public int[] ColComicParam( int combi ) {
			int pNumber = createNowPeriod_;
			int nNumber = createEndPeriod_;
			// Progress as a percent, e.g. 30 of 60 days gives 50; a createEndPeriod_ of 0 throws
			// DivideByZeroException.
			int percent = pNumber * 100 / nNumber;
			// Index 5 of the player's totals, used for the growth bonus at the end of each step.
			int playerSkill = ap_.player.GetTotalParam()[5];	// 個性取得
			int Point = 2;
			
			if( 100 < percent ) percent = 100;
			
			// With percent capped at 100, a coledRate_ of 98 or more becomes 100 and the test
			// below fails, so null is returned from then on.
			if( 100 <= coledRate_ + Point) coledRate_ = 100;
			// Returns null unless progress moved at least 2 points; otherwise scores one step per
			// 2 points, e.g. coledRate_ 10 and percent 20 run i = 10, 12, 14, 16, 18.
			if(coledRate_ + Point <= percent) {
				int[] ret = new int[5];
				int[] col = ap_.player.GetTotalParam();
				
				for( int i = coledRate_ ; i < percent ; i += Point ) {
					// 進捗値ランダム選定
					int find = 0;
					// The progress band decides which rating this step feeds: up to 25 it is index
					// 3 two times in three and index 1 otherwise, and each later band favours a
					// different index.
					if( 0 <= i && i <= 25 ) {
						int[] ran = {3,1,3};
						find = ran[ mySystem.ui.CanvasEx.GetRandInt( gc_ , ran.Length ) ];
					} else if( 25 < i && i <= 50 ) {
						int[] ran = {1,2,1};
						find = ran[ mySystem.ui.CanvasEx.GetRandInt( gc_ , ran.Length ) ];
					} else if( 50 < i && i <= 75 ) {
						int[] ran = {2,0,2};
						find = ran[ mySystem.ui.CanvasEx.GetRandInt( gc_ , ran.Length ) ];
					} else if( 75 < i ) {
						int[] ran = {0,3,0};
						find = ran[ mySystem.ui.CanvasEx.GetRandInt( gc_ , ran.Length ) ];
					}
					
					// Maps the chosen rating to a player total: rating 0 uses col[2], 1 uses
					// col[3], 2 uses col[4], 3 uses col[5].
					int aa = 0;
					if( find == 0 ) aa = 2;
					if( find == 1 ) aa = 3;
					if( find == 2 ) aa = 4;
					if( find == 3 ) aa = 5;
					
					int ran1 = 0;
					// Extra amount in hundredths of a percent, applied to skRet below; setting_[3]
					// of 0 gives 200, i.e. +2%.
					ran1 = (setting_[ 3 ] * 5) + 200;
					
					int ran2 = 0;
					
					// 前回のエフェクトデータより、＋補正を取得
					int knowEffect = knowEffectHistory_[ knowEffectHistory_.Length - 1 ];
					if( knowEffect != int.MinValue ) {
						for( int z = 0 ; z < ap_.knowEffect_[ knowEffect ].moveScr_.Length ; z++ ) {
							int [] command = ap_.knowEffect_[ knowEffect ].moveScr_[ z ];
							if( command[ script.KnowEffect.SCR_COMMAND ] == script.KnowEffect.MOVE_SCR_COMIC ) {// 漫画
								if( command[ script.KnowEffect.SCR_PARAM_1 ] == i ) {
									ran2 = command[ script.KnowEffect.SCR_PARAM_2 ];
								}
							}
						}
					}
					
					int skInt = col[ aa ] + ran2;
					int sk2 = col[ aa ] + ran2;
					// Skill above 200 is damped: 280 becomes 200 + 80/4 = 220.
					if( 200 < skInt ) {
						skInt = 200 + ( sk2 - 200 ) / 4;
					}
					// Worked through: skInt 100 gives skRet 2000; with ran1 200, sk3 = 2000 + 40 =
					// 2040, then 2160 after adding 120.
					int skRet = skInt * 100 / 5;
					int sk3 = skRet + skRet * ran1 / 10000;
					sk3 += 120;

					int combiRate = combi;
					// Random factor of (7+combi)/10 to (11+combi)/10, e.g. 0.7x to 1.1x for combi 0.
					sk3 = (int)( sk3 * ( mySystem.ui.CanvasEx.GetRand( gc_ , 7+combiRate , 11+combiRate ) / 10f ) );
					ret[ find ] += sk3;
					
					// Integer division floors the bonus: setting_[3] of 250 adds 250/100*25 = 50,
					// and 399 also adds 50.
					if( 200 <= setting_[ 3 ] ) {
						skRet = setting_[ 3 ] / 100 * 25;
						ret[ find ] += skRet;
					}
					// With sk4 at 0 the growth term ranges from playerSkill*8/10 to
					// playerSkill*12/10, e.g. 40 to 60 for a skill of 50.
					int sk4 = 0;
					
					// 成長分追加
					ret[ find ] += mySystem.ui.CanvasEx.GetRand( gc_ , playerSkill*(8+sk4)/10 , playerSkill*(12+sk4)/10 );
				}
				
				// Records the capped percent rather than the last i, so the next call starts from
				// where this one ended.
				coledRate_ = percent;
				return ret;
			} else {
				return null;
			}
		}//PA04

		// ■PA05
		public int GetKnowEffect() {
			int knowEffect = int.MinValue;
			
			// Gives the last slot only when the array has more than one entry, otherwise
			// int.MinValue; the constructor's seven slots always pass, but a loaded array takes
			// its length from the save.
			if( knowEffectHistory_.Length > 1 ) {
				// 前回のエフェクトデータより、＋補正を取得
				knowEffect = knowEffectHistory_[ knowEffectHistory_.Length - 1 ];
			}
			return knowEffect;
		}//PA05
				
		// ■PA06
		public void DrawParam( Graphics g , int type , int x , int y , int effect ) {
			int param = 0;

			// The overlay and the jump play only while creating or serializing; in any other state
			// param stays 0 and the number is drawn still.
			if( comicState_ == STATE_CREATE_NOW || comicState_ == Comic.STATE_SERIAL_NOW ) {
				param = paramUpAnimeCount[ type ].GetPassCount();
				// The overlay shows while the count is between 1 and 14 and effect is not
				// negative; the source x toggles between 0 and 16 every 4 counts (count 5 gives
				// 16), and effect selects an 18-pixel-high row.
				if( param > 0 && param < 15 && effect >= 0){
					if( param > 0 ) {
						GraphicsEx.DrawImageEx( g , ap_.commonImg.GetImg( 191 ) , (x-8) , y-6 , 0+(((param/4)%2)*16) , effect*18 , 16 , 18 );
					}
				}
			}
			
			// Shows the rating divided by 100, e.g. a stored 1234 is drawn as 12.
			AppData.DrawNumAnimeImage( g , ap_.commonImg.GetImg( 1 ) , "" + (param_[ type ]/100) , x , y , 1 , 54 , 10 , 12 , 0 , 2 , TJump , param );
		}//PA06
		
		// ■PA07
		public void Save( java.io.DataOutputStream var_out ) {
			// This write order is the save format; Load reads the fields in the same order, so a
			// field added here needs the same position there.
			MyConnection.WriteString( var_out , name_ );
			MyConnection.WriteString( var_out , createDate_ );
			MyConnection.WriteString( var_out , serialEndDay_ );
			
			MyConnection.WriteInt( var_out , comicState_ );
			MyConnection.WriteIntArray( var_out , param_ );
			MyConnection.WriteInt( var_out , createEndPeriod_ );
			MyConnection.WriteInt( var_out , createNowPeriod_ );
			MyConnection.WriteIntArray( var_out , planHistory_ );
			MyConnection.WriteIntArray( var_out , planExeHistory_ );
			MyConnection.WriteInt( var_out , planStep_ );
			MyConnection.WriteInt( var_out , publisherIndex_ );
			MyConnection.WriteInt( var_out , createEndWait_ );
			MyConnection.WriteInt( var_out , createDay_ );
			MyConnection.WriteInt( var_out , pointUpDefRate_ );
			MyConnection.WriteInt( var_out , pointUpRate_ );
			MyConnection.WriteInt( var_out , coledRate_ );
			MyConnection.WriteInt( var_out , createID_ );
			MyConnection.WriteInt( var_out , readOneWait_ );
			MyConnection.WriteInt( var_out , serialNum_ );
			int size = rankHistory.Size();
			MyConnection.WriteInt( var_out , size );
			for( int i = 0 ; i < size ; i++ ) {
				int[] gocabi = (int[])rankHistory.ElementAt(i);
				MyConnection.WriteInt( var_out , gocabi[0] );
			}
			MyConnection.WriteLong( var_out , comicSaleAllNum_ );
			MyConnection.WriteIntArray( var_out , setting_ );
			MyConnection.WriteInt( var_out , comicSaleNum_ );
			MyConnection.WriteInt( var_out , comicSaleRate_ );
			MyConnection.WriteInt( var_out , serialEndCount_ );
			MyConnection.WriteIntArray( var_out , serialEventCount_ );
			MyConnection.WriteInt( var_out , serialState_ );
			MyConnection.WriteIntArray( var_out , serialAveParam_ );
			MyConnection.WriteByte( var_out , createEndFlag_ );
			MyConnection.WriteInt( var_out , restCount_ );
			MyConnection.WriteByteArray( var_out , serialEventFlag_ );
			MyConnection.WriteInt( var_out , contributeJudgeDay_ );
			MyConnection.WriteByteArray( var_out , gradePoint_ );
			MyConnection.WriteIntArray( var_out , knowEffectHistory_ );
			MyConnection.WriteLong( var_out , movieGuestNum_ );
			MyConnection.WriteByte( var_out , comicMaxSaleUpdataFlag_ );
			MyConnection.WriteInt( var_out , oldSettingKnow_ );
			MyConnection.WriteByte( var_out , nominationFlag_ );
		}//PA07
		
		// ■PA08
		public void Load( java.io.DataInputStream var_in ) {
			name_ = MyConnection.ReadString( var_in );
			createDate_ = MyConnection.ReadString( var_in );
			serialEndDay_ = MyConnection.ReadString( var_in );
			
			comicState_ = MyConnection.ReadInt( var_in );
			// Loaded arrays replace the ones the constructor built, so their lengths come from the
			// save rather than from the current AppData tables.
			param_ = MyConnection.ReadIntArray( var_in );
			createEndPeriod_ = MyConnection.ReadInt( var_in );
			createNowPeriod_ = MyConnection.ReadInt( var_in );
			planHistory_ = MyConnection.ReadIntArray( var_in );
			planExeHistory_ = MyConnection.ReadIntArray( var_in );
			planStep_ = MyConnection.ReadInt( var_in );
			publisherIndex_ = MyConnection.ReadInt( var_in );
			createEndWait_ = MyConnection.ReadInt( var_in );
			createDay_ = MyConnection.ReadInt( var_in );
			pointUpDefRate_ = MyConnection.ReadInt( var_in );
			pointUpRate_ = MyConnection.ReadInt( var_in );
			coledRate_ = MyConnection.ReadInt( var_in );
			createID_ = MyConnection.ReadInt( var_in );
			readOneWait_ = MyConnection.ReadInt( var_in );
			serialNum_ = MyConnection.ReadInt( var_in );
			// Entries are appended to rankHistory, which is not cleared first, so loading into an
			// object that already has entries keeps them ahead of the loaded ones.
			int size = MyConnection.ReadInt( var_in );
			for( int i = 0 ; i < size ; i++ ) {
				int gocabi = MyConnection.ReadInt( var_in );
				rankHistory.AddElement( new int[]{gocabi} );
			}
			comicSaleAllNum_ = MyConnection.ReadLong( var_in );
			setting_ = MyConnection.ReadIntArray( var_in );
			comicSaleNum_ = MyConnection.ReadInt( var_in );
			comicSaleRate_ = MyConnection.ReadInt( var_in );
			serialEndCount_ = MyConnection.ReadInt( var_in );
			serialEventCount_ = MyConnection.ReadIntArray( var_in );
			serialState_ = MyConnection.ReadInt( var_in );
			serialAveParam_ = MyConnection.ReadIntArray( var_in );
			createEndFlag_ = MyConnection.ReadByte( var_in );
			restCount_ = MyConnection.ReadInt( var_in );
			serialEventFlag_ = MyConnection.ReadByteArray( var_in );
			contributeJudgeDay_ = MyConnection.ReadInt( var_in );
			gradePoint_ = MyConnection.ReadByteArray( var_in , true );
			knowEffectHistory_ = MyConnection.ReadIntArray( var_in );
			movieGuestNum_ = MyConnection.ReadLong( var_in );
			comicMaxSaleUpdataFlag_ = MyConnection.ReadByte( var_in );
			oldSettingKnow_ = MyConnection.ReadInt( var_in );
			nominationFlag_ = MyConnection.ReadByte( var_in );
		}//PA08
	}
}
