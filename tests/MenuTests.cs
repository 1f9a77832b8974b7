using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void SplashFadesAndLoadsIntroOnlyAfterTwoSeconds() {
		using (var s = new Session()) {
			s.Start("wait 1", "tap Splash", "wait 1");
			Assert.Contains("scene: Splash", s.Do("show"));
			Assert.Matches(new Regex(@"\nSplash: \[splash\] a=0\.\d+\n"), s.Do("tap Splash", "wait 0.1", "show"));
			var shown = s.Do("wait 0.5", "show");
			Assert.Contains("scene: Intro", shown);
			Assert.Contains("music: main_theme", shown);
		}
	}

	[Fact]
	public void TitleButtonsLoadTheirScenesEscapeGoesBackOrQuitsAndEffectsRun() {
		using (var s = new Session()) {
			s.Start(Session.ToIntro);
			var money = Session.Find("Money");
			float y = money.transform.position.y;
			s.Do("wait 0.4");
			Assert.Matches(new Regex(@"^\$[1-9]\d{1,2}$"), Session.Text("Money"));
			Assert.True(money.transform.position.y > y);
			Assert.StartsWith("gem_", Session.Find("Gem").GetComponent<SpriteRenderer>().sprite.name);
			Assert.NotEqual(0f, Session.Find("Title Light").transform.eulerAngles.z);
			Assert.NotEqual(0f, Session.Find("Swinging Light").transform.position.x);
			s.Do("wait 0.5");
			Assert.True(money.GetComponent<TextMesh>().color.a < 1f);
			Assert.Equal(1f, Session.Find("Title").transform.localScale.x);

			foreach (var button in new[] { "Play:Level", "Settings:Settings", "Records:Achievements", "Credits:Credits" }) {
				var parts = button.Split(':');
				Assert.Contains("scene: " + parts[1], s.Do("tap " + parts[0], "wait 0.5", "show"));
				Assert.Contains("scene: Intro", s.Do("key escape", "show"));
			}
			s.Do("key backspace");
			Assert.False(s.running);
		}
	}

	[Fact]
	public void LevelSelectShowsStatesPagesAndGatesTheWebDemo() {
		using (var s = new Session()) {
			s.Store("done_level", 0);
			s.Start(Session.ToIntro);
			var shown = s.Do("tap Play", "wait 0.5", "show");
			Assert.Contains("Level Panel/Level 0/State: [done]", shown);
			Assert.Contains("Level Panel/Level 1/State: [unlocked]", shown);
			s.Do("swipe left", "wait 0.4");
			Assert.True(Session.Find("Level Panel").transform.position.x > 1f);
			shown = s.Do("wait 0.6", "tap Next", "wait 1", "show");
			Assert.Contains("Level Panel/Level 0/State: [locked]", shown);
			Assert.Contains("Level Panel/Level 1/State: [locked]", shown);
			Assert.Equal(0f, Session.Find("Level Panel").transform.position.x, 3);
			Assert.Contains("scene: Level", s.Do("tap Level 0", "wait 1", "show"));
			s.Do("tap Prev", "wait 0.4");
			Assert.True(Session.Find("Level Panel").transform.position.x < -1f);
			shown = s.Do("wait 0.6", "swipe right", "wait 1", "show");
			Assert.Contains("Level Panel/Level 1/State: [unlocked]", shown);
			Assert.Contains("scene: DemoLanding", s.Do("tap Level 1", "wait 0.6", "show"));
			s.Do("key escape", "tap Level 0", "wait 0.4");
			Assert.Contains("scene: Level", s.Do("show"));
			Assert.Contains("scene: Play", s.Do("wait 0.2", "show"));
			Assert.Equal(0, GV.level);
		}
	}

	[Fact]
	public void SettingsToggleSoundAndTutorialAndLastIntoTheNextStart() {
		using (var s = new Session()) {
			s.Start(Session.ToIntro);
			var shown = s.Do("tap Settings", "wait 0.5", "show");
			Assert.Contains("Sound: [sound on]", shown);
			Assert.Contains("Tutorial: [tutorial on]", shown);
			shown = s.Do("tap Sound", "wait 0.3", "tap Tutorial", "wait 0.3", "show");
			Assert.Contains("music: main_theme paused", shown);
			Assert.Contains("Sound: [sound off]", shown);
			Assert.Contains("Tutorial: [tutorial off]", shown);

			s.Start(Session.ToIntro);
			shown = s.Do("tap Settings", "wait 0.5", "show");
			Assert.Contains("music: main_theme paused", shown);
			Assert.Contains("Sound: [sound off]", shown);
			Assert.Contains("Tutorial: [tutorial off]", shown);
			shown = s.Do("tap Sound", "wait 0.3", "show");
			Assert.Contains("music: main_theme\n", shown);
			Assert.Contains("Sound: [sound on]", shown);
		}
	}

	[Fact]
	public void RecordsShowBestTimesAndAchievementsOnThreePages() {
		using (var s = new Session()) {
			s.Store("best_time_0", 3725);
			s.Store("achieved_5", 1);
			s.Start(Session.ToIntro);
			var shown = s.Do("tap Records", "wait 0.5", "show");
			Assert.Contains("Records Panel/Panel 0/Leader H0: Million Dollar Record", shown);
			Assert.Contains("Records Panel/Panel 0/Leader H0/Detail: 01:02:05", shown);
			Assert.Contains("Records Panel/Panel 0/Leader H1/Detail: No Record", shown);
			Assert.DoesNotContain("Panel 1", shown);
			shown = s.Do("tap Prev", "wait 0.5", "tap Next", "wait 0.5", "show");
			Assert.Contains("Records Panel/Panel 1/Achieve H0: First Million", shown);
			Assert.DoesNotContain("Panel 0", shown);
			shown = s.Do("swipe left", "wait 0.5", "tap Next", "wait 0.5", "show");
			Assert.Contains("Records Panel/Panel 2/Achieve H0: Billionaire Express", shown);
			Assert.Contains("Records Panel/Panel 2/Achieve H0/Icon: [achievement]\n", shown);
			Assert.Contains("Records Panel/Panel 2/Achieve H1/Icon: [achievement] a=0.25", shown);
			Assert.DoesNotContain("Panel 1", shown);
			Assert.Contains("Records Panel/Panel 1/", s.Do("swipe right", "wait 0.5", "show"));
		}
	}

	[Fact]
	public void LeaderboardsAndAchievementsOpenThePlatformViews() {
		using (var s = new Session()) {
			Assert.Contains("Signin successful", s.Start(Session.ToIntro));
			Assert.Contains("Leaderboards: 0", s.Do("tap Leaderboards"));
			Assert.Contains("Achievements: 0", s.Do("tap Achievements"));
		}
	}

	[Fact]
	public void CreditsShowTheTextsAndOpenTheLinks() {
		using (var s = new Session()) {
			s.Start(Session.ToIntro);
			var shown = s.Do("tap Credits", "wait 0.5", "show");
			Assert.Contains("Credit Main: Design By\\n", shown);
			Assert.Contains("Credit Detail: \\nMorgan Reyes", shown);
			Assert.Contains("OpenURL http://www.incompetech.com", s.Do("tap Music Site"));
			Assert.Contains("OpenURL http://www.freesound.org", s.Do("tap Sound Site"));
			Assert.Matches("OpenURL https://(itunes.apple.com/sg/artist/morgan-reyes|play.google.com/store/apps/developer\\?id=Morgan)", s.Do("tap Store 1"));
			GV.appstore = GV.STORE.google;
			try {
				Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=BlueHarborGames", s.Do("tap Store 2"));
			} finally {
				GV.appstore = GV.STORE.webdemo;
			}
		}
	}

	[Fact]
	public void DemoLandingThanksAndLinksToTheStores() {
		using (var s = new Session()) {
			s.Store("done_level", 0);
			s.Start(Session.ToIntro);
			var shown = s.Do("tap Play", "wait 0.5", "tap Level 1", "wait 0.6", "show");
			Assert.Contains("Message: Thank you for playing the demo of", shown);
			Assert.Contains("OpenURL ", s.Do("tap Store 2"));
			Assert.Contains("scene: Level", s.Do("key escape", "show"));
		}
	}

	[Fact]
	public void AdsRequestAndShowASmartBannerAtTheBottom() {
		using (var s = new Session()) {
			var printed = s.Start("wait 0.1");
			Assert.Contains("Ad: blank banner SmartBanner at Bottom loaded\nHandleAdLoaded event received.\nAd: banner SmartBanner at Bottom shown", printed);
		}
	}

	[Fact]
	public void CameraFitsTheScreenAtStartOnResizeAndAfterEachLoad() {
		using (var s = new Session()) {
			Assert.Contains("camera: 0 size 9.6\n", s.Start("wait 0.1", "show"));
			Assert.Contains("camera: 0 size 11.7\n", s.Do("screen 1080 2340", "wait 0.1", "show"));
			var shown = s.Do("wait 2", "tap Splash", "wait 0.5", "show");
			Assert.Contains("scene: Intro", shown);
			Assert.Contains("camera: 0 size 11.7\n", shown);
		}
	}
}
