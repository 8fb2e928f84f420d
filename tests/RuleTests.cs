/*
 * The tests below pin the rules the jobs rest on: the number names, the level milestones and the
 * lowest-level bonus, the price growth, the pay for time away with and without the boost, the
 * boost timer, and the interstitial threshold. Clicks that cannot be paid for or that name nothing
 * must leave the state unchanged.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and harmless mistakes that the jobs rest on.</summary>
public class RuleTests : SceneTest
{
	[Fact]
	public void CashStringsChangeNameAtEachThousandfold ()
	{
		Load ();
		var level = Camera.main.GetComponent<levelScript> ();

		// Below a thousand, a number keeps two decimals. Above that it is divided down to three
		// decimals and given a name.
		Assert.Equal ("999.00", level.cashStringSetup ("999"));
		Assert.Equal ("1.000 Thousand", level.cashStringSetup ("1000"));
		Assert.Equal ("5.000 Billion", level.cashStringSetup ("5000000000"));
		// 2.5E+97 is 25 × 10^96. A number of 1E+99, past the last name, is returned as written.
		Assert.Equal ("25.000 Untrigintillion", level.cashStringSetup ("2.5E+97"));
		Assert.Equal ("1E+99", level.cashStringSetup ("1E+99"));
	}

	[Fact]
	public void IncomeGrowsAtTheLevelMilestones ()
	{
		Load (("gasRoyaltiesLevel", 9), ("oilRoyaltiesLevel", 10), ("gasWellLevel", 300));

		// base × level × 3 from level 10, × 3 again at 50, 100 and 200, and × 11 for gas wells at 300.
		Assert.Equal ("$18.00", Label ("gasRoyaltiesText"));
		// Gas royalties at level 9 pays 2 × 9 = 18. Oil royalties at level 10 pays 15 × 10 × 3 =
		// 450.
		Assert.Equal ("$450.00", Label ("oilRoyaltiesText"));
		Assert.Equal ("$34.749 Million", Label ("gasWellText"));
	}

	[Fact]
	public void TheLowestLevelRaisesTheSpeedAndTheIncome ()
	{
		Load (("gasRoyaltiesLevel", 10), ("oilRoyaltiesLevel", 10), ("gasWellLevel", 10), ("oilWellLevel", 10),
			("oilSandsLevel", 10), ("shalePlayLevel", 10), ("omaniFieldLevel", 10), ("saudiFieldLevel", 10), ("cashString", "0"));

		// At speed 2 the clock runs 2.5 times as fast, as the stats count it: $60 each 0.8 s.
		Assert.Equal (2, PlayerPrefs.GetInt ("speedMultiplier"));
		// Gas royalties at level 10 pays 2 × 10 × 3 = 60. Its 2 s cycle runs in 0.8 s, so 60 / 0.8
		// = 75 per second.
		Host.RunFrames (1.02f);
		Assert.Equal ("$75.00/s", Label ("gasRoyaltiesPerfect"));
		Click ("mainCamera", "incomeButtonClicked", "gasRoyalties");
		// 0.86 s is 43 frames, just past one 0.8 s cycle, so the cycle pays once.
		Host.RunFrames (0.86f);
		Assert.Equal ("$60.00", Label ("cashText"));

		Load (("gasRoyaltiesLevel", 600), ("oilRoyaltiesLevel", 600), ("gasWellLevel", 600), ("oilWellLevel", 600),
			("oilSandsLevel", 600), ("shalePlayLevel", 600), ("omaniFieldLevel", 600), ("saudiFieldLevel", 600));

		// 2 × 600 × 3^4 × 15 × 3 × 5 × 15, and × 3.25 for the first full hundred past 500.
		Assert.Equal (8, PlayerPrefs.GetInt ("speedMultiplier"));
		Assert.Equal (1, PlayerPrefs.GetInt ("lowestLevelMultiplier"));
		Assert.Equal ("$1.066 Billion", Label ("gasRoyaltiesText"));
	}

	[Fact]
	public void ManagerAndTechnologyPricesGrowWithEachPurchase ()
	{
		Load (("gasRoyaltiesLevel", 1), ("cashString", "1000000000"));
		Click ("managerPanel", "buttonClicked", "gasRoyalties");
		Click ("managerPanel", "buttonClicked", "gasRoyalties");

		// 50, then × 2, then × 8.
		Assert.Equal ("Gas Royalties Manager Level 2\n$800.00", Label ("gasRoyaltiesManagerText"));

		// Each technology level costs 19683 times the one before; all properties' multiplies every income.
		Click ("technologyPanel", "buttonClicked", "total");
		Assert.Equal ("All Properties Technology Level 1\n$9.686 Trillion", Label ("totalTechnologyText"));
		// The all-properties level costs 492075000 and the next one 492075000 × 19683 ≈ 9.686e12.
		// The gas income of 2 becomes 6.20, which is 3.1 times as much.
		Assert.Equal ("$6.20", Label ("gasRoyaltiesText"));
		Assert.Equal ((1000000000 - 50 - 100 - 492075000) + "", PlayerPrefs.GetString ("cashString"));
	}

	[Fact]
	public void AbsentCyclesPayHalfOutsideTheBoostAndShortenIt ()
	{
		// 33 cycles of 3 s in 100 s: the 10 inside the 30 s boost pay 2, the other 23 pay 1.
		Load (("gasRoyaltiesLevel", 1), ("gasRoyaltiesManager", 1), ("cashString", "0"), ("adSecondsLeft", 30), ("lastRecordedTime", SecondsAgo (100)));
		Assert.Equal ("43", PlayerPrefs.GetString ("cashString"));
		// The 30 s boost is used up by the absence.
		Assert.Equal (0, PlayerPrefs.GetInt ("adSecondsLeft"));

		Load (("gasRoyaltiesLevel", 1), ("gasRoyaltiesManager", 1), ("cashString", "0"), ("adSecondsLeft", 600), ("lastRecordedTime", SecondsAgo (100)));
		Assert.Equal ("66", PlayerPrefs.GetString ("cashString"));
		// A 600 s boost covers the whole 100 s, so all 33 cycles pay 2. The boost keeps the
		// remaining 600 − 100 = 500 s.
		Assert.Equal (500, PlayerPrefs.GetInt ("adSecondsLeft"));
	}

	[Fact]
	public void TheBoostTimerReadsHoursMinutesSecondsAndEndsAtZero ()
	{
		Load (("adSecondsLeft", 3725), ("lastRecordedTime", SecondsAgo (0)));
		Host.RunFrames (1.02f);
		// 3725 s is 1 h, 2 min and 5 s.
		Assert.Equal ("1:02:05", Label ("adTimerText"));

		Load (("gasRoyaltiesLevel", 1), ("adSecondsLeft", 1), ("lastRecordedTime", SecondsAgo (0)));
		Assert.Equal ("$4.00", Label ("gasRoyaltiesText"));
		Host.RunFrames (2.04f);
		Assert.Equal ("0:00:00", Label ("adTimerText"));
		// When the one second left runs out, the timer stops at zero and the income goes back from
		// 4 to 2.
		Assert.Equal ("$2.00", Label ("gasRoyaltiesText"));

		Click ("mainCamera", "adButtonClicked");
		// Once the boost has ended, a click starts a full three hours again, unlike a click while
		// the boost is running.
		Assert.Equal (10800, PlayerPrefs.GetInt ("adSecondsLeft"));
	}

	[Fact]
	public void AShortAbsenceShowsNoInterstitial ()
	{
		Load (("lastRecordedTime", SecondsAgo (59)));

		// A 59 s absence is below the 60 s that shows an interstitial.
		Assert.DoesNotContain ("Interstitial shown", Output (() => Host.RunFrames (25)));
	}

	[Fact]
	public void TooLittleCashOrAnUnknownButtonChangesNothing ()
	{
		Load ();
		Click ("managerPanel", "buttonClicked", "gasRoyalties");
		Click ("technologyPanel", "buttonClicked", "gasRoyalties");
		Click ("mainCamera", "levelButtonClicked", "nothing");
		Click ("mainCamera", "incomeButtonClicked", "nothing");
		Click ("managerPanel", "buttonClicked", "nothing");
		Click ("technologyPanel", "buttonClicked", "nothing");
		Click ("topPanel", "buttonClicked");
		Host.RunFrames (0.1f);

		// The default "5" is returned both when nothing is saved and when the starting cash of 5
		// is saved, so either way nothing was spent.
		Assert.Equal ("5", PlayerPrefs.GetString ("cashString", "5"));
		Assert.Equal ("Gas Royalties Manager Level 0\n$50.00", Label ("gasRoyaltiesManagerText"));
		Assert.Equal ("Gas Royalties Technology Level 0\n$75.000 Thousand", Label ("gasRoyaltiesTechnologyText"));
		Assert.Equal ("x1", Label ("multiplierText"));
		Assert.False (Shown ("shader"));
		// Nothing was bought or started, so both prices stay at their first values and the bar
		// stays empty.
		Assert.Equal (0, Fill ("gasRoyaltyFiller"));
	}
}
