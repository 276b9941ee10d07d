/*
 * Sends the player's net ranking record to a ranking server and shows the top entries, with the
 * player's own place, in a dialog window. NetRank keeps per-play static state (the last sent score
 * and its RegistSample), which Init clears. RankSample.Update is polled repeatedly. On the first
 * call it registers the record if the score changed, fetches the top RANK_NUM lines, builds the
 * text and creates the window. Later calls drive that window until it reports closing. Any
 * exception from the HTTP calls or the parsing sets errState, and the next call reports the window
 * as closed.
 */
using System;
using System.Text;
using bririlin.unity.ui;
using main;

namespace resource
{
	/// <summary>
	/// ネットランキング
	/// サーバー (cfg.MyConfig.URL_RANKING) との約束:
	///   regist?pid=ゲームID   送信 "名前\tスコア" (UTF-8) -> 応答 その記録の順位
	///   ranking?pid=ゲームID&amp;num=件数 -> 応答 上位から 1 行ずつ "名前\tスコア"
	/// </summary>
	public static class NetRank
	{
		/// <summary>ランキングに出す件数</summary>
		public const int RANK_NUM = 3;

		/// <summary>このプレイで送ったスコア (-1: まだ送っていない)</summary>
		private static long sentScore_ = -1;
		/// <summary>このプレイの記録の登録</summary>
		private static RegistSample regist_;

		/// <summary>
		/// タイトルに入るときに呼ばれる。次のプレイの記録は改めて送る
		/// </summary>
		public static void Init()
		{
			// Clearing both fields makes the next RankSample.Update register again, even when the
			// score equals the previous play's.
			sentScore_ = -1;
			regist_ = null;
		}

		/// <summary>
		/// 記録のスコア。未設定 (0 以下) なら内訳から計算する
		/// </summary>
		public static long GetScore(NetRankPoint point)
		{
			// For example, a hightScore of 0 falls back to ColHightScore(), while 1200 is returned
			// as it is.
			return point.hightScore > 0 ? point.hightScore : point.ColHightScore();
		}

		/// <summary>
		/// ランキングの表示
		/// </summary>
		public class RankSample
		{
			/// <summary>0 以外: 通信エラー (キーで 0 に戻される)</summary>
			public int errState;
			/// <summary>ランキングのウィンドウ (取得するまで null)</summary>
			public EventWindow window_;
			/// <summary>エラーを見せた後は閉じる</summary>
			private bool closed_;

			public void Init()
			{
				errState = 0;
				window_ = null;
				closed_ = false;
			}

			/// <summary>
			/// 初回にプレイヤーの記録を送ってランキングを取る。閉じるとき true
			/// </summary>
			public bool Update()
			{
				// Once the window exists, every call just forwards to it, and Process returning
				// true means the window closed.
				if (window_ != null)
				{
					return window_.Process();
				}
				// Reached only after a failed attempt, so the call after the failure frame tells
				// the caller to close.
				if (closed_)
				{
					return true;
				}
				try
				{
					NetRankPoint point = AppData.GetInstance().player.netRank_;
					long score = GetScore(point);
					// 同じ記録は送り直さない
					if (regist_ == null || sentScore_ != score)
					{
						RegistSample regist = new RegistSample();
						regist.Regist(point);
						// regist_ and sentScore_ are assigned only after Regist returns, so a
						// failed send keeps the old state and the next attempt sends again.
						regist_ = regist;
						sentScore_ = score;
					}
					// The top list is fetched whenever this point is reached, even when the record
					// was not resent.
					byte[] res = Http.Connect(cfg.MyConfig.URL_RANKING + "ranking?pid=" + GameDefines.GAME_ID + "&num=" + RANK_NUM, null);
					string text = system.BririlinText.LT("ﾈｯﾄﾗﾝｷﾝｸﾞ");
					// Lines without a tab, such as the empty piece after a trailing '\n', are
					// skipped, but i still counts them, so each printed place follows the line's
					// position.
					string[] lines = Encoding.UTF8.GetString(res).Split('\n');
					for (int i = 0; i < lines.Length; i++)
					{
						string[] rec = lines[i].Split('\t');
						if (rec.Length < 2)
						{
							continue;
						}
						// long.Parse throws on a malformed score, which ends in the catch below
						// and shows no window.
						text += "\n" + system.BririlinText.LT("<0>位", i + 1) + " " + rec[0] + " " + system.BririlinText.LT("<0>P", mySystem.ui.CanvasEx.CommaSeparate(long.Parse(rec[1])));
					}
					// regist_ is never null here, because the branch above either kept an earlier
					// registration or just set one.
					text += "\n" + system.BririlinText.LT("あなたは<0>位", regist_.GetRank());
					window_ = EventWindow.CreateDialogWindow(-1, text, 0);
				}
				catch (Exception)
				{
					// Any failure, from network, parsing or formatting, leaves errState for the
					// caller to show, and returns false on this call.
					errState = 1;
					closed_ = true;
				}
				return false;
			}

			public int GetTouchValue(int type, int index)
			{
				// Before the window exists, touch reads give 0 and touch writes are dropped.
				return window_ == null ? 0 : window_.GetTouchValue(type, index);
			}

			public void SetTouchValue(int type, int value)
			{
				if (window_ != null)
				{
					window_.SetTouchValue(type, value);
				}
			}
		}

		/// <summary>
		/// 記録の登録
		/// </summary>
		public class RegistSample
		{
			/// <summary>0: 未登録 1: 登録済み</summary>
			private int state_;
			/// <summary>登録した記録の順位</summary>
			private int rank_;

			/// <summary>
			/// 記録を送る (通信の失敗は例外)
			/// </summary>
			public void Regist(NetRankPoint point)
			{
				// For example, name "A" with score 1200 posts the UTF-8 bytes of "A\t1200".
				byte[] post = Encoding.UTF8.GetBytes(point.name_ + "\t" + GetScore(point));
				byte[] res = Http.Connect(cfg.MyConfig.URL_RANKING + "regist?pid=" + GameDefines.GAME_ID, post);
				// Trim removes the reply's surrounding whitespace, such as a newline. A
				// non-numeric reply throws before state_ is set, so state_ stays 0.
				rank_ = int.Parse(Encoding.UTF8.GetString(res).Trim());
				state_ = 1;
			}

			public int GetState()
			{
				return state_;
			}

			public int GetRank()
			{
				return rank_;
			}

			/// <summary>
			/// 登録した順位を出す
			/// </summary>
			public void Draw(Graphics g)
			{
				// Shows rank_ as stored, which is 0 if Regist never completed.
				EventWindow.DrawDialog(g, new string[] { system.BririlinText.LT("記録を登録しました"), system.BririlinText.LT("あなたは<0>位", rank_) }, 0, 0);
			}
		}
	}
}
