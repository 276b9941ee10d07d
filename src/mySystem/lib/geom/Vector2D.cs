/*
 * Integer 2D point that can also carry a walk-point connection state; equality and hashing use x
 * and y only, and saving keeps only the coordinates.
 */
using System;
using mySystem.io;

namespace mySystem.lib.geom
{
	/// <summary>
	/// 2次元ベクトル
	/// </summary>
	public class Vector2D
	{
		public int x;
		public int y;
		public int walkState;	// 歩行ポイントの接続状態

		public Vector2D()
		{
		}

		public Vector2D(int x, int y)
		{
			this.x = x;
			this.y = y;
		}

		public Vector2D(Vector2D v)
		{
			Copy(v);
		}

		public void SetPos(int x, int y)
		{
			this.x = x;
			this.y = y;
		}

		public void Copy(Vector2D v)
		{
			x = v.x;
			y = v.y;
			// Copy, unlike Equals and Save, also brings walkState across.
			walkState = v.walkState;
		}

		/// <summary>
		/// 同じ座標なら等しい
		/// </summary>
		public override bool Equals(object obj)
		{
			Vector2D v = obj as Vector2D;
			return v != null && v.x == x && v.y == y;
		}

		public override int GetHashCode()
		{
			// Matches Equals: equal points give equal hashes and walkState never enters.
			return x * 31 + y;
		}

		public void Mul(int value)
		{
			x *= value;
			y *= value;
		}

		public void Save(java.io.DataOutputStream var_out)
		{
			MyConnection.WriteInt(var_out, x);
			MyConnection.WriteInt(var_out, y);
		}

		public void Load(java.io.DataInputStream var_in)
		{
			x = MyConnection.ReadInt(var_in);
			y = MyConnection.ReadInt(var_in);
		}
	}
}
