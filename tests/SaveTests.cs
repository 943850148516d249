// What leaving the farm saves, played through the game's start (Play) as a player reaches it.
using UnityEngine;
using Xunit;

public class SaveTests : Play
{
	// The truck's payout is saved with the rest, whichever way the player leaves (or the game is closed)
	// while the truck is away: the next start has it back, and once paid it is not paid again after leaving with BtnBack.
	[Theory]
	[InlineData("key escape")]
	[InlineData("tap BtnBack")]
	[InlineData("quit")]
	public void The_truck_payout_is_kept_over_leaving_and_paid_once(string leave)
	{
		SavedGame(() => { PlayerPrefs.SetInt("LEVEL", 5); PlayerPrefs.SetString("ThuHoachs", "3,0,0,0,0,0,0,0,0"); PlayerPrefs.SetInt("SLK1", 3);
			PlayerPrefs.SetString("DH0", "30#0#0:0:2#-1:-1:-1#-1:-1:-1#-1:-1:-1#-1:-1:-1#-1:-1:-1"); });
		Assert.Contains("Truck: away", Do("tap Truck", "tap Order1", "tap BtnShip"));
		Do(leave);
		Assert.Equal("", PlayerPrefs.GetString("DH0"));	// the shipped order is not kept: the next display rolls a new one
		Restart();
		Assert.Contains("Truck: back, tap TruckBack", Game.Screen());
		Assert.Contains("Coins 20030", Do("tap TruckBack"));
		Do("tap BtnBack");
		Restart();
		Assert.DoesNotContain("Truck:", Game.Screen());
		Assert.Equal(20030, Main.COIN);
	}

	// A bought tree is new only until its first drop: moving it in arrange mode neither pays nor
	// lists it again.
	[Fact]
	public void A_bought_tree_moved_in_arrange_mode_is_paid_and_saved_once()
	{
		SavedGame(() => PlayerPrefs.SetInt("LEVEL", 5));
		Do("tap BtnShop", "wait 0.6", "tap TabTrees", "tap ShopItem#1", "wait 0.6", "drag AppleTree 0,1", "tap BtnArrange");
		Assert.Contains("Coins 19840", Do("drag AppleTree 2,1", "tap BtnArrange"));
		Assert.Single(ListCayLNScript.ListMay);
		Do("tap BtnBack");
		Restart();
		Assert.Single(ListCayLNScript.ListMay);
		Assert.Equal(19840, Main.COIN);
	}
}
