using System;
using java.lang;
using form;
using bririlin.unity.ui;
using bririlin.unity.math;
using bririlin.unity.util;

namespace mySystem.ui 
{
	/// <summary>CanvasExクラスです。
	/// KairoのCanvasを拡張します。
	/// </summary>
	public static class CanvasEx 
	{
		/// <summary>表示エリアの幅を更新する変数です。</summary>
		public const int DISPLAY_AREA_WIDTH = 240;
		/// <summary>表示エリアの高さを更新する変数です。</summary>
		public const int DISPLAY_AREA_HEIGHT = 240;

		/// <summary>
		/// One shared generator serves every random helper.
		/// </summary>
		private static java.util.JRandom m_Rand = new java.util.JRandom();

		/// <summary>sin角度の配列です。
		/// 割合にして28225超のバイト数が必要です。ですが便利なので使います。
		/// 配列の番目号があることによってマルチタスク処理時に対応が難しいと問題があります。
		/// 起動時に一度だけ値が渡せるようにしておけば問題ありません。
		/// そうすれば使うスレッドの数分増やしておけば対応可能です。
		/// 割合にして数が少ないスレッドだけなら重くならないためあいです。
		/// ですがシングルスレッドで使えばいいと思います。
		/// </summary>
		private static readonly int[] sin_angle = { 
			0, 175, 349, 523, 698, 872, 1045, 1219, 1392, 1564, 1736, 1908, 2079, 
			2250, 2419, 2588, 2756, 2924, 3090, 3256, 3420, 3584, 3746, 3907, 4067, 
			4226, 4384, 4540, 4695, 4848, 5000, 5150, 5299, 5446, 5592, 5736, 5878, 
			6018, 6157, 6293, 6428, 6561, 6691, 6820, 6947, 7071, 7193, 7314, 7431, 
			7547, 7660, 7771, 7880, 7986, 8090, 8192, 8290, 8387, 8480, 8572, 8660, 
			8746, 8829, 8910, 8988, 9063, 9135, 9205, 9272, 9336, 9397, 9455, 9511, 
			9563, 9613, 9659, 9703, 9744, 9781, 9816, 9848, 9877, 9903, 9925, 9945, 
			9962, 9976, 9986, 9994, 9998, 10000
		};

		/// <summary>int GetRand()メソッドです。
		/// 乱数を指定振れ幅内でとってきます。
		/// </summary>
		/// <param name="c"> kairoのデフォルトのCanvasを指定します。</param>
		/// <param name="range"> マイナスがないように作りました。</param>
		/// <returns> 乱数が返されます。</returns>
		public static int GetRand(this Canvas c, int range)
		{
			// % keeps the sign of NextInt, so the result lies in -(range-1)..range-1. A range of 0
			// throws DivideByZeroException.
			return m_Rand.NextInt() % range;
		}

		/// <summary>int GetRandInt()メソッドです。
		/// 乱数を指定振れ幅内でとってきます。マイナスの値がとれません。
		/// </summary>
		/// <param name="c"> kairoのデフォルトのCanvasを指定します。</param>
		/// <param name="range"> マイナスがないように作りました。</param>
		/// <returns> 乱数が返されます。</returns>
		public static int GetRandInt(this Canvas c, int range)
		{
			if(range == 0) {
				return 0;
			}
			// For a positive range, Abs puts the result in 0..range-1.
			return JMath.Abs(m_Rand.NextInt() % range);
		}

		/// <summary>int GetRand()メソッドです。
		/// 乱数を指定振れ幅内でとってきます。
		/// </summary>
		/// <param name="c"> kairoのデフォルトのCanvasを指定します。</param>
		/// <param name="range1"> 指定したい最小のランダム値です。</param>
		/// <param name="range2"> 指定したい最大のランダム値です。</param>
		/// <returns> 乱数が返されます。</returns>
		public static int GetRand(this Canvas c, int range1, int range2)
		{
			// If both bounds are negative, the draw is made on the negated bounds and negated back.
			// Otherwise the loop draws from -m..m, where m is the larger magnitude of the bounds, and
			// retries until the value is within [min, max]. For 3..7 it draws in -7..7 until it gets 3..7.
			if (range1 == range2) {
				return range1;
			}
			if (range1 < 0 && range2 < 0) {
				return -GetRand(c, -range1, -range2);
			}

			int		rand	=	0;
			int		rangel1	=	0;
			int		rangel2	=	0;

			if(range1 >= range2) {
				rangel1 = range1;
				rangel2 = range2;
			}
			else if(range1 <= range2) {
				rangel1 = range2;
				rangel2 = range1;
			}

			while(true) {
				rand = GetRand(c, (JMath.Abs(rangel1) > JMath.Abs(rangel2) ? JMath.Abs(rangel1) : JMath.Abs(rangel2))+1);
					
				if(rangel2<=rand&&rand<=rangel1) {
					break;
				}
			}
			
			return rand;
		}

		/// <summary>int[] GetRangeRandArray()メソッドです。
		/// 指定した範囲のランダムに収められた配列を取得します。
		/// </summary>
		/// <param name="c"> kairoのデフォルトのCanvasを指定します。</param>
		/// <param name="range1"> 指定したい最小のランダム値です。</param>
		/// <param name="range2"> 指定したい最大のランダム値です。</param>
		/// <returns> ランダムに並んだ配列が返されます。</returns>
		public static int[] GetRangeRandArray(this Canvas c, int range1, int range2)
		{
			if(range1 == range2) {
				return null;
			}

			int plus_range1 = range1;
			int plus_range2 = range2;
			
			if(plus_range1 < 0) {
				plus_range1 *= -1;
			}

			if(plus_range2 < 0) {
				plus_range2 *= -1;
			}

			// This is the span between the bounds. For 2 and 5 it is 3, so the arrays hold the 4
			// values 2..5.
			int arraySize = plus_range1 + plus_range2;

			if((0 < range1 && 0 < range2) || (range1 < 0 && range2 < 0)) {
				if(plus_range1 < plus_range2) {
					arraySize = plus_range2 - plus_range1;
				}
				else {
					arraySize = plus_range1 - plus_range2;
				}
			}

			int[] rand_array	= new int[arraySize + 1];
			int[] rand_array2 = new int[arraySize + 1];

			// excludeNum is one less than the minimum, so it is never in the range and can mark a
			// slot as taken.
			int excludeNum = 0;
			if(range1 < range2) 
			{
				excludeNum = range1 - 1;
			}
			else 
			{
				excludeNum = range2 - 1;
			}

			int cnt = 0;
			if(range1 < range2) {
				for(int i=range1; i<=range2; i++) {
					rand_array[cnt] = i;
					cnt++;
				}
			}
			else {
				for(int i=range2; i<=range1; i++) {
					rand_array[cnt] = i;
					cnt++;
				}
			}

			cnt = 0;
			// 怪しくなるので、そろえた上であわせてやり直し
			if(range1 < range2 && 0 < range2) {
				++ range2;
			}
			if(range2 < range1 && 0 < range1) {
				++ range1;
			}

			// Draws repeat until every slot is filled. Each value that is picked is replaced by
			// excludeNum so it cannot be picked again, which gives a shuffled list of the range. A
			// drawn value that is not in the list maps to slot 0.
			while(true)
			{
				int rand	= GetRand(c, range1, range2);
				int rand_id	= 0;
										
				for(int i=0; i<rand_array.Length; i++)
				{
					if(rand == rand_array[i])
					{
						rand_id = i;
						break;
					}
				}

				if(rand_array[rand_id] != excludeNum)
				{
					rand_array2[cnt] = rand_array[rand_id];
					rand_array[rand_id] = excludeNum;
					++ cnt;
				}

				if(rand_array.Length <= cnt)
				{
					break;
				}
			}

			return rand_array2;
		}

		/// <summary>int Sqrt()メソッドです。
		/// FPUを高速化した平方根です。
		/// </summary>
		/// <param name="c"> kairoのデフォルトのCanvasを指定します。</param>
		/// <param name="d"> 平方根をさせますです。</param>
		/// <returns> 平方根をかけた値が正の数で返されます。</returns>
		public static int Sqrt(this Canvas c, int d)
		{
			// The result is truncated toward zero.
			return (int)FastMath.Sqrt(d);
		}

		/// <summary>MyFormBase GetExeProcess()メソッド。
		/// 稼動中のプロセスを取得します。
		/// </summary>
		/// <param name="c"> kairoのデフォルトのCanvasを指定します。</param>
		public static MyFormBase GetExeProcess(this Canvas c)
		{
			// The cast throws InvalidCastException if the current form is not a MyFormBase.
			MyFormBase formBase = (MyFormBase)FormManager.GetInstance().GetCurrentForm();

			return formBase;
		}

		/// <summary>int Sin()メソッドです。 
		/// 三角関数で使うsin値を返します。
		/// </summary>
		/// <param name="c"> kairoのデフォルトのCanvasを指定します。</param>
		/// <param name="angle"> 角度が格納された変数。ラジアンではありません。</param>
		public static int Sin(this Canvas c, int angle)
		{
			// sin_angle holds sin for 0-90 degrees scaled by 10000, so sin 30 = 5000. A negative
			// angle is first moved to a positive one, so -30 becomes 330. era counts half turns,
			// the rest is mirrored above 90, and odd half turns are negated. So 210 gives era 1,
			// angle 30 and -5000.
			int eraid;
			if(angle < 0) {
				angle = -angle;
				eraid = angle / 360 + 1;
				angle = 360 * eraid - angle;
			}

			int era = angle / 180;
			angle -= era * 180;

			if(angle > 90) {
				angle = 90 - (angle-90);
			}

			if(era % 2 == 0) {
					return sin_angle[angle];
			}
			else if(era % 2 == 1) {
				return -sin_angle[angle];
			}
			return 0;
		}

		/// <summary>int Cos()メソッドです。 
		/// 三角関数で使うcos値を返します。
		/// </summary>
		/// <param name="c"> kairoのデフォルトのCanvasを指定します。</param>
		/// <param name="angle"> 角度が格納された変数。ラジアンではありません。</param>
		public static int Cos(this Canvas c, int angle)
		{
			// Cos(a) = Sin(a+90), so Cos(0) is 10000.
			return Sin(c, angle+90);
		}

		/// <summary>int ChangeRad()メソッドです。
		/// 角度計算でラジアンが必要な場合に使います。
		/// </summary>
		/// <param name="c"> kairoのデフォルトのCanvasを指定します。</param>
		/// <param name="angle"> 角度格納変数です。</param>
		/// <returns> ラジアンへ変換された値が返されます。</returns>
		public static int ChangeRad(this Canvas c, int angle)
		{
			// Gives integer radians with pi taken as 3.14, truncated. 180 gives 3 and 90 gives 1.
			return angle * 314 / 18000;
		}

		/// <summary>int ChangeUnRad()メソッドです。
		/// 角度計算でラジアンが必要なくなった場合に使います。
		/// </summary>
		/// <param name="c"> kairoのデフォルトのCanvasを指定します。</param>
		/// <param name="angle"> ラジアン格納変数です。</param>
		/// <returns> 角度へ変換された値が返されます。</returns>
		public static int ChangeUnRad(this Canvas c, int angle)
		{
			// The inverse mapping, also truncated: 3 gives 171.
			return angle * 18000 / 314;
		}

		/// <summary>bool GetKeyA()メソッドです。
		/// キーが押され続けていれば強制的にこれで処理されます。
		/// </summary>
		/// <param name="c"> kairoのデフォルトのCanvasを指定します。</param>
		/// <param name="k"> kairoデフォルトのキー値を指定します。</param>
		/// <returns> 押されていればTRUEが返されます。</returns>
		public static bool GetKeyA(this Canvas c, int k)
		{
			return c.CheckKeyState(k);
		}

		/// <summary>bool GetKeyD()メソッドです。
		/// キーが押されたときに強制的に処理されます。
		/// </summary>
		/// <param name="c"> kairoのデフォルトのCanvasを指定します。</param>
		/// <param name="k"> kairoデフォルトのキー値を指定します。</param>
		/// <returns> 押されていればTRUEが返されます。</returns>
		public static bool GetKeyD(this Canvas c, int k)
		{
			return c.CheckKeyPulse(k);
		}

		/// <summary>bool GetKeyDtoA()メソッドです。
		/// キーが押されたときに強制的に処理されます。
		/// </summary>
		/// <param name="c"> kairoのデフォルトのCanvasを指定します。</param>
		/// <param name="k"> kairoデフォルトのキー値を指定します。</param>
		/// <returns> 押されていればTRUEが返されます。</returns>
		public static bool GetKeyDtoA(this Canvas c, int k)
		{
			return c.CheckKeyRepeat(k);
		}

		/// <summary>int GetKeyWaitTime()メソッドです。
		/// キーの待ち時間を返します。
		/// </summary>
		/// <param name="c"> kairoのデフォルトのCanvasを指定します。</param>
		/// <param name="k"> kairoデフォルトのキー値を指定します。</param>
		public static int GetKeyWaitTime(this Canvas c, int k)
		{
			return 1;
		}

		/// <summary>int ShowDialog()メソッドです。
		/// ダイアログを表示します。
		/// キーシステムの変更にともない実装されたものです。
		/// なので、local以外には通用しないので注意。
		/// </summary>
		/// <param name="title"> ダイアログのタイトル名を入れます。</param>
		/// <param name="message"> ダイアログの説明文を入れます。</param>
		/// <returns> 選択ボタンが返されます。</returns>
		public static int ShowDialog(String title, String message)
		{
			return ShowDialog(0, title, message);
		}

		/// <summary>int ShowDialog()メソッドです。
		/// ダイアログを表示します。
		/// キーシステムの変更にともない実装されたものです。
		/// なので、local以外には通用しないので注意。
		/// </summary>
		/// <param name="type"> ダイアログ種類を渡します。OKかYesNoですね。</param>
		/// <param name="title"> ダイアログのタイトル名を入れます。</param>
		/// <param name="message"> ダイアログの説明文を入れます。</param>
		/// <returns> 選択ボタンが返されます。</returns>
		public static int ShowDialog(int type, String title, String message)
		{
			// Unity 専用
			while ((bririlin.unity.ui.Canvas.GetInstance().GetKeypadState() & 1) != 0)
			{
				// Polls every 100 ms while bit 0 of the keypad state is set, so the dialog only
				// opens after that key is released.
				try {
					java.lang.JThread.Sleep(100);
				} catch (System.Threading.ThreadAbortException e) {
				}
			}

			bririlin.unity.ui.Dialog d = new bririlin.unity.ui.Dialog(type, title);
			d.SetText(message);
			return d.Show();
		}


		#region strings

		/// <summary>Split()メソッドのオーバーロード</summary>
		public static String[] Split(String value, String sep)
		{
			value = SplitConv(value, sep);
			return StringUtil.Split(value, sep, true, false, false);
		}

		/// <summary>Split()メソッドのオーバーロード</summary>
		public static String[] Split(String value, String sep, bool zeroSkip, bool conv = true)
		{
			if (conv)
			{
				value = SplitConv(value, sep);
			}
			return StringUtil.Split(value, sep, true, zeroSkip, false);
		}

		/// <summary>String.Split() をサロゲート版に。
		/// ただし、デフォルトで zeroSkip をしておく。
		/// </summary>
		/// <param name="text"> 元の文字列</param>
		/// <param name="sep"> 刈り取る文言</param>
		/// <param name="trim"> </param>
		/// <param name="excludeZeroLength"> null を取り除く</param>
		/// <param name="escape"> エスケープするか</param>
		/// <param name="conv"> "<br>" の文言を "\n" に置き換える機能を使うかどうか</param>
		public static String[] Split(String text, String sep, bool trim, bool excludeZeroLength, bool escape, bool conv = true)
		{
			if (conv)
			{
				text = SplitConv(text, sep);
			}
			return StringUtil.Split(text, sep, trim, excludeZeroLength, escape);
		}

		/// <summary>いろんなメソッドで区切り文字の変換をする</summary>
		public static string SplitConv(string value, string sep)
		{
			// With a "\n" separator, "<br>" becomes "\n", and with a "<br>" separator the reverse
			// happens.
			if (sep.Equals("\n"))
			{
				return Replace(value, "<br>", "\n");
			}
			if (sep.Equals("<br>"))
			{
				return Replace(value, "\n", "<br>");
			}

			return value;
		}

		/// <summary>Escape() のラップ</summary>
		public static String Escape(String text)
		{
			return StringUtil.Escape(text);
		}

		#endregion


		#region math

		/// <summary>KairoMath.Qsort のサロゲート版</summary>
		public static int[][] QSort(int[][] data, int target, bool upOrDown)
		{
			return KairoMath.QSort(data, target, upOrDown);
		}

		#endregion


		#region replacing strings

		public static String Replace(String value, String args)
		{
			return StringUtil.Replace(value, args);
		}

		/// <summary>
		/// oldStr を newStr に置き換える。
		/// 置き換え後の文字にさらに置き換えが入る可能性を排除した新機能
		/// </summary>
		public static string Replace(string value, string oldStr, string newStr)
		{
			return StringUtil.Replace(value, oldStr, newStr);
		}

		#endregion


		#region managing view

		/// <summary>ToStrCustomArray()メソッドです。
		/// 32文字固定で文字を1画面横32行24列分の文字表示をします。
		/// それ以上の横幅には表示されません。
		/// </summary>
		/// <param name="s"> 文字列が格納された変数。</param>
		/// <param name="row"> 1画面内の行です。</param>
		/// <param name="width"> 1画面内の横幅です。</param>
		/// <returns> 表示される文字列のが戻り値です。XY行になります。</returns>
		public static String[][] ToStrCustomArray(String[] s, int row, int width) 
		{
			if(s == null) {
				return null;
			}

			java.util.Vector buf = new java.util.Vector(row);
			java.util.Vector newBuf = new java.util.Vector();
			String[][] str = null;
			for(int i = 0; i < s.Length; ++i){
				string sItem = s[i];

				if(sItem == null) {
						buf.AddElement(string.Empty);
						if(buf.Size() >= row) {
							string[] page = new string[row];
							buf.CopyInto(page);
							newBuf.AddElement(page);
							buf.RemoveAllElements();
						}
				}
				else {
					string pageBrake = sItem.IndexOf("<page>", 0) == -1 ? "<page>" : "<page>";

					do {
						int pageIndex = sItem.IndexOf(pageBrake, 0);
						int cutId;
						int tIndex;
						bool pageFlag = false;

						// Each line is cut at the width limit. A "<page>" marker before that point
						// cuts the line there instead, the marker is dropped, and the page is
						// closed early.
						tIndex = cutId = GetStrLenIndex(sItem, width);

						if(pageIndex >= 0 && tIndex > pageIndex) {
							cutId = pageIndex;
							tIndex = pageIndex + StringEx.Length(pageBrake);

							pageFlag = true;
						}
						else {
							tIndex = cutId;
						}

						if(cutId < StringEx.Length(sItem)) {
							buf.AddElement(StringEx.SubstringJ(sItem, 0, cutId));
							sItem = StringEx.SubstringJ(sItem, tIndex);
						}
						else {
							buf.AddElement(sItem);
							sItem = string.Empty;
						}

						// Page arrays are sized row. A short page is padded with nulls, which are
						// trimmed later.
						if((pageFlag) || buf.Size() >= row) {
							string[] page = new string[row];
							buf.CopyInto(page);
							newBuf.AddElement(page);
							buf.RemoveAllElements();
						}
					} while(!string.Empty.Equals(sItem));
				}
			}

			if(buf.Size() != 0) {
				String[] lastPage = new String[row];
				buf.CopyInto(lastPage);
				newBuf.AddElement(lastPage);
				buf.RemoveAllElements();
			}

			str = new String[newBuf.Size()][];

			for(int i=0; i < newBuf.Size(); i++) {
				String[] s2 = (String[])newBuf.ElementAt(i);
				int rowItr = 0;
				// buf fills from index 0, so the non-null entries come first and j stays below
				// rowItr where it is written.
				for(int j = 0; j < s2.Length; ++j) {
					if(s2[j]!=null) {
						rowItr ++;
					}
				}
				str[i] = new String[rowItr];
				for(int j = 0; j < s2.Length; ++j) {
					if(s2[j]!=null) {
						str[i][j]= JString.New(s2[j]);
					}
				}
			}

			return str;
		}

		/// <summary>GetStrLenIndex()メソッド
		/// あらかじめどこまで行数を進ませると、指定文字を越えてしまうかをチェックします。
		/// </summary>
		/// <param name="s"> 文字列データです。</param>
		/// <param name="n"> 指定文字数です。</param>
		/// <returns> 指定文字を越えてしまう文字の配列数化のチェック処理です。</returns>
		public static int GetStrLenIndex(String s, int n) {
			int sLen = StringEx.Length(s);
			// Width is counted in half-width units: a narrow character costs 1 and any other costs
			// 2. With n=3 there are 6 units, so "ab" plus two wide characters fit and the next
			// wide one returns its index.
			int nn = n * 2;

			for(int i = 0; i < sLen; i++) {
				if(IsSimpleChara(StringEx.CharAt(s, i))) {
					nn --;
				} else {
					nn -= 2;
				}

				if(nn < 0)
				{
					return i;
				}
			}

			return sLen;
		}

		/// <summary>bool IsSimpleChara()メソッド
		/// 渡された文字が半角文字かどうかを判定します。
		/// 半角全角２バイト文字処理
		/// </summary>
		/// <param name="c"> 文字配列の値</param>
		/// <returns> 半角文字の場合にはTrueが返されます。</returns>
		public static bool IsSimpleChara(char c) {
			// Printable ASCII (32-126) and half-width katakana (U+FF61-U+FF9F) count as narrow.
			if(c < 127 && c >= 32 ||	// ascii
				c > 65376 && c <= 65439) {	// 半角カナ
				return true;
			}
			return false;
		}
		#endregion

		/// <summary>CommaSeparate(long value)メソッド.</summary>
		public static string CommaSeparate(long value)
		{
			// The flag is true for negative values. The sign is stripped here and added back at
			// the end.
			bool flagPlus = value < 0;
			if (flagPlus)
			{
				value = -value;
			}

			string str = string.Empty + value;
			string str2 = string.Empty;
			int counter = 0;
			for (int i=StringEx.Length(str)-1; 0<=i; i--)
			{
				// A comma goes before every third digit, counting from the right, so 1234567
				// becomes "1,234,567".
				if(0<counter && counter%3==0) {
						str2 = ',' + str2;
				}
				str2 = StringEx.CharAt(str, i) + str2;
				counter ++;
			}

			if(flagPlus)
			{
				str2 = "-" + str2;
			}

			return str2;
		}
	}
}
