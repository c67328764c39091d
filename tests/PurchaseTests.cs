/*
 * Follows the paid-level and rating flows by solving levels in turn, then checking the printed ad
 * and market lines, the screen the camera sits on and the saved prefs.
 */
using Xunit;

public class PurchaseTests : Play
{
	[Fact]
	public void Level26ShowsAnAdAndALevelAbove26OpensTheBuyScreen()
	{
		Launch("Levels=27\n");
		Tap("start");
		Assert.Contains("ad shown", Printed);
		Tap("a26");
		Tap("NextButton");
		AssertOn("BuyGame");
		var level = Find("Level27(Clone)");
		Forget();
		Tap("GetItButton");
		Assert.Contains("open market://", Printed);
		// level still holds the first clone, which Unity reports as false once destroyed, so GetIt
		// replaces it with a fresh Level27.
		Assert.False(level);
		Assert.True(Find("Level27(Clone)"));
		AssertOn("BuyGame");
		Tap("NotNowButton");
		AssertOn("MainMenu");
		Assert.False(Find("Level27(Clone)"));
	}

	[Fact]
	public void TheFifthNextOpensTheRateScreenWhoseButtonRates()
	{
		Launch();
		Tap("start");
		for (int n = 1; n <= 5; n++)
		{
			Assert.False(Find("RateGame(Clone)"));
			Tap("a" + n);
			Tap("NextButton");
		}
		AssertOn("RateGame");
		Tap("RateButton");
		Assert.Contains("Rate=1", Saved());
		Assert.Contains("open market://", Printed);
		AssertOn("grid2");
	}
}
