// Jobs 1-11 of the job list, each played through the game's start as a player reaches it.
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class JobTests1 : Play
{
	/// <summary>
	/// Five "#-1:-1:-1" groups, with -1 in every field. Job08 appends them to each order's text
	/// after its first item group.
	/// </summary>
	const string NoOrder = "#-1:-1:-1#-1:-1:-1#-1:-1:-1#-1:-1:-1#-1:-1:-1";

	[Fact]
	public void Job01_NewGameStartsWithTheGuideAndASavedGameRestoresTheBar()
	{
		NewGame();
		string screen = Game.Screen();
		// A new game shows level 1 with 0 of 10 stars, 2000 coins and 20 gems, and the guide
		// points at the first plot.
		Assert.Contains("Level 1 | Stars 0/10 | Coins 2000 | Gems 20", screen);
		Assert.Contains("Guide arrow at Soil#1", screen);

		SavedGame(() => { PlayerPrefs.SetInt("LEVEL", 3); PlayerPrefs.SetInt("STAR", 50); PlayerPrefs.SetInt("COIN", 1234);
			PlayerPrefs.SetInt("RUBI", 7); PlayerPrefs.SetString("ThuHoachs", "5,0,0,0,0,0,0,0,4"); });
		screen = Game.Screen();
		// The saved values replace the new-game ones. Level 3 shows 90 as the star goal, and no
		// guide arrow appears.
		Assert.Contains("Level 3 | Stars 50/90 | Coins 1234 | Gems 7", screen);
		Assert.DoesNotContain("Guide arrow", screen);
		// The comma-separated ThuHoachs string comes back as Kho.ThuHoachs with the same counts in
		// the same order.
		Assert.Equal(new[] { 5, 0, 0, 0, 0, 0, 0, 0, 4 }, Kho.ThuHoachs);
	}

	[Fact]
	public void Job02_TheGuideLeadsStepByStepBlocksOtherTapsAndIsSavedAsDone()
	{
		NewGame();
		// These taps go to anything but the arrow's target. The next lines check that none of them
		// opened a board, the arrange mode or a chest.
		string screen = Do("tap Truck", "tap Rock#1", "tap Granary", "tap BtnArrange", "tap Chest");
		foreach (string shown in new[] { "Orders:", "BoardTH:", "Warehouse:", "Arrange mode" }) Assert.DoesNotContain(shown, screen);
		Assert.Equal(0, Main.NUMRUONG);	// no chest opened
		Assert.Contains("Guide arrow at Soil#1", screen);
		// Each step does only what the arrow names: one plot harvested and replanted leave the feed's two Wheat.
		Assert.Contains("Guide arrow at Sickle", Do("tap Soil#1"));
		Assert.Contains("Guide arrow at Soil#1", Do("drag Sickle Soil#1"));
		Assert.Contains("Guide arrow at Wheat", Do("tap Soil#1"));
		Assert.Contains("Guide arrow at BtnShop", Do("drag Wheat Soil#1"));
		Assert.Contains("Guide arrow at TabMachines", Do("tap BtnShop", "wait 0.6"));
		Assert.Contains("ShopItem#1 FeedMill", Do("tap TabMachines"));
		Assert.Contains("Guide arrow at FeedMill", Do("tap ShopItem#1", "wait 0.6", "drag FeedMillBase -1.5,1.5", "tap FeedMill"));
		Assert.Contains("Guide arrow at ChickenPen", Do("drag ChickenFeed FeedMill"));
		// "[..2]" is a C# range taking the first two counts. Index 1 is Corn, as Job03 shows with
		// "Corn 1" for "0,1,...".
		Assert.Equal(new[] { 0, 1 }, Kho.ThuHoachs[..2]);	// the feed took 2 Wheat and 1 Corn
		Assert.Contains("Guide arrow at Hand", Do("tap ChickenPenBase"));
		Assert.Contains("Guide arrow at ChickenFeed", Do("drag Hand Chicken"));
		Assert.Equal(1, Kho.SPGiaSucs[0]);
		Do("drag ChickenFeed Chicken", "tap BtnBuy");
		Assert.Contains("Chicken (producing)", Game.List());
		// "First" reads 1 once the guide is finished. After the restart the guide stays away and
		// the truck opens its orders.
		Assert.Equal(1, PlayerPrefs.GetInt("First"));

		Restart();
		Assert.DoesNotContain("Guide arrow", Game.Screen());
		Assert.Contains("Orders:", Do("tap Truck"));
	}

	[Fact]
	public void Job03_PlantFromStockOrBuyTheSeedForGems()
	{
		// The only seed in stock is one Corn. The plot must be harvested and tapped before its
		// seed board opens.
		SavedGame(() => PlayerPrefs.SetString("ThuHoachs", "0,1,0,0,0,0,0,0,0"));
		Do("tap Soil#3", "drag Sickle Soil#3", "tap Soil#3");
		// Two right taps page to seeds with none in stock. Two left taps page back to Corn.
		Assert.Contains("Potato 0, Strawberry 0, Tomato 0", Do("tap BtnRight", "tap BtnRight"));
		Assert.Contains("Corn 1", Do("tap BtnLeft", "tap BtnLeft"));
		Do("drag Corn Soil#3");
		Assert.Contains("Soil#3 (Corn sprout)", Game.List());
		// The single Corn is used up here, so the next plot can only get Corn through the gem
		// panel.
		Assert.Equal(0, Kho.ThuHoachs[1]);

		Do("tap Soil#4", "drag Sickle Soil#4", "tap Soil#4");
		Assert.Contains("Gem panel: Corn 1", Do("drag Corn Soil#4"));
		// A saved game starts with 100 gems, so 98 means the Corn seed cost 2 gems.
		Assert.Contains("Gems 98", Do("tap BtnBuy"));
		Assert.Contains("Soil#4 (Corn sprout)", Game.List());
	}

	[Fact]
	public void Job04_ACropRipensOverItsTimeAndTheHarvestFillsTheGranaryUpToItsRoom()
	{
		double now = Now;
		// Two plots are separated by '@'. The first was planted 50 s ago and is not yet ripe. The
		// second was planted an hour ago.
		SavedGame(() => { PlayerPrefs.SetInt("SLK1", 47); PlayerPrefs.SetString("ListSoil", "-5:-3:0#1#0:" + (now - 50) + "@-3:-3:0#1#0:" + (now - 3600)); });
		Assert.Contains("Soil#1 (Wheat almost)", Game.List());
		Assert.DoesNotContain("BoardTH:", Do("tap Soil#1"));
		// Moving the planting time 10 s earlier lets the next frame find the crop ripe.
		Game.Find("Soil#1").GetComponent<DatScript>().Crop.GetComponent<CropScript>().TimePlant -= 10;
		Do("wait 0.1");
		Assert.Contains("Soil#1 (Wheat ripe)", Game.List());
		// The harvest gives 1 star of the 10 that level 1 needs, and 2 Wheat.
		Assert.Contains("Stars 1/10", Do("tap Soil#1", "drag Sickle Soil#1"));
		Assert.Equal(2, Kho.ThuHoachs[0]);
		Assert.Contains("Soil#1 (empty)", Game.List());

		// SLK1 started at 47, and the first harvest added to it. The second harvest does not fit,
		// so the plot stays ripe and Wheat stays at 2.
		Assert.Contains("Notice: Granary is full!", Do("tap Soil#2", "drag Sickle Soil#2"));
		Assert.Equal(2, Kho.ThuHoachs[0]);
		Assert.Contains("Soil#2 (Wheat ripe)", Game.List());
	}

	[Fact]
	public void Job05_TheShopSellsAndPlacesAPlotAndRefusesOneDroppedOnAnother()
	{
		SavedGame();
		// A plot costs 1 coin. The saved game's 20000 coins become 19999 once it is placed.
		Assert.Contains("ShopItem#1 Soil 1", Do("tap BtnShop", "wait 0.6"));
		string screen = Do("tap TabAnimals", "tap TabDecor", "tap TabTrees", "tap TabMachines", "tap TabAnimals");
		Assert.Contains("ShopItem#6 Duck 2150", screen);
		Assert.DoesNotContain("ShopItem#7", screen);	// each tab is filled once only
		// Buying an item closes the shop so the item can be dragged into place.
		Assert.DoesNotContain("Shop:", Do("tap TabPlots", "tap ShopItem#1", "wait 0.6"));
		Assert.Contains("Coins 19999", Do("drag Soil#7 0,-5"));
		Do("tap BtnShop", "wait 0.6", "tap ShopItem#1", "wait 0.6");
		// A plot dropped onto another plot is removed and not charged for, so the coins stay at
		// 19999.
		Assert.Contains("Coins 19999", Do("drag Soil#8 Soil#7"));
		Assert.Null(Game.Find("Soil#8"));
		Assert.Contains("Shop:", Do("tap BtnShop", "wait 0.6"));
		Assert.DoesNotContain("Shop:", Do("tap BtnCloseShop", "wait 0.6"));
		Assert.NotNull(Game.Find("BtnShop"));

		Do("key escape");
		// Saved plots are joined by '@', so seven parts mean seven plots.
		Assert.Equal(7, PlayerPrefs.GetString("ListSoil").Split('@').Length);
	}

	[Fact]
	public void Job06_AnimalsAreBoughtIntoTheirPenFedAndCollectedFrom()
	{
		// One timestamp from an hour ago is used for all four fields of the pen's entry.
		string t = (Now - 3600).ToString();
		SavedGame(() => { PlayerPrefs.SetInt("LEVEL", 5); PlayerPrefs.SetString("ListAnimalCote", "0#5:2.5:0#" + t + ":" + t + ":" + t + ":" + t);
			PlayerPrefs.SetString("ThucAns", "1,0,0,0,0,0"); PlayerPrefs.SetInt("SLK2", 49); });
		// 20000 - 19860 = 140 coins for the chicken. The pen already holds four chickens, so the
		// new one is Chicken#5.
		Assert.Contains("Coins 19860", Do("tap BtnShop", "wait 0.6", "tap TabAnimals", "tap ShopItem#1", "wait 0.6", "drag Chicken#5 ChickenPen"));
		Assert.Contains("Chicken#5 (hungry)", Game.List());
		string screen = Do("tap BtnShop", "wait 0.6", "tap ShopItem#1", "wait 0.6", "drag Chicken#6 ChickenPen");
		// The sixth chicken is refused and not charged for, and it is removed from the scene.
		Assert.Contains("Notice: Chicken coop is full!", screen);
		Assert.Contains("Coins 19860", screen);
		Assert.Null(Game.Find("Chicken#6"));

		// At level 5 the goal shows 250. Collecting the first egg gives 1 star and puts 1 egg in
		// SPGiaSucs[0].
		Assert.Contains("Stars 1/250", Do("tap ChickenPenBase", "drag Hand Chicken"));
		Assert.Equal(1, Kho.SPGiaSucs[0]);
		Do("drag ChickenFeed Chicken");
		// The one feed in ThucAns[0] is used, and Chicken#1 starts producing.
		Assert.Equal(0, Kho.ThucAns[0]);
		Assert.Contains("Chicken#1 (producing)", Game.List());
		// Moving the start time 5 s earlier lets the next frame find the chicken ready.
		Game.Find("Chicken#1").GetComponent<AnimalScript>().TimeBg -= 5;
		Do("wait 0.1");
		Assert.Contains("Chicken#1 (ready)", Game.List());

		Do("drag Hand Chicken#2", "drag Hand Chicken#3");	// the storage is full after the second egg
		Assert.Equal(2, Kho.SPGiaSucs[0]);
		Assert.Contains("Chicken#3 (ready)", Game.List());
	}

	[Fact]
	public void Job07_AWorkshopQueuesRecipesFinishesThemAndIsCollectedIntoStorage()
	{
		SavedGame(() => { PlayerPrefs.SetString("ListBanhMy", "-1#-1:-2:-2#0#0:0:0#2:1:0"); PlayerPrefs.SetString("ThuHoachs", "6,0,0,0,0,0,0,0,0"); PlayerPrefs.SetInt("SLK1", 6); });
		// The saved ListBanhMy gives the bakery one free slot and one locked slot.
		Assert.Contains("BoardSX: idle, free slot, locked slot", Do("tap Bakery"));
		Assert.Contains("making Bread", Do("drag Bread Bakery"));
		Assert.Contains("Bread queued, locked slot", Do("drag Bread Bakery"));
		// Two Breads used all 6 Wheat, which is 3 each.
		Assert.Equal(0, Kho.ThuHoachs[0]);
		Assert.Contains("Notice: The queue is full.", Do("drag Cookie Bakery"));
		string screen = Do("tap BtnUnlock");
		// Unlocking the slot cost 5 gems (100 to 95), and the queued Bread moved into it.
		Assert.Contains("Gems 95", screen);
		Assert.Contains("Bread queued, free slot", screen);
		// No Wheat is left, so the Cornbread is refused.
		Assert.Contains("Notice: You don't have enough resource.", Do("drag Cornbread Bakery"));

		screen = Do("tap BtnFinish");
		// Finishing the Bread being made cost 3 gems (95 to 92). The queued Bread then starts.
		Assert.Contains("Gems 92", screen);
		Assert.Contains("making Bread, [BtnFinish], free slot", screen);
		Game.Find("Bakery").GetComponent<MaySXBanhMyScript>().timeBg -= 300;	// Bread takes 300 s
		Assert.Contains("BoardSX: idle", Do("wait 0.1"));
		Assert.Contains("Stars 1/10", Do("tap Bakery"));
		Assert.Equal(2, Kho.BanhMis[0]);
		// Both Breads are collected into storage: BanhMis[0] and SLK2 each read 2.
		Assert.Equal(2, Main.SLK2);
	}

	[Fact]
	public void Job08_AnOrderIsShippedByTruckAndPaidWhenItComesBack()
	{
		SavedGame(() => { PlayerPrefs.SetInt("LEVEL", 5); PlayerPrefs.SetString("ThuHoachs", "3,0,0,0,0,0,0,0,0"); PlayerPrefs.SetInt("SLK1", 3);
			// DH0 and DH1 hold orders that the board shows as 30 and 50 coins.
			PlayerPrefs.SetString("DH0", "30#0#1:0:5" + NoOrder); PlayerPrefs.SetString("DH1", "50#0#0:0:2" + NoOrder); });
		Assert.Contains("Orders: Order1 30 coins", Do("tap Truck"));
		// The first order cannot be filled from the 3 Wheat, so it is not shipped and the truck
		// stays.
		Assert.Contains("Notice: You don't have enough resource!", Do("tap BtnShip"));
		Assert.NotNull(Game.Find("Truck"));

		Do("tap NoticeBoard");
		// The picked order is drawn at scale 1.2.
		Assert.Equal(1.2f, Game.Find("Order1").transform.localScale.x);	// opened again, the first order is still picked
		string screen = Do("tap Order2");
		// The star reward is read off the screen and checked against the bar after payment.
		Match order = Regex.Match(screen, @"Order2 50 coins (\d+) stars ready");
		Assert.True(order.Success, screen);
		Assert.Contains("Wheat 2", screen);
		Assert.Contains("Truck: away", Do("tap BtnShip"));
		// The second order took 2 Wheat, leaving 1 of 3.
		Assert.Equal(1, Kho.ThuHoachs[0]);
		// A tap on the truck before it is back keeps its payout for when it is.
		Assert.Contains("Truck: back, tap TruckBack", Do("wait 3.2", "tap TruckBack", "wait 3.2"));
		screen = Do("tap TruckBack");
		// Coins go from 20000 to 20050. STAR started at 0, so the bar shows exactly the order's
		// star reward.
		Assert.Contains("Stars " + order.Groups[1].Value + "/250 | Coins 20050", screen);
		Assert.DoesNotContain("Truck:", screen);
	}

	[Fact]
	public void Job09_ObstaclesAreClearedWithTheirToolFromStockOrForGems()
	{
		// VatPhams[1] is the Dynamite and VatPhams[6] the Saw, as the later checks show.
		SavedGame(() => { PlayerPrefs.SetInt("LEVEL", 5); PlayerPrefs.SetString("VatPhams", "0,1,0,0,0,0,1,0,0,0,0"); });
		Assert.Contains("BoardTH: Dynamite 1", Do("tap Rock#1"));
		// Dynamite from stock clears the rock for 8 stars.
		Assert.Contains("Stars 8/250", Do("tap Dynamite"));
		Assert.Null(Game.Find("Rock#2"));
		Assert.Equal(0, Kho.VatPhams[1]);

		Assert.Contains("Gem panel: Pickaxe 1", Do("tap Stone#1", "tap Pickaxe"));
		// The stone gives 4 stars (8 to 12). The Pickaxe was bought for 3 gems (100 to 97), and no
		// coins were spent.
		Assert.Contains("Stars 12/250 | Coins 20000 | Gems 97", Do("tap BtnBuy"));
		Assert.Null(Game.Find("Stone#2"));

		// The tree gives 8 stars (12 to 20) and uses the Saw from stock. Its trunk stays for a
		// while after the tap.
		Assert.Contains("Stars 20/250", Do("tap Tree#1", "tap Saw"));
		Assert.NotNull(Game.Find("Tree#2"));	// the trunk falls first
		Do("wait 3");
		Assert.Null(Game.Find("Tree#2"));
		Assert.Equal(0, Kho.VatPhams[6]);
	}

	[Fact]
	public void Job10_AFruitTreeIsPlacedRipensGivesFruitDiesAndIsCutDown()
	{
		string tree = "0#4:1:0#2#" + (Now - 10) + "#0";	// an apple tree with two of its three harvests done
		SavedGame(() => { PlayerPrefs.SetInt("LEVEL", 5); PlayerPrefs.SetInt("SLK1", 47); PlayerPrefs.SetString("ListCayLN", tree);
			PlayerPrefs.SetString("VatPhams", "0,0,0,0,0,0,1,0,0,0,0"); });
		// The pear tree costs 220 coins (20000 to 19780).
		Assert.Contains("Coins 19780", Do("tap BtnShop", "wait 0.6", "tap TabTrees", "tap ShopItem#2", "wait 0.6", "drag PearTree 0,1"));
		Assert.Contains("PearTree (PearTree seedling)", Game.List());
		// Tapping the ripe apple tree harvests it for 15 stars, and apple stock reads 3.
		Assert.Contains("Stars 15/250", Do("tap AppleTree"));
		Assert.Equal(3, Kho.CayLauNams[0]);

		Game.Find("PearTree").GetComponent<CayLauNamScript>().TimePlant -= 5;
		Do("wait 0.1");
		Assert.Contains("PearTree (PearTree ripe)", Game.List());
		// SLK1 starts at 47, so the pear harvest is refused: stars stay at 15 and pear stock at 0.
		Assert.Contains("Stars 15/250", Do("wait 2.5", "tap PearTree"));
		Assert.Contains("Notice: Granary is full!", Game.Screen());
		Assert.Equal(0, Kho.CayLauNams[1]);

		Game.Find("AppleTree").GetComponent<CayLauNamScript>().TimePlant -= 5;
		Do("wait 0.1");
		// After the third harvest, the apple tree dies once its time has passed.
		Assert.Contains("AppleTree (AppleTree dead)", Game.List());
		Assert.Contains("BoardTH: Saw 1", Do("tap AppleTree"));
		Assert.Equal(3, Kho.CayLauNams[0]);
		// Cutting the dead tree with the Saw from stock gives 8 stars (15 to 23).
		Assert.Contains("Stars 23/250", Do("tap Saw"));
		Assert.Null(Game.Find("AppleTree"));
		Do("key escape");
		Assert.StartsWith("1#0:1", PlayerPrefs.GetString("ListCayLN"));	// the pear tree only
		Assert.DoesNotContain("@", PlayerPrefs.GetString("ListCayLN"));
	}

	[Fact]
	public void Job11_ADecorationIsPlacedFlippedAndRemoved()
	{
		SavedGame();
		// The fence costs 20 coins (20000 to 19980).
		Assert.Contains("Coins 19980", Do("tap BtnShop", "wait 0.6", "tap TabDecor", "tap ShopItem#1", "wait 0.6", "drag FenceBase 0,1"));
		// A bench dropped onto the fence is refused, not charged for and removed.
		Assert.Contains("Coins 19980", Do("tap BtnShop", "wait 0.6", "tap ShopItem#2", "wait 0.6", "drag BenchBase Fence"));
		Assert.Null(Game.Find("Bench"));
		Assert.Contains("DecoBoard: [BtnFlip], [BtnRemove]", Do("tap Fence"));
		Do("tap BtnFlip", "key escape");
		// A single entry starting "0#0:1" is saved. Its last field, -1, comes from the flip.
		Assert.Matches(@"^0#0:1[^#]*#-1$", PlayerPrefs.GetString("ListTrangTri"));

		Restart();
		// The flip is restored as an x scale of -1.
		Assert.Equal(-1, Game.Find("Fence").transform.localScale.x);
		Do("tap Fence", "tap BtnRemove");
		Assert.Null(Game.Find("Fence"));
		Do("key escape");
		// Removing the only decoration leaves an empty string.
		Assert.Equal("", PlayerPrefs.GetString("ListTrangTri"));
	}
}
