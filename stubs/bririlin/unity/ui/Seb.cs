// Stand-in for the framework's sprite table of a resource archive (ResourceManager.seb).
using System.Collections.Generic;

namespace bririlin.unity.ui
{
	/// <summary>
	/// A text file: one sprite a line, its parts separated by '/', each part numbers separated
	/// by ',' (for a layout part: id, image index, x, y, width, height).
	/// </summary>
	public class Seb
	{
		private readonly List<int[][]> sprites_ = new List<int[][]>();

		public Seb(string text)
		{
			foreach (string line in text.Replace("\r", string.Empty).Split('\n'))
			{
				if (line.Trim().Length == 0)
				{
					continue;
				}
				string[] parts = line.Split('/');
				int[][] sprite = new int[parts.Length][];
				for (int i = 0; i < parts.Length; i++)
				{
					string[] nums = parts[i].Split(',');
					sprite[i] = new int[nums.Length];
					for (int j = 0; j < nums.Length; j++)
					{
						sprite[i][j] = int.Parse(nums[j].Trim());
					}
				}
				sprites_.Add(sprite);
			}
		}

		public int[] GetSprite(int sprite, int part)
		{
			return sprites_[sprite][part];
		}
	}
}
