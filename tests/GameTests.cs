/*
 * Drives the scene that Program.Game builds through the stub engine. Each test loads the scene
 * afresh, taps UI objects by sending OnPointerDown, moves or kills the player directly, runs
 * frames with Program.Play, and reads positions, animator floats, HUD text and PlayerPrefs. Static
 * fields such as Player.morreu, Pontos.pontos, Menu.votei and Geradorlevel.level, the PlayerPrefs
 * file and Time.time all outlive a load, so several tests set such a value themselves before
 * loading. Load clears Input and runs one frame, so every Start has run before a test looks at the
 * scene. xUnit runs the tests of one class one after another, which this shared state needs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each thing the game does for a player, then the branches they rest on, through the scene that the start builds.
public class GameTests
{
	static GameObject Load()
	{
		Input.button = null;
		Input.touchCount = 0;
		Application.levels["Game"] = Program.Game;
		Application.LoadLevel("Game");
		Program.Play(0.02f);
		return GameObject.Find("Player");
	}
	
	static GameObject Find(string name) => GameObject.Find(name);
	
	static void Tap(string name) => Find(name).SendMessage("OnPointerDown");
	
	static void Die(GameObject player)
	{
		// Puts the player on the floor inside the box of the obstacle at x 30, where the next
		// frame's overlap check fires its trigger.
		player.transform.position = new Vector3(30, 0, 0);
		Program.Play(0.04f);
	}
	
	static float Float(string name, string value) => Find(name).GetComponent<Animator>().GetFloat(value);
	
	static string Hud(string name) => Find(name).GetComponent<Text>().text;
	
	[Fact]
	public void PanelHidesOnTapAndStaysHiddenOnReload()
	{
		Menu.votei = false;
		Load();
		Assert.NotNull(Find("Panel"));
		Tap("Panel");
		Assert.Null(Find("Panel"));
		Load();
		Assert.Null(Find("Panel"));
	}
	
	[Fact]
	public void TapStartsTheRunAndRemovesTheButtonAfterHalfASecond()
	{
		Load();
		Tap("Confirmar");
		Assert.True(Player.comecar);
		Assert.Equal(1, Float("Confirmar", "PlayOut"));
		// The button must still be there at 0.46 s and gone by 0.52 s, which brackets a
		// half-second wait after the tap.
		Program.Play(0.46f);
		Assert.NotNull(Find("Confirmar"));
		Program.Play(0.06f);
		Assert.Null(Find("Confirmar"));
	}
	
	[Fact]
	public void PlayerRunsOnlyAfterTheStart()
	{
		GameObject player = Load();
		Program.Play(0.5f);
		Assert.Equal(0, player.transform.position.x);
		Tap("Confirmar");
		Program.Play(1);
		Assert.Equal(12, player.transform.position.x, 0);
		Assert.Equal(1, Float("Player", "correr"));
	}
	
	[Fact]
	public void SpeedTiersLetTheLaterWinAtASharedBound()
	{
		Load();
		Pontos.pontos = 650;
		Program.Play(0.02f);
		Assert.Equal(15, Find("Player").GetComponent<Player>().speedM);
		Assert.Equal(22, Find("Chaser").GetComponent<NPC>().vel);
	}
	
	[Fact]
	public void JumpLiftsFromTheGroundOnlyAndLandsAgain()
	{
		GameObject player = Load();
		Input.button = "Jump";
		Program.Play(0.02f);
		Assert.Equal(1, Float("Player", "pular"));
		Program.Play(0.36f);
		Assert.InRange(player.transform.position.y, 1.5f, 1.65f);
		Input.button = null;
		Program.Play(0.5f);
		Assert.Equal(0, player.transform.position.y);
		Input.touchCount = 1;
		Program.Play(0.1f);
		Assert.True(player.transform.position.y > 0);
	}
	
	[Fact]
	public void ObstacleEndsTheRunAndStopsThePlayer()
	{
		GameObject player = Load();
		Tap("Confirmar");
		// At 12 a second from x 0, the player reaches x 29, where its box first meets the
		// obstacle's, after about 2.4 s.
		Program.Play(3);
		Assert.True(Player.morreu);
		Assert.False(Player.comecar);
		Assert.Equal(1, Float("Player", "morreu"));
		float x = player.transform.position.x;
		Program.Play(0.5f);
		Assert.Equal(x, player.transform.position.x);
	}
	
	[Fact]
	public void CoinSpinsAddsFiveSpawnsItsEffectAndLeaves()
	{
		Load();
		Quaternion turn = Find("Moeda").transform.rotation;
		Program.Play(0.1f);
		Assert.NotEqual(turn, Find("Moeda").transform.rotation);
		Tap("Confirmar");
		// 0.34 s at 12 a second brings the player to about x 4.1. That is inside the first coin's
		// box (from x 3) but short of the second's (from x 5), so exactly one coin is taken.
		Program.Play(0.34f);
		Assert.Equal(5, Pontos.pontos);
		Assert.Equal(9, GameObject.scene.FindAll(g => g.name == "Moeda").Count);
		Assert.NotNull(Find("Efeito(Clone)"));
	}
	
	[Fact]
	public void CoinsAndTriggersIgnoreWhatIsNotThePlayer()
	{
		GameObject player = Load();
		player.tag = "Untagged";
		Object.Destroy(Find("Obstaculo"));
		Tap("Confirmar");
		// With the obstacle at 30 destroyed, six seconds at 12 a second carry the player well past
		// the trigger at 60, whose box ends at 61.
		Program.Play(6);
		Assert.True(player.transform.position.x > 61);
		Assert.Equal(0, Pontos.pontos);
		Assert.NotNull(Find("Trigger"));
	}
	
	[Fact]
	public void ScoreShowsAndIsStoredOnlyAfterDeathWhenItBeatsTheBest()
	{
		PlayerPrefs.SetInt("BestScore", 40);
		GameObject player = Load();
		Pontos.pontos = 30;
		Die(player);
		Assert.Equal(40, PlayerPrefs.GetInt("BestScore"));
		player = Load();
		Pontos.pontos = 50;
		Program.Play(0.1f);
		Assert.Equal("R$ 50", Hud("Pontos"));
		Assert.Equal(40, PlayerPrefs.GetInt("BestScore"));
		Die(player);
		Assert.Equal(50, PlayerPrefs.GetInt("BestScore"));
	}
	
	[Fact]
	public void BestHudShowsTheStoredBest()
	{
		PlayerPrefs.SetInt("BestScore", 77);
		Load();
		Assert.Equal("R$ 77", Hud("BestScore"));
	}
	
	[Fact]
	public void LevelSegmentsSpawnAheadAndCycle()
	{
		Geradorlevel.level = 1;
		GameObject player = Load();
		float x = 60;
		foreach (string leve in new[] { "leve2", "leve3", "leve1", "leve2" })
		{
			player.transform.position = new Vector3(x, 0, 0);
			Program.Play(0.04f);
			// Each new segment is expected 234.8 ahead of where the player stands: 294.8, 529.6,
			// 764.4, then 999.2.
			x += 234.8f;
			Assert.Equal(x, Find(leve + "(Clone)").transform.position.x, 2);
		}
		Assert.Null(Find("Trigger"));
	}
	
	[Fact]
	public void ChaserRunsAfterTheStartOnlyWhileTwentyOrMoreBehind()
	{
		Load();
		Transform chaser = Find("Chaser").transform;
		Program.Play(0.1f);
		Assert.Equal(0, Float("Chaser", "Correr"));
		Assert.Equal(-25, chaser.position.x);
		Tap("Confirmar");
		Program.Play(0.5f);
		Assert.Equal(1, Float("Chaser", "Correr"));
		// Half a second at 13 a second takes the chaser from −25 to −18.5.
		Assert.Equal(-18.5f, chaser.position.x, 1);
		chaser.position = new Vector3(Player.posx - 19, 0, 0);
		Program.Play(0.02f);
		// Within 20 of the player the chaser holds still, so after one frame the gap has grown by
		// the player's 12 × 0.02 = 0.24.
		Assert.Equal(Player.posx - 19.24f, chaser.position.x, 2);
	}
	
	[Fact]
	public void BackdropFollowsThePlayerAndScrollsOnlyDuringTheRun()
	{
		Load();
		Material material = Find("BackGround").GetComponent<Renderer>().material;
		Program.Play(0.2f);
		Assert.Equal(0, material.GetTextureOffset("_MainTex").x);
		Tap("Confirmar");
		Program.Play(0.5f);
		// Time.time is never reset between tests, so the expected offset is read from the clock
		// rather than fixed.
		Assert.Equal(Time.time * 0.5f, material.GetTextureOffset("_MainTex").x);
		Assert.Equal(Player.posx, Find("BackGround").transform.position.x);
	}
	
	[Fact]
	public void MusicSwapsAtTheStartAndAtDeath()
	{
		GameObject player = Load();
		Tap("Confirmar");
		Program.Play(0.04f);
		Assert.Null(Find("Intro"));
		Assert.NotNull(Find("Correr(Clone)"));
		Die(player);
		Assert.Null(Find("Correr(Clone)"));
		Assert.NotNull(Find("Morte(Clone)"));
	}
	
	[Fact]
	public void GameOverShowsOnePointFourSecondsAfterDeath()
	{
		GameObject player = Load();
		Assert.Null(Find("GameOver"));
		Die(player);
		// Die has already run 0.04 s, so GameOver is still hidden 1.40 s after the move and shown
		// by 1.46 s.
		Program.Play(1.36f);
		Assert.Null(Find("GameOver"));
		Program.Play(0.06f);
		Assert.NotNull(Find("GameOver"));
	}
	
	[Fact]
	public void PlayAgainReloadsWithTheRunResetAndTheStoredBest()
	{
		PlayerPrefs.SetInt("BestScore", 0);
		GameObject player = Load();
		Tap("Confirmar");
		Pontos.pontos = 20;
		Die(player);
		Program.Play(1.5f);
		Tap("GameOver");
		Program.Play(0.02f);
		Assert.Equal(0, Pontos.pontos);
		Assert.False(Player.morreu || Player.comecar);
		// Tapping GameOver reloads the scene. A best of 20 can only come from the run that just
		// ended, since 0 was stored before it.
		Assert.Equal("R$ 20", Hud("BestScore"));
	}
}
