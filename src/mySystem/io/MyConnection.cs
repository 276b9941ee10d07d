/*
 * Supplies the read and write helpers that the game's save and resource code share. Archive
 * entries are read whole as bytes or split into text pieces; one static token stream lets parsers
 * pull comma-separated fields one at a time, so only one parse can use it at once. Binary values
 * go through DataOutputStream and DataInputStream, arrays as an int count followed by their
 * elements, and nested arrays repeat that layout at every level, so each Write method has a Read
 * partner that must be called in the same order.
 */
using System;
using java.io;
using java.lang;

namespace mySystem.io
{
	/// <summary>
	/// データの読み書き
	/// アーカイブからの読み込み、文字列ストリーム、セーブデータ用のストリーム入出力
	/// </summary>
	public static class MyConnection
	{
		// ---------------------------------------------------------------
		// アーカイブ
		// ---------------------------------------------------------------

		/// <summary>
		/// アーカイブ内のファイルをバイト列で読み込む
		/// </summary>
		public static byte[] LoadDataAsByte(JarInflater jar, string name)
		{
			InputStream var_in = jar.GetInputStream(name);
			if (var_in == null)
			{
				// A missing entry throws IOException instead of returning null.
				throw new System.IO.IOException("not found " + name);
			}
			try
			{
				return form.BootScene.Read(var_in);
			}
			finally
			{
				// The entry stream is closed even when reading fails.
				var_in.Close();
			}
		}

		/// <summary>
		/// アーカイブ内のテキストファイルを区切り文字で分割して読み込む（空行は除く）
		/// </summary>
		public static string[] LoadStringArray(JarInflater jar, string name, string sep)
		{
			string text = JString.New(LoadDataAsByte(jar, name));
			return mySystem.ui.CanvasEx.Split(text, sep, true, true);
		}

		// ---------------------------------------------------------------
		// 文字列ストリーム
		// ---------------------------------------------------------------
		private static string[] strStream_;
		private static int strStreamIndex_;

		/// <summary>
		/// 区切り文字で分割した文字列を先頭から順に読むように設定する
		/// </summary>
		public static void SetStrStream(string text, string sep)
		{
			// StringSplitOptions.None keeps empty fields, so "a,,b" yields three tokens and the
			// empty middle one still uses up a read.
			strStream_ = text.Split(new string[] { sep }, StringSplitOptions.None);
			strStreamIndex_ = 0;
		}

		public static string GetStrStreamStr()
		{
			// Each call consumes the next token; reading past the last token throws
			// IndexOutOfRangeException.
			return strStream_[strStreamIndex_++];
		}

		public static int GetStrStreamInt()
		{
			// Trim lets padded fields such as " 12" parse.
			return JInteger.ParseInt(GetStrStreamStr().Trim());
		}

		// ---------------------------------------------------------------
		// 書き込み
		// ---------------------------------------------------------------
		public static void WriteByte(DataOutputStream var_out, byte value)
		{
			var_out.WriteByte(value);
		}

		public static void WriteInt(DataOutputStream var_out, int value)
		{
			var_out.WriteInt(value);
		}

		public static void WriteLong(DataOutputStream var_out, long value)
		{
			var_out.WriteLong(value);
		}

		public static void WriteString(DataOutputStream var_out, string value)
		{
			// null is written as an empty string, so after a round trip ReadString gives an empty
			// string, not null.
			var_out.WriteUTF(value == null ? string.Empty : value);
		}

		public static void WriteByteArray(DataOutputStream var_out, byte[] value)
		{
			// Count first, then each byte; value must not be null because its Length is read here.
			var_out.WriteInt(value.Length);
			for (int i = 0; i < value.Length; i++)
			{
				var_out.WriteByte(value[i]);
			}
		}

		public static void WriteByteArray(DataOutputStream var_out, sbyte[] value)
		{
			var_out.WriteInt(value.Length);
			for (int i = 0; i < value.Length; i++)
			{
				var_out.WriteByte(value[i]);
			}
		}

		public static void WriteByteDoubleArray(DataOutputStream var_out, byte[][] value)
		{
			var_out.WriteInt(value.Length);
			for (int i = 0; i < value.Length; i++)
			{
				WriteByteArray(var_out, value[i]);
			}
		}

		public static void WriteIntArray(DataOutputStream var_out, int[] value)
		{
			var_out.WriteInt(value.Length);
			for (int i = 0; i < value.Length; i++)
			{
				var_out.WriteInt(value[i]);
			}
		}

		public static void WriteIntDoubleArray(DataOutputStream var_out, int[][] value)
		{
			var_out.WriteInt(value.Length);
			for (int i = 0; i < value.Length; i++)
			{
				WriteIntArray(var_out, value[i]);
			}
		}

		public static void WriteIntTripleArray(DataOutputStream var_out, int[][][] value)
		{
			var_out.WriteInt(value.Length);
			for (int i = 0; i < value.Length; i++)
			{
				WriteIntDoubleArray(var_out, value[i]);
			}
		}

		// ---------------------------------------------------------------
		// 読み込み
		// ---------------------------------------------------------------
		public static byte ReadByte(DataInputStream var_in)
		{
			return var_in.ReadByte();
		}

		public static int ReadInt(DataInputStream var_in)
		{
			return var_in.ReadInt();
		}

		public static long ReadLong(DataInputStream var_in)
		{
			return var_in.ReadLong();
		}

		public static string ReadString(DataInputStream var_in)
		{
			return var_in.ReadUTF();
		}

		public static byte[] ReadByteArray(DataInputStream var_in)
		{
			// The stored count sizes the array; a negative count from damaged data makes the
			// allocation throw.
			byte[] value = new byte[var_in.ReadInt()];
			for (int i = 0; i < value.Length; i++)
			{
				value[i] = var_in.ReadByte();
			}
			return value;
		}

		/// <summary>
		/// 符号付きで読み込む
		/// </summary>
		public static sbyte[] ReadByteArray(DataInputStream var_in, bool signed)
		{
			// Pairs with the sbyte overload of WriteByteArray: the same count-then-bytes layout,
			// with each byte cast to sbyte.
			sbyte[] value = new sbyte[var_in.ReadInt()];
			for (int i = 0; i < value.Length; i++)
			{
				value[i] = (sbyte)var_in.ReadByte();
			}
			return value;
		}

		public static byte[][] ReadByteDoubleArray(DataInputStream var_in)
		{
			// Reads the outer count, then one count-prefixed byte array per row, mirroring
			// WriteByteDoubleArray, so rows may have different lengths.
			byte[][] value = new byte[var_in.ReadInt()][];
			for (int i = 0; i < value.Length; i++)
			{
				value[i] = ReadByteArray(var_in);
			}
			return value;
		}

		public static int[] ReadIntArray(DataInputStream var_in)
		{
			int[] value = new int[var_in.ReadInt()];
			for (int i = 0; i < value.Length; i++)
			{
				value[i] = var_in.ReadInt();
			}
			return value;
		}

		public static int[][] ReadIntDoubleArray(DataInputStream var_in)
		{
			int[][] value = new int[var_in.ReadInt()][];
			for (int i = 0; i < value.Length; i++)
			{
				value[i] = ReadIntArray(var_in);
			}
			return value;
		}

		public static int[][][] ReadIntTripleArray(DataInputStream var_in)
		{
			// Three levels of counts: [[[1, 2]]] is stored as the ints 1, 1, 2, 1, 2.
			int[][][] value = new int[var_in.ReadInt()][][];
			for (int i = 0; i < value.Length; i++)
			{
				value[i] = ReadIntDoubleArray(var_in);
			}
			return value;
		}
	}
}
