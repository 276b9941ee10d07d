// Stand-in for DoJa's JarInflater: reads the bundled resource archives (zip) with System.IO.Compression.
using System.IO;
using System.IO.Compression;

public class JarInflater
{
	private ZipArchive zip_;

	public JarInflater(byte[] zipBytes)
	{
		zip_ = new ZipArchive(new MemoryStream(zipBytes), ZipArchiveMode.Read);
	}

	// 無ければ null
	public java.io.InputStream GetInputStream(string name)
	{
		ZipArchiveEntry entry = zip_.GetEntry(name);
		if (entry == null)
		{
			return null;
		}
		MemoryStream buf = new MemoryStream();
		using (Stream s = entry.Open())
		{
			s.CopyTo(buf);
		}
		return new java.io.ByteArrayInputStream(buf.ToArray());
	}

	// 展開後のバイト数、無ければ -1
	public int GetSize(string name)
	{
		ZipArchiveEntry entry = zip_.GetEntry(name);
		return entry == null ? -1 : (int)entry.Length;
	}

	public void Close()
	{
		if (zip_ != null)
		{
			zip_.Dispose();
			zip_ = null;
		}
	}
}
