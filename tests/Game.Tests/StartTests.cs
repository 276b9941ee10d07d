/*
 * Checks that a new GameDriver registers the boot, title and game forms under their AppData ids
 * with the boot form on top.
 */
using Xunit;

namespace Game.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartHandsTheBootFormToTheFormManager()
		{
			GameDriver game = new GameDriver();

			Assert.IsType<form.BootScene>(game.Data.forms_[main.AppData.FORMID_BOOT]);
			Assert.IsType<form.TitleScene>(game.Data.forms_[main.AppData.FORMID_TITLE]);
			Assert.IsType<form.GameScene>(game.Data.forms_[main.AppData.FORMID_GAME]);
			Assert.Same(game.Data.forms_[main.AppData.FORMID_BOOT], game.TopForm);
		}
	}
}
