// Stand-in for the framework's Storage: reads a data file, the save folder's copy or the bundled one in res/.
using System.IO;

public static class Storage
{
	/// <summary>
	/// The bytes of the data file name. With fromSave the save folder's copy is read when there
	/// is one; otherwise (and always without it) the bundled file in res/. store is the record
	/// store the file belongs to; the files of every store lie in the same folders here.
	/// </summary>
	public static byte[] Read(int store, bool fromSave, string name)
	{
		string saved = Path.Combine(UnityEngine.Application.persistentDataPath, name);
		if (fromSave && File.Exists(saved))
		{
			return File.ReadAllBytes(saved);
		}
		return File.ReadAllBytes(Path.Combine(System.AppContext.BaseDirectory, "res", name));
	}
}
