/*
 * Plays whole matches through Game's command interpreter: it opens a match from the menu, presses
 * ready, scores through the enter and exit zones, pushes the ball with bumps, pauses and lets the
 * clock run out. Results are read from the texts, animators, audio sources, bodies and transforms
 * that Game's scene builder names, and from the ad calls in the log.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests : GameTest
{
	/// <summary>
	/// 9 s (450 frames) reaches the menu. The match name is the menu method that is clicked. The
	/// extra 0.1 s lets the load requested by the click happen at the end of a frame, and lets the
	/// new scene reach Start.
	/// </summary>
	void Open(string match) => Do("wait 9", "click " + match, "wait 0.1");

	[Fact]
	public void Two_player_match_scores_pushes_pauses_and_ends_with_its_ads()
	{
		Open("Multi");
		Do("wait 1");
		Assert.Equal("", Text("Clock"));
		// Before ready is clicked, the clock is blank and time is stopped.
		Assert.Equal(0f, Time.timeScale);
		Do("click ready", "wait 1");
		Assert.StartsWith("2:5", Text("Clock"));
		Assert.Contains("showInterstitalAd(YOUR_START_INTERSTITIAL_UNIT_ID)", log.ToString());

		var background = Get<Image>("Background").color;
		Do("hit leftenter", "hit leftexit");
		Assert.Equal("1", Text("RedScore"));
		Assert.Equal("goal", Get<AudioSource>("Ball").played.name);
		Assert.NotEqual(background, Get<Image>("Background").color);
		Do("hit rightenter", "hit rightexit");
		Assert.Equal("1", Text("BlueScore"));

		Do("bump redhandle");
		// A red bump is expected to push the ball left and up, and a blue bump right and up. The
		// body keeps only the last force, so each assertion sees the latest bump alone.
		Assert.Equal(new Vector2(-35, 70), Get<Rigidbody2D>("Ball").force);
		Assert.Equal("hit", Get<AudioSource>("Ball").played.name);
		Do("bump bluehandle");
		Assert.Equal(new Vector2(35, 70), Get<Rigidbody2D>("Ball").force);
		Do("bump reset");
		Assert.Equal(new Vector2(0, 2.17f), GameObject.Find("Ball").transform.position);
		Assert.Equal("out", Get<Animator>("OutSign").state);

		Do("click redButtonDown");
		// In the two-player match, redButtonDown is expected to leave red's hit false and
		// blueButtonUp to set blue's true. The single-player test expects the opposite values.
		Assert.False(Get<Animator>("RedPaddle").bools["hit"]);
		Do("click blueButtonUp");
		Assert.True(Get<Animator>("BluePaddle").bools["hit"]);

		Do("click Pause");
		string clock = Text("Clock");
		Do("wait 2");
		Assert.Equal(clock, Text("Clock"));
		// Find sees only active objects, so these checks prove that the pause showed Ready and
		// MenuButton again.
		Assert.NotNull(GameObject.Find("Ready"));
		Assert.NotNull(GameObject.Find("MenuButton"));
		// After one goal each, 180 s of frames runs the clock out and ends in a draw.
		Do("click ready", "wait 180");
		Assert.Equal("DRAW!", Text("GameOver"));
		Assert.Contains("showInterstitalAd(YOUR_END_INTERSTITIAL_UNIT_ID)", log.ToString());

		// REstart is expected to reload the same match with blank scores, and Menu to load build
		// index 1.
		Do("click REstart", "wait 0.1");
		Assert.Equal("multi", Player.sceneName);
		Assert.Equal("", Text("RedScore"));
		Do("click Menu", "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Single_player_match_scores_on_the_left_hoop_and_ends_without_a_winner()
	{
		Open("Single");
		// The menu's music object survives into the match, where it is expected to be silent.
		Assert.Equal(0f, Get<AudioSource>("MainAudio").volume);
		Do("click ready", "hit leftenter", "hit leftexit");
		Assert.Equal("1", Text("Score"));
		Do("click redButtonDown");
		Assert.True(Get<Animator>("RedPaddle").bools["hit"]);
		Do("click blueButtonUp");
		Assert.False(Get<Animator>("BluePaddle").bools["hit"]);
		Do("bump reset");
		Assert.Equal("out", Get<Animator>("OutSign").state);
		// At 179.9 s GameOver is still inactive. By 180.1 s it shows an empty text, and the end ad
		// comes only within the following second.
		Do("wait 179.9");
		Assert.Null(GameObject.Find("GameOver"));
		Do("wait 0.2");
		Assert.Equal("", Text("GameOver"));
		Assert.DoesNotContain("showInterstitalAd(YOUR_END_INTERSTITIAL_UNIT_ID)", log.ToString());
		Do("wait 1");
		Assert.Contains("showInterstitalAd(YOUR_END_INTERSTITIAL_UNIT_ID)", log.ToString());
	}

	[Theory]
	[InlineData("Multi", "RedScore")]
	[InlineData("Single", "Score")]
	public void A_goal_needs_enter_before_exit_and_a_paddle_hit_clears_it(string match, string score)
	{
		Open(match);
		// A goal needs an enter followed by an exit. An exit alone, or any bump between the two,
		// scores nothing, and a second exit adds nothing more.
		Do("click ready", "hit leftexit");
		Assert.Equal("", Text(score));
		Do("hit leftenter", "bump redhandle", "hit leftexit");
		Assert.Equal("", Text(score));
		Do("hit leftenter", "bump bluehandle", "hit leftexit");
		Assert.Equal("", Text(score));
		Do("hit leftenter", "bump reset", "hit leftexit");
		Assert.Equal("", Text(score));
		Do("hit leftenter", "hit leftexit", "hit leftexit");
		Assert.Equal("1", Text(score));
	}

	[Theory]
	[InlineData(2, 1, "RED WIN!")]
	[InlineData(0, 1, "BLUE WIN!")]
	[InlineData(1, 1, "DRAW!")]
	public void The_match_ends_with_the_winner(int red, int blue, string status)
	{
		Do("wait 9");
		// The clock setting is written before the match opens; with a 1 s clock, wait 1.1 passes
		// the end.
		PlayerPrefs.SetInt("time", 1);
		Do("click Multi", "wait 0.1", "click ready");
		for (int i = 0; i < red; i++)
			Do("hit leftenter", "hit leftexit");
		for (int i = 0; i < blue; i++)
			Do("hit rightenter", "hit rightexit");
		Do("wait 1.1");
		Assert.Equal(status, Text("GameOver"));
	}

	[Fact]
	public void The_clock_shows_minutes_and_unpadded_seconds()
	{
		Do("wait 9");
		// 65 s minus 0.1 s leaves 64.9 s, which shows as 1 minute and 4 whole seconds, unpadded.
		PlayerPrefs.SetInt("time", 65);
		Do("click Multi", "wait 0.1", "click ready", "wait 0.1");
		Assert.Equal("1:4", Text("Clock"));
	}
}
