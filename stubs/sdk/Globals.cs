// Stand-in for the SDK's Globals: the game data manager chain that holds the player's id.
public class Globals
{
	public class ActorData
	{
		// サーバーのアカウントは無いので 0 (ホストやテストが設定できる)
		public long PlayerID;
	}

	public class GameDataManager
	{
		public ActorData MActorData = new ActorData();
	}

	public GameDataManager MGameDataManager = new GameDataManager();
}
