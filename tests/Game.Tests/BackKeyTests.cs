/*
 * Checks that the back key opens an end-confirmation dialog and that the queued answer decides the
 * outcome: answer 8 leaves the game running and answer 4 ends it.
 */
using Xunit;

namespace Game.Tests
{
	public class BackKeyTests
	{
		[Fact]
		public void BackKeyAsksToEndAndOnlyYesEndsTheGame()
		{
			GameDriver game = new GameDriver();
			game.ToTitle();

			game.Answers.Enqueue(8);
			game.Back();
			Assert.Equal("確認|ゲームを終了します", game.Dialogs[0]);
			Assert.False(game.Ended);

			game.Answers.Enqueue(4);
			game.Back();
			Assert.Equal(2, game.Dialogs.Count);
			Assert.True(game.Ended);
		}
	}
}
