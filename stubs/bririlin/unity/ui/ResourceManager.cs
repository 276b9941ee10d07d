// Stand-in for the framework's resource manager: the images, sprite tables or sounds a resource archive lists.
using System.Collections.Generic;
using System.IO;

namespace bririlin.unity.ui
{
	public class ResourceManager
	{
		public Image[] img = new Image[0];
		public Seb[] seb = new Seb[0];
		public SoundBase[] sound = new SoundBase[0];

		private readonly string imageList_;
		private readonly string sebList_;
		private readonly string soundList_;

		public ResourceManager()
			: this(null, null, null, null, null, null, null)
		{
		}

		/// <summary>
		/// The list files (one entry name a line) to load from an archive: null image and
		/// sprite lists mean img.inf and seb.inf; with a sound list only sounds are loaded. The
		/// last four are lists the game never gives.
		/// </summary>
		public ResourceManager(string imageList, string sebList, string soundList, object list4, object list5, object list6, object list7)
		{
			imageList_ = imageList ?? "img.inf";
			sebList_ = sebList ?? "seb.inf";
			soundList_ = soundList;
		}

		/// <summary>
		/// Empties the manager (nothing loaded).
		/// </summary>
		public void _init()
		{
			img = new Image[0];
			seb = new Seb[0];
			sound = new SoundBase[0];
		}

		/// <summary>
		/// Record names are used as they are (bits 0); returns this.
		/// </summary>
		public ResourceManager SetRecordNameBits(int bits)
		{
			return this;
		}

		/// <summary>
		/// Loads from the archive file fileName (the save folder's copy, else the bundled one).
		/// </summary>
		public void Load(string fileName, int mode)
		{
			Load(Storage.Read(0, true, fileName), mode);
		}

		/// <summary>
		/// Loads from an archive held in data.
		/// </summary>
		public void Load(byte[] data, int mode)
		{
			JarInflater jar = new JarInflater(data);
			try
			{
				Load(jar, mode);
			}
			finally
			{
				jar.Close();
			}
		}

		/// <summary>
		/// Loads what the archive's lists name: the sounds of the sound list if one was given,
		/// otherwise the images of the image list and the sprite tables of the sprite list.
		/// </summary>
		public void Load(JarInflater jar, int mode)
		{
			if (soundList_ != null)
			{
				List<SoundBase> sounds = new List<SoundBase>();
				foreach (string name in ReadList(jar, soundList_))
				{
					sounds.Add(new SoundBase(name));
				}
				sound = sounds.ToArray();
				return;
			}
			List<Image> images = new List<Image>();
			foreach (string name in ReadList(jar, imageList_))
			{
				Image image = Image.Load(ReadEntry(jar, name), Image.Format.Default, Image.Filter.Default);
				image.SetName(name);
				images.Add(image);
			}
			img = images.ToArray();
			List<Seb> sebs = new List<Seb>();
			if (jar.GetSize(sebList_) >= 0)
			{
				foreach (string name in ReadList(jar, sebList_))
				{
					sebs.Add(new Seb(System.Text.Encoding.UTF8.GetString(ReadEntry(jar, name))));
				}
			}
			seb = sebs.ToArray();
		}

		public void Dispose()
		{
			_init();
		}

		private static List<string> ReadList(JarInflater jar, string listName)
		{
			List<string> names = new List<string>();
			string text = System.Text.Encoding.UTF8.GetString(ReadEntry(jar, listName));
			foreach (string line in text.Replace("\r", string.Empty).Split('\n'))
			{
				if (line.Trim().Length > 0)
				{
					names.Add(line.Trim());
				}
			}
			return names;
		}

		private static byte[] ReadEntry(JarInflater jar, string name)
		{
			java.io.InputStream stream = jar.GetInputStream(name);
			if (stream == null)
			{
				throw new IOException(name + " is not in the archive");
			}
			MemoryStream buf = new MemoryStream();
			byte[] b = new byte[4096];
			int n;
			while ((n = stream.Read(b, 0, b.Length)) > 0)
			{
				buf.Write(b, 0, n);
			}
			stream.Close();
			return buf.ToArray();
		}
	}
}
