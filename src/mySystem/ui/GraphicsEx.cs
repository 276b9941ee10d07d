/*
 * Extends bririlin.unity.ui.Graphics with drawing calls that add a shared global draw offset, skip
 * fills and image blits that lie outside a shared area rectangle, and place text by anchor bit
 * flags with a vertical correction that depends on font size. Image blits from four named sprite
 * sheets can be redirected through per-sheet tables to replacement images, with source rectangles
 * rescaled to the replacement's size. Camera helpers move a position toward a target in
 * 4096-scaled units, clamp it to an optional area, and UseCamera turns the stored camera position
 * into the draw offset. Init sets the area rectangle from the game view.
 */
using java.lang;
using mySystem.lib.geom;
using mySystem.lib.graphics;
using bririlin.unity.ui;
using bririlin.unity.util;

namespace mySystem.ui
{

    /// <summary>
    ///  LIB GraphicsEx
    /// </summary>
    public static class GraphicsEx
    {
        /// <summary>
        /// 黒
        /// </summary>
        public static readonly int DEFAULT_COLOR_BLACK = bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30);
        /// <summary>
        /// 赤
        /// </summary>
        public static readonly int DEFAULT_COLOR_RED = bririlin.unity.ui.Graphics.GetColorOfRGB(255, 0, 0);
        /// <summary>
        /// 青
        /// </summary>
        public static readonly int DEFAULT_COLOR_BLUE = bririlin.unity.ui.Graphics.GetColorOfRGB(60, 100, 200);
        /// <summary>
        /// グレー
        /// </summary>
        public static readonly int DEFAULT_COLOR_GRAY = bririlin.unity.ui.Graphics.GetColorOfRGB(179, 179, 179);
        /// <summary>
        /// 白
        /// </summary>
        public static readonly int DEFAULT_COLOR_WHITE = bririlin.unity.ui.Graphics.GetColorOfRGB(255, 255, 255);
        /// <summary>
        /// カーソル色
        /// </summary>
        public static readonly int DEFAULT_CURSOR_COLOR = bririlin.unity.ui.Graphics.GetColorOfRGB(239, 154, 22);

        /// <summary>
        /// 横の中央寄せ基確定
        /// </summary>
        public static readonly int ANCHOR_WIDTH_CENTER = 256;
        /// <summary>
        /// 縦の中央寄せ基確定
        /// </summary>
        public static readonly int ANCHOR_HEIGHT_CENTER = 512;

        /// <summary>
        /// 標準文字サイズ
        /// </summary>
        public static readonly int DEFUALT_FONT_SIZE = Language.Japanese() ? 12 : 12;

        /// <summary>
        /// 文字描画オフセット
        /// </summary>
        private static int fontOffset_ = -DEFUALT_FONT_SIZE + 1 - (Language.Japanese() ? 0 : 1);

        /// <summary>
        /// 画像置き換えの識別ID 
        /// </summary>
        private const int REP_IMG_ID = 0;
        /// <summary>
        /// 画像置き換え拡張基準位置X
        /// </summary>
        private const int REP_IMG_OFSX = 1;
        /// <summary>
        /// 画像置き換え拡張基準位置Y
        /// </summary>
        private const int REP_IMG_OFSY = 2;
        /// <summary>
        /// 画像置き換え拡張基準サイズW
        /// </summary>
        private const int REP_IMG_WITDH = 3;
        /// <summary>
        /// 画像置き換え拡張基準サイズH
        /// </summary>
        private const int REP_IMG_HEIGHT = 4;
        /// <summary>
        /// 画像置き換え補正UV　U
        /// </summary>
        private const int REP_CORR_U = 5;
        /// <summary>
        /// 画像置き換え補正UV　V
        /// </summary>
        private const int REP_CORR_V = 6;
        /// <summary>
        /// 画像置き換え補正サイズ　WITDH
        /// </summary>
        private const int REP_CORR_WITDH = 7;
        /// <summary>
        /// 画像置き換え補正サイズ　HEIGHT
        /// </summary>
        private const int REP_CORR_HEIGHT = 8;


        /// <summary>
        /// 初期化
        /// </summary>
        public static void Init()
        {
            //描画エリアを画面サイズの二倍に設定する
            drawAreaRect = new Rectangle(-240, -240, surface.GameView.GetInstance().GetGameWidth() * 2, surface.GameView.GetInstance().GetGameHeight() * 2);

            // Marks each index listed in debugCheck as true in debugScaleChange; every index must
            // be below 200, the flag array's length, and with debugCheck empty nothing is marked.
            for (int i = 0; i < debugCheck.Length; i++)
            {
                debugScaleChange[debugCheck[i]] = true;
            }
        }

        /// <summary>
        /// 描画オペレータシフト
        /// </summary>
        /// <param name="var_operator"></param>
        /// <param name="src"></param>
        /// <param name="dst"></param>
        public static void SetRenderMode2(this bririlin.unity.ui.Graphics g, int var_operator, int src, int dst)
        {
            // Both percentages are clamped to 0..100 first, so negative or oversized inputs give
            // the extreme values instead of going out of range.
            if (src < 0)
            {
                src = 0;
            }
            if (100 < src)
            {
                src = 100;
            }
            if (dst < 0)
            {
                dst = 0;
            }
            if (100 < dst)
            {
                dst = 100;
            }

            // Converts a 0..100 percentage to 0..255 with integer division: 50 gives
            // 255*50*100/10000 = 127, 100 gives exactly 255, 1 gives 2.
            src = (255 * src * 100) / 10000;
            dst = (255 * dst * 100) / 10000;

            // Keeps each converted value at most 255 before it reaches SetRenderMode.
            if (255 < src)
            {
                src = 255;
            }
            if (255 < dst)
            {
                dst = 255;
            }

            // var_operator is passed through unchanged; only the two blend amounts are rescaled.
            g.SetRenderMode(var_operator, src, dst);
        }
        /// <summary>
        /// 文字列の描画とどこから描画したかのアンカーポイントの取得(整数推奨)
        /// </summary>
        /// <param name="lf">指定フォント（TextFormatの文字修飾設定でなくgraphicのsetFontで扱われているイメージでご利用ください）</param>
        /// <param name="str">描画文字列</param>
        /// <param name="offSet_x">ワールド座標X補正</param>
        /// <param name="offSet_y">ワールド座標Y補正</param>
        /// <param name="drawArea_w">描画エリアW</param>
        /// <param name="drawArea_h">描画エリアH</param>
        /// <param name="anchor">アンカー種類</param>
        /// <returns>ワールド座標上のX,Y</returns>
        public static int[] DrawAnchorString(this bririlin.unity.ui.Graphics g, TextFormat lf, string str, int offSet_x, int offSet_y, int drawArea_w, int drawArea_h, int anchor)
        {
            // Measures the string with the font currently set on g, so the layout follows whatever
            // SetFontSize last applied; GetAnchorPos then places that width-by-height box inside
            // the area and adds the offsets.
            int[] pos = GetAnchorPos(g.GetFont().StringWidth(str), g.GetFont().GetHeight(), offSet_x, offSet_y, drawArea_w, drawArea_h, anchor);

            // The computed top-left is drawn with anchor 1, so the string is not aligned a second
            // time; DrawStringEx still adds the draw offset and fontOffset_ on top of it.
            g.DrawStringEx(lf, str, pos[0], pos[1], 1);

            // The returned position excludes the draw offset and fontOffset_, so it is in the same
            // coordinate space as the offsets the caller passed in.
            return pos;
        }

        /// <summary>
        /// 文字列の描画とどこから描画したかのアンカーポイントの取得(整数推奨)
        /// </summary>
        /// <param name="str">描画文字列</param>
        /// <param name="offSet_x">ワールド座標X補正</param>
        /// <param name="offSet_y">ワールド座標Y補正</param>
        /// <param name="drawArea_w">描画エリアW</param>
        /// <param name="drawArea_h">描画エリアH</param>
        /// <param name="anchor">アンカー種類</param>
        /// <returns>ワールド座標上のX,Y</returns>
        public static int[] DrawAnchorString(this bririlin.unity.ui.Graphics g, string str, int offSet_x, int offSet_y, int drawArea_w, int drawArea_h, int anchor)
        {
            // Passes a null TextFormat; layout and drawing rely on g's current font.
            return DrawAnchorString(g, null, str, offSet_x, offSet_y, drawArea_w, drawArea_h, anchor);
        }

        /// <summary>
        /// オフセットさせた文字列を描画させる
        /// </summary>
        /// <param name="str">描画文字列</param>
        /// <param name="x">ワールド座標X</param>
        /// <param name="y">ワールド座標Y</param>
        /// <param name="anchor">アンカー種類</param>
        public static void DrawAnchorString(this bririlin.unity.ui.Graphics g, string str, int x, int y, int anchor)
        {
            // Horizontal alignment comes from anchor bits tested in order, so a later bit wins: 2
            // centres, 1 forces left, 4 right-aligns; with both 1 and 4 set the string ends at x.
            int offsetX = 0;
            // No vertical adjustment is made here; the y correction comes only from fontOffset_
            // inside DrawStringEx.
            int offsetY = 0;

            if ((anchor & 2) != 0)
            {
                // Example: a 40-pixel-wide string with anchor 2 at x=100 starts at 80.
                offsetX = -g.GetFont().StringWidth(str) / 2;
            }
            if ((anchor & 1) != 0)
            {
                offsetX = 0;
            }
            if ((anchor & 4) != 0)
            {
                offsetX = -(g.GetFont().StringWidth(str));
            }

            // Anchor 1 is passed on because alignment has already been folded into the x position.
            g.DrawStringEx(str, offsetX + x, offsetY + y, 1);
        }

        /// <summary>
        /// 文字サイズ設定.Adjust=true
        /// </summary>
        /// <param name="size">文字サイズ</param>
        public static void SetFontSize(this bririlin.unity.ui.Graphics g, int size)
        {
            // Gets the current font, resizes it with the adjust flag set, and sets it back on g so
            // the new size is in effect.
            Font lf = g.GetFont();
            lf.SetSize(size, true);
            g.SetFont(lf);

            // Recomputes the vertical text correction from the new size: size 16 gives -15 in
            // Japanese and -16 otherwise; DrawStringEx and DrawStringBoldEx add it to y. It is one
            // static value, so it reflects the last SetFontSize call on any Graphics.
            fontOffset_ = -size + 1 - (Language.Japanese() ? 0 : 1);
        }
        /// <summary>
        /// 文字描画オフセットを取得
        /// </summary>
        /// <returns></returns>
        public static int GetFontOffset(this bririlin.unity.ui.Graphics g)
        {
            // Returns the shared static value, whatever Graphics instance g is.
            return (fontOffset_);
        }
        /// <summary>
        /// 文字描画
        /// </summary>
        /// <param name="lf">指定フォント（TextFormatの文字修飾設定でなくgraphicのsetFontで扱われているイメージでご利用ください）</param>
        /// <param name="str">文字列</param>
        /// <param name="clipX">ワールド座標X</param>
        /// <param name="clipY">ワールド座標Y</param>
        /// <param name="anchor">アンカー</param>
        public static void DrawStringEx(this bririlin.unity.ui.Graphics g, TextFormat lf, string str, int clipX, int clipY, int anchor = 1)
        {
            // Converts <br> tags for non-Japanese text, then shifts x by the draw offset and y by
            // the draw offset plus fontOffset_; at the default size 12 in Japanese with offset
            // (0,0), y=100 is drawn at 89.
            g.DrawString(convEngStr(str), (clipX + drawOffsetPos_x), (clipY + fontOffset_ + drawOffsetPos_y), anchor);
        }
        /// <summary>
        /// 文字描画
        /// </summary>
        /// <param name="str">文字列</param>
        /// <param name="clipX">ワールド座標X</param>
        /// <param name="clipY">ワールド座標Y</param>
        /// <param name="anchor">アンカー</param>
        public static void DrawStringEx(this bririlin.unity.ui.Graphics g, string str, int clipX, int clipY, int anchor = 1)
        {
            // Delegates with a null TextFormat; the anchor defaults to 1.
            g.DrawStringEx(null, str, clipX, clipY, anchor);
        }
        /// <summary>
        /// 文字の描画
        /// </summary>
        /// <param name="lf">指定フォント（TextFormatの文字修飾設定でなくgraphicのsetFontで扱われているイメージでご利用ください）</param>
        /// <param name="str">文字列</param>
        /// <param name="x">ワールド座標X</param>
        /// <param name="y">ワールド座標Y</param>
        /// <param name="col1">文字列カラー</param>
        /// <param name="col2">文字列枠カラー</param>
        /// <param name="anchor">アンカー</param>
        public static void DrawStringBoldEx(this bririlin.unity.ui.Graphics g, TextFormat lf, string str, int x, int y, int col1, int col2, int anchor = 1)
        {
            // col1 becomes the current colour used for the glyphs; col2 is handed to
            // DrawStringBold as the outline colour.
            g.SetColor(col1);
            // Applies the same text conversion and position shifts as DrawStringEx.
            g.DrawStringBold(lf, convEngStr(str), (x + drawOffsetPos_x), (y + fontOffset_ + drawOffsetPos_y), col2, anchor);

        }
        /// <summary>
        /// 文字の描画
        /// </summary>
        /// <param name="str">文字列</param>
        /// <param name="x">ワールド座標X</param>
        /// <param name="y">ワールド座標Y</param>
        /// <param name="col1">文字列カラー</param>
        /// <param name="col2">文字列枠カラー</param>
        /// <param name="anchor">アンカー</param>
        public static void DrawStringBoldEx(this bririlin.unity.ui.Graphics g, string str, int x, int y, int col1, int col2, int anchor = 1)
        {
            // Forwards with a null TextFormat and the same anchor.
            g.DrawStringBoldEx(null, str, x, y, col1, col2, anchor);
        }

        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="img">画像ファイル</param>
        /// <param name="clipX">ワールド座標X</param>
        /// <param name="clipY">ワールド座標Y</param>
        public static void DrawImageEx(this bririlin.unity.ui.Graphics g, Image img, int clipX, int clipY)
        {
            // Blits the whole image from source (0,0) at its full size, going through the
            // replacement lookup and culling of the full overload; its bool result is dropped.
            g.DrawImageEx(img, clipX, clipY, 0, 0, img.GetWidth(), img.GetHeight());
        }
        /// <summary>
        /// DrawImageEx
        /// </summary>
        /// <param name="img">画像ファイル</param>
        /// <param name="clipX">ワールド座標X</param>
        /// <param name="clipY">ワールド座標Y</param>
        /// <param name="U">コピー元X座標</param>
        /// <param name="V">コピー元Y座標</param>
        /// <param name="Width">コピー元W</param>
        /// <param name="Height">コピー元H</param>
        /// <returns>描画判定</returns>
        public static bool DrawImageEx(this bririlin.unity.ui.Graphics g, Image img, int clipX, int clipY, int U, int V, int Width, int Height)
        {
            // res reports whether the blit was issued; it stays false when the target rectangle
            // falls outside drawAreaRect.
            bool res = false;

            // Screen position is the requested position plus the global draw offset set by
            // SetOffsetPos, AddOffSet or UseCamera.
            int Xoffset = clipX + drawOffsetPos_x;
            int Yoffset = clipY + drawOffsetPos_y;

            // Yields a table row when img is one of the sheets with replacement data and the
            // source point (U,V) lies inside one of its regions, otherwise null; with a row the
            // blit is redirected to another image.
            int[] replaceUV = checkReplaceImage(img, U, V, Width, Height);
            if (replaceUV != null)
            {
                // The row's first entry is the id of the replacement image in the common image
                // store.
                Image rep_sourceImg = main.AppData.GetInstance().commonImg.GetImg(replaceUV[REP_IMG_ID]);

                //補正基準位置はマイナスにならないようにコントロール
                U -= replaceUV[REP_IMG_OFSX];
                // Makes U,V relative to the region's origin in the original sheet, clamped at 0
                // for points before it.
                V -= replaceUV[REP_IMG_OFSY];
                if (U < 0)
                {
                    U = 0;
                }
                if (V < 0)
                {
                    V = 0;
                }

                // Scale factors map the region's size in the original sheet to the replacement
                // image's pixel size on each axis.
                float rateUV = (float)rep_sourceImg.GetWidth() / (float)replaceUV[REP_IMG_WITDH];
                float rateUV2 = (float)rep_sourceImg.GetHeight() / (float)replaceUV[REP_IMG_HEIGHT];
                //数ドットの誤差はリターンしちゃってOK
                //(数ドットの誤差を拡大すると青くなる問題が発生)
                if (System.Math.Abs(rep_sourceImg.GetWidth() - replaceUV[REP_IMG_WITDH]) <= 2)
                {
                    // Within 2 pixels of the region's width the horizontal scale is forced to 1.0;
                    // the height check below does the same vertically.
                    rateUV = 1.0f;
                }
                if (System.Math.Abs(rep_sourceImg.GetHeight() - replaceUV[REP_IMG_HEIGHT]) <= 2)
                {
                    rateUV2 = 1.0f;
                }

                //マイナスはでないように
                if (rateUV < 0.0f)
                {
                    // A negative table size would give a negative factor; it is floored to 0 here.
                    rateUV = 0.0f;
                }
                if (rateUV2 < 0.0f)
                {
                    rateUV2 = 0.0f;
                }

                // Worked example with the menulist_2 row for id 72 (region at 1,66 sized 183x43,
                // corrections -8,-4,0,0): a request at U=10,V=70 becomes 9,4; if the replacement
                // image were 366x86 both factors are 2, so U=18, V=8, a 50x20 source becomes
                // 100x40, and the screen position moves by -8,-4.
                U = (int)(U * rateUV);
                V = (int)(V * rateUV2);
                Width = (int)(Width * rateUV);
                Height = (int)(Height * rateUV2);

                //描画以外の演算パートはレート補正しない
                Xoffset += replaceUV[REP_CORR_U];
                Yoffset += replaceUV[REP_CORR_V];
                // The width and height corrections are added after scaling, so they are in
                // replacement-image pixels rather than original-sheet pixels.
                Width += replaceUV[REP_CORR_WITDH];
                Height += replaceUV[REP_CORR_HEIGHT];

                // From here the replacement image is blitted instead of the requested one.
                img = rep_sourceImg;
            }

            // Culling: the blit happens only if Xoffset..Xoffset+Width passes drawAreaRect.x and
            // starts before drawAreaRect.w, and likewise on y against drawAreaRect.y and
            // drawAreaRect.h; after Init the x and y lower bounds are -240.
            if (drawAreaRect.x < (Xoffset + Width) && Xoffset < drawAreaRect.w && drawAreaRect.y < (Yoffset + Height) && Yoffset < drawAreaRect.h)
            {
                res = true;

                g.DrawImage(img, Xoffset, Yoffset, U, V, Width, Height);
                // Counts only blits that passed the culling test.
                drawImgCount_++;

            }

            return res;
        }
        /// <summary>
        /// DrawImageEx
        /// </summary>
        /// <param name="img">画像ファイル</param>
        /// <param name="clipX">ワールド座標X</param>
        /// <param name="clipY">ワールド座標Y</param>
        /// <param name="uvwh">切り出し配列</param>
        public static void DrawImageEx(this bririlin.unity.ui.Graphics g, Image img, int clipX, int clipY, int[] uvwh)
        {
            // uvwh must hold at least four entries, in the order U, V, width, height.
            g.DrawImageEx(img, clipX, clipY, uvwh[0], uvwh[1], uvwh[2], uvwh[3]);
        }
        /// <summary>
        /// DrawImageEx
        /// </summary>
        /// <param name="img">画像ファイル配列</param>
        /// <param name="sp">切り出し配列</param>
        /// <param name="offx">ワールドオフセット座標X</param>
        /// <param name="offy">ワールドオフセット座標Y</param>
        public static void DrawImageEx(this bririlin.unity.ui.Graphics g, Image[] img, MySprite[] sp, int offx, int offy)
        {
            // Each sprite selects its image by imageID, so img needs an entry for every imageID
            // used in sp.
            for (int i = 0; i < sp.Length; i++)
            {
                g.DrawImageEx(img[sp[i].imageID], sp[i], offx, offy);
            }
        }
        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="img">画像ファイル</param>
        /// <param name="sp">切り出し配列</param>
        /// <param name="offx">ワールドオフセット座標X</param>
        /// <param name="offy">ワールドオフセット座標Y</param>
        public static void DrawImageEx(this bririlin.unity.ui.Graphics g, Image img, MySprite sp, int offx, int offy)
        {
            // The sprite's own x,y is added to the world offset; its u,v,w,h give the source
            // rectangle.
            g.DrawImageEx(img, offx + sp.x, offy + sp.y, sp.u, sp.v, sp.w, sp.h);
        }
        /// <summary>
        /// 線を引く
        /// </summary>
        /// <param name="x">ワールド座標X</param>
        /// <param name="y">ワールド座標Y</param>
        /// <param name="w">線長さ</param>
        /// <param name="h">線高さ</param>
        public static void DrawRectEx(this bririlin.unity.ui.Graphics g, int x, int y, int w, int h)
        {
            // Applies the draw offset but, unlike FillRectEx, draws without the drawAreaRect test.
            x += drawOffsetPos_x;
            y += drawOffsetPos_y;
            g.DrawRect(x, y, w, h);
        }
        /// <summary>
        /// 矩形を描く
        /// </summary>
        /// <param name="x">ワールド座標X</param>
        /// <param name="y">ワールド座標Y</param>
        /// <param name="w">描画W</param>
        /// <param name="h">描画H</param>
        public static void FillRectEx(this bririlin.unity.ui.Graphics g, int x, int y, int w, int h)
        {
            // Offset first, then the same overlap test against drawAreaRect as DrawImageEx, so
            // fills outside the area are skipped.
            x += drawOffsetPos_x;
            y += drawOffsetPos_y;
            if (drawAreaRect.x < (x + w) && x < drawAreaRect.w && drawAreaRect.y < (y + h) && y < drawAreaRect.h)
            {
                g.FillRect(x, y, w, h);
            }
        }
        /// <summary>
        /// 矩形を描く
        /// </summary>
        /// <param name="x">ワールド座標X</param>
        /// <param name="y">ワールド座標Y</param>
        /// <param name="w">描画W</param>
        /// <param name="h">描画H</param>
        /// <param name="cr">Red値</param>
        /// <param name="cg">Green値</param>
        /// <param name="cb">Blue値</param>
        public static void FillRectEx(this bririlin.unity.ui.Graphics g, int x, int y, int w, int h, int cr, int cg, int cb)
        {
            x += drawOffsetPos_x;
            y += drawOffsetPos_y;
            if (drawAreaRect.x < (x + w) && x < drawAreaRect.w && drawAreaRect.y < (y + h) && y < drawAreaRect.h)
            {
                // The colour is changed only when the rectangle is drawn, so a culled call leaves
                // the current colour as it was.
                g.SetColor(cr, cg, cb);
                g.FillRect(x, y, w, h);
            }
        }
        /// <summary>
        /// クリッピング領域を確定する
        /// </summary>
        /// <param name="x">ワールド座標X</param>
        /// <param name="y">ワールド座標Y</param>
        /// <param name="w">描画W</param>
        /// <param name="h">描画H</param>
        public static void SetClipEx(this bririlin.unity.ui.Graphics g, int x, int y, int w, int h)
        {
            x += drawOffsetPos_x;
            y += drawOffsetPos_y;
            // Clipping is enabled before the rectangle is set; ClearClipEx undoes both in reverse
            // order.
            g.SetClipEnable(true);
            g.SetClip(x, y, w, h);
        }
        /// <summary>
        /// 描画クリッピング領域を確定する
        /// </summary>
        /// <param name="x">ワールド座標X</param>
        /// <param name="y">ワールド座標Y</param>
        /// <param name="w">描画W</param>
        /// <param name="h">描画H</param>
        public static void SetImageClipEx(this bririlin.unity.ui.Graphics g, int x, int y, int w, int h)
        {
            x += drawOffsetPos_x;
            y += drawOffsetPos_y;
            // Uses the separate image clip of Graphics, which ClearImageClipEx resets; the general
            // clip enable flag is not touched.
            g.SetImageClip(x, y, w, h);
        }
        /// <summary>
        /// クリッピング領域を解除する
        /// </summary>
        public static void ClearClipEx(this bririlin.unity.ui.Graphics g)
        {
            // Clears the rectangle before disabling clipping, mirroring SetClipEx.
            g.ClearClip();
            g.SetClipEnable(false);
        }
        /// <summary>
        /// 描画クリッピング領域を解除する
        /// </summary>
        public static void ClearImageClipEx(this bririlin.unity.ui.Graphics g)
        {
            g.ClearImageClip();
        }
        /// <summary>
        /// 線を引く
        /// </summary>
        /// <param name="start_x">始点座標X</param>
        /// <param name="start_y">始点座標Y</param>
        /// <param name="end_x">終点座標X</param>
        /// <param name="end_y">終点座標Y</param>
        public static void DrawLineEx(this bririlin.unity.ui.Graphics g, int start_x, int start_y, int end_x, int end_y)
        {
            // Both endpoints are shifted by the draw offset; the line width is fixed at 1.
            g.DrawLine((start_x + drawOffsetPos_x), (start_y + drawOffsetPos_y), (end_x + drawOffsetPos_x), (end_y + drawOffsetPos_y), 1f);
        }
        public static void DrawLineEx(this bririlin.unity.ui.Graphics g, Line line)
        {
            // Same as the coordinate overload, reading the endpoints from line.startPos and
            // line.endPos.
            g.DrawLine((line.startPos.x + drawOffsetPos_x), (line.startPos.y + drawOffsetPos_y), (line.endPos.x + drawOffsetPos_x), (line.endPos.y + drawOffsetPos_y), 1f);
        }
        /// <summary>
        /// 角丸矩形描画
        /// </summary>
        /// <param name="x">描画X基準座標</param>
        /// <param name="y">描画Y基準座標</param>
        /// <param name="w">描画W</param>
        /// <param name="h">描画H</param>
        /// <param name="r">アーク角の半径</param>
        public static void DrawArcRect(this bririlin.unity.ui.Graphics g, int x, int y, int w, int h, int r)
        {
            x += drawOffsetPos_x;
            y += drawOffsetPos_y;

            // The four straight edges stop r pixels short of each corner: with x=0, w=40 and r=4
            // the top edge runs from 4 to 36.
            g.DrawLine(x, y + r, x, y + h - r, 1f);     //左
            g.DrawLine(x + w, y + r, x + w, y + h - r, 1f);      //右
            g.DrawLine(x + r, y, x + w - r, y, 1f);    //上
            g.DrawLine(x + r, y + h, x + w - r, y + h, 1f);    //下

            //四つ角Arc
            g.DrawArc(x, y, r * 2, r * 2, 90, 90, 1f);      //左上                  
            // Each corner arc sits in a 2r-by-2r box flush with that corner and sweeps 90 degrees
            // from its start angle, filling the gap the straight edges leave.
            g.DrawArc(x, y + h - r * 2, r * 2, r * 2, 180, 90, 1f);      //左下
            g.DrawArc(x + w - r * 2, y, r * 2, r * 2, 0, 90, 1f);      //右上
            g.DrawArc(x + w - r * 2, y + h - r * 2, r * 2, r * 2, 270, 90, 1f);     //右下
        }

        public static void IsLock(this bririlin.unity.ui.Graphics g)
        {
        }
        public static void Unlock(this bririlin.unity.ui.Graphics g, bool flag)
        {
        }

        /// <summary>
        /// Returns the shared array itself, not a copy; the next FillString call overwrites its
        /// four values (x, y, width, height of the box).
        /// </summary>
        public static int[] GetFillStrArea(this bririlin.unity.ui.Graphics g)
        {
            return fillStrArea;
        }

        public static void FillString(this bririlin.unity.ui.Graphics g, string str, int x, int y, int strColor, bool fill, int fillColor)
        {
            // Uses anchor 1 and no extra padding.
            g.FillString(str, x, y, strColor, fill, fillColor, 1, 0, 0);
        }
        public static void FillString(this bririlin.unity.ui.Graphics g, string str, int x, int y, int strColor, bool fill, int fillColor,
                                int anchor, int re_w, int re_h)
        {
            // Width and height come from g's current font; the height sets both the box height and
            // how far above y the box starts.
            int width = g.GetFont().StringWidth(str);
            int height = g.GetFont().GetHeight();

            int Xoffset = 0;
            //垂直方向は喋る位置で基点が変わるのでMapの処理外で補正
            int Yoffset = 0;

            // Alignment bits are applied in the same order as DrawAnchorString, so bit 4 overrides
            // 1, which overrides 2.
            if ((anchor & 2) != 0)
            {
                Xoffset = -g.GetFont().StringWidth(str) / 2;
            }
            if ((anchor & 1) != 0)
            {
                Xoffset = 0;
            }
            if ((anchor & 4) != 0)
            {
                Xoffset = -(width);
            }

            // The box reaches 2 pixels left and right of the text, from height above y to 2 below
            // it, plus re_w and re_h padding on each side. Example: width 40, height 12, x=100,
            // y=50, anchor 2 and no padding give Xoffset -20 and a box of (78, 38, 44, 14).
            fillStrArea[0] = (x - 2 - re_w) + Xoffset;
            fillStrArea[1] = (y - height - re_h) + Yoffset;
            fillStrArea[2] = (width + 4) + (re_w * 2);
            fillStrArea[3] = (height + 2) + (re_h * 2);

            // The box is drawn through this class's FillRect overload, which adds the draw offset
            // and culls; fillStrArea above keeps the box without the draw offset.
            if (fill)
            {
                SetColor(g, fillColor);
                FillRect(g, (x - 2 - re_w) + Xoffset, (y - height - re_h) + Yoffset,
                                            (width + 4) + (re_w * 2), (height + 2) + (re_h * 2));
            }

            // The fill colour is set before the box and the string colour after it, so the text is
            // drawn over the box in strColor.
            SetColor(g, strColor);
            g.DrawStringEx(str, x + Xoffset, y + Yoffset, 1);
        }

        /// <summary>
        /// 描画から呼び出すカラー設定
        /// </summary>
        /// <param name="r">R</param>
        /// <param name="g">G</param>
        /// <param name="b">B</param>
        public static void SetColor(this bririlin.unity.ui.Graphics _g, int r, int g, int b)
        {
            // Packs the three components with Graphics.GetColorOfRGB, the same way the
            // DEFAULT_COLOR values are built.
            _g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(r, g, b));
        }

        /// <summary>
        /// 描画から呼び出すカラー設定
        /// </summary>
        /// <param name="color"></param>
        public static void SetColor(this bririlin.unity.ui.Graphics g, int color)
        {
            // Forwards a packed colour value, as FillString uses it.
            g.SetColor(color);
        }

        /// <summary>
        /// 矩形を描く
        /// </summary>
        /// <param name="x">ワールド座標X</param>
        /// <param name="y">ワールド座標Y</param>
        /// <param name="w">描画W</param>
        /// <param name="h">描画H</param>
        public static void FillRect(this bririlin.unity.ui.Graphics g, int x, int y, int w, int h)
        {
            // Same offset and culling rule as FillRectEx; this is the overload FillString calls.
            x += drawOffsetPos_x;
            y += drawOffsetPos_y;
            if (drawAreaRect.x < (x + w) && x < drawAreaRect.w && drawAreaRect.y < (y + h) && y < drawAreaRect.h)
            {
                g.FillRect(x, y, w, h);
            }
        }
        /// <summary>
        /// 矩形を描く
        /// </summary>
        /// <param name="x">ワールド座標X</param>
        /// <param name="y">ワールド座標Y</param>
        /// <param name="w">描画W</param>
        /// <param name="h">描画H</param>
        /// <param name="cr">Red値</param>
        /// <param name="cg">Green値</param>
        /// <param name="cb">Blue値</param>
        public static void FillRect(this bririlin.unity.ui.Graphics g, int x, int y, int w, int h, int cr, int cg, int cb)
        {
            x += drawOffsetPos_x;
            y += drawOffsetPos_y;
            if (drawAreaRect.x < (x + w) && x < drawAreaRect.w && drawAreaRect.y < (y + h) && y < drawAreaRect.h)
            {
                SetColor(g, cr, cg, cb);
                g.FillRect(x, y, w, h);
            }
        }
        /// <summary>
        /// 影付き文字描画
        /// </summary>
        /// <param name="str">文字列</param>
        /// <param name="x">ワールド座標X</param>
        /// <param name="y">ワールド座標Y</param>
        public static void DrawShadowString(this bririlin.unity.ui.Graphics g, string str, int x, int y)
        {
            // Defaults to white text with a dark shadow, using the class colour values.
            g.DrawShadowString(str, x, y, DEFAULT_COLOR_WHITE, DEFAULT_COLOR_BLACK);
        }
        /// <summary>
        /// 影付き文字描画
        /// </summary>
        /// <param name="str">文字列</param>
        /// <param name="x">ワールド座標X</param>
        /// <param name="y">ワールド座標Y</param>
        /// <param name="color1">表示文字カラー</param>
        /// <param name="color2"></param>
        public static void DrawShadowString(this bririlin.unity.ui.Graphics g, string str, int x, int y, int color1, int color2)
        {
            // The shadow is drawn first, one pixel right and down, so the main text drawn
            // afterwards covers it; the current colour is left at color1.
            g.SetColor(color2);
            g.DrawStringEx(str, x + 1, y + 1, 1);

            g.SetColor(color1);
            g.DrawStringEx(str, x, y, 1);
        }
        /// <summary>
        /// 表示オフセット値を指定
        /// </summary>
        /// <param name="x">ワールド座標X</param>
        /// <param name="y">ワールド座標Y</param>
        public static void SetOffsetPos(int x, int y)
        {
            // The offset is global state used by the drawing and clip-setting methods here until
            // it is changed again.
            drawOffsetPos_x = x;
            drawOffsetPos_y = y;
        }
        /// <summary>
        /// オフセット値を追加
        /// </summary>
        /// <param name="addx">X減算量</param>
        /// <param name="addy">Y減算量</param>
        public static void AddOffSet(int addx, int addy)
        {
            // Adds to the current offset, so nested offsets accumulate; subtracting the same
            // amounts restores the previous offset.
            drawOffsetPos_x += addx;
            drawOffsetPos_y += addy;
        }
        /// <summary>
        /// オフセット値を取得
        /// </summary>
        /// <returns>ワールド座標</returns>
        public static int[] GetOffSetPos()
        {
            // Returns a new two-element array, so changing it does not move the offset.
            return (new int[] { drawOffsetPos_x, drawOffsetPos_y }
            );
        }
        /// <summary>
        /// オフセット値Xを取得
        /// </summary>
        /// <returns>オフセット値</returns>
        public static int GetOffSetPosX()
        {
            return (drawOffsetPos_x);
        }
        /// <summary>
        /// オフセット値Yを取得
        /// </summary>
        /// <returns>オフセット値</returns>
        public static int GetOffSetPosY()
        {
            return (drawOffsetPos_y);
        }

        /// <summary>
        /// アンカーポイント基準位置取得Int推奨
        /// </summary>
        /// <param name="object_w">サンプリングW</param>
        /// <param name="object_h">サンプリングH</param>
        /// <param name="offSet_x">検体補正X</param>
        /// <param name="offSet_y">検体補正Y</param>
        /// <param name="drawArea_w">描画W</param>
        /// <param name="drawArea_h">描画H</param>
        /// <param name="anchor">描画ポイント</param>
        /// <returns>ワールド座標基準値</returns>
        public static int[] GetAnchorPos(int object_w, int object_h, int offSet_x, int offSet_y, int drawArea_w, int drawArea_h, int anchor)
        {
            // pos starts at (0,0), which is kept for axes no bit touches; flags are applied in
            // order so later ones override: 2 centres both axes, 256 and 512 centre one axis each,
            // 16 and 64 set the top and bottom, 1 and 4 set left and right.
            int[] pos = new int[2];
            //中央
            if ((anchor & 2) != 0)
            {
                // Example: a 40x12 box in a 240x100 area with anchor 2|64 first gets (100,44),
                // then the bottom bit sets y to 88.
                pos[0] = (drawArea_w - object_w) / 2;
                pos[1] = (drawArea_h - object_h) / 2;
            }
            if ((anchor & ANCHOR_WIDTH_CENTER) != 0)
            {
                pos[0] = (drawArea_w - object_w) / 2;
            }
            if ((anchor & ANCHOR_HEIGHT_CENTER) != 0)
            {
                pos[1] = (drawArea_h - object_h) / 2;
            }

            //上
            if ((anchor & 16) != 0)
            {
                pos[1] = 0;
            }
            //下
            if ((anchor & 64) != 0)
            {
                pos[1] = drawArea_h - object_h;
            }
            //左
            if ((anchor & 1) != 0)
            {
                pos[0] = 0;
            }
            //右
            if ((anchor & 4) != 0)
            {
                pos[0] = drawArea_w - object_w;
            }

            // Offsets are added after alignment, so they shift the box from its aligned spot.
            pos[0] += offSet_x;
            pos[1] += offSet_y;

            return (pos);
        }
        /// <summary>
        /// カメラの世界座標 prew DrawView で使用する
        /// </summary>
        private static Vector2D cameraPos_ = new Vector2D();
        /// <summary>
        /// カメラ移動可制限エリア
        /// </summary>
        private static Vector2D minCameraArea_ = null;
        /// <summary>
        /// Both limits stay null until SetCameraMinMaxArea; CenterCamera skips clamping while they
        /// are null, while SetCameraDrag and GetCameraMinMaxArea need them set first.
        /// </summary>
        private static Vector2D maxCameraArea_ = null;

        /// <summary>
        /// カメラを対象に合わせる
        /// </summary>
        /// <param name="cameraPos">カメラ位置情報</param>
        /// <param name="var_object">対象位置情報</param>
        /// <param name="drawArea_w">描画エリアW</param>
        /// <param name="drawArea_h">描画エリアH</param>
        /// <param name="nearRate">カメラ追従速度</param>
        /// 1でジャストフォロー、数値大きくすると追従が遅くなる
        /// <param name="margin">カメラ追従マージン</param>
        /// 
        /// <returns>追従状況</returns>
        /// 
        public static bool CenterCamera(Vector2D cameraPos, Vector2D var_object, int drawArea_w, int drawArea_h, int nearRate, int margin)
        {
            // An axis counts as finished when it snapped, is within the margin, or was clamped to
            // a limit; the method returns true only when both are.
            bool x_finish = false;
            bool y_finish = false;

            // Divides the view size by the scale percentage: with scale_ 200 a width of 240
            // becomes 120.
            drawArea_w = (int)(drawArea_w / (main.AppData.GetInstance().scale_ / 100.0f));
            drawArea_h = (int)(drawArea_h / (main.AppData.GetInstance().scale_ / 100.0f));

            // Half the view in camera units, which are 4096 times the view's pixel size;
            // target_x,y is where the camera's top-left must be for the object to sit at the
            // centre.
            int x = drawArea_w * 4096 / 2;
            int y = drawArea_h * 4096 / 2;

            int target_x = var_object.x - x;
            int target_y = var_object.y - y;

            // nearRate at or below 100 snaps straight to the target; above 100 each call moves a
            // fraction 100/nearRate of the remaining distance, so 400 moves a quarter.
            if (nearRate <= 100)
            {
                cameraPos.x = target_x;
                cameraPos.y = target_y;

                x_finish = true;
                y_finish = true;
            }
            else
            {
                //--------Updateにてカメラ座標を更新
                //--------目標座標とカメラ座標の差分CACHE
                //x
                int x_apc = (var_object.x - cameraPos.x) * 100;
                //--------描画幅の半分x
                x *= 100;
                //--------画面サイズCの差分
                if (x < x_apc)
                {
                    // Either branch leaves x_apc equal to x_apc - x, that is 100 times (target_x -
                    // cameraPos.x).
                    x_apc -= x;
                }
                else
                {
                    x_apc = -(x - x_apc);
                }

                //-------- 目標座標より１マージンサイズ以下ならカメラ動作終了
                if (margin * 4096 < JMath.Abs(x_apc / 100))
                {
                    //--------カメラ移動量0は意味がないのでカメラ移動量が0で無くなるまで除算量を減らしていく
                    if ((x_apc / nearRate) != 0)
                    {
                        //--------画面サイズだけ除算してそれをCAMERAの移動量に加算
                        x_apc /= nearRate;
                        // Example: 8192 units from the target with nearRate 400 gives x_apc
                        // 819200, so the camera moves 2048 units this call.
                        cameraPos.x = cameraPos.x + (x_apc);
                    }
                    else
                    {
                        //カメラ移動量が０で無くなるまで除算量を更新
                        for (int i = nearRate - 1; 0 < i; i--)
                        {
                            // When the step rounds to 0, smaller divisors are tried down to 1, so
                            // the step is non-zero whenever x_apc is.
                            if ((x_apc / i) != 0)
                            {
                                x_apc /= i;
                                break;
                            }
                        }
                        cameraPos.x = cameraPos.x + x_apc;
                    }
                }
                else
                {
                    // Within margin*4096 units of the target on x, the axis is done and not moved.
                    x_finish = true;
                }

                //y
                int y_apc = (var_object.y - cameraPos.y) * 100;
                //--------縦半分
                y *= 100;
                //--------画面サイズとの差分
                if (y < y_apc)
                {
                    y_apc -= y;
                }
                else
                {
                    y_apc = -(y - y_apc);
                }


                // The y axis repeats the x logic: same margin test, same nearRate step and same
                // fallback divisors.
                if (margin * 4096 < JMath.Abs(y_apc / 100))
                {
                    if ((y_apc / nearRate) != 0)
                    {
                        y_apc /= nearRate;
                        cameraPos.y = cameraPos.y + (y_apc);
                    }
                    else
                    {
                        //カメラ移動量が０で無くなるまで除算量を更新
                        for (int i = nearRate - 1; 0 < i; i--)
                        {
                            if ((y_apc / i) != 0)
                            {
                                y_apc /= i;
                                break;
                            }
                        }
                        cameraPos.y = cameraPos.y + y_apc;
                    }
                }
                else
                {
                    y_finish = true;
                }
            }
            //--------移動を許可するマップ範囲を設定
            if (minCameraArea_ != null)
            {
                // Limits are applied after moving, on both the snap and follow paths; hitting one
                // also marks that axis finished.
                if (cameraPos.x < minCameraArea_.x)
                {
                    cameraPos.x = minCameraArea_.x;
                    x_finish = true;
                }
                if (cameraPos.y < minCameraArea_.y)
                {
                    cameraPos.y = minCameraArea_.y;
                    y_finish = true;
                }
            }
            if (maxCameraArea_ != null)
            {
                // The max limit bounds the camera's far edge, its position plus the view size in
                // camera units, so the top-left stops one view short of maxCameraArea_.
                if (maxCameraArea_.x < (cameraPos.x + (drawArea_w * 4096)))
                {
                    cameraPos.x = maxCameraArea_.x - (drawArea_w * 4096);
                    x_finish = true;
                }
                if (maxCameraArea_.y < (cameraPos.y + (drawArea_h * 4096)))
                {
                    cameraPos.y = maxCameraArea_.y - (drawArea_h * 4096);
                    y_finish = true;
                }
            }
            return (x_finish && y_finish);
        }
        /// <summary>
        /// カメラセット
        ///　ユニティ空間と少し仕組み違うので同じ座標を設定しても移動ができない
        /// </summary>
        public static void SetCamera(Vector2D camera)
        {
            // Stores the position divided by 4096 with integer truncation, the units UseCamera
            // turns into the draw offset.
            cameraPos_.x = camera.x / 4096;
            cameraPos_.y = camera.y / 4096;
        }

        public static void SetCameraDrag(int x, int y)
        {
            // A fixed span of 240<<12 = 983040 is reserved on each axis instead of the game view
            // size.
            int width = 240 << 12;
            int height = 240 << 12;

            int _x = x;
            // x is clamped so the span fits below the max limit; the min check comes second, so
            // when the area is narrower than the span the min limit wins.
            if (_x > (maxCameraArea_.x - width))
            {
                _x = maxCameraArea_.x - width;
            }
            if (_x < minCameraArea_.x)
            {
                _x = minCameraArea_.x;
            }

            int _y = y;
            if ((_y) > (maxCameraArea_.y - height))
            {
                _y = (maxCameraArea_.y - height);
            }
            if ((_y) < minCameraArea_.y)
            {
                _y = (minCameraArea_.y);
            }

            // The clamped values are stored as given, without the division SetCamera applies.
            cameraPos_.SetPos(_x, _y);
        }
        /// <summary>
        /// カメラ情報取得
        /// </summary>
        /// <returns>カメラ情報</returns>
        public static int[] GetCamera()
        {
            // Returns a new array holding the stored camera position.
            return new int[] { cameraPos_.x, cameraPos_.y };
        }
        /// <summary>
        /// カメラ使用状態セット
        /// </summary>
        public static void UseCamera()
        {
            // Negates the camera position into the draw offset, so world point cameraPos_ maps to
            // 0,0 for later offset-aware calls.
            SetOffsetPos(-cameraPos_.x, -cameraPos_.y);
        }
        /// <summary>
        /// カメラ使用解除
        /// </summary>
        public static void UnuseCamera()
        {
            // Resets the draw offset to 0,0, also discarding any value set through SetOffsetPos or
            // AddOffSet.
            SetOffsetPos(0, 0);
        }
        /// <summary>
        /// カメラ移動エリア設定
        /// </summary>
        /// <param name="minx">最小エリアX</param>
        /// <param name="miny">最小エリアY</param>
        /// <param name="maxx">最大エリアX</param>
        /// <param name="maxy">最大エリアY</param>
        public static void SetCameraMinMaxArea(int minx, int miny, int maxx, int maxy)
        {
            // The vectors are created on the first call and updated in place afterwards, with
            // inputs scaled by 4096 into camera units.
            if (minCameraArea_ == null || maxCameraArea_ == null)
            {
                minCameraArea_ = new Vector2D(minx * 4096, miny * 4096);
                maxCameraArea_ = new Vector2D(maxx * 4096, maxy * 4096);
            }
            else
            {
                minCameraArea_.SetPos(minx * 4096, miny * 4096);
                maxCameraArea_.SetPos(maxx * 4096, maxy * 4096);
            }
        }

        public static int[] GetCameraMinMaxArea()
        {
            // Returns the limits in 4096-scaled camera units, not the values passed to
            // SetCameraMinMaxArea.
            return new int[] { minCameraArea_.x, minCameraArea_.y, maxCameraArea_.x, maxCameraArea_.y };
        }

        /// <summary>
        /// 描画エリア X 補正取得
        /// </summary>
        /// <returns>補正値</returns>
        public static int getDrawOffsetPosX()
        {
            // Same value as GetOffSetPosX.
            return (drawOffsetPos_x);
        }
        /// <summary>
        /// 描画エリア Y 補正取得
        /// </summary>
        /// <returns>補正値</returns>
        public static int getDrawOffsetPosY()
        {
            return (drawOffsetPos_y);
        }

        /// <summary>
        /// 画像置き換え対象か調べる
        /// </summary>
        /// <param name="img">画像ファイル</param>
        /// <param name="clipX">コピー元X座標</param>
        /// <param name="clipY">コピー元Y座標</param>
        /// <param name="witdh">コピー元W</param>
        /// <param name="height">コピー元H</param>
        /// <returns>置き換え情報（対象外はnull）</returns>
        public static int[] checkReplaceImage(Image img, int clipX, int clipY, int witdh, int height)
        {
            int[] res = null;
            int[][] listData = null;

            // Only these four sheet names have tables; any other image returns null at once and is
            // drawn unchanged.
            if (img.GetName() == "menulist.gif")
            {
                listData = menuListData;
            }
            else if (img.GetName() == "menulist_2.gif")
            {
                listData = menuListData2;
            }
            else if (img.GetName() == "menulist_3.gif")
            {
                listData = menuListData3;
            }
            else if (img.GetName() == "common.gif")
            {
                listData = commonListData;
            }
            else
            {
                return null;
            }

            // repId stays -1 when no region matches, which also skips the English override.
            int repId = -1;
            for (int i = 0; i < listData.Length; i++)
            {
                // A region matches when clipX is in [x, x+w-1) and clipY in [y, y+h-1), so the
                // last column and row of each region do not match; only the source origin is
                // tested, not the requested size.
                if (clipX >= listData[i][REP_IMG_OFSX] && clipX < listData[i][REP_IMG_OFSX] + listData[i][REP_IMG_WITDH] - 1
                    && clipY >= listData[i][REP_IMG_OFSY] && clipY < listData[i][REP_IMG_OFSY] + listData[i][REP_IMG_HEIGHT] - 1)
                {
                    // The first matching row wins; rows are tested in table order.
                    res = listData[i];
                    repId = listData[i][REP_IMG_ID];
                    break;
                }
            }

            //英語版の置き換え
            if (Language.English() && repId != -1)
            {
                // In English, a row of overRideEnglish with the same id replaces the match; the
                // loop does not stop, so the last such row wins, and with the table empty the base
                // row is kept.
                for (int i = 0; i < overRideEnglish.Length; i++)
                {
                    if (repId == overRideEnglish[i][REP_IMG_ID])
                    {
                        res = overRideEnglish[i];
                    }
                }
            }

            // Returns the table row itself; DrawImageEx only reads it.
            return res;
        }

        /// <summary>
        /// 日本語以外の場合に改行タグを変換
        /// </summary>
        /// <param name="str">文字列</param>
        /// <returns>変換後の文字列</returns>
        public static string convEngStr(string str)
        {
            // In Japanese the string is returned as is; otherwise every <br> becomes a newline,
            // and a null string reaching Replace throws.
            if (Language.Japanese())
            {
                return str;
            }
            str = str.Replace("<br>", "\n");
            return str;
        }

        //------------FIX_DRAW_AREA,描画エリア無視値
        /// <summary>
        /// 描画エリア X 補正
        /// </summary>
        private static int drawOffsetPos_x = 0;
        /// <summary>
        /// 描画エリア Y 補正
        /// </summary>
        private static int drawOffsetPos_y = 0;

        /// <summary>
        /// 描画可エリア指定 
        /// </summary>
        private static Rectangle drawAreaRect = new Rectangle(0, 0, 240, 480);

        /// <summary>
        /// 描画カウント
        /// </summary>
        private static int drawImgCount_ = 0;
        /// <summary>
        /// 枠付き文字列描画エリア
        /// </summary>
        public static int[] fillStrArea = new int[4];

        /// <summary>
        /// menulist.gif の置き換えデータ
        /// </summary>
        private static int[][] menuListData = new int[][]
        {
            new int[] { 51, 24, 0, 80, 80, 0, 0, 0, 0 },
            new int[] { 52, 24, 79, 80, 9, 0, 0, 0, 0 },
            new int[] { 54, 25, 129, 80, 30, 0, 0, 0, 0 },
            new int[] { 55, 25, 163, 80, 39, 0, 0, 0, 0 },
            new int[] { 56, 0, 215, 240, 24, 0, 0, 0, 0 },
            new int[] { 57, 104, 0, 38, 17, 0, 0, 0, 0 },
            new int[] { 58, 106, 17, 48, 10, 0, 0, 0, 0 },
            new int[] { 60, 106, 177, 88, 12, 0, 0, 0, 0 },
            new int[] { 61, 104, 190, 22, 13, 0, 0, 0, 0 },
            new int[] { 62, 132, 196, 68, 8, 0, 0, 0, 0 },
            new int[] { 63, 131, 203, 84, 9, 0, 0, 0, 0 },
            new int[] { 64, 152, 0, 35, 17, 0, 0, 0, 0 },
            new int[] { 65, 152, 18, 14, 17, 0, 0, 0, 0 },
            new int[] { 66, 166, 20, 50, 9, 0, 0, 0, 0 },
            new int[] { 67, 188, 34, 40, 24, 0, 0, 0, 0 },
            new int[] { 69, 194, 163, 46, 32, 0, 0, 0, 0 },
        };
        /// <summary>
        /// menulist_2.gif の置き換えデータ
        /// </summary>
        private static int[][] menuListData2 = new int[][]
        {
            new int[] { 70, 0, 0, 240, 43, 0, 0, 0, 0 },
            new int[] { 71, 0, 43, 240, 22, 0, 0, 0, 0 },
            new int[] { 72, 1, 66, 183, 43, -8, -4, 0, 0 },
            new int[] { 74, 2, 130, 80, 18, 1, 0, 1, 0 },
            new int[] { 75, 4, 150, 29, 13, 0, 0, 0, 0 },
            new int[] { 77, 127, 108, 17, 13, 0, 0, 0, 0 },
            new int[] { 79, 32, 149, 14, 18, 0, 0, 0, 0 },
            new int[] { 80, 49, 149, 95, 16, 0, 0, 0, 0 },
            new int[] { 81, 70, 167, 49, 16, 0, 0, 0, 0 },
            new int[] { 84, 120, 166, 69, 16, -1, 0, 1, 0 },
            new int[] { 85, 170, 108, 13, 13, 0, 0, 0, 0 },
            new int[] { 86, 183, 65, 46, 54, 0, 0, 0, 0 },
            new int[] { 87, 177, 122, 63, 35, 0, -7, 0, 0 },
        };
        /// <summary>
        /// menulist_3.gif の置き換えデータ
        /// </summary>
        private static int[][] menuListData3 = new int[][]
        {
            new int[] { 88, 0, 0, 197, 17, 0, 0, 0, 0 },
            new int[] { 89, 0, 17, 197, 20, 0, 0, 0, 0 },
            new int[] { 91, 91, 39, 100, 10, 0, 0, 0, 0 },
            new int[] { 92, 60, 51, 178, 41, 0, 0, 0, 0 },
            new int[] { 94, 1, 125, 25, 100, -2, -2, 0, 0 },
            new int[] { 95, 29, 123, 27, 12, 0, 0, 0, 0 },
            new int[] { 97, 59, 114, 69, 17, 0, 0, 0, 0 },
            new int[] { 99, 58, 144, 51, 34, 0, 0, 0, 0 },
            new int[] { 100, 58, 178, 70, 19, 0, 0, 0, 0 },
            new int[] { 101, 129, 113, 16, 18, 0, 0, 0, 0 },
            new int[] { 102, 146, 114, 16, 18, -3, -3, 0, 0 },
            new int[] { 103, 114, 131, 47, 12, 0, -3, 0, 0 },
            new int[] { 104, 111, 147, 38, 14, -12, -5, 0, 0 },
            new int[] { 105, 110, 161, 44, 11, 0, 0, 0, 0 },
            new int[] { 106, 162, 114, 54, 54, -13, -6, 0, 0 },
        };
        /// <summary>
        /// common.gif の置き換えデータ
        /// </summary>
        private static int[][] commonListData = new int[][]
        {
            new int[] { 107, 1, 21, 8, 8, 0, -4, 0, 0 },
        };
        /// <summary>
        /// 英語版の置き換えデータ
        /// </summary>
        private static int[][] overRideEnglish = new int[0][];

        /// <summary>
        /// Holds 200 flags, all false until Init marks the ids listed in debugCheck.
        /// </summary>
        private static bool[] debugScaleChange = new bool[200];
        /// <summary>
        /// Empty, so Init marks no flag.
        /// </summary>
        private static int[] debugCheck = new int[0];
        }
}
