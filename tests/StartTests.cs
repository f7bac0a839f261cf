/*
 * Walks from the main menu through three play clicks into the loading scene and the race, then
 * checks the spawned level and bike, the game state, the time label and that Host recorded no
 * errors.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void MainMenuGoesThroughLoadingIntoTheRace()
	{
		Game.Launch();
		Game.Do("click play", "wait 0.5", "click play", "wait 0.5", "click play", "wait 0.1");
		Assert.Equal("LoadingScene", Host.ActiveScene);
		Game.Do("wait 3");
		Assert.Equal("InGame", Host.ActiveScene);
		Assert.NotNull(Host.FindAny("Level_1(Clone)"));
		Assert.NotNull(Host.FindAny("DevilsBike_NEW_0(Clone)"));
		Assert.Equal(eGamestate.Gameplay, StaticVariables_m.mGameState);
		Game.Do("wait 2");
		Assert.StartsWith("01 : 2", Game.Label("TimeText"));
		Assert.Empty(Host.Errors);
	}
}
