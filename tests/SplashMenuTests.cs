/*
 * Drives the launch sequence with scripted commands to check the splash and the menu it opens.
 * Each step is timed by cumulative waits, and the results are read from the captured plugin log,
 * PlayerPrefs, scene and UI state. The tests cover ad requests, the sprite swap, pausing, length
 * and sound settings with their persistence, panel animations and the music object that survives
 * scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SplashMenuTests : GameTest
{
	[Fact]
	public void Splash_asks_for_ads_swaps_its_sprite_and_opens_the_menu()
	{
		Do("wait 1.9");
		// By 1.9 s no banner has been asked for, and by 4.7 s one has, so the request falls
		// between those two times.
		Assert.DoesNotContain("showBannerAd", log.ToString());
		Do("wait 2.8");
		Assert.Contains("AdmofiUnityPlugin.showBannerAd(YOUR_BANNER_UNIT_ID, 5)", log.ToString());
		// The launch's resume does not start a second splash: each ad is asked for once.
		Assert.Single(log.ToString().Split('\n'), l => l == "AdmofiUnityPlugin.requestInterstitalAd(YOUR_MENU_INTERSTITIAL_UNIT_ID)");
		Assert.Equal("game splash", Get<Image>("Splash").overrideSprite.name);
		// Cumulative time is 8.4 s here and 8.9 s after the next wait, so the menu scene must load
		// within that window.
		Do("wait 3.7");
		Assert.Equal(0, Application.loadedLevel);
		Do("wait 0.5");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Null(GameObject.Find("Splash"));
	}

	[Fact]
	public void Splash_with_ads_removed_asks_for_none()
	{
		// An AD value of 1 is the same flag a paid purchase sets in StoreTests.
		PlayerPrefs.SetInt("AD", 1);
		Do("wait 9");
		Assert.Equal(1, Application.loadedLevel);
		Assert.DoesNotContain("showBannerAd", log.ToString());
	}

	[Fact]
	public void Splash_pause_stops_it_and_resume_starts_it_again()
	{
		// Three seconds pass, then six while paused, so 9 s have gone by, past the 8.9 s at which
		// an unpaused splash has already opened the menu.
		Do("wait 3", "pause", "wait 6");
		Assert.Equal(0, Application.loadedLevel);
		// Level 0 at 8.3 s and level 1 at 8.8 s after resume match the unpaused window, so the
		// timing counts again from the resume.
		Do("resume", "wait 8.3");
		Assert.Equal(0, Application.loadedLevel);
		Do("wait 0.5");
		Assert.Equal(1, Application.loadedLevel);
	}

	/// <summary>
	/// Reads in 3, 5, 7 minute order; the selected length is the one button that is not
	/// interactable.
	/// </summary>
	static bool[] Lengths() => new[] { Get<Button>("min_3").interactable, Get<Button>("min_5").interactable, Get<Button>("min_7").interactable };

	[Fact]
	public void Menu_sets_length_sound_and_panels_and_shows_its_ad()
	{
		Do("wait 9");
		// The length is stored in seconds: 180 on a first launch, 300 after choosing five minutes.
		Assert.Equal(180, PlayerPrefs.GetInt("time"));
		Assert.Equal(new[] { false, true, true }, Lengths());
		Do("click min_5");
		Assert.Equal(300, PlayerPrefs.GetInt("time"));
		Assert.Equal(new[] { true, false, true }, Lengths());
		Do("click min_7");
		Assert.Equal(new[] { true, true, false }, Lengths());

		Do("click SOund");
		Assert.True(AudioListener.pause);
		Assert.Equal("sound off", Get<Image>("SoundButton").overrideSprite.name);
		Do("click SOund");
		Assert.False(AudioListener.pause);
		Assert.Equal("sound on", Get<Image>("SoundButton").overrideSprite.name);

		Do("click Setting");
		Assert.Equal("maingo", Get<Animator>("MainPanel").state);
		Assert.Equal("settingcome", Get<Animator>("SettingPanel").state);
		Do("click retuenButton");
		Assert.Equal("maincome", Get<Animator>("MainPanel").state);
		Assert.Equal("settinggo", Get<Animator>("SettingPanel").state);

		// The menu's interstitial is not shown on arrival, but it is once a further 1.5 s have
		// passed.
		Assert.DoesNotContain("showInterstitalAd", log.ToString());
		Do("wait 1.5");
		Assert.Contains("AdmofiUnityPlugin.showInterstitalAd(YOUR_MENU_INTERSTITIAL_UNIT_ID)", log.ToString());
		Do("click Exit");
		Assert.True(Player.quit);
	}

	[Fact]
	public void Menu_restores_the_saved_sound_and_length_on_a_later_launch()
	{
		// Setting firsttime makes this a later launch, so the stored 420 s and sound 1, which
		// reads back as muted, must be kept.
		PlayerPrefs.SetInt("firsttime", 1);
		PlayerPrefs.SetInt("time", 420);
		PlayerPrefs.SetInt("sound", 1);
		Do("wait 9");
		Assert.Equal(420, PlayerPrefs.GetInt("time"));
		Assert.Equal(new[] { true, true, false }, Lengths());
		Assert.True(AudioListener.pause);
		Assert.Equal("sound off", Get<Image>("SoundButton").overrideSprite.name);
	}

	[Fact]
	public void Music_outlives_scene_loads_loud_in_the_menu_and_silent_in_matches()
	{
		// Taken before any wait, so each Assert.Same shows that the object present at launch
		// survives every scene load.
		var music = GameObject.Find("MainAudio");
		Do("wait 9");
		Assert.Same(music, GameObject.Find("MainAudio"));
		Assert.Equal(0.7f, music.GetComponent<AudioSource>().volume);
		Do("click Multi", "wait 0.1");
		Assert.Equal("multi", Player.sceneName);
		Assert.Same(music, GameObject.Find("MainAudio"));
		Assert.Equal(0f, music.GetComponent<AudioSource>().volume);
		Do("click Menu", "wait 0.1");
		Assert.Equal(0.7f, music.GetComponent<AudioSource>().volume);
		Do("click Single", "wait 0.1");
		Assert.Equal("single", Player.sceneName);
		Assert.Equal(0f, music.GetComponent<AudioSource>().volume);
	}
}
