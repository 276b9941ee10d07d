/*
 * Reads a list of image file names from "img.inf" in the given jar, then has the inherited
 * resource loader fill the `img` array. Accessors return single images, names or sizes by index,
 * or the whole arrays. Names and images are looked up by the same index, but they are stored
 * separately. The static `LoadImage` overloads decode a stream or byte array without touching any
 * manager state.
 */
using System;
using java.lang;
using java.io;
using mySystem.lib.graphics;
using bririlin.unity.ui;
using bririlin.unity.util;
using mySystem.io;

namespace mySystem.resource
{
    /// <summary>ImageManagerクラスです。
    /// イメージの管理、読み込み、開放を行います。
    /// </summary>
    public class ImageManager : bririlin.unity.ui.ResourceManager
    {
        String[] fileName_;
        public ImageManager(JarInflater jar)
            : base(null, null, null, null, null, null, null)
        {
            _Init(jar);
            _init();
            Load(jar, 3);
        }

        private void _Init(JarInflater jar)
        {
            // Each line of the text file becomes one entry.
            String[] tempName = MyConnection.LoadStringArray(jar, "img.inf", "\n");

            fileName_ = new String[tempName.Length];
	
            for(int i = 0; i < fileName_.Length; ++i)
            {
                fileName_[i] = JString.New(tempName[i]);
            }
        }

        public Image GetImg(int index)
        {
            return img[index];
        }

        public Image[] GetImg()
        {
            return img;
        }

        public int GetImgLength() {
            return img.Length;
        }

        public String[] GetNames() {
            return fileName_;
        }

        public String GetName(int index) {
            return fileName_[index];
        }

        public int GetWidth(int index) {
            return img[index].GetWidth();
        }

        public int GetHeight(int index) {
            return img[index].GetHeight();
        }

        /// <summary>
        /// Both overloads use the default format and filter.
        /// </summary>
        public static Image LoadImage(InputStream stream) 
        {
            return Image.Load(stream, Image.Format.Default, Image.Filter.Default);
        }

        public static Image LoadImage(byte[] data)
        {
            return Image.Load(data, Image.Format.Default, Image.Filter.Default);
        }
	}
}
