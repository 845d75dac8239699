/*
 * Drives the blackjack table scene through the Play base class's Host by tapping named objects,
 * letting time pass and checking label texts, the saved "coiny" balance, the Zapis stake fields
 * and logged platform reports. Each test starts from Table, which can take a callback that sets
 * the balance; without one, the first stake of 100 leaves 4900, so play starts from 5000. Deal
 * takes the spots to stake and then card names in deal order, which the assertions show as two
 * cards to spot 3, then spot 2, then spot 1 among the staked spots, two to the dealer, and then
 * each later draw.
 */
using UnityEngine;
using Xunit;

public class TableTests : Play
{
	[Fact]
	public void StakeMovesAlongTheLadderAndBackThroughTheBalance()
	{
		Table();
		Host.Tap("Bet1");
		Shows("labelbet1a: 100", "labelkasa: 4900");
		Host.Tap("Bet1p");
		Host.Tap("Bet1p");
		// Two raises climb the ladder from 100 to 250 to 500, and each takes only the difference:
		// 4900 - 150 - 250 = 4500.
		Shows("labelbet1a: 500", "labelkasa: 4500");
		Host.Tap("Bet1m");
		Shows("labelbet1a: 250", "labelkasa: 4750");
	}

	[Fact]
	public void StakeOrRaiseThatTheBalanceCannotCoverChangesNothing()
	{
		Table(() => PlayerPrefs.SetInt("coiny", 150));
		Host.Tap("Bet1");
		Host.Tap("Bet1p");
		Host.Tap("Bet2");
		// With 50 left, the raise to 250 needs 150 and the second stake needs 100, so both are
		// refused.
		Shows("labelbet1a: 100", "labelbet2a: 0", "labelkasa: 50");
		Assert.False(Reach("Bet2"));
	}

	[Fact]
	public void DealGivesEachStakedSpotAndTheDealerTwoCardsTheSecondFaceDown()
	{
		Table();
		Host.Tap("DealButton");
		Host.Wait(3);
		Shows("GridKrupier: ");
		// With nothing staked, a deal leaves the dealer's grid empty and the deal button stays on
		// offer.
		Assert.True(Reach("DealButton"));

		Deal("Bet1 Bet3", "dwa", "trzy", "cztery", "piec", "szesc", "siedem");
		Shows("Grid3a: dwa_pik trzy_pik", "Grid2a: ", "Grid1a: cztery_pik piec_pik", "GridKrupier: szesc_pik rewers");
		Assert.Equal(new[] { 100, 0, 100 }, new[] { Zapis.zapis1a, Zapis.zapis2a, Zapis.zapis3a });
		// Both stakes are already out of the saved balance at the deal: 5000 - 200.
		Assert.Equal(4800, PlayerPrefs.GetInt("coiny", 0));
	}

	[Fact]
	public void DealReportsTheBetAchievementsForAnyStakeAllThreeSpotsAndTheLaddersTop()
	{
		Table(() => PlayerPrefs.SetInt("coiny", 30000000));
		Host.Tap("Bet1");
		// Twenty-four raises from 100 reach 7,500,000, the top of the ladder.
		for (int i = 0; i < 24; i++) Host.Tap("Bet1p");
		Deal("Bet2 Bet3");
		Shows("labelbet1a: 7500000");
		Assert.Equal(1, Logged("YOUR_ACHIEVEMENT_5_ID"));
		Assert.Equal(1, Logged("YOUR_ACHIEVEMENT_3_ID"));
		Assert.Equal(1, Logged("YOUR_ACHIEVEMENT_4_ID"));
	}

	[Fact]
	public void HitAndStandFollowTheTurnOrderAndTheLastHandHandsPlayToTheDealer()
	{
		Table();
		Deal("Bet1 Bet2 Bet3", "dziesiec", "szesc", "dziesiec", "piec", "dziesiec", "cztery", "dziesiec", "osiem", "dwa");
		// Play begins at spot 3, the highest staked spot, marked kafelka3.
		Shows("Tlo3a: kafelka3", "Tlo2a: kafelka1", "Tlo1a: kafelka1");
		Host.Tap("Passbutton");
		Shows("Tlo3a: kafelka1", "Tlo2a: kafelka3");
		Host.Tap("Losujbutton");
		// The hit draws the next listed card: 10 + 5 + 2 = 17, and the hand keeps its turn.
		Shows("Grid2a: dziesiec_pik piec_pik dwa_pik", "pkt2a: 17", "Tlo2a: kafelka3");
		Host.Tap("Passbutton");
		Shows("Tlo1a: kafelka3", "GridKrupier: dziesiec_pik rewers");
		Host.Tap("Passbutton");
		// Standing on the last hand reveals the hole card, and 10 + 8 = 18 needs no draw.
		Shows("GridKrupier: dziesiec_pik osiem_pik");
	}

	[Fact]
	public void DoubleTakesOnlyTheAddedStakeAndDrawsOneCard()
	{
		Table();
		Deal("Bet1", "piec", "szesc", "dziesiec", "siedem", "osiem");
		Host.Tap("DoubleButton");
		// Doubling adds only 100 more and draws one card: 5 + 6 + 8 = 19.
		Shows("labelbet1a: 200", "labelkasa: 4800", "Grid1a: piec_pik szesc_pik osiem_pik");
		Host.Wait(1.5);
		// 19 beats the dealer's 17 and pays twice the doubled stake: 4800 + 400.
		Shows("labelwin: 400", "labelkasa: 5200");
	}

	[Fact]
	public void SplitMovesTheSecondCardToTheBHandWithAnEqualStakeAndTheBHandPlaysFirst()
	{
		Table();
		Deal("Bet1", "osiem", "osiem", "dziesiec", "siedem", "trzy");
		Host.Tap("SplitButton1");
		Shows("labelbet1b: 100", "labelkasa: 4800", "Grid1a: osiem_pik", "Grid1b: osiem_pik", "Tlo1b: kafelka3", "Tlo1a: kafelka1");
		Host.Tap("Losujbutton");
		// 8 + 3 = 11 on the b hand, while the a hand keeps its single card.
		Shows("Grid1b: osiem_pik trzy_pik", "Grid1a: osiem_pik", "pkt1b: 11");
	}

	[Fact]
	public void DealerDrawsToSeventeenAndTheRoundSettlesBlackjackWinAndPush()
	{
		Table();
		Deal("Bet1 Bet2 Bet3", "as", "krol", "dziesiec", "dziewiec", "dziesiec", "osiem", "dziesiec", "szesc", "dwa");
		Host.Tap("Passbutton");
		Host.Tap("Passbutton");
		Shows("GridKrupier: dziesiec_pik szesc_pik dwa_pik", "pktk: 18");
		Host.Wait(1.5);
		// 550 is 250 for the blackjack on 100, 200 for 19 over 18, and 100 back for the push at
		// 18: 4700 + 550 = 5250.
		Shows("labelwin: 550", "labelkasa: 5250", "Tlo3a: kafelka4", "Tlo2a: kafelka3", "Tlo1a: kafelka1");
		Assert.Equal(5250, PlayerPrefs.GetInt("coiny", 0));
		Assert.Equal(1, Logged("ReportScore YOUR_WALLET_LEADERBOARD_ID 5250"));
		Assert.Equal(1, Logged("ReportScore YOUR_BIGGEST_WIN_LEADERBOARD_ID 550"));
		Host.Wait(1);
		Assert.True(Reach("ReBetButton") && Reach("ChangeBetButton"));
	}

	[Fact]
	public void BustEndsTheHandWithItsStakeGoneAndNoRebetBeyondTheBalance()
	{
		Table(() => PlayerPrefs.SetInt("coiny", 100));
		Deal("Bet1", "dziesiec", "szesc", "dziesiec", "siedem", "dziesiec");
		Host.Tap("Losujbutton");
		// 10 + 6 + 10 = 26 busts, and with no live hand left the dealer turns the hole card.
		Shows("Tlo1a: kafelka2", "labelbet1a: 0", "GridKrupier: dziesiec_pik siedem_pik");
		Host.Wait(2.5);
		Shows("labelkasa: 0");
		Assert.Equal(0, PlayerPrefs.GetInt("coiny", -1));
		// Rebet is withheld because a balance of 0 cannot cover the last 100 stake.
		Assert.True(Reach("ChangeBetButton") && !Reach("ReBetButton"));
	}

	[Fact]
	public void DealerStandsOnASoftSeventeenAndALowerHandLoses()
	{
		Table();
		Deal("Bet1", "dziesiec", "szesc", "szesc", "as", "dziesiec");
		Host.Tap("Passbutton");
		// 6 plus an ace counted as 11 makes 17, and the dealer stands on it.
		Shows("GridKrupier: szesc_pik as_pik", "pktk: 17");
		Host.Wait(1.5);
		Shows("labelwin: 0", "labelkasa: 4900", "Tlo1a: kafelka2");
	}

	[Fact]
	public void AcesDropByTenOnlyWhileOverTwentyOneAndAPairOfAcesIsTwelve()
	{
		Table();
		Deal("Bet1 Bet2", "as", "as", "as", "piec", "dziesiec", "siedem", "dziewiec", "trzy");
		Shows("pkt2a: 12", "pkt1a: 16");
		Host.Tap("Losujbutton");
		// 11 + 1 + 9 = 21 ends spot 2's turn without a stand.
		Shows("pkt2a: 21", "Tlo1a: kafelka3");
		Host.Tap("Losujbutton");
		// 16 + 3 = 19 keeps the ace at 11 because the total is not over 21.
		Shows("pkt1a: 19");
	}

	[Fact]
	public void SplitIsOfferedForASamePairWhenItsTurnComesAndTheBalanceCoversIt()
	{
		Table(() => PlayerPrefs.SetInt("coiny", 300));
		Deal("Bet2 Bet3", "dziesiec", "krol", "osiem", "osiem", "dziesiec", "siedem");
		// Ten and king get no split, and spot 2's eights are not offered one before their turn.
		Assert.False(Reach("SplitButton3") || Reach("SplitButton2"));
		Host.Tap("Passbutton");
		Assert.True(Reach("SplitButton2"));

		Table(() => PlayerPrefs.SetInt("coiny", 100));
		Deal("Bet1", "osiem", "osiem", "dziesiec", "siedem");
		// With the whole 100 staked, the pair of eights gets no split.
		Assert.False(Reach("SplitButton1"));
	}

	[Fact]
	public void RebetTakesTheSameStakesAgainAndDealsAtOnce()
	{
		Table();
		Deal("Bet1 Bet2", "dziesiec", "osiem", "dziesiec", "osiem", "dziesiec", "dziewiec");
		Host.Tap("Passbutton");
		Host.Tap("Passbutton");
		Host.Wait(2.5);
		Host.Tap("ReBetButton");
		Host.Wait(3);
		// Both 18s lost to 19, which left 4800, and the rebet takes 200 again.
		Shows("labelbet1a: 100", "labelbet2a: 100", "labelkasa: 4600");
		Assert.Equal(2, Host.Find("Grid1a").transform.childCount);
		Assert.Equal(2, Host.Find("Grid2a").transform.childCount);
		Assert.True(Reach("Losujbutton") && !Reach("DealButton"));
	}

	[Fact]
	public void ChangeBetReloadsAnEmptyTable()
	{
		Table();
		Deal("Bet1", "dziesiec", "osiem", "dziesiec", "dziewiec");
		Host.Tap("Passbutton");
		Host.Wait(2.5);
		Host.Tap("ChangeBetButton");
		Host.Wait(0.1);
		Shows("labelbet1a: 0", "labelkasa: 4900", "Grid1a: ", "GridKrupier: ");
		Assert.True(Reach("Bet1") && Reach("DealButton"));
	}

	[Fact]
	public void HomeClearsTheStakesAndLoadsTheMenu()
	{
		Table();
		Deal("Bet1", "dziesiec", "osiem", "dziesiec", "dziewiec");
		Host.Tap("HomeButton");
		Host.Wait(0.1);
		Shows("labelkasa: 4900");
		// The stake record is cleared, but the 100 taken at the deal does not come back.
		Assert.Equal(0, Zapis.zapis1a);
		Host.Tap("PlayButton");
		Host.Wait(3);
		Assert.True(Reach("DealButton"));
	}
}
