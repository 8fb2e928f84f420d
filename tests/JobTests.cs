/*
 * Each test starts the scene with Load, passing key and value pairs where it needs a saved state,
 * then drives it by clicking objects and running frames of 0.02 s through Host. It checks the
 * results in the labels, bar fills, shown objects and PlayerPrefs. Waits such as 1.1 or 2.1 s land
 * a few frames past a cycle's end or a timer's tick, so a whole number of frames always crosses
 * the boundary under test.
 */
using UnityEngine;
using Xunit;

/// <summary>One test for each job in the jobs list, driven as the example host drives the scene.</summary>
public class JobTests : SceneTest
{
	[Fact]
	public void BuyingALevelChargesItsPriceAndUpdatesTheLabels ()
	{
		Load ();
		// The first level costs 5, so the starting cash of 5 goes down to $0.00. The next price of
		// $5.40 is 5 × 1.08.
		Click ("mainCamera", "levelButtonClicked", "gasRoyalties");

		Assert.Equal ("$0.00", Label ("cashText"));
		Assert.Equal ("Level: 1", Label ("gasRoyaltiesLevelText"));
		Assert.Equal ("$5.40", Label ("gasRoyaltiesLevelTextSub"));
		Assert.Equal ("$2.00", Label ("gasRoyaltiesText"));

		// With no cash left, the second click cannot pay $5.40, so the level and the saved cash
		// stay as they were.
		Click ("mainCamera", "levelButtonClicked", "gasRoyalties");
		Assert.Equal (1, PlayerPrefs.GetInt ("gasRoyaltiesLevel"));
		Assert.Equal ("0", PlayerPrefs.GetString ("cashString"));
	}

	[Fact]
	public void AnIncomeCycleFillsTheBarAndPaysAtItsEnd ()
	{
		Load (("gasRoyaltiesLevel", 1), ("cashString", "0"));
		Click ("mainCamera", "incomeButtonClicked", "gasRoyalties");
		Click ("mainCamera", "incomeButtonClicked", "oilRoyalties");
		// Oil royalties is not owned, so clicking it starts nothing. The gas cycle runs 50 frames
		// here.
		Host.RunFrames (1);

		Assert.InRange (Fill ("gasRoyaltyFiller"), 0.45f, 0.55f);
		// Half a 2 s cycle shows as a fill of about 0.5, and the oil bar stays empty.
		Assert.Equal (0, Fill ("oilRoyaltyFiller"));
		Assert.Equal ("$0.00", Label ("cashText"));

		// At 2.1 s in all, the cycle has ended and paid its 2. The bar went back to 0, and both
		// earnings totals grew by 2.
		Host.RunFrames (1.1f);
		Assert.Equal ("$2.00", Label ("cashText"));
		Assert.Equal ("2", PlayerPrefs.GetString ("totalMoneyEarned"));
		Assert.Equal ("2", PlayerPrefs.GetString ("totalMoneyEarnedSession"));
		Assert.Equal (0, Fill ("gasRoyaltyFiller"));
	}

	[Fact]
	public void TheLevelButtonCyclesHowManyLevelsAClickBuys ()
	{
		Load (("cashString", "100"));
		Click ("levelNumButton", "buttonClicked");

		Assert.Equal ("x10", Label ("multiplierText"));
		// At x10 the price is the sum of ten levels of 5 × 1.08^n for n from 0 to 9. That is 5 ×
		// (1.08^10 − 1) / 0.08 = 72.43, which leaves 100 − 72.43 = 27.57.
		Assert.Equal ("$72.43", Label ("gasRoyaltiesLevelTextSub"));
		Click ("mainCamera", "levelButtonClicked", "gasRoyalties");
		Assert.Equal ("Level: 10", Label ("gasRoyaltiesLevelText"));
		Assert.Equal ("$27.57", Label ("cashText"));

		Click ("levelNumButton", "buttonClicked");
		Assert.Equal ("x100", Label ("multiplierText"));
		Click ("levelNumButton", "buttonClicked");
		Assert.Equal ("x1", Label ("multiplierText"));
		// Back at x1, the price of level 11 is 5 × 1.08^10 = 10.79.
		Assert.Equal ("$10.79", Label ("gasRoyaltiesLevelTextSub"));
	}

	[Fact]
	public void AHiredManagerRestartsTheCyclesAfterAWait ()
	{
		Load (("gasRoyaltiesLevel", 1), ("cashString", "50"));
		// The first manager costs 50 and takes all the cash. The next one is priced at 100.
		Click ("managerPanel", "buttonClicked", "gasRoyalties");

		Assert.Equal ("$0.00", Label ("cashText"));
		Assert.Equal ("Gas Royalties Manager Level 1\n$100.00", Label ("gasRoyaltiesManagerText"));

		// A 2 s cycle, a 2 s wait (the cycle over the manager level), then the next 2 s cycle.
		Click ("mainCamera", "incomeButtonClicked", "gasRoyalties");
		// At 5 s one cycle has paid, at 2 s, and the second one, from 4 s to 6 s, is still
		// running. At 6.5 s that second cycle has paid as well.
		Host.RunFrames (5);
		Assert.Equal ("$2.00", Label ("cashText"));
		Host.RunFrames (1.5f);
		Assert.Equal ("$4.00", Label ("cashText"));
	}

	[Fact]
	public void TechnologyMultipliesThePropertysIncome ()
	{
		Load (("gasRoyaltiesLevel", 1), ("cashString", "75000"));
		Click ("technologyPanel", "buttonClicked", "gasRoyalties");

		Assert.Equal ("$0.00", Label ("cashText"));
		// The technology takes all 75000, and the next level costs 75000 × 19683 = 1,476,225,000.
		// Income goes from 2 to 2 × 3.5 = 7.
		Assert.Equal ("Gas Royalties Technology Level 1\n$1.476 Billion", Label ("gasRoyaltiesTechnologyText"));
		Assert.Equal ("3.5", PlayerPrefs.GetString ("gasRoyaltiesIncomeMultiplier"));
		Assert.Equal ("$7.00", Label ("gasRoyaltiesText"));
	}

	[Fact]
	public void TheStatsShowIdealAndActualIncomePerSecond ()
	{
		Load (("gasRoyaltiesLevel", 1), ("gasRoyaltiesManager", 1));
		Host.RunFrames (1.1f);

		// A 2 s cycle pays 2: 1 a second at best, 0.50 with one manager's 2 s wait.
		Assert.Equal ("$1.00/s", Label ("gasRoyaltiesPerfect"));
		Assert.Equal ("$0.50/s", Label ("gasRoyaltiesActual"));
		Assert.Equal ("$1.00/s", Label ("totalPerfect"));
		Assert.Equal ("$0.50/s", Label ("totalActual"));
	}

	[Fact]
	public void CashingInInvestorsResetsTheGameWithTheirMultiplier ()
	{
		// 25 investors are earned by 25 × 6.725e9 in this session.
		Load (("totalMoneyEarnedSession", "168125000000"), ("totalMoneyEarned", "168125000000"));
		Click ("investorButton", "buttonClicked");
		// One frame lets the stats and investor labels refresh after the button opens the panel.
		Host.RunFrames (0.02f);

		Assert.Equal ("$168.125 Billion", Label ("sessionMoney"));
		Assert.Equal ("$168.125 Billion", Label ("totalMoney"));
		Assert.Equal ("25", Label ("investorsEarned"));

		Click ("investorPanel", "onClicked");
		// After the cash-in, the total earned is kept but the session total is emptied. The cash
		// restarts at $5.00.
		Assert.Equal ("4", PlayerPrefs.GetString ("investorMultiplier"));
		Assert.Equal ("168125000000", PlayerPrefs.GetString ("totalMoneyEarned"));
		Assert.Equal ("", PlayerPrefs.GetString ("totalMoneyEarnedSession"));
		Assert.Equal ("25.00", Label ("totalInvestors"));
		Assert.Equal ("$5.00", Label ("cashText"));

		Click ("mainCamera", "levelButtonClicked", "gasRoyalties");
		// With the multiplier of 4, a level-1 income of 2 reads $8.00.
		Assert.Equal ("$8.00", Label ("gasRoyaltiesText"));

		// A reset with no investors gives the multiplier of one: income is paid in full.
		Load ();
		Click ("investorPanel", "onClicked");
		Assert.Equal ("1", PlayerPrefs.GetString ("investorMultiplier"));
		// The reset cash of 5 buys the first level, and one cycle over 2.1 s brings it back to 2.
		Click ("mainCamera", "levelButtonClicked", "gasRoyalties");
		Click ("mainCamera", "incomeButtonClicked", "gasRoyalties");
		Host.RunFrames (2.1f);
		Assert.Equal ("$2.00", Label ("gasRoyaltiesText"));
		Assert.Equal ("$2.00", Label ("cashText"));
	}

	[Fact]
	public void OnePanelOpensAtATimeAndTheMenuSlides ()
	{
		Load ();
		var menu = GameObject.Find ("menu").GetComponent<Animation> ();
		var gear = GameObject.Find ("gearButton").GetComponent<Animation> ();

		Click ("mainCamera", "menuButtonClicked");
		Assert.True (Shown ("shader"));
		// Opening the menu plays the slide and the gear at speed 2. Closing it plays them backward
		// at −2.
		Assert.Equal (2, menu["menuSlide"].speed);
		Assert.Equal (2, gear["gearRotate"].speed);
		Assert.True (menu["menuSlide"].enabled);

		Click ("managerButton", "buttonClicked");
		Assert.True (Shown ("managerPanel"));
		Assert.False (Shown ("shader"));
		// Opening a panel also closes the menu and hides the shader.
		Assert.Equal (-2, menu["menuSlide"].speed);
		Assert.Equal (-2, gear["gearRotate"].speed);

		Click ("statsButton", "buttonClicked");
		Assert.False (Shown ("managerPanel"));
		Assert.True (Shown ("statsPanel"));

		Click ("closeButton", "closeButton");
		Assert.False (Shown ("statsPanel"));
	}

	[Fact]
	public void AFinishedVideoDoublesIncomeForThreeHours ()
	{
		Load (("gasRoyaltiesLevel", 1));
		Click ("mainCamera", "adButtonClicked");

		// 10800 s is three hours, and income doubles from 2 to 4.
		Assert.Equal (10800, PlayerPrefs.GetInt ("adSecondsLeft"));
		Assert.Equal ("$4.00", Label ("gasRoyaltiesText"));
		Host.RunFrames (1.02f);
		Assert.Equal ("3:00:00", Label ("adTimerText"));
		Host.RunFrames (1.02f);
		// The label lags by a tick: it reads 3:00:00 after the first second and 2:59:59 after the
		// second.
		Assert.Equal ("2:59:59", Label ("adTimerText"));

		Click ("mainCamera", "adButtonClicked");
		// A click while the boost is running does not restart it. The two ticks already taken stay
		// off.
		Assert.Equal (10798, PlayerPrefs.GetInt ("adSecondsLeft"));
	}

	[Fact]
	public void ManagedCyclesArePaidForTheTimeAway ()
	{
		// One manager: a cycle of 2 + 2/2 = 3 s, so 100 s away pays 33 cycles of 2.
		Load (("gasRoyaltiesLevel", 1), ("gasRoyaltiesManager", 1), ("cashString", "0"), ("lastRecordedTime", SecondsAgo (100)));

		Assert.Equal ("$66.00", Label ("cashText"));
		Assert.Equal ("66", PlayerPrefs.GetString ("totalMoneyEarned"));
		Assert.Equal ("66", PlayerPrefs.GetString ("totalMoneyEarnedSession"));
	}

	[Fact]
	public void AnInterstitialFollowsALongAbsenceOnce ()
	{
		// A first launch has no stamp and is no absence.
		Load ();
		// Running 25 s after a first launch prints no interstitial.
		Assert.DoesNotContain ("Interstitial shown", Output (() => Host.RunFrames (25)));

		Load (("lastRecordedTime", SecondsAgo (60)));

		Assert.DoesNotContain ("Interstitial shown", Output (() => Host.RunFrames (13.9f)));
		// After a 60 s absence, the interstitial comes between 13.9 s and 24.1 s after the load.
		// It does not come again in the next 30 s.
		Assert.Contains ("Interstitial shown", Output (() => Host.RunFrames (10.2f)));
		Assert.DoesNotContain ("Interstitial shown", Output (() => Host.RunFrames (30)));
	}

	[Fact]
	public void BigNumbersReadAsWords ()
	{
		Load (("cashString", "1234"));

		Assert.Equal ("$1.234 Thousand", Label ("cashText"));
	}

	[Fact]
	public void ASecondRunResumesTheSavedGame ()
	{
		Load (("cashString", "100000"));
		Click ("mainCamera", "levelButtonClicked", "gasRoyalties");
		Click ("managerPanel", "buttonClicked", "gasRoyalties");
		Click ("technologyPanel", "buttonClicked", "gasRoyalties");
		Click ("mainCamera", "incomeButtonClicked", "gasRoyalties");
		Click ("mainCamera", "adButtonClicked");
		Host.RunFrames (2.1f);
		// 100000 - 5 - 50 - 75000 + one boosted cycle of 2 × 3.5 × 2.
		Assert.Equal ("24959", PlayerPrefs.GetString ("cashString"));

		// Calling Host.Load directly rebuilds the scene on the keys the run above left in
		// PlayerPrefs.
		Host.Load ();
		Assert.Equal ("$24.959 Thousand", Label ("cashText"));
		Assert.Equal ("Level: 1", Label ("gasRoyaltiesLevelText"));
		Assert.Equal ("Gas Royalties Manager Level 1\n$100.00", Label ("gasRoyaltiesManagerText"));
		Assert.Equal ("Gas Royalties Technology Level 1\n$1.476 Billion", Label ("gasRoyaltiesTechnologyText"));
		// The boost is still running, so the 7 income reads doubled: 2 × 3.5 × 2 = 14. One more
		// cycle in the next 2.1 s takes the cash to 24959 + 14 = 24973.
		Assert.Equal ("$14.00", Label ("gasRoyaltiesText"));
		// The label shows the time before each second's tick: 10798 saved, then two ticks.
		Host.RunFrames (2.1f);
		Assert.Equal ("2:59:57", Label ("adTimerText"));
		Assert.Equal ("24973", PlayerPrefs.GetString ("cashString"));
	}

	[Fact]
	public void AListButtonReportsItsNumberAndCanBeDestroyed ()
	{
		Load ();

		// Output collects what the click writes to the console, where CreateScrollList logs the
		// number.
		Assert.Contains ("List button 1 clicked", Output (() => Click ("listButton1", "buttonClicked")));
		Click ("listButton2", "destroyButton");
		Assert.Null (GameObject.Find ("listButton2"));
	}
}
