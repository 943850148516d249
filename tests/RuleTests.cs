// The rules the jobs rest on, driven through the game's start (Play) and its farm scene.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
	static int[] Stock(string array) { return (int[])typeof(KhoScript).GetField(array).GetValue(Kho); }
	// A machine's public field (idRun, idWait, thuhoach, timeBg), whichever MaySX* script it has.
	object Machine(string name, string field, object set = null)
	{
		foreach (MonoBehaviour c in Game.Find(name).GetComponents<MonoBehaviour>())
		{
			var f = c.GetType().GetField(field);
			if (f == null) continue;
			if (set != null) f.SetValue(c, set);
			return f.GetValue(c);
		}
		return null;
	}

	// ---- Capacity: granary SLK1 against NUMK1*50, storage SLK2 against NUMK2*50

	[Theory]
	[InlineData("plot", 1, 48, true)]
	[InlineData("plot", 1, 49, false)]
	[InlineData("plot", 2, 98, true)]
	[InlineData("tree", 1, 47, true)]
	[InlineData("tree", 1, 48, false)]
	[InlineData("animal", 1, 49, true)]
	[InlineData("animal", 1, 50, false)]
	[InlineData("animal", 2, 99, true)]
	public void A_harvest_goes_in_only_when_all_of_it_fits(string what, int level, int used, bool fits)
	{
		bool granary = what != "animal";
		SavedGame(() =>
		{
			PlayerPrefs.SetInt("LEVEL", 20);	// no level-up reward in the way
			PlayerPrefs.SetInt(granary ? "NUMK1" : "NUMK2", level);
			PlayerPrefs.SetInt(granary ? "SLK1" : "SLK2", used);
			PlayerPrefs.SetString("ListCayLN", "0#0:1:0#0#" + (Now - 100) + "#1");
		});
		string stock = what == "plot" ? "ThuHoachs" : what == "tree" ? "CayLauNams" : "SPGiaSucs";
		int n = what == "plot" ? 2 : what == "tree" ? 3 : 1;
		string screen = what == "plot" ? Do("tap Soil#1", "drag Sickle Soil#1")
			: what == "tree" ? Do("tap AppleTree") : Do("tap ChickenPenBase", "drag Hand Chicken");
		Assert.Equal(fits ? n : 0, Stock(stock)[0]);
		Assert.Equal(fits ? used + n : used, granary ? Main.SLK1 : Main.SLK2);
		if (!fits) Assert.Contains(granary ? "Notice: Granary is full!" : "Notice: Storage is full!", screen);
		NoFaults();
	}

	// Each workshop's goods are collected kind by kind, each only when all of that kind fits:
	// 3 fill the storage from 47 to exactly 50, the 1 of the next kind is refused and stays.
	[Theory]
	[InlineData("FeedMill", "ListMayTronTA", "ThucAns", "3:1:0:0:0:0")]
	[InlineData("Bakery", "ListBanhMy", "BanhMis", "3:1:0")]
	[InlineData("Dairy", "ListMayBo", "Bos", "3:1:0")]
	[InlineData("SugarMill", "ListMayDuong", "Duongs", "3:1:0")]
	[InlineData("CakeOven", "ListBanhNgot", "BanhNgots", "3:1:0")]
	[InlineData("PopcornCart", "ListMayBapRang", "BapRangs", "3:1")]
	[InlineData("Loom", "ListMayAoLen", "AoLens", "3:1:0")]
	public void Workshop_goods_go_to_storage_only_when_they_fit(string machine, string key, string stock, string done)
	{
		SavedGame(() => { PlayerPrefs.SetString(key, "-1#-1:-2:-2#0#" + done + "#2:0:0"); PlayerPrefs.SetInt("SLK2", 47); });
		string screen = Do("tap " + machine);
		Assert.Equal(new[] { 3, 0 }, Stock(stock).Take(2));
		Assert.Equal(new[] { 0, 1 }, ((int[])Machine(machine, "thuhoach")).Take(2));
		Assert.Equal(50, Main.SLK2);
		Assert.Contains("Notice: Storage is full!", screen);
		NoFaults();	// the tap goes on to open the machine's board
	}

	// ---- The machine queue: -1 an open slot, -2 a locked one; a finished batch shifts the queue

	[Fact]
	public void The_queue_fills_open_slots_stops_at_locked_ones_and_shifts_when_a_batch_is_done()
	{
		SavedGame(() =>
		{
			PlayerPrefs.SetString("ListBanhMy", "-1#-1:-2:-2#0#0:0:0#2:0:0");
			PlayerPrefs.SetString("ThuHoachs", "12,0,0,0,0,0,0,0,0");
			PlayerPrefs.SetInt("SLK1", 12);
		});
		Func<int[]> wait = () => (int[])Machine("Bakery", "idWait");
		Do("tap Bakery", "drag Bread Bakery");
		Assert.Equal(0, Machine("Bakery", "idRun"));
		Assert.Equal(new[] { -1, -2, -2 }, wait());
		Do("drag Bread Bakery");
		Assert.Equal(new[] { 0, -2, -2 }, wait());
		Assert.Contains("Notice: The queue is full.", Do("drag Bread Bakery"));
		Assert.Equal(new[] { 0, -2, -2 }, wait());
		Assert.Equal(6, Kho.ThuHoachs[0]);
		// The unlock opens the first locked slot only.
		Do("tap BtnUnlock");
		Assert.Equal(new[] { 0, -1, -2 }, wait());
		Assert.Equal(95, Main.RUBI);
		Do("drag Bread Bakery");
		Assert.Equal(new[] { 0, 0, -2 }, wait());
		Assert.Equal(3, Kho.ThuHoachs[0]);
		Assert.Contains("BoardSX: making Bread, [BtnFinish], Bread queued, Bread queued, locked slot, [BtnUnlock]", Game.Screen());

		// A bread takes 300 s: 298 s in it is still running, at 300 s the next one moves up.
		Machine("Bakery", "timeBg", (double)(Now - 298));
		Do("wait 0.1");
		Assert.Equal(new[] { 0, 0, -2 }, wait());
		int[][] after = { new[] { 0, -1, -2 }, new[] { -1, -1, -2 }, new[] { -1, -1, -2 } };
		int[] running = { 0, 0, -1 };
		for (int i = 0; i < 3; i++)
		{
			Machine("Bakery", "timeBg", (double)(Now - 300));
			Do("wait 0.1");
			Assert.Equal(running[i], Machine("Bakery", "idRun"));
			Assert.Equal(after[i], wait());
			Assert.Equal(i + 1, ((int[])Machine("Bakery", "thuhoach"))[0]);
		}
		NoFaults();
	}

	// Recipes queued behind a running batch (wait slots 1-3: Check1, Check2, Check3) leave its start time.
	[Theory]
	[InlineData("Bakery", "ListBanhMy", "0:0:0", "Bread")]
	[InlineData("Dairy", "ListMayBo", "0:0:0", "Cream")]
	[InlineData("SugarMill", "ListMayDuong", "0:0:0", "Sugar")]
	[InlineData("CakeOven", "ListBanhNgot", "0:0:0", "Cake")]
	[InlineData("PopcornCart", "ListMayBapRang", "0:0", "Popcorn")]
	[InlineData("Loom", "ListMayAoLen", "0:0:0", "Sweater")]
	public void Queuing_behind_a_running_batch_keeps_its_start_time(string machine, string key, string done, string recipe)
	{
		double started = Now - 100;
		SavedGame(() =>
		{
			PlayerPrefs.SetString(key, "0#-1:-1:-1#" + started + "#" + done + "#2:0:0");
			PlayerPrefs.SetString("ThuHoachs", "9,9,9,9,9,9,9,9,9");
			PlayerPrefs.SetString("SPGiaSucs", "9,9,9,9,9,9");
			PlayerPrefs.SetInt("NUMK1", 2);
			PlayerPrefs.SetInt("NUMK2", 2);
			PlayerPrefs.SetInt("SLK1", 81);
			PlayerPrefs.SetInt("SLK2", 54);
		});
		string drag = "drag " + recipe + " " + machine;
		Do("tap " + machine, drag, drag, drag);
		Assert.Equal(new[] { 0, 0, 0 }, (int[])Machine(machine, "idWait"));
		Assert.Equal(started, (double)Machine(machine, "timeBg"));
		NoFaults();
	}

	// A game closed longer than a running batch and the two queued behind it: all three are done.
	[Theory]
	[InlineData("FeedMill", "ListMayTronTA", "0:0:0:0:0:0", 300)]
	[InlineData("Bakery", "ListBanhMy", "0:0:0", 300)]
	[InlineData("Dairy", "ListMayBo", "0:0:0", 1200)]
	[InlineData("SugarMill", "ListMayDuong", "0:0:0", 2400)]
	[InlineData("CakeOven", "ListBanhNgot", "0:0:0", 7200)]
	[InlineData("PopcornCart", "ListMayBapRang", "0:0", 1800)]
	[InlineData("Loom", "ListMayAoLen", "0:0:0", 7200)]
	public void Batches_queued_when_the_game_was_closed_are_done_when_it_starts_again(string machine, string key, string done, int seconds)
	{
		SavedGame(() => PlayerPrefs.SetString(key, "0#0:0:-1#" + (Now - 3 * seconds - 10) + "#" + done + "#2:0:0"));
		Do("wait 0.5");
		Assert.Equal(3, ((int[])Machine(machine, "thuhoach"))[0]);
		Assert.Equal(-1, Machine(machine, "idRun"));
		NoFaults();
	}

	// A recipe of three goods shows its three costs.
	[Fact]
	public void A_three_good_recipe_shows_all_three_costs()
	{
		SavedGame(() => { PlayerPrefs.SetString("ListBanhNgot", "-1#-1:-2:-2#0#0:0:0#2:0:0"); PlayerPrefs.SetString("ThuHoachs", "2,0,0,0,0,0,0,1,0");
			PlayerPrefs.SetString("SPGiaSucs", "1,0,0,0,0,0"); });
		Do("tap CakeOven", "drag Cake CakeOven");
		Assert.Equal(0, Machine("CakeOven", "idRun"));
		Assert.NotNull(Game.Find("Line2"));
		Assert.NotNull(Game.Find("Line3"));
	}

	// A feed dragged across the mill and let go beyond it goes back to the board, not into the mill.
	[Fact]
	public void A_feed_dragged_across_the_mill_and_let_go_beyond_it_is_not_made()
	{
		SavedGame(() => { PlayerPrefs.SetString("ListMayTronTA", "-1#-1:-2:-2#0#0:0:0:0:0:0#2:0:0"); PlayerPrefs.SetString("ThuHoachs", "2,1,0,0,0,0,0,0,0"); PlayerPrefs.SetInt("SLK1", 3); });
		Assert.Contains("idle, free slot", Do("tap FeedMill"));
		Vector3 feed = Game.Find("ChickenFeed").transform.position, mill = Game.Find("FeedMill").transform.position;
		Vector3 beyond = mill + (mill - feed);
		Do(FormattableString.Invariant($"drag ChickenFeed {beyond.x},{beyond.y}"));
		Assert.Equal(-1, Machine("FeedMill", "idRun"));
		Assert.Equal(new[] { 2, 1 }, Kho.ThuHoachs[..2]);
		Assert.Contains("making ChickenFeed", Do("drag ChickenFeed FeedMill"));
		NoFaults();
	}

	// ---- Orders: rolled for the level (ImageItemShopScript.DonHang), shipped only from stock

	[Theory]
	[InlineData(1, "1,-1,-1,-1")]
	[InlineData(3, "3,2,-1,-1")]
	[InlineData(4, "4,3,0,-1")]
	[InlineData(6, "6,5,2,2")]
	[InlineData(11, "8,5,4,6")]
	public void Orders_are_rolled_from_what_the_level_unlocks(int level, string unlocked)
	{
		SavedGame(() => PlayerPrefs.SetInt("LEVEL", level));
		int[] dh = ImageItemShopScript.mItem.DonHang;
		Assert.Equal(unlocked, string.Join(",", dh));
		DonHangScript d = Game.Find("Order1").GetComponent<DonHangScript>();
		UnityEngine.Random.InitState(level);
		for (int k = 0; k < 200; k++)
		{
			// What a delivery leaves behind: the next display rolls a new order.
			d.isChuyen = true;
			Exception e = Record.Exception(() => d.setDisplay());
			Assert.True(e == null, "roll " + k + " threw " + e);
			int[][] slots = { d.value1, d.value2, d.value3, d.value4, d.value5, d.value6 };
			int n = 0;
			// Its coins are those of the items it kept: a repeated item that was dropped is not paid for.
			Assert.Equal(slots.Where(v => v[0] != -1).Sum(v => ThuHoachScript.ListThuHoach.getCoin(v[0], v[1], v[2])), d.coin);
			foreach (int[] v in slots.Where(v => v[0] != -1))
			{
				n++;
				string s = "roll " + k + " asks for " + string.Join(":", v) + " at level " + level;
				Assert.True(v[0] < 3 ? dh[v[0]] >= 0 && v[1] >= 0 && v[1] <= dh[v[0]]
					: v[0] >= 4 && v[0] - 3 <= dh[3] && v[1] >= 0 && v[1] <= (v[0] == 8 ? 1 : 2), s);
				Assert.InRange(v[2], 1, 9);
			}
			Assert.InRange(n, 1, level <= 10 ? 2 : 6);
		}
	}

	const string Order = "40#12#0:1:5#1:0:3#-1:-1:-1#-1:-1:-1#-1:-1:-1#-1:-1:-1";	// 5 corn and 3 eggs

	[Theory]
	[InlineData(5, 3, true)]
	[InlineData(4, 3, false)]
	[InlineData(5, 2, false)]
	public void An_order_ships_only_when_the_stock_covers_every_item(int corn, int eggs, bool ships)
	{
		SavedGame(() =>
		{
			PlayerPrefs.SetString("DH0", Order);
			PlayerPrefs.SetString("ThuHoachs", "0," + corn + ",0,0,0,0,0,0,0");
			PlayerPrefs.SetString("SPGiaSucs", eggs + ",0,0,0,0,0");
			PlayerPrefs.SetInt("SLK1", corn);
			PlayerPrefs.SetInt("SLK2", eggs);
		});
		string board = Do("tap Truck");
		Assert.Contains("Order1 40 coins", board);
		Assert.Equal(ships, board.Contains("Order1 40 coins " + Game.Find("Order1").GetComponent<DonHangScript>().star + " stars ready"));
		string screen = Do("tap Order1", "tap BtnShip");
		Assert.Equal(ships ? corn - 5 : corn, Kho.ThuHoachs[1]);
		Assert.Equal(ships ? eggs - 3 : eggs, Kho.SPGiaSucs[0]);
		Assert.Equal(ships ? corn - 5 : corn, Main.SLK1);
		Assert.Equal(ships ? eggs - 3 : eggs, Main.SLK2);
		Assert.Equal(!ships, Game.Find("Truck") != null);
		if (!ships) Assert.Contains("Notice: You don't have enough resource!", screen);
		NoFaults();
	}

	[Fact]
	public void The_order_rolled_after_a_delivery_is_worth_its_own_items_only()
	{
		SavedGame(() =>
		{
			PlayerPrefs.SetString("DH0", "100000#12#0:1:5#-1:-1:-1#-1:-1:-1#-1:-1:-1#-1:-1:-1#-1:-1:-1");
			PlayerPrefs.SetString("ThuHoachs", "0,5,0,0,0,0,0,0,0");
			PlayerPrefs.SetInt("SLK1", 5);
		});
		DonHangScript d = Game.Find("Order1").GetComponent<DonHangScript>();
		Do("tap Truck");
		Assert.Contains("Truck: on its way back", Do("tap Order1", "tap BtnShip", "wait 3.2"));
		Do("wait 3.2", "tap TruckBack");
		Assert.True(Main.COIN >= 120000);
		Do("tap Truck");
		// The most any order is worth: six items, nine each, at the dearest price (65).
		Assert.InRange(d.coin, 1, 6 * 9 * 65);
		Assert.Contains("Order1 " + d.coin + " coins", Game.Screen());
		NoFaults();
	}

	// ---- Level up (barScript.updateValue): LEVELSTAR, the LEVELDATA reward, 5000 more a level past 45

	[Theory]
	[InlineData(1, 9, 10, 50, 1, "ThuHoachs", 0, 5, 5, 0)]		// "50#0#1#0,0,3" (+2 wheat harvested)
	[InlineData(2, 39, 40, 100, 1, "VatPhams", 5, 1, 2, 1)]	// "100#0#1#10,5,1"
	[InlineData(5, 249, 250, 250, 2, "ThucAns", 1, 2, 5, 2)]	// "250#0#2#0,1,3:3,1,2"
	[InlineData(45, 20249, 20250, 2250, 10, "ThuHoachs", 8, 3, 5, 2)]	// "2250#0#10#0,8,3:3,3,2"
	[InlineData(46, 25249, 25250, 0, 100, "ThuHoachs", 8, 0, 2, 0)]	// past 45: "0#0#100"
	public void The_star_that_reaches_the_target_raises_the_level_and_pays_its_reward(int level, int stars, int target,
		int coins, int gems, string stock, int item, int count, int slk1, int slk2)
	{
		SavedGame(() => { PlayerPrefs.SetInt("LEVEL", level); PlayerPrefs.SetInt("STAR", stars); });
		Assert.Contains("Level " + level + " | Stars " + stars + "/" + target + " |", Game.Screen());
		string screen = Do("tap Soil#1", "drag Sickle Soil#1");
		Assert.Equal(level + 1, Main.LEVEL);
		Assert.Equal(0, Main.STAR);
		Assert.Equal(20000 + coins, Main.COIN);
		Assert.Equal(100 + gems, Main.RUBI);
		Assert.Equal(count, Stock(stock)[item]);
		Assert.Equal(slk1, Main.SLK1);
		Assert.Equal(slk2, Main.SLK2);
		int next = level + 1 <= 45 ? MainCameraScript.LEVELSTAR[level + 1] : 20250 + 5000 * (level + 1 - 45);
		Assert.Contains("Level " + (level + 1) + " | Stars 0/" + next + " | Coins " + (20000 + coins) + " | Gems " + (100 + gems), screen);
		Assert.Contains("LevelUp: LEVEL UP", screen);
		NoFaults();
	}

	// As barScript says: at most one level per call, even when the stars cover more; the stars
	// left over raise the next level at the next update, here the bar's first one at the next start.
	[Fact]
	public void One_update_raises_one_level_at_most()
	{
		SavedGame(() => PlayerPrefs.SetString("XeVe", "120#60"));
		Assert.Contains("Level 2 | Stars 50/40 | Coins 20170 | Gems 101", Do("tap TruckBack"));
		Do("key escape");
		Restart();
		NoFaults();
		Assert.Equal(3, Main.LEVEL);
		Assert.Equal(10, Main.STAR);
		Assert.Equal(1, Kho.VatPhams[5]);	// level 2's reward, "100#0#1#10,5,1"
		Assert.Contains("Level 3 | Stars 10/90 | Coins 20270 | Gems 102", Game.Screen());
	}

	// ---- The save formats, read back as they were written

	[Theory]
	[InlineData("ListSoil", "-5:0:0#1#2:{0}@-3:0:0#0", null, "Soil#1 (Soybean sprout)|Soil#2 (empty)")]
	[InlineData("ListMayTronTA", "1#0:-1:-2#{0}#2:0:1:0:0:3#3:0:0", null, "FeedMill (ChickenFeed ready, PigFeed ready, DuckFeed ready)")]
	[InlineData("ListBanhMy", "1#0:-1:-2#{0}#2:0:1#3:0:0", null, "Bakery (Bread ready, Cookie ready)")]
	[InlineData("ListMayBo", "1#0:-1:-2#{0}#2:0:1#3:0:0", null, "Dairy (Cream ready, Cheese ready)")]
	[InlineData("ListMayDuong", "1#0:-1:-2#{0}#2:0:1#3:0:0", null, "SugarMill (Sugar ready, Syrup ready)")]
	[InlineData("ListBanhNgot", "1#0:-1:-2#{0}#2:0:1#3:0:0", null, "CakeOven (Cake ready, BaconPie ready)")]
	[InlineData("ListMayBapRang", "1#0:-1:-2#{0}#0:1#3:0:0", null, "PopcornCart (ButterPopcorn ready)")]
	[InlineData("ListMayAoLen", "1#0:-1:-2#{0}#2:0:1#3:0:0", null, "Loom (Sweater ready, Hat ready)")]
	[InlineData("ListCayLN", "2#3:0:0#1#{1}#1", null, "CherryTree (CherryTree ripe)")]
	[InlineData("ListAnimalCote", "1#5:0:0#{0}:0", null, "Cow#2 (hungry)")]
	[InlineData("ListTrangTri", "3#2:0:0#-1@0#4:0:0#1", null, "Lamp|Fence")]
	[InlineData("ThuHoachs", "1,0,3,0,0,0,0,0,9", "tap Granary", "Warehouse: Granary, 0/50, Wheat 1, Soybean 3, Tomato 9,")]
	[InlineData("XeVe", "120#5", "tap TruckBack", "Stars 5/10 | Coins 20120")]
	[InlineData("DH0", Order, "tap Truck", "Order1 40 coins|Corn 5, Egg 3")]
	public void A_saved_record_is_read_back_and_written_again_as_it_was(string key, string record, string command, string shown)
	{
		string r = string.Format(record, Now, Now - 100);
		SavedGame(() => PlayerPrefs.SetString(key, r));
		Do("key escape");
		Assert.Equal(r, PlayerPrefs.GetString(key));
		Restart();
		string seen = (command != null ? Do(command) : "") + Game.Screen() + Game.List();
		foreach (string s in shown.Split('|')) Assert.Contains(s, seen);
		if (key == "ListTrangTri") Assert.Equal(-1, Game.Find("Lamp").transform.localScale.x);
		if (key.StartsWith("ListMay") || key.StartsWith("ListBanh")) Assert.True(Game.Find(shown.Split(' ')[0]).GetComponentInChildren<Animator>().GetBool("isRun"));	// a running machine works on
		NoFaults();
	}

	// ---- The guide (IsFirst): one step after the other, everything else blocked

	[Fact]
	public void The_guide_blocks_all_but_its_step()
	{
		NewGame();
		Assert.Contains("Guide arrow at Soil#1", Game.Screen());
		string[] blocked = { "Truck", "NoticeBoard", "Rock#1", "Stone#1", "Tree#1", "Bush#1", "Pond#1", "Granary", "Storage",
			"BtnArrange", "Chest", "BtnShop", "ChickenPenBase" };
		foreach (string b in blocked)
		{
			string screen = Do("tap " + b, "wait 0.6");
			foreach (string panel in new[] { "Orders:", "Warehouse:", "BoardTH:", "BoardAnimal:", "Shop:", "Chest prompt:", "Arrange mode" })
				Assert.False(screen.Contains(panel), "tap " + b + " during the guide opened " + panel);
		}
		Assert.Equal(0, Main.NUMRUONG);
		Assert.Contains("Guide arrow at BtnShop", Do("tap Soil#1", "drag Sickle Soil#2", "tap Soil#1", "drag Wheat Soil#1"));
		Assert.Contains("Shop:", Do("tap BtnShop", "wait 0.6"));
		// Only the feed mill can be bought: not a plot, an animal or another workshop.
		foreach (string[] c in new[] { new[] { "TabPlots", "ShopItem#1" }, new[] { "TabAnimals", "ShopItem#1" }, new[] { "TabMachines", "ShopItem#2" } })
		{
			Assert.Contains("Shop:", Do("tap " + c[0], "tap " + c[1], "wait 0.6"));
			Assert.Null(Game.Find("Bakery"));
		}
		Assert.Null(Game.Find("Soil#7"));
		Assert.Null(Game.Find("Chicken#2"));
		Assert.DoesNotContain("Shop:", Do("tap TabMachines", "tap ShopItem#1", "wait 0.6"));
		Assert.NotNull(Game.Find("FeedMill"));
		Assert.Equal(2000, Main.COIN);
		NoFaults();
	}

	// ---- The Background (NGUI's fall-through): the tap that opens a board arms its flag there, the next tap closes it

	[Theory]
	[InlineData("tap Soil#1|drag Sickle Soil#1|tap Soil#1", "BoardSX:")]
	[InlineData("tap Tree#1", "BoardTH:")]
	[InlineData("tap ChickenPenBase", "BoardAnimal:")]
	[InlineData("tap BtnShop|wait 0.6|tap TabDecor|tap ShopItem#1|wait 0.6|drag FenceBase 0,1|tap Fence", "DecoBoard:")]
	[InlineData("tap BtnShop|wait 0.6", "Shop:")]
	public void One_background_tap_closes_what_is_open(string open, string shown)
	{
		SavedGame();
		Assert.Contains(shown, Do(open.Split('|')));
		Assert.DoesNotContain(shown, Do("tap Background", "wait 0.6"));
	}

	// ---- Daily chests: three a day free, then a gem each

	[Theory]
	[InlineData(0, 2, true)]
	[InlineData(0, 3, false)]
	[InlineData(-1, 3, true)]
	public void Three_chests_a_day_are_free_and_then_each_costs_a_gem(int day, int opened, bool free)
	{
		SavedGame(() =>
		{
			PlayerPrefs.SetInt("LEVEL", 20);
			PlayerPrefs.SetString("DAY", DateTime.Now.AddDays(day).ToShortDateString());
			PlayerPrefs.SetInt("NumRuong", opened);
		});
		Func<int> wealth = () => Main.COIN + Main.STAR + Main.RUBI + Kho.VatPhams.Sum();
		int before = wealth(), gems = Main.RUBI;
		string screen = Do("tap Chest");
		if (free)
		{
			Assert.DoesNotContain("Chest prompt:", screen);
			Assert.True(wealth() > before, "a free chest gave nothing");
			Assert.Equal((day == 0 ? opened : 0) + 1, Main.NUMRUONG);
			NoFaults();
			return;
		}
		Assert.Contains("Chest prompt:", screen);
		Assert.Equal(before, wealth());
		Do("tap BtnOpenChest");
		Assert.True(wealth() + 1 > before, "the paid chest gave nothing");
		Assert.Contains(Main.RUBI - gems, new[] { -1, 2 });	// a gem paid, or 3 won less the gem
		Assert.Equal(opened + 1, Main.NUMRUONG);
		NoFaults();
	}

	// ---- Gem checks: the price is taken only when there are gems enough, else a notice and nothing

	[Theory]
	[InlineData("finish", 3)]
	[InlineData("finish", 2)]
	[InlineData("unlock", 5)]
	[InlineData("unlock", 4)]
	[InlineData("seed", 2)]
	[InlineData("seed", 1)]
	[InlineData("tool", 3)]
	[InlineData("tool", 2)]
	public void A_gem_price_is_paid_only_with_enough_gems(string what, int gems)
	{
		int price = what == "unlock" ? 5 : what == "seed" ? 2 : 3;
		SavedGame(() =>
		{
			PlayerPrefs.SetInt("RUBI", gems);
			PlayerPrefs.SetString("ListBanhMy", "0#" + (what == "unlock" ? "0" : "-1") + ":-2:-2#" + Now + "#0:0:0#2:0:0");
			PlayerPrefs.SetString("ListSoil", "-5:-3:0#0");
		});
		string screen = what == "finish" ? Do("tap Bakery", "tap BtnFinish")
			: what == "unlock" ? Do("tap Bakery", "tap BtnUnlock")
			: what == "seed" ? Do("tap Soil", "drag Wheat Soil", "tap BtnBuy")
			: Do("tap Stone#1", "tap Pickaxe", "tap BtnBuy");
		bool done = what == "finish" ? ((int[])Machine("Bakery", "thuhoach"))[0] == 1
			: what == "unlock" ? ((int[])Machine("Bakery", "idWait"))[1] == -1
			: what == "seed" ? Game.Find("Soil").GetComponent<DatScript>().isPlant
			: Game.Find("Stone#2") == null;
		bool enough = gems >= price;
		Assert.Equal(enough, done);
		Assert.Equal(enough ? gems - price : gems, Main.RUBI);
		if (!enough) Assert.Contains("Notice: You don't have enough Gems", screen);
		NoFaults();
	}
}
