using System;
using java.lang;
using bririlin.unity.ui;

namespace mySystem.lib.graphics
{
	/// <summary>MyStringクラスです。
	/// 文字列をスピードを変更して表示してくれます。
	/// </summary>
	public class MyString
	{
		private mySystem.lib.counter.Counter count_;
		private String drawStr_;

		private int strSpeed_ = 3;
		private int focus_;
		private int pageFocus_;
		private int maxLine_;
		private int nextMaxLine_;

		public String[][] strArray_;
		private int updataHeight_;

		public int state_;

		public const int ONE_LINE_UP	= 0;
		public const int ALL_LINE_UP	= 1;

		public const int NOW_PROCESS	= 0;
		public const int ONE_PGAE_OK	= 1;
		public const int ALL_PAGE_OK	= 2;


		/// <summary>MyStringクラスのコンストラクタです。
		/// </summary>
		/// <param name="str"> 文字列が行単位で格納されている変数です。</param>
		/// <param name="updataHeight"> 更新する文字列の高さです。</param>
		/// <param name="maxLine"> 表示する文字列の件数を1画面に表示する行数です。</param>
		/// <param name="updataSpeed"> 更新速度です。</param>
		public MyString(String[] str, int updataHeight, int maxLine, int updataSpeed)
		{
			// This constructor wraps the lines as a single page. maxLine is not stored here, so
			// maxLine_ stays 0 and strSpeed_ keeps its initial 3.
			String[][] strArray = new String[1][];
			strArray[0] = str;

			updataHeight_ = updataHeight;
			count_ = new mySystem.lib.counter.Counter(updataSpeed);
			drawStr_ = String.Empty;
			strArray_ = strArray;
			focus_ = 0;
			pageFocus_ = 0;
		}

		/// <summary>MyStringクラスのコンストラクタです。
		/// </summary>
		/// <param name="str"> 文字列が行単位で格納されている変数です。</param>
		/// <param name="updataHeight"> 更新する文字列の高さです。</param>
		/// <param name="maxLine"> 表示する文字列の件数を1画面に表示する行数です。</param>
		/// <param name="updataSpeed"> updataHeight更新速度です。</param>
		/// <param name="strSpeed"> 一文字あたりの更新速度です。</param>
		public MyString(String[][] str, int updataHeight, int maxLine, int updataSpeed, int strSpeed)
		{
			Init(str, updataHeight, maxLine, updataSpeed, strSpeed);
		}

		/// <summary>MyStringクラスのコンストラクタです。
		/// </summary>
		/// <param name="str"> 文字列が行単位で格納されている変数です。</param>
		/// <param name="updataHeight"> 更新する文字列の高さです。</param>
		/// <param name="maxLine"> 表示する文字列の件数を1画面に表示する行数です。</param>
		/// <param name="updataSpeed"> 更新速度です。</param>
		public MyString(String[][] str, int updataHeight, int maxLine, int updataSpeed)
		{
			Init(str, updataHeight, maxLine, updataSpeed, 3);
		}

		/// <summary>void Init()メソッドです。
		/// 内部変数の初期化に使います。
		/// </summary>
		/// <param name="str"> 文字列が行単位で格納されている変数です。</param>
		/// <param name="updataHeight"> 更新する文字列の高さです。</param>
		/// <param name="maxLine"> 表示する文字列の件数を1画面に表示する行数です。</param>
		/// <param name="updataSpeed"> updataHeight更新速度です。</param>
		/// <param name="strSpeed"> 一文字あたりの更新速度です。</param>
		private void Init(String[][] str, int updataHeight, int maxLine, int updataSpeed, int strSpeed)
		{
			updataHeight_ = updataHeight;
			count_ = new mySystem.lib.counter.Counter(updataSpeed);
			drawStr_ = String.Empty;
			strArray_ = str;
			focus_ = 0;
			pageFocus_ = 0;
			maxLine_ = maxLine;
			nextMaxLine_ = 0;
			strSpeed_ = strSpeed;
		}

		/// <summary>int Process()メソッドです。
		/// 毎フレームループに入れると、文字列がスクロールされます。
		/// </summary>
		/// <param name="one_LineSkip"> 一行スキップ</param>
		/// <param name="all_LineSkip"> 全行スキップ</param>
		/// <param name="nextPageFlag"> 次ページ</param>
		/// <returns> 処理状態が戻り値です。</returns>
		public int Process(bool one_LineSkip, bool all_LineSkip, bool nextPageFlag)
		{
			// 一行スキップで文字列点線上のカーソルを一行下にずらす
			if(one_LineSkip)
			{
				// Once the cursor passes the visible line count, the window start nextMaxLine_
				// moves down one line. It is clamped so the window stays full: with 10 lines and
				// maxLine_ 4, it stops at 6.
				++focus_;

				if (maxLine_ <= focus_)
				{
					++nextMaxLine_;

					if(strArray_[pageFocus_].Length - maxLine_ <= nextMaxLine_)
					{
						nextMaxLine_ = strArray_[pageFocus_].Length - maxLine_;
					}
				}
			}

			// 全行でフォーカスを最後の要素番号に持ってくる。
			if (all_LineSkip)
			{
				// With maxLine_ 0 there is no scrolling window, so the whole page is revealed at
				// once.
				if (maxLine_ == 0)
				{
					focus_ = strArray_[pageFocus_].Length;
				}
				else
				{
					focus_ += maxLine_;
					nextMaxLine_ += maxLine_;

					if(strArray_[pageFocus_].Length - maxLine_ <= nextMaxLine_)
					{
						nextMaxLine_ = strArray_[pageFocus_].Length - maxLine_;
					}
				}
			}

			// 一行か全行か。
			if (one_LineSkip || all_LineSkip)
			{
				// Any skip drops the partly typed line and restarts the per-character timer.
				// focus_ is clamped so it is at most one past the last line.
				drawStr_ = String.Empty;
				count_.ResetPassCount();
				count_.ResetNextTime();

				if(focus_ >= strArray_[pageFocus_].Length)
				{
					focus_ = strArray_[pageFocus_].Length;
				}
			}

			// This is the typing phase. The number of shown characters is timer passes times
			// strSpeed_, so 4 passes at speed 3 show 9 characters.
			if (0 < strArray_.Length && focus_ < strArray_[pageFocus_].Length)
			{
				count_.Count();
				int str_cnt = count_.GetPassCount() * strSpeed_;

				String DRAWSTR = JString.New(strArray_[pageFocus_][focus_]);

				// A next-page request while typing jumps to the last line of the page and finishes
				// it at once.
				if(nextPageFlag)
				{
					focus_  = strArray_[pageFocus_].Length - 1;
					drawStr_= DRAWSTR;
					str_cnt = StringEx.Length(DRAWSTR);
				}

				if(str_cnt < StringEx.Length(DRAWSTR))
				{
					drawStr_ = StringEx.SubstringJ(DRAWSTR, 0, str_cnt);
				}
				else
				{
					// When the line is fully shown, it joins the finished lines drawn by
					// DrawString and typing moves to the next line.
					drawStr_ = String.Empty;
					count_.ResetPassCount();
					count_.ResetNextTime();
					++ focus_;
				}

				if(strArray_[pageFocus_].Length <= focus_)
				{
					focus_ = strArray_[pageFocus_].Length;
				}
			}
			else
			{
				// Every line of this page is shown. A next-page request resets the cursor and
				// advances the page. Stepping past the last page reports ALL_PAGE_OK and holds
				// pageFocus_ on the last page.
				if(nextPageFlag)
				{
					drawStr_ = String.Empty;
					count_.ResetPassCount();
					count_.ResetNextTime();
					focus_ = 0;
					nextMaxLine_ = 0;			// ページが変われば0
					++ pageFocus_;

					if(strArray_.Length <= pageFocus_)
					{
						pageFocus_ = strArray_.Length - 1;
						state_ = mySystem.lib.graphics.MyString.ALL_PAGE_OK;
						return mySystem.lib.graphics.MyString.ALL_PAGE_OK;
					}
				}

				state_ = mySystem.lib.graphics.MyString.ONE_PGAE_OK;
				return mySystem.lib.graphics.MyString.ONE_PGAE_OK;
			}

			state_ = mySystem.lib.graphics.MyString.NOW_PROCESS;
			return mySystem.lib.graphics.MyString.NOW_PROCESS;
		}

		/// <summary>void DrawString()メソッドです。
		/// </summary>
		/// <param name="g"> 描画クラスに対して処理を行います。</param>
		/// <param name="x"> X座標です。</param>
		/// <param name="y"> Y座標です。</param>
		/// <param name="anchor"> アンカー処理です。
		/// Graphics.RIGHTとGraphics.CENTERの組み合わせやTOP、LEFT、BOTTOM、RIGHTの組み合わせでやっています。
		/// </param>
		public bool DrawString(Graphics g, int x, int y, int anchor = 1)
		{
			Canvas   canvas = Canvas.GetInstance();
			bool flag = false;

			if (strArray_.Length == 0)
			{
				return true;
			}

			int clipy_cnt = 0;

			int array_length = pageFocus_;

			if(strArray_.Length <= array_length)
			{
				flag = true;
				array_length = strArray_.Length - 1;
			}

			// Finished lines from the window start up to focus_ are drawn updataHeight_ apart, and
			// the partly typed line goes below them.
			for (int cnt = nextMaxLine_; cnt < focus_; ++cnt) {
				if(0<=cnt) {
						mySystem.ui.GraphicsEx.DrawStringEx(g, strArray_[array_length][cnt], x, y + clipy_cnt, anchor);
						clipy_cnt = clipy_cnt + updataHeight_;
				}
			}
					
			if (drawStr_ != String.Empty) {
				mySystem.ui.GraphicsEx.DrawStringEx(g, drawStr_, x, y + clipy_cnt, anchor);
			}

			// Returns true once every line of the current page is shown, or when the page index is
			// past the end.
			if(strArray_[array_length].Length <= focus_)
			{
				flag = true;
			}

			return flag;
		}

		/// <summary>void Reset()メソッドです。
		/// 状態を初期化します。繰り返し表示等で使います。
		/// </summary>
		public void Reset()
		{
			// Rewinds only the current page. pageFocus_ is unchanged.
			drawStr_				= String.Empty;
			focus_					= 0;
			nextMaxLine_			= 0;
			count_.ResetPassCount()	;
			count_.ResetNextTime();
		}

		/// <summary>String GetString()メソッドです。
		/// 表示文字列を取得します。描画に使ってください。
		/// </summary>
		public String GetString()
		{
			return drawStr_;
		}
	}
}
