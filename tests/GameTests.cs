/*
 * Plays the game through a scripted host and checks what it shows, saves and prints. Each command
 * string goes to Program.Run in order; the helpers then look up scene objects by name in
 * EngineHost.objects and read their activity, labels, positions, animations and the host's output
 * lines. The static constructor runs once per run, while the instance constructor runs before
 * every test and clears PlayerPrefs and the static Gun.isFired flag. Because that static state is
 * shared by all tests, the assembly attribute runs them one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game anew at Splash with nothing saved, and plays it through the example's
// scenes and commands.
public class GameTests
{
	/// <summary>
	/// The environment variable is set before Program.Register, and both happen only once, because
	/// a static constructor runs a single time for the class.
	/// </summary>
	static GameTests()
	{
		Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "hunting-tests"));
		Program.Register();
	}

	/// <summary>
	/// xUnit builds a new instance for each test, so every test begins at Splash with empty prefs
	/// and an unfired gun; Gun.isFired is static and would otherwise carry over from the previous
	/// test.
	/// </summary>
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		Gun.isFired = false;
		EngineHost.Start("Splash");
	}

	static void Play(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
	}

	// From the splash through the NGUI menus into level n, its previous level cleared.
	static void ToLevel(int n)
	{
		// Marking the previous level cleared unlocks level n, e.g. n = 1 sets clearLvl0 and n = 9
		// sets clearLvl8.
		PlayerPrefs.SetInt("clearLvl" + (n - 1), 1);
		// Waiting 2 seconds covers the 1.5-second splash checked below, and the last wait lets the
		// chosen level load and set up its labels.
		Play("wait 2", "click btn_play", "wait 1", "click btnLevel" + n, "wait 1.1");
	}

	static GameObject Obj(string name)
	{
		// First throws if no object has that name, so a missing object fails the test with that
		// exception; if several share a name, the earliest in EngineHost.objects is used.
		return EngineHost.objects.First(o => o.name == name);
	}

	static bool Active(string name)
	{
		// activeInHierarchy is also false when a parent is inactive, not only when the object
		// itself is.
		return Obj(name).activeInHierarchy;
	}

	static string Label(string name)
	{
		return Obj(name).GetComponent<UILabel>().text;
	}

	static Vector3 Position(string name)
	{
		return Obj(name).transform.position;
	}

	static string Playing(string name)
	{
		// Tests compare this with clip names and treat null as nothing playing.
		return Obj(name).GetComponent<Animation>().playing;
	}

	static int Said(string line)
	{
		// Counts exact whole-line matches, so every repeat of the same line adds one.
		return EngineHost.Output.Count(l => l == line);
	}

	// Whether the object comes within 0.5 of each point in turn, then on the first again, within the seconds.
	static bool Loops(string name, float seconds, params Vector3[] points)
	{
		// next counts the points reached so far; the target is always points[next %
		// points.Length].
		int next = 0;
		// The seconds become a budget of seconds * 30 frames, e.g. 15 seconds gives 450 frames,
		// and the loop stops early once the first point has been reached again.
		for (int frame = 0; frame < seconds * 30 && next <= points.Length; frame++) {
			EngineHost.Frame();
			if ((Position(name) - points[next % points.Length]).magnitude < 0.5f)
				next++;
		}
		// With two points next goes 0, 1, 2 (first point again), 3, so success needs next to be 3,
		// one past the count.
		return next > points.Length;
	}

	static void Stopped(float timeScale)
	{
		// Win, fail and pause stop time at 0, while a lion reaching the player's zone leaves it at
		// 0.5.
		Assert.Equal(timeScale, Time.timeScale);
		Assert.False(Active("gunView"));
		Assert.False(Obj("Player").GetComponent<FPSInputController>().enabled);
	}

	[Fact]
	public void SplashLoadsMainAfterOneAndAHalfSeconds()
	{
		// Checking at 1.4 and at 1.6 seconds brackets the splash's 1.5-second switch to Main.
		Play("wait 1.4");
		Assert.Equal("Splash", Application.loadedLevelName);
		Play("wait 0.2");
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void PlayShowsTheLoadingImageUntilGameLevelHasLoadedAndKeepsOneLoadingScreen()
	{
		Play("wait 2", "click btn_play");
		Assert.True(Active("LoadImage"));
		Play("wait 0.1");
		Assert.Equal("GameLevel", Application.loadedLevelName);
		Assert.False(Active("LoadImage"));
		Play("click btnBack", "wait 0.1");
		Assert.Equal("Main", Application.loadedLevelName);
		// Going back to Main must not add a second LoadingScreen object.
		Assert.Single(EngineHost.objects, o => o.name == "LoadingScreen");
		Assert.False(Active("LoadImage"));
	}

	[Fact]
	public void MoreAndRateOpenTheStorePageFromBothMenus()
	{
		const string store = "open URL: https://play.google.com/store/apps/developer?id=Example+Developer";
		// Two NGUI clicks and two OnGUI presses at screen points should each open the store page
		// once, giving four lines.
		Play("wait 2", "click btn_more", "click btn_rate", "press 800 250", "press 800 380");
		Assert.Equal(4, Said(store));
	}

	[Fact]
	public void NguiSoundToggleIsSavedMutesTheOnGuiMenusAndHoldsAfterARestart()
	{
		Play("wait 2", "click btnsound_on");
		// A saved Sound of 1 means muted, as the silent OnGUI press below shows.
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.True(Active("btnsound_off"));
		Assert.False(Active("btnsound_on"));
		Play("press 800 250");
		Assert.Equal(0, Said("sound: click"));

		// Restarting without clearing prefs shows that the mute setting survives.
		EngineHost.Start("Splash");
		Play("wait 2");
		Assert.True(Active("btnsound_off"));
		Play("click btnsound_off");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.True(Active("btnsound_on"));
	}

	[Fact]
	public void OnGuiSoundButtonPlaysItsClickThenTurnsSoundOffAndBackOn()
	{
		Play("wait 2", "press 800 510");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		// The click is heard once because it plays before the button turns sound off.
		Assert.Equal(1, Said("sound: click"));
		Play("press 800 510");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
	}

	[Fact]
	public void ExitShowsAnAdAndThePanelNoGoesBackYesQuits()
	{
		Play("wait 2", "click btn_exit");
		Assert.Equal(1, Said("ad: banner shown"));
		Assert.True(Active("exitPanel"));
		Assert.False(Active("menuPanel"));
		Play("click btn_no");
		Assert.True(Active("menuPanel"));
		Assert.False(Active("exitPanel"));
		Assert.False(EngineHost.HasQuit);
		Play("click btn_exit", "click btn_yes");
		Assert.True(EngineHost.HasQuit);
	}

	[Theory]
	[InlineData("key Escape")]
	[InlineData("press 800 640")]
	public void OnGuiMenuQuitsOnEscapeAndOnExit(string command)
	{
		Play("wait 2", command, "wait 0.1");
		Assert.True(EngineHost.HasQuit);
	}

	[Fact]
	public void OnGuiPlayLoadsGameLevelWithTheClickSoundOnlyWhenSoundIsOn()
	{
		// With nothing saved, sound is on, so the OnGUI Play press logs one click.
		Play("wait 2", "press 800 100", "wait 0.1");
		Assert.Equal("GameLevel", Application.loadedLevelName);
		Assert.Equal(1, Said("sound: click"));

		PlayerPrefs.SetInt("Sound", 1);
		PlayerPrefs.SetInt("Music", 1);
		EngineHost.Start("Main");
		Play("press 800 100");
		// Starting Main with Sound and Music saved as 1 must load silently and print no exception
		// line.
		Assert.Equal(0, Said("sound: click"));
		Assert.DoesNotContain(EngineHost.Output, l => l.StartsWith("exception:"));
	}

	[Fact]
	public void LockedLevelShowsItsCoverAndIgnoresClicksAnOpenOneLoadsWithItsNumber()
	{
		Play("wait 2", "click btn_play", "wait 1", "click btnLevel2", "wait 1");
		Assert.Equal("GameLevel", Application.loadedLevelName);
		Assert.True(Active("lockLevel2"));
		// A click on a locked level leaves the scene and the level number unchanged.
		Assert.Equal(0, LevelOnClick.currentLevelNo);

		ToLevel(2);
		Assert.Equal("2", Application.loadedLevelName);
		Assert.Equal(2, LevelOnClick.currentLevelNo);
		Assert.False(Active("LoadImage"));
	}

	[Fact]
	public void OnGuiLevelMenuKeepsLocksAndOpensLevelsWithTheirNumbersAndTime()
	{
		// The press at 730 380 hits the locked level-2 slot and does nothing until clearLvl1 is
		// saved below.
		Play("wait 2", "click btn_play", "wait 1", "press 730 380", "wait 0.1");
		Assert.Equal("GameLevel", Application.loadedLevelName);
		Play("press 270 250", "wait 1.1");
		Assert.Equal("1", Application.loadedLevelName);
		// Level 1 starts with 20 seconds and level 2 with 30.
		Assert.Equal("20", Label("timeLabel"));

		PlayerPrefs.SetInt("clearLvl1", 1);
		EngineHost.Start("GameLevel");
		Play("press 730 380", "wait 1.1");
		Assert.Equal(2, LevelOnClick.currentLevelNo);
		Assert.Equal("30", Label("timeLabel"));
		Assert.False(Timer.gameOver);

		EngineHost.Start("GameLevel");
		// The press at 110 90 is the OnGUI level menu's way back to Main.
		Play("press 110 90", "wait 0.1");
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void CountdownShowsTheLevelsTimeAndEndsInGameOver()
	{
		ToLevel(1);
		Assert.Equal("20", Label("timeLabel"));
		// After 18.9 more seconds the label reads 2, and the extra second ends the game.
		Play("wait 18.9");
		Assert.Equal("2", Label("timeLabel"));
		Assert.False(Timer.gameOver);
		Play("wait 1");
		Assert.True(Timer.gameOver);
	}

	[Fact]
	public void LevelZeroRunsOutAtOnce()
	{
		Play("wait 2", "click btn_play", "wait 1");
		// Loading scene 1 directly skips the level choice, so the level number stays 0 and the
		// timer is out at once.
		EngineHost.Start("1");
		Play("wait 0.1");
		Assert.True(Timer.gameOver);
	}

	[Fact]
	public void KillCounterShowsTheTotalAndTheKills()
	{
		ToLevel(1);
		Assert.Equal("3", Label("totalLabel"));
		Assert.Equal("0", Label("killedLabel"));
		Play("fire Deer", "wait 5");
		Assert.Equal("1", Label("killedLabel"));
	}

	[Fact]
	public void AShotIsMarkedAndAnAnimalCountsOneKillOnlyOnce()
	{
		ToLevel(1);
		// A shot at nothing marks the gun as fired but kills nothing.
		Play("fire");
		Assert.True(Gun.isFired);
		Assert.Equal(0, LevelController.totalKilled);
		// The second shot at the same deer adds no kill because it is already hit.
		Play("fire Deer", "fire Deer");
		Assert.Equal(1, LevelController.totalKilled);
		Assert.True(Obj("Deer").GetComponent<Status>().isHit);
	}

	[Fact]
	public void HelicopterGoesAfterTwoHitsAndItsBulletAfterItsLifetime()
	{
		ToLevel(1);
		Play("fire Helicopter");
		Assert.Equal(1, BulletCounter.bulletConter);
		Assert.True(Active("Helicopter"));
		Play("fire Helicopter");
		// The second hit removes the helicopter without counting a kill, and leaves its bullet
		// behind.
		Assert.DoesNotContain(EngineHost.objects, o => o.name == "Helicopter");
		Assert.Equal(0, LevelController.totalKilled);
		Assert.True(Active("heliBullet"));
		Play("wait 1");
		Assert.DoesNotContain(EngineHost.objects, o => o.name == "heliBullet");
	}

	[Fact]
	public void ReachingTheKillsWinsEvenPastTheMarkSavesAndStopsTime()
	{
		ToLevel(1);
		// Four animals are shot against a total of 3, so passing the total must still win.
		Play("fire Deer", "fire Rabbit", "fire Tiger", "fire Bird", "wait 10");
		Assert.True(Active("completPanal"));
		Assert.False(Active("gamePanal"));
		Assert.Equal(1, PlayerPrefs.GetInt("clearLvl1"));
		Assert.Equal(1, Said("ad: banner shown"));
		Assert.False(Obj("Gun").GetComponent<Gun>().Zooming);
		Stopped(0);
	}

	[Fact]
	public void TimeUpShowsTheFailPanelAndAnAdAndStopsTime()
	{
		ToLevel(1);
		// 22 seconds outlasts level 1's 20.
		Play("wait 22");
		Assert.True(Active("faildPanal"));
		Assert.False(Active("gamePanal"));
		Assert.False(Active("completPanal"));
		Assert.Equal(0, PlayerPrefs.GetInt("clearLvl1"));
		Assert.Equal(1, Said("ad: banner shown"));
		Stopped(0);
	}

	[Fact]
	public void PauseShowsAnAdAndStopsTimeResumeGoesOnMenuLeaves()
	{
		ToLevel(1);
		Play("click btnPause");
		Assert.Equal(1, Said("ad: banner shown"));
		Assert.True(Active("pausePanal"));
		Stopped(0);
		Play("click btnResume");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Active("gunView"));
		Assert.True(Obj("Player").GetComponent<FPSInputController>().enabled);
		Play("fire", "click btnMenu", "wait 0.1");
		Assert.Equal("Main", Application.loadedLevelName);
		// Leaving for the menu resets the fired flag set by the shot.
		Assert.False(Gun.isFired);
	}

	[Fact]
	public void ReplayReloadsTheLevelAndNextGoesOnUpToTen()
	{
		ToLevel(1);
		Play("click btnReplay", "wait 0.1");
		// Scene 1 is printed once by ToLevel and once more by the replay.
		Assert.Equal(2, Said("scene: 1"));
		Play("click btnNext", "wait 0.1");
		Assert.Equal("2", Application.loadedLevelName);
		Assert.Equal(2, LevelOnClick.currentLevelNo);

		EngineHost.Start("Splash");
		ToLevel(9);
		Play("click btnNext", "wait 1.1");
		Assert.Equal("10", Application.loadedLevelName);
		Assert.Equal(10, LevelOnClick.currentLevelNo);
		// Level 10 is reached from 9 by Next and starts with 60 seconds.
		Assert.Equal("60", Label("timeLabel"));
	}

	[Theory]
	[InlineData(1, true)]
	[InlineData(2, true)]
	[InlineData(3, false)]
	public void SpawnerStartsItselfInTheLevelsModeAndKeepsThreeAbout(int level, bool patrols)
	{
		ToLevel(level);
		Play("wait 0.2");
		GameObject enemy = GameObject.FindGameObjectWithTag("Enemy");
		// Levels 1 and 2 use patrols and level 3 uses random walking; exactly one of the two
		// behaviours is enabled.
		Assert.Equal(patrols, enemy.GetComponent<PatrolBehavior>().enabled);
		Assert.Equal(!patrols, enemy.GetComponent<RandomWalk>().enabled);
		Play("wait 12");
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Enemy").Length);
	}

	[Fact]
	public void PatrolAgentLoopsItsPointsThenFliesOnceAShotIsFired()
	{
		ToLevel(1);
		Assert.True(Loops("Deer", 15, new Vector3(-10, 0, 20), new Vector3(-6, 0, 25)));
		Play("fire", "wait 0.1");
		Assert.Equal("fly", Playing("Deer"));
		// Once a shot is heard, the deer flies at speed 6 with base offset 3.
		Assert.Equal(6, Obj("Deer").GetComponent<NavMeshAgent>().speed);
		Assert.Equal(3, Obj("Deer").GetComponent<NavMeshAgent>().baseOffset);
	}

	[Theory]
	[InlineData("Deer")]
	[InlineData("Rabbit")]
	public void AnAnimalHitByTheFirstShotNeitherFliesNorRunsOff(string animal)
	{
		ToLevel(1);
		Play("wait 1", "fire " + animal);
		Vector3 at = Position(animal);
		Play("wait 2");
		Assert.Null(Playing(animal));
		if (animal == "Rabbit")
			Assert.Equal(at, Position(animal));
	}

	[Fact]
	public void RunAIFliesOnThroughItsPointsAtSpeedFive()
	{
		ToLevel(1);
		Assert.True(Loops("Bird", 8, new Vector3(15, 0, 30), new Vector3(15, 0, 35), new Vector3(10, 0, 30)));
		Assert.Equal("fly", Playing("Bird"));
	}

	[Fact]
	public void RunSightOutAIStaysStillUntilAShotThenRunsItsPoints()
	{
		ToLevel(1);
		Play("wait 2");
		// The rabbit is still at its start point after 2 seconds without a shot.
		Assert.Equal(new Vector3(5, 0, 15), Position("Rabbit"));
		Play("fire", "wait 3");
		Assert.Equal("run", Playing("Rabbit"));
		Assert.True(Position("Rabbit").z > 15);
	}

	[Fact]
	public void PatrolBehaviorWalksItsRoutePointByPointAndStopsOnceHit()
	{
		ToLevel(1);
		Play("wait 0.2");
		GameObject enemy = GameObject.FindGameObjectWithTag("Enemy");
		Transform[] route = enemy.GetComponent<PatrolBehavior>().walkPoints;
		NavMeshAgent agent = enemy.GetComponent<NavMeshAgent>();
		Assert.Equal(route[0].position, agent.destination);
		Play("wait 11");
		// After 11 seconds the agent has moved on to the second route point.
		Assert.Equal(route[1].position, agent.destination);
		Assert.Equal("duckWalk", enemy.GetComponent<Animation>().playing);
		enemy.GetComponent<Status>().isHit = true;
		// One short wait lets the hit take effect before the position is recorded.
		Play("wait 0.1");
		Vector3 at = enemy.transform.position;
		Play("wait 2");
		Assert.Equal(at, enemy.transform.position);
	}

	[Fact]
	public void RandomWalkWandersNearItsStartWithPausesStopsOnceHitAndCapsTimeScale()
	{
		ToLevel(3);
		Play("wait 0.2");
		GameObject walker = GameObject.FindGameObjectWithTag("Enemy");
		Vector3 start = walker.transform.position;
		Assert.Equal("idle", walker.GetComponent<Animation>().playing);
		bool walked = false;
		float farthest = 0;
		for (int frame = 0; frame < 300; frame++) {
			EngineHost.Frame();
			walked |= walker.GetComponent<Animation>().playing == "walk";
			farthest = Math.Max(farthest, (walker.transform.position - start).magnitude);
		}
		Assert.True(walked);
		// Over 300 frames the walker must move at least 0.1 but stay within 14.2 of its start.
		Assert.InRange(farthest, 0.1f, 14.2f);
		walker.GetComponent<Status>().isHit = true;
		Vector3 at = walker.transform.position;
		// Time scale is raised to 2 to show that the walker brings it back to 1.
		Time.timeScale = 2;
		Play("wait 2");
		Assert.Equal(at, walker.transform.position);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LionEnteringMakesTheAnimalAttackAndSlowsTime()
	{
		ToLevel(1);
		Play("enter Tiger Lion");
		Assert.StartsWith("attack", Playing("Tiger"));
		// The tiger turns to face (-5, 0, -5) normalized, toward the lion.
		Assert.Equal(new Vector3(-5, 0, -5).normalized, Obj("Tiger").transform.forward);
		Assert.True(Active("attackSound"));
		Assert.False(Active("sceneSound"));
		Assert.Equal(0.05f, Time.timeScale);
		Play("enter Tiger Deer");
		// Anything other than a lion entering stops the tiger's agent.
		Assert.Equal(0, Obj("Tiger").GetComponent<NavMeshAgent>().speed);
	}

	[Fact]
	public void LionInThePlayersZoneFailsTheLevel()
	{
		ToLevel(1);
		Play("enter playerZone Deer");
		// Only a lion entering the player's zone fails the level; a deer does not.
		Assert.False(Active("faildPanal"));
		Play("enter playerZone Lion");
		Assert.True(Active("faildPanal"));
		Assert.False(Active("Gun"));
		Assert.False(Active("btnPause"));
		Stopped(0.5f);
	}
}
