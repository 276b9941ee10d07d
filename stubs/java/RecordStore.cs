// Stand-in for the DoJa-style record store: each record is a file, from the save folder or else the bundled res/.
using System.IO;

public class RecordStore
{
	private static string[][] fileNames_;

	private readonly int store_;

	private RecordStore(int store)
	{
		store_ = store;
	}

	// [store][record] のファイル名表 (AppData.RSFILENAMESS)
	public static void SetFileNames(string[][] names)
	{
		fileNames_ = names;
	}

	public static RecordStore OpenRecordStore(int store)
	{
		return new RecordStore(store);
	}

	// 保存フォルダにあればそれを、なければ同梱の res/ のものを返す
	public static byte[] ReadRecord(int store, int record)
	{
		string saved = SavePath(store, record);
		if (File.Exists(saved))
		{
			return File.ReadAllBytes(saved);
		}
		string bundled = Path.Combine(System.AppContext.BaseDirectory, "res", FileName(store, record));
		if (File.Exists(bundled))
		{
			return File.ReadAllBytes(bundled);
		}
		throw new IOException("record " + store + "/" + record + " (" + FileName(store, record) + ") not found");
	}

	// 書き込みは常に保存フォルダへ
	public static void WriteRecord(int store, int record, byte[] data)
	{
		string path = SavePath(store, record);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllBytes(path, data);
	}

	// このストアの保存フォルダ側のファイルを消す (同梱のものは残る)
	public void RemoveAllRecord()
	{
		for (int i = 0; i < fileNames_[store_].Length; i++)
		{
			string path = SavePath(store_, i);
			if (File.Exists(path))
			{
				File.Delete(path);
			}
		}
	}

	private static string FileName(int store, int record)
	{
		if (fileNames_ == null)
		{
			throw new IOException("RecordStore.SetFileNames has not been called");
		}
		return fileNames_[store][record];
	}

	private static string SavePath(int store, int record)
	{
		return Path.Combine(UnityEngine.Application.persistentDataPath, FileName(store, record));
	}
}
