using mySystem.lib.geom;

namespace mySystem.lib.graphics
{
	/// <summary>MySpriteクラスです。
	/// Spriteクラスでは非効率の高い座標や配列を処理して持ちます。
	/// 動きで必要な座標が大きくなった場合は拡張して使用してください。
	/// </summary>
	public class MySprite
	{
		/// <summary>パターンのX座標を格納したメンバ変数です。</summary>
		public int		x;
		/// <summary>パターンのY座標を格納したメンバ変数です。</summary>
		public int		y;
		/// <summary>アンカー処理の時に指定するX座標を格納したメンバ変数です。</summary>
		public int		offx;
		/// <summary>アンカー処理の時に指定するY座標を格納したメンバ変数です。</summary>
		public int		offy;
		/// <summary>パターンのU座標を格納したメンバ変数です。</summary>
		public int		u;
		/// <summary>パターンのV座標を格納したメンバ変数です。</summary>
		public int		v;
		/// <summary>パターンの幅を格納したメンバ変数です。</summary>
		public int		w;
		/// <summary>パターンの高さを格納したメンバ変数です。</summary>
		public int		h;

		/// <summary>パターンが描画されるかどうかを格納したメンバ変数です。</summary>
		public bool	drawFlag = true;
		/// <summary>パターンが属している画像IDだ格納したメンバ変数です。</summary>
		public int		imageID;
		/// <summary>パターンが属しているアニメーションIDを格納したメンバ変数です。</summary>
		public int		animeID;

		/// <summary>アニメーションの現在の状態を格納したメンバ変数です。</summary>
		public int		animeState;

		/// <summary>MySpriteクラスのデフォルトコンストラクタです。
		/// 各メンバ変数を初期化します。
		/// </summary>
		public MySprite()
		{
			// The default sprite points at no image and no animation, and -1 is the "none" value
			// for imageID and animeID. offx and offy keep their field default of 0.
			x		= 0;
			y		= 0;
			u		= 0;
			v		= 0;
			w		= 0;
			h		= 0;
			drawFlag = true;
			imageID = -1;
			animeID = -1;
		}

		/// <summary>MySpriteクラスのコンストラクタです。
		/// すべての値が決まっている時。
		/// </summary>
		/// <param name="imageID"> IDが格納された変数です。</param>
		/// <param name="animeID"> アニメーションIDが格納された変数です。</param>
		/// <param name="x"> X座標が格納された変数です。</param>
		/// <param name="y"> Y座標が格納された変数です。</param>
		/// <param name="u"> U座標が格納された変数です。</param>
		/// <param name="v"> V座標が格納された変数です。</param>
		/// <param name="w"> 幅が格納された変数です。</param>
		/// <param name="h"> 高さが格納された変数です。</param>
		public MySprite(int imageID, int animeID, int x, int y, int u, int v, int w, int h)
		{
			this.x		= x;
			this.y		= y;
			this.u		= u;
			this.v		= v;
			this.w		= w;
			this.h		= h;
			drawFlag	= true;
			this.imageID = imageID;
			this.animeID = animeID;
		}

		/// <summary>MySpriteクラスのコンストラクタです。
		///	アニメーションIDが存在しないとき。
		/// </summary>
		/// <param name="imageID"> IDが格納された変数です。</param>
		/// <param name="x"> X座標が格納された変数です。</param>
		/// <param name="y"> Y座標が格納された変数です。</param>
		/// <param name="u"> U座標が格納された変数です。</param>
		/// <param name="v"> V座標が格納された変数です。</param>
		/// <param name="w"> 幅が格納された変数です。</param>
		/// <param name="h"> 高さが格納された変数です。</param>
		public MySprite(int imageID, int x, int y, int u, int v, int w, int h)
		{
			this.x		= x;
			this.y		= y;
			this.u		= u;
			this.v		= v;
			this.w		= w;
			this.h		= h;
			drawFlag	= true;
			this.imageID = imageID;
			this.animeID = -1;
		}

		/// <summary>MySpriteクラスのコンストラクタです。
		/// IDが存在しないとき。
		/// </summary>
		/// <param name="x"> X座標が格納された変数です。</param>
		/// <param name="y"> Y座標が格納された変数です。</param>
		/// <param name="u"> U座標が格納された変数です。</param>
		/// <param name="v"> V座標が格納された変数です。</param>
		/// <param name="w"> 幅が格納された変数です。</param>
		/// <param name="h"> 高さが格納された変数です。</param>

		public MySprite(int x, int y, int u, int v, int w, int h)
		{
			this.x		= x;
			this.y		= y;
			this.u		= u;
			this.v		= v;
			this.w		= w;
			this.h		= h;
			drawFlag	= true;
			imageID		= -1;
			animeID		= -1;
		}

		/// <summary>MySpriteクラスのコピーコンストラクタです。
		/// 新しくインスタンスを生成してくれます。
		/// </summary>
		/// <param name="v"> MySpriteクラスのインスタンスが格納される変数です。</param>
		public MySprite(MySprite v)
		{
			// The copy takes position, anchor offset, pattern rectangle, draw flag and image ID.
			// animeID and animeState are not copied, so the new sprite's animeID is 0, not -1,
			// unless it is set afterwards.
			x			= v.x;
			y			= v.y;
			offx		= v.offx;
			offy		= v.offy;
			u			= v.u;
			this.v		= v.v;
			w			= v.w;
			h			= v.h;
			drawFlag	= v.drawFlag;
			imageID		= v.imageID;
		}

		/// <summary>MySpriteクラスのcopyメソッドです。
		/// 既存のインスタンスを変更するため、New演算しないでください。
		/// </summary>
		public void Copy(MySprite v)
		{
			// Overwrites this instance in place, so callers that hold a reference see the change.
			// offx, offy, animeID and animeState are left as they were.
			x			= v.x;
			y			= v.y;
			u			= v.u;
			this.v		= v.v;
			w			= v.w;
			h			= v.h;
			drawFlag	= v.drawFlag;
			imageID		= v.imageID;
		}

		/// <summary>Vector2D GetCenter()メソッドです。
		/// パターンを囲む四角形の中心ベクトルを求めます。
		/// </summary>
		/// <returns> 中心ベクトルが返されます。</returns>
		public Vector2D GetCenter()
		{
			Vector2D result = new Vector2D();

			// Integer division rounds the half size down, so x=10 and w=5 give a center x of 12.
			result.x = x + w / 2;
			result.y = y + h / 2;

			return result;
		}
	}
}
