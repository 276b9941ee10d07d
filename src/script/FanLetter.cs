using System;

namespace script
{
	public class FanLetter
	{
		public string bonusRepParam_;
		public int[][] bonusScr_;
		public int ID_;
		public int[] letter_;
		public int max_;
		public int mode_;
		public string name_;
		public int ratioType_;
		public int ratioValue_;
		public string termRepParam_;
		public int[][] termScr_;
		public int timing_;

		public void Load(string a0)
		{
			throw new NotImplementedException();
		}

	}
}
