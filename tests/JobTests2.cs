// Jobs 12-22 of the job list, each played through the game's start as a player reaches it.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class JobTests2 : Play
{
	/// <summary>
	/// The text follows the current culture's short date. The tests store it as DAY next to a count
	/// meant for today.
	/// </summary>
	static string Today { get { return DateTime.Now.ToShortDateString(); } }

	// Runs frames until done (downloads from the stand-in server finish on their own time).
	void Until(Func<bool> done)
	{
		// The loop runs at most 600 frames with a 5 ms sleep before each, which is at least 3 s of
		// waiting. The assert after it fails if the condition still does not hold.
		for (int i = 0; i < 600 && !done(); i++) { Thread.Sleep(5); Game.Frames(1); }
		Assert.True(done());
	}

	static void Near(float x, float y, Vector3 p)
	{
		// Only x and y are checked, each within 0.05. z is not checked.
		Assert.InRange(p.x, x - 0.05f, x + 0.05f);
		Assert.InRange(p.y, y - 0.05f, y + 0.05f);
	}

	[Fact]
	public void Job12_WarehousesShowStockAndUpgradeWithGoodsAndGems()
	{
		SavedGame(() =>
		{
			PlayerPrefs.SetInt("LEVEL", 5);
			PlayerPrefs.SetInt("SLK1", 5);
			PlayerPrefs.SetInt("SLK2", 5);
			PlayerPrefs.SetString("ThuHoachs", "3,2,0,0,0,0,0,0,0");
			PlayerPrefs.SetString("VatPhams", "0,0,0,1,0,1,0,0,1,1,1");
		});
		// SLK1's 5 is shown as 5/50, matching Wheat 3 plus Corn 2.
		Assert.Contains("Warehouse: Granary, 5/50, Wheat 3, Corn 2, [BtnUpgrade]", Do("tap Granary"));
		Assert.Contains("Enlarge capacity to 100 with 8 Gems", Do("tap BtnUpgrade"));
		Assert.Contains("Success: Upgrade successful!", Do("tap BtnUpgradeNow"));
		// The upgrade cost 8 gems (100 to 92) and gave 10 stars.
		Assert.Equal(new[] { 2, 92, 10 }, new[] { Main.NUMK1, Main.RUBI, Main.STAR });
		// The goods at indexes 3 and 5 were used. Index 7 was 0 already.
		Assert.Equal(new[] { 0, 0, 0 }, new[] { Kho.VatPhams[3], Kho.VatPhams[5], Kho.VatPhams[7] });

		Assert.Contains("Warehouse: Storage, 3/50, Brick 1, Tape 1, Paint 1, [BtnUpgrade]", Do("wait 2.5", "tap Storage"));
		Assert.Contains("Enlarge capacity to 100, Storage", Do("tap BtnUpgrade"));
		Do("tap BtnUpgradeNow");
		// The storage upgrade used the three goods at indexes 8 to 10 and no gems (still 92). It
		// raised stars from 10 to 20.
		Assert.Equal(new[] { 2, 92, 20 }, new[] { Main.NUMK2, Main.RUBI, Main.STAR });
		Assert.Equal(new[] { 0, 0, 0 }, new[] { Kho.VatPhams[8], Kho.VatPhams[9], Kho.VatPhams[10] });
	}

	/// <summary>
	/// Coins, stars and every good are added into one number, so any of these rewards makes it
	/// grow.
	/// </summary>
	int Others() { return Main.COIN + Main.STAR + Kho.VatPhams.Sum(); }

	// A chest gives coins, stars or a good, or else exactly 3 gems.
	void AssertChestPaid(int others0, int gems0, int cost)
	{
		// With 100 gems and a cost of 1, the chest passes either with 99 gems and a larger Others,
		// or with 102 gems and Others unchanged.
		Assert.True(Main.RUBI == gems0 - cost && Others() > others0 || Main.RUBI == gems0 - cost + 3 && Others() == others0,
			"chest: gems " + gems0 + " -> " + Main.RUBI + ", others " + others0 + " -> " + Others());
	}

	[Fact]
	public void Job13_ThirdChestOfTheDayIsFreeAndTheFourthCostsAGem()
	{
		// With two chests already opened today, the third one opens with no prompt and costs
		// nothing.
		SavedGame(() => { PlayerPrefs.SetInt("LEVEL", 5); PlayerPrefs.SetString("DAY", Today); PlayerPrefs.SetInt("NumRuong", 2); });
		int others = Others(), gems = Main.RUBI;
		Assert.DoesNotContain("Chest prompt", Do("tap Chest"));
		AssertChestPaid(others, gems, 0);
		Assert.Equal(3, Main.NUMRUONG);

		Do("key escape");
		Restart();
		others = Others(); gems = Main.RUBI;
		Assert.Contains("Chest prompt", Do("tap Chest"));
		// The fourth chest only prompts at first, and no gem is taken until BtnOpenChest.
		Assert.Equal(gems, Main.RUBI);
		Do("tap BtnOpenChest");
		AssertChestPaid(others, gems, 1);
		Assert.Equal(4, Main.NUMRUONG);
	}

	[Fact]
	public void Job14_StarsRaiseTheLevelPayTheRewardAndUnlockOrderItems()
	{
		// 39 stars at level 2: the 1 star from one harvest reaches level 3, and the count restarts
		// at 0 of 90.
		SavedGame(() => { PlayerPrefs.SetInt("LEVEL", 2); PlayerPrefs.SetInt("STAR", 39); });
		// Order item 1 reads -1 before the level up and 2 after it.
		Assert.Equal(-1, ImageItemShopScript.mItem.DonHang[1]);
		string screen = Do("tap Soil#1", "drag Sickle Soil#1");
		// Level 2's reward: 100 coins, 1 gem and a good (VatPhams[5]).
		Assert.Contains("Level 3 | Stars 0/90 | Coins 20100 | Gems 101", screen);
		Assert.Contains("LevelUp: LEVEL UP", screen);
		Assert.Equal(1, Kho.VatPhams[5]);
		Assert.Equal(2, ImageItemShopScript.mItem.DonHang[1]);
	}

	[Fact]
	public void Job15_ArrangeModeMovesBuildingsAndKeepsThePlaces()
	{
		SavedGame();
		Assert.Contains("Arrange mode", Do("tap BtnArrange"));
		// The last two drags drop a building onto another one.
		Do("drag Granary -5,2", "drag ChickenPenBase 6,-0.5", "drag Storage Granary", "drag Soil#1 Soil#2");
		Assert.DoesNotContain("Arrange mode", Do("tap BtnArrange"));
		Do("key escape");
		Restart();
		Near(-5, 2, Game.Find("Granary").transform.position);
		Near(6, -0.5f, Game.Find("ChickenPen").transform.position);
		// Storage and Soil#1 are found away from the buildings they were dropped on, at places
		// they were not dragged to.
		Near(-8, -1, Game.Find("Storage").transform.position);
		Near(-5, -3, Game.Find("Soil#1").transform.position);
	}

	[Fact]
	public void Job16_CameraPansAndZoomsWithinLimitsAndBackgroundTapsCloseBoards()
	{
		SavedGame();
		Camera cam = Camera.main;
		// A building moved or a seed dragged onto a plot reaches the Background too, which pans only for its own drags.
		Do("tap BtnArrange", "drag GranaryBase -5,4", "tap BtnArrange", "tap Soil#1", "drag Sickle Soil#1", "tap Soil#1", "drag Wheat Soil#1");
		Assert.Contains("Soil#1 (Wheat sprout)", Game.List());
		// After all these drags the camera is still at the origin.
		Near(0, 0, cam.transform.position);
		Do("drag Background 3,0");
		Assert.InRange(cam.transform.position.x, -3.5f, -0.5f);
		Do("drag Background 3,0", "drag Background 3,0", "drag Background 3,0");
		// The limit is -1.68 × 2.2 = -3.696. Four drags of 3 would otherwise reach -12.
		Near(-1.68f * (7.7f - 5.5f), 0, cam.transform.position);
		Do("pinch IN");
		// 5.5 is the largest size, so pinching in there changes nothing.
		Assert.Equal(5.5f, cam.orthographicSize);
		Do("pinch OUT");
		Assert.Equal(4.5f, cam.orthographicSize, 3);
		Do("pinch OUT", "pinch OUT", "pinch OUT");
		// Each pinch out takes 1 off the size. Three more from 4.5 would reach 1.5, but the size
		// stops at 2.
		Assert.Equal(2f, cam.orthographicSize);
		Assert.Contains("BoardTH", Do("tap Soil#2"));
		// A tap on the Background closes the open board.
		Assert.DoesNotContain("BoardTH", Do("tap Background"));
	}

	[Fact]
	public void Job17_SoundAndMusicTogglesAreKept()
	{
		SavedGame();
		Assert.True(FarmAudios.Instance.bg1Sound.isPlaying);
		Do("tap BtnSound", "tap BtnMusic");
		Assert.False(FarmAudios.Instance.bg1Sound.isPlaying);
		Do("key escape");
		Restart();
		Assert.False(FarmAudios.OnSound);
		Assert.False(FarmAudios.OnMusic);
		// Both toggles read off after the restart, and the music stays stopped until it is
		// switched on again.
		Assert.False(FarmAudios.Instance.bg1Sound.isPlaying);
		Do("tap BtnMusic");
		Assert.True(FarmAudios.Instance.bg1Sound.isPlaying);
	}

	[Fact]
	public void Job18_LeavingSavesTheFarmAndTheNextStartRestoresIt()
	{
		SavedGame(() => PlayerPrefs.SetInt("LEVEL", 10));
		Do("tap Soil#1", "drag Sickle Soil#1", "wait 0.5");
		Do("tap BtnShop", "wait 0.6", "tap TabMachines", "tap ShopItem#1", "wait 0.6", "drag FeedMillBase -1.5,1.5");
		Do("tap BtnShop", "wait 0.6", "tap TabDecor", "tap ShopItem#1", "wait 0.6", "drag FenceBase 0,1", "tap Fence", "tap BtnFlip");
		int wheat = Kho.ThuHoachs[0], coins = Main.COIN, stars = Main.STAR;
		// 20000 - 1000 for the feed mill - 20 for the fence = 18980 coins.
		Assert.True(wheat > 0 && coins == 20000 - 1000 - 20 && stars > 0);
		Do("key escape");
		Assert.True(Game.Exited);

		Restart();
		Assert.Equal(new[] { wheat, coins, stars, 10 }, new[] { Kho.ThuHoachs[0], Main.COIN, Main.STAR, Main.LEVEL });
		Assert.Contains("Soil#1 (empty)", Game.List());
		Assert.Contains("Soil#2 (Wheat ripe)", Game.List());
		Near(-1.5f, 1.5f, Game.Find("FeedMill").transform.position);
		Near(0, 1, Game.Find("Fence").transform.position);
		Assert.Equal(-1f, Game.Find("Fence").transform.localScale.x);
	}

	[Fact]
	public void Job19_MoreGamesFillFromTheFeedOpenTheirLinkAndAFailedFeedQuits()
	{
		SavedGame();
		MoreGameLoad more = Game.Find("MoreGames").GetComponent<MoreGameLoad>();
		// The fifth tile having a collider is taken as the sign that the feed has been read.
		Until(() => Game.Find("Game5").GetComponent<BoxCollider2D>() != null);
		Assert.Equal(AdServer.Names.Take(5), more.Games.Select(g => g.NameGame));
		Assert.EndsWith("/img/0.png", more.Games[0].Render.sprite.name);
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		// Console output is captured to read the OpenURL line, and the finally block restores the
		// console even if the tap throws.
		try { Do("tap Game1"); } finally { Console.SetOut(console); }
		Assert.Contains("OpenURL: " + more.Games[0].LinkGame, printed.ToString());
		Assert.Contains("appid=00000000-0000-0000-0000-000000000000", more.Games[0].LinkGame);

		Game.Dispose();
		// A new host is started with the extra argument "off". The test then expects it to exit
		// and to have called Application.Quit.
		Game = new FarmHost(Prefs, "farm", "off");
		Engine.RealTime = false;
		Until(() => Game.Exited);
		Assert.Contains("Application.Quit", Game.Screen());
	}

	[Fact]
	public void Job20_ShareAdClicksAndTheBackButton()
	{
		SavedGame(() => { PlayerPrefs.SetString("DAY", Today); PlayerPrefs.SetInt("NumClick", 4); });
		Assert.Contains("Share requested", Do("tap BtnShare"));
		// Five paid clicks a day: the fifth pays 5 gems, the sixth nothing.
		Assert.Contains("Gems 105", Do("adclick"));
		Assert.Contains("Gems 105", Do("adclick"));
		Assert.Contains("LoadLevel: Menu", Do("tap BtnBack"));
		Assert.True(Game.Exited);
		Restart();
		Assert.Equal(105, Main.RUBI);
		// The sixth click is counted neither in gems nor in NUMCLICK.
		Assert.Equal(5, Main.NUMCLICK);
	}

	[Fact]
	public void Job21_ViewImageShowsItsDownloadAtATenth()
	{
		SavedGame();
		GameObject view = Game.Find("ViewImage");
		// The check is an exact float comparison with 0.1f, and the loop waits until it holds.
		Until(() => view.transform.localScale.x == 0.1f);
		Sprite s = view.GetComponent<SpriteRenderer>().sprite;
		Assert.EndsWith("/img/0.png", s.name);
		// The width comes from the PNG header that Texture2D.LoadImage reads.
		Assert.Equal(AdServer.ImageWidth, s.texture.width);
		Assert.Equal(new Vector3(0.1f, 0.1f, 0.1f), view.transform.localScale);
	}

	[Fact]
	public void Job22_MatchThreeGridHidesRunsOfThreeAndShowsThemAgain()
	{
		if (Game != null) Game.Dispose();
		// Seed 3 is set before the host starts, so every run builds the same grid.
		UnityEngine.Random.seed = 3;
		Game = new FarmHost(Prefs, "board");
		Engine.RealTime = false;
		string[] rows = Game.Screen().Trim().Split('\n');
		Assert.Equal(8, rows.Length);
		char[,] c = new char[8, 8];
		for (int i = 0; i < 8; i++)
			for (int j = 0; j < 8; j++) c[i, j] = rows[i].Split(' ')[j][0];
		// Cells in a row or column run of three or more of one colour.
		bool[,] run = new bool[8, 8];
		// j stops at 5, so every triple ends by index 7. The same loop checks rows through c[i, j]
		// and columns through c[j, i].
		for (int i = 0; i < 8; i++)
			for (int j = 0; j < 6; j++)
			{
				if (c[i, j] == c[i, j + 1] && c[i, j] == c[i, j + 2]) run[i, j] = run[i, j + 1] = run[i, j + 2] = true;
				if (c[j, i] == c[j + 1, i] && c[j, i] == c[j + 2, i]) run[j, i] = run[j + 1, i] = run[j + 2, i] = true;
			}
		StringBuilder hidden = new StringBuilder();
		for (int i = 0; i < 8; i++)
			for (int j = 0; j < 8; j++) hidden.Append(run[i, j] ? '.' : c[i, j]).Append(j < 7 ? " " : "\n");
		// The seed-3 grid has at least one run, so the first space has something to hide.
		Assert.Contains('.', hidden.ToString());
		Assert.Equal(hidden.ToString(), Do("key space"));
		// A second space shows the original grid again, row for row.
		Assert.Equal(string.Join("\n", rows) + "\n", Do("key space"));
	}
}
