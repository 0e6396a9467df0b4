/*
 * Drives the Host through typed commands and checks its printed report. Begin wipes the saved
 * prefs, optionally seeds levelsUnlocked and rebuilds the select scene. See runs a comma-separated
 * command list and checks only the last report. Engine, PlayerPrefs, Time and Host keep static
 * state, so a test that skips Begin starts from whatever an earlier test left.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Drive selects the scene, presses Level1 at (1, 0) and waits one second, which LevelButtons
	/// shows reaches the PoliceCar race scene.
	/// </summary>
	const string Drive = "select, press 1 0, wait 1, ", Finished = "levelsUnlocked 2 | CurrentLevel 1 | showing: levelcomplete";

	static void Begin(int levelsUnlocked)
	{
		PlayerPrefs.DeleteAll();
		if (levelsUnlocked > 0) PlayerPrefs.SetInt("levelsUnlocked", levelsUnlocked);
		Host.Run("select");
	}

	static void See(string commands, string shown)
	{
		// Every command runs in order, but only the final report must contain the expected text.
		Assert.Contains(shown, commands.Split(", ").Select(Host.Run).ToList().Last());
	}

	[Fact]
	public void Unlocking()
	{
		Begin(0);
		See("wait 0", "levelsUnlocked 1 | CurrentLevel 0 | showing: | unlocked: Level1 |");
		Begin(3);
		See("wait 0", "unlocked: Level1 Level2 Level3 |");
	}

	[Fact]
	public void LevelButtons()
	{
		Begin(0);
		See("press 1 0", "showing: loading");
		See("wait 1", "PoliceCar | levelsUnlocked 1 | CurrentLevel 1");
		Begin(2);
		See("press 2 0, wait 1", "Level2 | levelsUnlocked 2 | CurrentLevel 2");
		See("select, press 3 0, wait 1", "CurrentLevel 2 | showing: levelclose");
	}

	[Fact]
	public void BackButtons()
	{
		See("select, escape", "scene MainMenu");
		See("select, release 0 2", "scene JeepSelection");
		See("select, release 0 1", "scene MainMenu");
	}

	[Fact]
	public void Music()
	{
		Begin(0);
		See("wait 0", "music off");
		See("music 1", "music on");
		See("music 0", "music off");
	}

	[Fact]
	public void Crashes()
	{
		// Two path hits in a row cost one bar; after a three-second wait, another hit costs a
		// second bar.
		See(Drive + "hit path, hit path", "bars 2");
		See("wait 3, hit path", "showing: | bars 1");
		See("hit trafficcar", "gameover | bars 0 | OldCar waiting | OldCar2 waiting | TrafficCar paused");
		Assert.True(GameObject.Find("TrafficCar").GetComponent<Rigidbody>().isKinematic);
		See(Drive + "hit trafficcar, hit trafficcar", "showing: | bars 1");
		See(Drive + "hit water", "gameover | bars 3");
	}

	[Fact]
	public void FinishingLine()
	{
		Begin(0);
		See(Drive + "enter FinishingLine", Finished);
		See("select", "unlocked: Level1 Level2 |");
		See(Drive + "enter FinishingLine", Finished);
	}

	[Fact]
	public void StartingCars()
	{
		See(Drive + "enter startcar", "OldCar moving | OldCar2 waiting");
		See("enter startcar2", "OldCar2 moving");
	}

	[Fact]
	public void GuideArrow()
	{
		See(Drive + "enter showarrow", "arrow at (0, 100)");
		See("enter arrowhead1", "arrow at (10, 0)");
		See("enter arrowhead2", "arrow at (0, 100)");
	}
}
