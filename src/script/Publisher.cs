using System;
using bririlin.unity.ui;

namespace script
{
	public class Publisher
	{
		public static string[] fanLisrStr;
		public static int[][] miniCharList_;
		public static int[][] readOneAddFanRate;
		public static int[] winningManAgeList_;
		public static string[] winningManStrList_;

		public int addExpFirstFlag_;
		public int addRoomFlag_;
		public int attribute_;
		public int bodyID_;
		public int commodityRatio_;
		public int confidence_;
		public int contributionCount_;
		public int deadLine_;
		public int deadLinePlus_;
		public int defOpen_;
		public int exeSerialNum_;
		public string explain;
		public int[][] fanAddCount_;
		public int[][] fanLayer_;
		public int[] getTrophyFlag_;
		public int headID_;
		public int ID;
		public string magazineName;
		public int maxSerialNum_;
		public string name;
		public int nominatFlag_;
		public int[][] nominatNGMove_;
		public string nominatNGStr_;
		public int[][] nominatOKMove_;
		public string nominatOKStr_;
		public int[][] nominatTerm_;
		public string nominatTermStr_;
		public int noRequestModeFlag_;
		public int  passingDefPoint_;
		public int payDef_;
		public int policy_;
		public int[] rankingList_;
		public int readOneAutoDenial_;
		public int[] releaseDate_;
		public int serialAutoDenial_;
		public int visitCount_;
		public int visitWait_;
		public int[][] winnigNGMove_;
		public string winnigNGStr_;
		public int[][] winnigOKMove_;
		public string winnigOKStr_;
		public int[][] winnigTerm_;
		public string winnigTermStr_;

		public int ColComicPoint(resource.Comic a0, bool a1)
		{
			throw new NotImplementedException();
		}

		public void Draw(Graphics a0, int a1, int a2)
		{
			throw new NotImplementedException();
		}

		public int GetCirculation()
		{
			throw new NotImplementedException();
		}

		public int GetFanAllNum()
		{
			throw new NotImplementedException();
		}

		public string GetName()
		{
			throw new NotImplementedException();
		}

		public int GetPayDefault()
		{
			throw new NotImplementedException();
		}

		public int[] GetPointJudgment(int a0, int a1, resource.Comic a2)
		{
			throw new NotImplementedException();
		}

		public void Load(string a0)
		{
			throw new NotImplementedException();
		}

		public void Load(java.io.DataInputStream a0)
		{
			throw new NotImplementedException();
		}

		public void Save(java.io.DataOutputStream a0)
		{
			throw new NotImplementedException();
		}

	}
}
