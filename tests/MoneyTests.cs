using UnityEngine;
using Xunit;

public class MoneyTests {
	/// <summary>Plays on until a special event whose sprite is one of these flies over the board.</summary>
	static GameObject AwaitEvent(Session s, params string[] sprites) {
		for (int i = 0; i < 1200; i++) {
			s.Do("wait 0.1");
			var found = GameObject.Find("Special Event(Clone)");
			if (found != null && System.Array.IndexOf(sprites, found.GetComponent<SpriteRenderer>().sprite.name) >= 0) return found;
		}
		return null;
	}

	[Fact]
	public void InvestSelectsABusinessBuysItsGradesAndIncomeAccrues() {
		using (var s = new Session()) {
			s.StoreRun(250000f, 0f, 0f);
			s.Start(Session.Load);
			Assert.Contains("camera: 14.4", s.Do("tap Invest", "wait 0.5", "show"));
			var shown = s.Do("tap Biz Option 1", "wait 0.1", "show");
			Assert.Contains("Invest Panel/Purchase/Biz Detail: Tilly Floras\\nReturn: $1264/s\\nCost: $400K", shown);
			Assert.Equal(Session.Find("Invest Panel/Biz Option 1").transform.position.x, Session.Find("Invest Panel/hand").transform.position.x);
			shown = s.Do("tap Biz Option 0", "tap Purchase", "show");
			Assert.Contains("Text Blast(Clone): Invested!", shown);
			Assert.Contains("Invest Panel/Purchase/Level: Level 2", shown);
			Assert.Contains("Invest Panel/Biz Option 0/progress: [progress 1]", shown);
			Assert.Equal(150000f, GV.total_cash, 30f);
			s.Do("wait 1");
			Assert.Equal(150326f, GV.total_cash, 30f);
			shown = s.Do("tap Invest Exit", "wait 0.5", "show");
			Assert.Contains("camera: 0", shown);
			Assert.Contains("Rate Bar/Text: $316/sec", shown);
		}
	}

	[Fact]
	public void UpgradesRaiseAGemValueThatTilesOfThatColourShowAndPay() {
		using (var s = new Session()) {
			s.StoreRun(250000f, 0f, 0f);
			s.Start(Session.Load);
			Assert.Contains("camera: -14.4", s.Do("tap Upgrades", "wait 0.5", "show"));
			var shown = s.Do("tap Upgrade 2", "show");
			Assert.Contains("Text Blast(Clone): Upgraded!", shown);
			Assert.Contains("Upgrade Panel/Upgrade 2/Level: LV 1-2", shown);
			Assert.Contains("Upgrade Panel/Upgrade 2/Detail: Pick Axe\\nGem Value: $3000\\nCost: $458K", shown);
			Assert.Equal(1f / 24, Session.Find("Upgrade Panel/Upgrade 2/progress").transform.localScale.x, 4);
			Assert.Equal(250000f - 199526f, GV.total_cash, 1f);
			s.Do("tap Upgrade Exit", "wait 1");
			Session.Paint(2, 6, 0, 6, 1, 6, 2);
			Assert.Contains(" 2:2 ", s.Do("wait 0.1", "show"));
			float before = GV.total_cash;
			s.Do("drag 6,0 6,1 6,2");
			Assert.Equal(before + 2000f * 3, GV.total_cash, 1f);
		}
	}

	[Fact]
	public void PurchaseOrUpgradeWithTooLittleCashChangesNothingAndPastTheLastGradeIsRefused() {
		using (var s = new Session()) {
			s.StoreRun(50000f, 0f, 0f);
			s.Store("invest_grade_1", 3);
			s.Store("upgrade_grade_1", 24);
			s.Start(Session.Load);
			var shown = s.Do("tap Invest", "wait 0.5", "tap Purchase", "show");
			Assert.Contains("Black Mask(Clone)/Warning: Not Enough Cash", shown);
			Assert.Contains("Invest Panel/Purchase/Level: Level 1", shown);
			Assert.Equal(0, GV.invest_grade[0]);
			Assert.Equal(0f, GV.invest_rate);
			shown = s.Do("wait 0.6", "tap Black Mask(Clone)", "tap Biz Option 1", "wait 0.7", "tap Purchase", "show");
			Assert.Contains("Black Mask(Clone)/Warning: Max Upgrade Reached", shown);
			Assert.Contains("Invest Panel/Purchase/Level: Max", shown);
			shown = s.Do("wait 0.6", "tap Black Mask(Clone)", "tap Invest Exit", "wait 0.5", "tap Upgrades", "wait 0.5", "tap Upgrade 0", "show");
			Assert.Contains("Black Mask(Clone)/Warning: Not Enough Cash", shown);
			Assert.Contains("Upgrade Panel/Upgrade 0/Level: LV 1-1", shown);
			Assert.Equal(1000f, GV.tile_val[0]);
			shown = s.Do("wait 0.6", "tap Black Mask(Clone)", "tap Upgrade 1", "show");
			Assert.Contains("Black Mask(Clone)/Warning: Max Upgrade Reached", shown);
			Assert.Contains("Upgrade Panel/Upgrade 1/Level: Max", shown);
			Assert.Equal(50000f, GV.total_cash);
		}
	}

	[Fact]
	public void LoadedGameRestoresInvestAndUpgradeGradesAndTheirGemValues() {
		using (var s = new Session()) {
			s.StoreRun(1000f, 0f, 0f);
			s.Store("invest_grade_4", 2);
			s.Store("upgrade_grade_3", 4);
			s.Start(Session.Load);
			Assert.Contains("Invest Panel/Biz Option 4/progress: [progress 2]", s.Do("tap Invest", "wait 0.5", "show"));
			Assert.Contains("Upgrade Panel/Upgrade 3/Level: LV 2-2", s.Do("tap Invest Exit", "wait 0.5", "tap Upgrades", "wait 0.5", "show"));
			Assert.Equal(2, GV.invest_grade[4]);
			Assert.Equal(4, GV.upgrade_grade[3]);
			Assert.Equal(10000f, GV.tile_val[3]);
			Assert.Equal(1000f, GV.tile_val[0]);
			s.Do("wait 1");
			Assert.Contains(" 3:5", s.Do("show"));
		}
	}

	[Fact]
	public void SpecialEventsFlyOnTheirTimersAndATouchAppliesSavesAndCountsThem() {
		using (var s = new Session()) {
			s.StoreRun(100000f, 0f, 0f);
			s.Start(Session.Load);
			Assert.NotNull(AwaitEvent(s, "event 0", "event 1", "event 2"));
			var shown = s.Do("tap Special Event(Clone)", "show");
			Assert.Matches(@"Text Blast\(Clone\): -[123]0%", shown);
			Assert.True(GV.total_cash <= 90000f);
			Assert.Equal(GV.total_cash, EncryptedPlayerPrefs.GetFloat("total_cash", 0f));
			Assert.Equal(1, GV.total_bad_events);
			Assert.True(Time.time > 25f);

			Assert.NotNull(AwaitEvent(s, "event 3", "event 4", "event 5"));
			float cash = GV.total_cash;
			Assert.Matches(@"Text Blast\(Clone\): \+[235]%", s.Do("tap Special Event(Clone)", "show"));
			Assert.True(GV.total_cash > cash);
			Assert.Equal(1, GV.total_good_events);
			Assert.Equal(1, EncryptedPlayerPrefs.GetInt("total_good_events", 0));

			Assert.NotNull(AwaitEvent(s, "event 6"));
			Assert.Contains("Lucky Wheel(Clone)/Wheel: [wheel]", s.Do("tap Special Event(Clone)", "show"));
			Assert.Equal(GV.STATE.wheel, GV.state);
		}
	}

	static float SpinWheel(Session s, GameObject wheel) {
		s.Do("wait 0.6", "tap Lucky Wheel(Clone)/Wheel", "wait 17");
		return wheel.transform.eulerAngles.z;
	}

	[Fact]
	public void LuckyWheelSpinsLandsOnASectionAppliesItAndPlayResumes() {
		using (var s = new Session()) {
			s.StoreRun(100000f, 100f, 0f);
			s.Start(Session.Load);
			Assert.NotNull(AwaitEvent(s, "event 6"));
			s.Do("tap Special Event(Clone)", "wait 0.1");
			var wheel = Session.Find("Lucky Wheel(Clone)/Wheel");
			float time = GV.curr_time, cash = GV.total_cash, rate = GV.invest_rate;
			s.Do("tap Lucky Wheel(Clone)/Wheel", "wait 0.6", "tap Lucky Wheel(Clone)/Wheel", "wait 2");
			Assert.Equal(time, GV.curr_time);
			Assert.Equal(GV.STATE.wheel, GV.state);
			s.Do("wait 16");
			Assert.Equal(GV.STATE.play, GV.state);
			Assert.False(wheel);
			Assert.True(cash != GV.total_cash || rate != GV.invest_rate);
			Assert.Equal(GV.invest_rate, EncryptedPlayerPrefs.GetFloat("invest_rate", 0f));
			Assert.True(GV.curr_time > time);
		}
	}

	[Fact]
	public void WheelSectionSetsTheEffectOddSectionsGainAndEvenOnesLose() {
		using (var s = new Session()) {
			s.StoreRun(100000f, 1f, 0f);
			s.Start(Session.Load);
			var prefab = GameObject.Find("Event Launcher").GetComponent<EventLauncher>().specialEvent.GetComponent<SpecialEvent>().lucky_wheel;
			bool gained = false, lost = false;
			for (int seed = 0; seed < 20 && !(gained && lost); seed++) {
				UnityEngine.Random.InitState(seed);
				GV.state = GV.STATE.wheel;
				var wheel = ((GameObject)Object.Instantiate(prefab)).transform.Find("Wheel").gameObject;
				float cash = GV.total_cash, rate = GV.invest_rate;
				int section = Mathf.FloorToInt(SpinWheel(s, wheel) / 30) % 12;
				float before = section < 6 ? rate : cash, after = section < 6 ? GV.invest_rate : GV.total_cash;
				if (section % 2 == 1) {
					Assert.True(after > before, "section " + section);
					gained = true;
				} else {
					Assert.True(after < before, "section " + section);
					lost = true;
				}
			}
			Assert.True(gained && lost);
		}
	}
}
