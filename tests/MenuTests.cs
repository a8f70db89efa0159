using System.IO;
using System.Linq;
using Heyzap;
using UnityEngine;
using Xunit;
using static Scenes;

public class MenuTests : Fresh
{
	/// <summary>
	/// Counts the core prefab's clones, so the test can see that a later start screen makes no new
	/// core.
	/// </summary>
	static int Cores() => Engine.scene.Count(o => o.name == "Core(Clone)");

	[Fact]
	public void StartScreenMakesTheCoreOnceLaysOutAndStartsLevelOne()
	{
		GameObject corePrefab = Scenes.CorePrefab();
		PlayerPrefs.SetInt("GOOGLE_PLAY", 1);
		HUD_StartScreen first = Scenes.StartScreen(corePrefab);
		Engine.Frame();
		Assert.Equal(1, Cores());
		Assert.Equal(-2, Settings.activeLevel);
		Assert.False(HUD_GooglePlayGames.alertVisible);
		Assert.Equal(new Rect(0, 0, 1280, 720), GUI.drawn[0].rect);
		Rect start = GUI.drawn[1].rect;
		Assert.Same(first.startTexture, GUI.drawn[1].texture);
		// The start button is 340 wide and centred on x = 640, half of the 1280 width that the
		// background fills.
		Assert.Equal(340, start.width, 3);
		Assert.Equal(640, start.x + start.width / 2, 3);

		// A tap ten pixels left of the button does nothing, while a tap ten pixels inside it plays
		// the click and loads level 1.
		Input.SetTap(start.x - 10, start.y + 10);
		Engine.Frame();
		Assert.Empty(Application.calls);
		Input.SetTap(start.x + 10, start.y + 10);
		Engine.Frame();
		Assert.Equal("click", AudioSource.played.Single().name);
		Assert.Equal("LoadLevel 1", Application.calls.Single());

		// Google Play off: the alert shows on the first display that finds it off, then never again.
		Object.Destroy(first.gameObject);
		PlayerPrefs.SetInt("GOOGLE_PLAY", 0);
		Scenes.StartScreen(corePrefab);
		Frames(2);
		Assert.Equal(1, Cores());
		Assert.True(HUD_GooglePlayGames.alertVisible);
		Assert.Equal(3, GUI.drawn.Count);
		Input.SetTap(640, 10);
		Engine.Frame();
		Assert.False(HUD_GooglePlayGames.alertVisible);
		Scenes.StartScreen(corePrefab);
		Engine.Frame();
		Assert.False(HUD_GooglePlayGames.alertVisible);
	}

	[Fact]
	public void BannersDownloadSlideInOpenTheMarketAndHide()
	{
		using var server = new BannerServer();
		AdvancedSelfBanner banner = Scenes.Banners(server.url);
		Frames(3);
		Assert.Equal(new[] { "/banner.php?idp=998&cid=1", "/bottom_banner.php?idp=998&cid=1", "/images/side.png", "/images/banner/bottom.png" }, server.requests);
		Assert.Equal("com.example.sidebanner", banner.gameURL);

		banner.Show(true, "start");
		float leftmost = Screen.width;
		for (int i = 0; i < 60; i++)
		{
			Engine.Frame();
			leftmost = System.Math.Min(leftmost, GUI.drawn[0].rect.x);
		}
		// The side banner (300 x 500) is 320 wide on 1280 x 720; the bottom one (640 x 100) 200 high.
		Assert.Equal(new Rect(960, (720 - 533.3333f) / 4, 320, 533.3333f), GUI.drawn[0].rect);
		// The side banner rests 500 × 320 / 300 = 533.33 high, at x = 1280 - 320 = 960 and y one
		// quarter of the 186.67 left over. Over the 60 frames the spring carries its x below 950
		// before it settles there.
		Assert.True(leftmost < 950, "the spring passes the resting place");
		// Scaling by 1280 / 640 = 2 makes the bottom banner 200 high, so it rests at y = 720 - 200
		// = 520.
		Assert.Equal(new Rect(0, 520, 1280, 200), GUI.drawn[1].rect);
		Assert.Equal(new[] { "Advanced Show Banner: com.example.sidebanner start", "Advanced Bottom Show Banner: com.example.bottombanner start" }, GA.events);

		// (1200, 100) lies in the side banner (x 960 to 1280) and (100, 700) lies in the bottom
		// one (y from 520), so each tap opens its own store page.
		Input.SetTap(1200, 100);
		Engine.Frame();
		Input.SetTap(100, 700);
		Engine.Frame();
		Assert.Equal(new[] { "OpenURL market://details?id=com.example.sidebanner", "OpenURL market://details?id=com.example.bottombanner" }, Application.calls);
		Assert.Equal("Advanced Bottom Go To Market: com.example.bottombanner start", GA.events.Last());

		banner.Hide();
		Engine.Frame();
		Assert.Empty(GUI.drawn);

		// Settings the server does not have: the banners stay undrawn.
		AdvancedSelfBanner missing = Scenes.Banners(server.url, "missing/");
		Frames(3);
		Assert.Equal(2, server.requests.Count(r => r.StartsWith("/missing/")));
		missing.Show(true, "start");
		Frames(60);
		Assert.Empty(GUI.drawn);

		// A settings reply with no '*' (here an empty one): no image is asked for, nothing is drawn.
		string blank = Directory.CreateTempSubdirectory().FullName;
		File.WriteAllText(Path.Combine(blank, "banner.php"), "");
		File.WriteAllText(Path.Combine(blank, "bottom_banner.php"), "");
		using var blankServer = new BannerServer(blank);
		Scenes.Banners(blankServer.url).Show(true, "start");
		Frames(60);
		Assert.Equal(2, blankServer.requests.Count);
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void AdvertisementStartsHeyzapHandlesBackAndShowsAds()
	{
		Screen.SetResolution(728, 400, true);
		Object.Instantiate(Scenes.CorePrefab());
		Engine.Frame();
		Assert.True(Advertisement.INSTANCE);
		Assert.True(HeyzapAds.started);
		Assert.NotNull(HZInterstitialAd.listener);
		Assert.True(HZIncentivizedAd.isAvailable());
		Assert.Equal(120, Advertisement.AD_HEIGHT, 3);
		Assert.Equal(120, Advertisement.banner2Height, 3);

		Advertisement.showAd();
		Assert.Equal("interstitial", HeyzapAds.showing);
		Assert.Contains("Do something when the ad shows, like pause your game", Debug.logged);
		// The first Escape closes the showing ad without quitting; only the second, with no ad up,
		// quits.
		Input.SetKeyUp(KeyCode.Escape);
		Engine.Frame();
		Assert.Null(HeyzapAds.showing);
		Assert.Empty(Application.calls);
		Input.SetKeyUp(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal("Quit", Application.calls.Single());

		Advertisement.ShowNoSkipAd();
		Advertisement.ShowNoSkipAd();
		// Two calls in a row show an interstitial first and an incentivized ad next.
		Assert.Equal(new[] { "interstitial", "incentivized" }, HeyzapAds.shown);

		HeyzapAds.shown.Clear();
		// The list is cleared after each call, so each count is that call's alone: of the four
		// calls, only the third shows an ad.
		for (int call = 1; call <= 4; call++)
		{
			Advertisement.showAdAfterClick();
			Assert.Equal(call == 3 ? 1 : 0, HeyzapAds.shown.Count);
			HeyzapAds.shown.Clear();
		}
	}
}
