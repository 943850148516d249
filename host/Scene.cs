// The game's two scenes, built in code as a scene file would hold them: objects, the game's scripts
// with their inspector values, tags, colliders, prefabs (Engine.Prefab) and the animator clip
// events (Animator.Bind). Data and wiring only; the art is blank sprites named after what they show.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds a scene's objects in creation order, and objects made earlier are the ones later objects
/// point at: BuildFarm first makes the prefabs, then the camera, the catalogues, the map and the
/// widgets that refer to them. BuildBoard makes only what the match-three grid needs. The sprite
/// cache lives in a static field, so one sprite name gives one sprite for as long as that field is
/// kept.
/// </summary>
public static class Scene
{
	static readonly string[] Crops = { "Wheat", "Corn", "Soybean", "Sugarcane", "Carrot", "Pumpkin", "Potato", "Strawberry", "Tomato" };
	/// <summary>
	/// Animals, Products and Feeds are parallel by index: Animal(…, id) gives animal id the feed
	/// Feeds[id] and the product Products[id]. For example, Cow (index 1) gets CowFeed and Milk.
	/// </summary>
	static readonly string[] Animals = { "Chicken", "Cow", "Pig", "Goat", "Sheep", "Duck" };
	static readonly string[] Products = { "Egg", "Milk", "Bacon", "GoatMilk", "Wool", "Feather" };
	static readonly string[] Feeds = { "ChickenFeed", "CowFeed", "PigFeed", "GoatFeed", "SheepFeed", "DuckFeed" };
	// Tools and materials (VatPhams): 0 pond, 1 rock, 2 bush, 4 stone, 6 tree; 3, 5, 7 granary and 8, 9, 10 storage upgrades.
	static readonly string[] Tools = { "Shovel", "Dynamite", "Axe", "Nail", "Pickaxe", "Plank", "Saw", "Screw", "Brick", "Tape", "Paint" };
	/// <summary>
	/// The order of each goods list becomes the VatPhamScript id that Goods assigns, so reordering
	/// a list renumbers its goods.
	/// </summary>
	static readonly string[] Breads = { "Bread", "Cornbread", "Cookie" };
	static readonly string[] DairyGoods = { "Cream", "Butter", "Cheese" };
	static readonly string[] Sugars = { "Sugar", "BrownSugar", "Syrup" };
	static readonly string[] Cakes = { "Cake", "PumpkinPie", "BaconPie" };
	static readonly string[] Popcorns = { "Popcorn", "ButterPopcorn" };
	static readonly string[] Clothes = { "Sweater", "Scarf", "Hat" };
	/// <summary>
	/// Fruits names the fruit-tree prefabs ("AppleTree" and so on), gives each CayLauNamScript its
	/// ID, and supplies the sprite list ThuHoachScript.CayLauNams in the same order.
	/// </summary>
	static readonly string[] Fruits = { "Apple", "Pear", "Cherry", "Peach", "Plum" };
	static readonly string[] Machines = { "FeedMill", "Bakery", "Dairy", "SugarMill", "CakeOven", "PopcornCart", "Loom" };
	/// <summary>
	/// Parallel by index to Machines, MachineScripts and MachineGoods, which all have seven
	/// entries. Machine(i) reads all four at the same i, for example FeedMill, tag maytronTA,
	/// MayTronTAScript and the Feeds list.
	/// </summary>
	static readonly string[] MachineTags = { "maytronTA", "lobanhmi", "maylambo", "maylamduong", "lonuongbanh", "xebaprang", "maydet" };
	/// <summary>
	/// Each deco's index becomes its ItemTrangTriScript.ID, and the catalogue's deco names use this
	/// same array.
	/// </summary>
	static readonly string[] Decos = { "Fence", "Bench", "FlowerBed", "Lamp", "Hedge", "Well", "Scarecrow", "Statue", "Fountain",
		"Swing", "Mailbox", "Windmill", "Birdhouse", "Haystack", "Gazebo", "Arch", "Wagon", "Tower" };
	/// <summary>
	/// -50 is below the y of -40 that FarmHost.OnMap treats as the map's edge, so a board parked
	/// here is neither shown nor listed.
	/// </summary>
	const float Away = -50f;	// where the boards wait, off the map, until a tap places them

	/// <summary>
	/// Keyed by sprite name. S fills it on first use, so every later request for the same name
	/// returns the same Sprite object.
	/// </summary>
	static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

	/// <summary>
	/// Returns the cached sprite for a name. If none is cached, it creates an 8x8 texture carrying
	/// that name and wraps the whole texture in a sprite with a centred pivot.
	/// </summary>
	static Sprite S(string name)
	{
		if (!sprites.TryGetValue(name, out Sprite s))
		{
			Texture2D t = new Texture2D(8, 8);
			t.name = name;
			sprites[name] = s = Sprite.Create(t, new Rect(0, 0, 8, 8), new Vector2(0.5f, 0.5f));
		}
		return s;
	}
	/// <summary>
	/// Keeps the order of the names given, which matters wherever an index selects a stage. For
	/// example, crop sprites run 0 sprout to 4 ripe, and tree sprites run 0 seedling to 3 dead.
	/// </summary>
	static Sprite[] Ss(params string[] names) { return Array.ConvertAll(names, S); }

	/// <summary>
	/// Builds a named object under an optional parent. Each optional part is added only when asked
	/// for: a tag, and a SpriteRenderer showing S(sprite).
	/// </summary>
	static GameObject Go(string name, GameObject parent = null, float x = 0, float y = 0, string sprite = null, string tag = null)
	{
		GameObject g = new GameObject(name);
		// SetParent with worldPositionStays false followed by setting localPosition makes x and y
		// relative to the parent, with z always 0.
		if (parent != null) g.transform.SetParent(parent.transform, false);
		g.transform.localPosition = new Vector3(x, y, 0);
		if (tag != null) g.tag = tag;
		if (sprite != null) g.AddComponent<SpriteRenderer>().sprite = S(sprite);
		return g;
	}
	/// <summary>
	/// Builds the object at the origin with no parent, hands it to Engine.Prefab, and returns
	/// whatever Engine.Prefab returns.
	/// </summary>
	static GameObject Pf(string name, string sprite = null, string tag = null) { return Engine.Prefab(Go(name, null, 0, 0, sprite, tag)); }
	// A 2D box: it takes part in the triggers (planting, harvesting, placing, feeding, drops on machines).
	static GameObject Box(GameObject g, float w, float h = -1)
	{
		BoxCollider2D b = g.AddComponent<BoxCollider2D>();
		// A negative h means a square box: Box(g, 0.6f) gives 0.6 by 0.6, while Box(g, 2.4f, 1.6f)
		// gives a 2.4 by 1.6 rectangle. The offset is zeroed so the box is centred on the object.
		b.size = new Vector2(w, h < 0 ? w : h);
		b.offset = Vector2.zero;
		return g;
	}
	// A widget or button: pressable (a 3D collider, as NGUI's), no part in 2D triggers.
	static GameObject Btn(string name, GameObject parent, float x, float y, string sprite = null)
	{
		GameObject g = Go(name, parent, x, y);
		// A 3D BoxCollider is one of the two collider kinds FarmHost.Pressable accepts, so the
		// widget can be tapped and appears in the host's list. Its size is left at the component's
		// default.
		g.AddComponent<BoxCollider>();
		if (sprite != null) g.AddComponent<UI2DSprite>().sprite2D = S(sprite);
		return g;
	}
	static GameObject Lbl(string name, GameObject parent, float x, float y, string text = "")
	{
		// The text is read back through FarmHost.Text, and an empty default makes the host's Show
		// skip the label.
		GameObject g = Go(name, parent, x, y);
		g.AddComponent<UILabel>().text = text;
		return g;
	}
	/// <summary>
	/// FarmHost.Show prints the first TextMesh under a VatPhamScript object as that item's amount,
	/// placed at (0.25, -0.25) from the item.
	/// </summary>
	static GameObject Count(GameObject parent) { GameObject g = Go("Count", parent, 0.25f, -0.25f); g.AddComponent<TextMesh>(); return g; }
	/// <summary>
	/// Each tuple is passed to Animator.Bind as parameter, value, clip length and method name, in
	/// that order. Called with no tuples, it adds a bare Animator whose integers and bools the host
	/// can still read.
	/// </summary>
	static Animator Anim(GameObject g, params (string p, int v, float len, string m)[] clips)
	{
		Animator a = g.AddComponent<Animator>();
		foreach (var c in clips) a.Bind(c.p, c.v, c.len, c.m);
		return a;
	}
	// NGUI's UIButtonMessage (a widget's click sent to a method) for the buttons whose target has no script of its own.
	static void OnClickSends(GameObject button, GameObject target, string method)
	{
		// The widget's click is delivered as a call to functionName on target. The method is
		// looked up by name, so a misspelt name is not caught when the scene is built.
		UIButtonMessage c = button.AddComponent<UIButtonMessage>();
		c.target = target;
		c.functionName = method;
	}
	// A row: an icon and an amount (ItemKhoScript).
	static GameObject Row(string name, GameObject parent, float x, float y)
	{
		// FarmHost.Show prints a row as its icon's sprite name followed by the Count label's text.
		GameObject g = Go(name, parent, x, y);
		ItemKhoScript k = g.AddComponent<ItemKhoScript>();
		k.image = Go("Icon", g);
		k.image.AddComponent<UI2DSprite>();
		k.soluong = Lbl("Count", g, 0.3f, 0);
		return g;
	}
	// Goods on the boards: draggable items, each with its tag and id and a count.
	static GameObject[] Goods(string[] names, string strTag, GameObject cost)
	{
		// Creates one prefab per name with a 0.6 box, so each good is draggable into the triggers.
		// Its id is its index in names, for example Goods(Crops, "thuhoach", cost) gives Corn id
		// 1, and every good shares the same Cost prefab.
		GameObject[] r = new GameObject[names.Length];
		for (int i = 0; i < r.Length; i++)
		{
			r[i] = Box(Pf(names[i], names[i]), 0.6f);
			VatPhamScript v = r[i].AddComponent<VatPhamScript>();
			v.strTag = strTag;
			v.id = i;
			v.Sub = cost;
			v.SoLuong = Count(r[i]);
		}
		return r;
	}
	// The footprint of a placed object: what is dragged to place or move it, and what others may not overlap.
	static GameObject Base(GameObject parent, float w, float h, bool isNew = true)
	{
		// The footprint is a child named after its parent, for example "CowPenBase", tagged
		// "bottom" and sized to match the parent's box. isNew goes to ChuongScript.isAddNew, and
		// only the granary and the storage pass false.
		GameObject b = Box(Go(parent.name + "Base", parent, 0, 0, null, "bottom"), w, h);
		b.AddComponent<ChuongScript>().isAddNew = isNew;
		return b;
	}
	static GameObject Animal(GameObject a, int id)
	{
		Box(a, 0.5f);
		AnimalScript s = a.AddComponent<AnimalScript>();
		s.ID = id;
		s.isHungry = true;	// an animal never fed (feeding time 0) waits for feed
		Anim(a);
		// A bubble sits 0.4 above the animal. Its Hungry child shows the feed and its Ready child
		// shows the product. FarmHost.Hint reads "producing" when the bubble is hidden, "ready"
		// when Ready is active, and "hungry" otherwise.
		GameObject tb = Go("Bubble", a, 0, 0.4f);
		AnimalTBScript t = tb.AddComponent<AnimalTBScript>();
		t.ThucAn = Go("Hungry", tb, 0, 0, Feeds[id]);
		t.SanPham = Go("Ready", tb, 0, 0, Products[id]);
		s.ThongBao = tb;
		return a;
	}
	static GameObject Pen(int id)
	{
		// For example, Pen(1) is named "CowPen", tagged "cote", and has a 2.4 by 1.6 box.
		GameObject g = Box(Pf(Animals[id] + "Pen", Animals[id] + "Pen", "cote"), 2.4f, 1.6f);
		AnimalCoteScript c = g.AddComponent<AnimalCoteScript>();
		c.ID = id;
		// NumAni is 5 only for chickens (id 0) and 4 for the other animals. Five animal slots are
		// built regardless.
		c.NumAni = id == 0 ? 5 : 4;
		c.bg = Go("Ground", g, 0, 0, "PenGround");
		// Slot k stands at (xs[k], ys[k]): three in a top row at y 0.3 and two in a lower row at y
		// -0.4.
		float[] xs = { -0.8f, 0, 0.8f, -0.4f, 0.4f }, ys = { 0.3f, 0.3f, 0.3f, -0.4f, -0.4f };
		GameObject[] a = new GameObject[5];
		for (int k = 0; k < 5; k++)
		{
			a[k] = Animal(Go(Animals[id], g, xs[k], ys[k], Animals[id], "animal"), id);
			// Every animal in a pen starts inactive.
			a[k].SetActive(false);
		}
		// The pen's five slots item1 to item5 follow the same order as the xs and ys positions.
		c.item1 = a[0]; c.item2 = a[1]; c.item3 = a[2]; c.item4 = a[3]; c.item5 = a[4];
		c.Bottom = Base(g, 2.4f, 1.6f);
		return g;
	}
	static readonly Type[] MachineScripts = { typeof(MayTronTAScript), typeof(MaySXBanhMyScript), typeof(MaySXBoScript), typeof(MaySXDuong),
		typeof(MaySXBanhNgotScript), typeof(MaySXBapRangScript), typeof(MaySXAoLenScript) };
	static readonly string[][] MachineGoods = { Feeds, Breads, DairyGoods, Sugars, Cakes, Popcorns, Clothes };
	// An inspector value by its field's name, as a scene file keeps it (skipped where the script has no such field).
	static void Set(Component c, string field, object v)
	{
		// GetField(string) finds only public fields. When the script has no field of that name the
		// value is dropped silently, so one call can serve all seven machine scripts.
		FieldInfo f = c.GetType().GetField(field);
		if (f != null) f.SetValue(c, v);
	}
	static GameObject Machine(int i, GameObject cost)
	{
		GameObject g = Box(Pf(Machines[i], Machines[i], MachineTags[i]), 1.6f, 1.4f);
		Component m = g.AddComponent(MachineScripts[i]);
		// What is done and waits to be collected shows above the machine.
		GameObject[] ready = Array.ConvertAll(MachineGoods[i], p => Go(p + "Ready", g, 0, 0.9f, p));
		// Each ready marker is a child named after its product plus "Ready", at 0.9 above the
		// machine. FarmHost.Hint lists the active ones, for example "BreadReady" shows as "Bread
		// ready".
		Set(m, "items", ready);
		// Fills item1, item2 and so on as well as items, so each machine script gets whichever of
		// the two it declares. For example, a Bakery has item1 to item3.
		for (int k = 0; k < ready.Length; k++) Set(m, "item" + (k + 1), ready[k]);
		Set(m, "Sub", cost);
		Set(m, "Bottom", Base(g, 1.6f, 1.4f));
		Set(m, "isAdd", true);
		// The work animation (isRun) is on the machine's image where it has one, else on the machine; the bakery smokes too.
		if (m.GetType().GetField("image") == null) Anim(g);
		else { GameObject im = Go("Work", g, 0, 0, Machines[i] + " working"); Anim(im); Set(m, "image", im); }
		// Only scripts that declare an ongkhoi field get a Smoke child, with its own Animator, at
		// (0.5, 0.8).
		if (m.GetType().GetField("ongkhoi") != null) { GameObject sm = Go("Smoke", g, 0.5f, 0.8f, "Smoke"); Anim(sm); Set(m, "ongkhoi", sm); }
		return g;
	}
	static GameObject FruitTree(int i)
	{
		string n = Fruits[i] + "Tree";
		// For example, FruitTree(0) is named "AppleTree", starts showing "AppleTree seedling", is
		// tagged "caylaunam" and has a 1.2 by 1.6 box.
		GameObject g = Box(Pf(n, n + " seedling", "caylaunam"), 1.2f, 1.6f);
		CayLauNamScript c = g.AddComponent<CayLauNamScript>();
		c.ID = i;
		c.numTH = 3;
		c.time = 5;
		// listSprite is indexed by stage: 0 seedling, 1 growing, 2 ripe, 3 dead.
		c.listSprite = Ss(n + " seedling", n + " growing", n + " ripe", n + " dead");
		c.Bottom = Base(g, 1.2f, 1.6f);
		return g;
	}
	static GameObject Deco(int i)
	{
		GameObject g = Box(Pf(Decos[i], Decos[i], "trangtri"), 0.8f);
		g.AddComponent<ItemTrangTriScript>().ID = i;
		// The footprint is created but not stored in any field of the deco's script.
		Base(g, 0.8f, 0.8f);
		return g;
	}
	// The obstacles' trunk falls (isChat) and then hides the obstacle (endThan).
	static GameObject Trunk(GameObject obstacle)
	{
		// The trunk's sprite is named after its obstacle, for example "Tree trunk" or "Bush
		// trunk".
		GameObject t = Go("Trunk", obstacle, 0, 0, obstacle.name + " trunk");
		// Setting isChat to 1 runs a 1-second clip that ends by calling endThan.
		Anim(t, ("isChat", 1, 1f, "endThan"));
		t.AddComponent<ChatCayToScript>();
		return t;
	}

	/// <summary>
	/// adServer is the ads base URL with no trailing slash, because FarmHost trims '/'. Both
	/// MoreGameLoad and ViewImage build their addresses from it.
	/// </summary>
	public static void BuildFarm(string adServer)
	{
		// ---- Prefabs
		GameObject cost = Pf("Cost");	// the "-2 wheat" that floats down and goes
		SubScript sub = cost.AddComponent<SubScript>();
		// The three lines hang under Float at y 0, -0.4 and -0.8, so the whole cost label drifts
		// together as Float's TweenPosition moves toward (0, -0.5, 0).
		GameObject fl = Go("Float", cost);
		fl.AddComponent<SubAniScript>();
		fl.AddComponent<TweenPosition>().to = new Vector3(0, -0.5f, 0);
		sub.item = Go("Item", fl, 0, 0, "Blank"); sub.text = Go("Text", fl, 0.3f, 0); sub.text.AddComponent<TextMesh>();
		GameObject l2 = Go("Line2", fl, 0, -0.4f), l3 = Go("Line3", fl, 0, -0.8f);
		sub.item1 = Go("Item", l2, 0, 0, "Blank"); sub.text1 = Go("Text", l2, 0.3f, 0); sub.text1.AddComponent<TextMesh>();
		sub.item2 = Go("Item", l3, 0, 0, "Blank"); sub.text2 = Go("Text", l3, 0.3f, 0); sub.text2.AddComponent<TextMesh>();

		GameObject[] crops = new GameObject[Crops.Length];
		for (int i = 0; i < crops.Length; i++)
		{
			crops[i] = Pf(Crops[i] + "Crop", Crops[i] + " sprout");
			// IdCrop matches the crop's index in Crops, the same number Goods gives the harvested
			// crop. Every crop has TimeCrop 60.
			CropScript c = crops[i].AddComponent<CropScript>();
			c.IdCrop = i;
			c.TimeCrop = 60;
			c.SpritesCrop = Ss(Crops[i] + " sprout", Crops[i] + " small", Crops[i] + " growing", Crops[i] + " almost", Crops[i] + " ripe");
		}
		GameObject soil = Box(Pf("Soil", "Soil", "soil"), 1.6f, 1.2f);
		DatScript dat = soil.AddComponent<DatScript>();
		dat.Sub = cost;
		dat.isAdd = true;
		// The soil carries its ChuongScript itself rather than on a Base child, so its own 1.6 by
		// 1.2 box is its footprint.
		soil.AddComponent<ChuongScript>();
		GameObject[] pens = new GameObject[Animals.Length], shopAnimals = new GameObject[Animals.Length];
		for (int i = 0; i < pens.Length; i++)
		{
			pens[i] = Pen(i);
			// Each shop animal is a separate prefab from the animals built inside its pen, and it
			// has its own ChuongScript for placement.
			shopAnimals[i] = Animal(Pf(Animals[i], Animals[i], "animal"), i);
			shopAnimals[i].AddComponent<ChuongScript>();
		}
		GameObject[] machines = new GameObject[Machines.Length];
		for (int i = 0; i < machines.Length; i++) machines[i] = Machine(i, cost);
		GameObject[] trees = new GameObject[Fruits.Length];
		for (int i = 0; i < trees.Length; i++) trees[i] = FruitTree(i);
		GameObject[] decos = new GameObject[Decos.Length];
		for (int i = 0; i < decos.Length; i++) decos[i] = Deco(i);
		GameObject saw = Pf("SawCut");
		GameObject sawBlade = Go("Blade", saw, 0, 0, "Saw blade");
		// The saw's clip plays on its Blade child and ends with endCua. The axe's clip plays on
		// its root and ends with endRiu. Both clips last 1.5 seconds.
		Anim(sawBlade, ("isRun", 1, 1.5f, "endCua"));
		sawBlade.AddComponent<ChatCayToScript>();
		GameObject axe = Pf("AxeChop");
		Anim(axe, ("isRun", 1, 1.5f, "endRiu"));
		axe.AddComponent<ChatCayToScript>();
		Go("Blade", axe, 0, 0, "Axe blade");
		GameObject flowers = Pf("Flowers", "Flowers");
		GameObject reward = Pf("Reward", "Star");
		MoveFollowCurve mf = reward.AddComponent<MoveFollowCurve>();
		// MoveFollowCurve receives the three reward sprites: Star, Coin and Gem.
		mf.Star = S("Star"); mf.Coin = S("Coin"); mf.Rubi = S("Gem");
		Go("Count", reward, 0.3f, 0).AddComponent<TextMesh>();
		GameObject row = Row("Row", null, 0, 0);
		// Row and ShopItem are built through Go and Btn and only then handed to Engine.Prefab.
		// Unlike Pf, the call's result is not kept: the locals row and shopItem are what the
		// panels receive.
		Engine.Prefab(row);
		GameObject shopItem = Btn("ShopItem", null, 0, 0);
		Engine.Prefab(shopItem);
		ItemScript its = shopItem.AddComponent<ItemScript>();
		its.image = Go("Icon", shopItem); its.image.AddComponent<UI2DSprite>();
		its.ten = Lbl("Name", shopItem, 0, 0.4f);
		its.gia = Lbl("Price", shopItem, 0, -0.4f);

		// ---- The camera, the sounds and the catalogues
		GameObject cam = Go("Main Camera", null, 0, 0, null, "MainCamera");
		// A camera at (0, 0, -10) with size 5.5 is the resting view. FarmHost.Screen prints "View
		// at" only when x, y or the size differs from these values.
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>().orthographicSize = 5.5f;
		cam.AddComponent<MainCameraScript>();
		GameObject audio = Go("Audio");
		FarmAudios fa = audio.AddComponent<FarmAudios>();
		fa.Clips = new List<AudioClip>();
		// One clip per animal, in Animals order. Each is 22050 mono samples at 22050 Hz, which is
		// one second.
		foreach (string a in Animals) fa.Clips.Add(AudioClip.Create(a + " sound", 22050, 1, 22050, false));
		fa.bg1Sound = audio.AddComponent<AudioSource>();
		// 44100 × 60 samples at 44100 Hz gives a 60-second music clip, which loops.
		fa.bg1Sound.clip = AudioClip.Create("Music", 44100 * 60, 1, 44100, false);
		fa.bg1Sound.loop = true;

		ThuHoachScript th = Go("Goods").AddComponent<ThuHoachScript>();
		th.ThuHoachs = Goods(Crops, "thuhoach", cost);
		th.SPGiaSucs = Goods(Products, "sanpham", cost);
		th.ThucAns = Goods(Feeds, "thucan", cost);
		th.VatPhams = Goods(Tools, "vatpham", cost);
		th.BanhMis = Goods(Breads, "banhmi", cost);
		th.Bos = Goods(DairyGoods, "bo", cost);
		th.Duongs = Goods(Sugars, "duong", cost);
		th.BanhNgots = Goods(Cakes, "banhngot", cost);
		th.BapRangs = Goods(Popcorns, "baprang", cost);
		// The clothes' tag "maydet" is the same string as the loom's machine tag in MachineTags.
		th.AoLens = Goods(Clothes, "maydet", cost);
		// CayLauNams gets only sprites named after the fruits, not the tree prefabs.
		th.CayLauNams = Ss(Fruits);
		ListCropScript lc = Go("Crops").AddComponent<ListCropScript>();
		lc.Crops = crops;
		ImageItemShopScript cat = Go("Catalogue").AddComponent<ImageItemShopScript>();
		// Entry 0 is the soil and pen i sits at i + 1. NameCote and SpritesCote follow the same
		// seven-entry order, for example entry 2 is the cow pasture.
		cat.ObjectsItemCote = new GameObject[1 + pens.Length];
		cat.ObjectsItemCote[0] = soil;
		Array.Copy(pens, 0, cat.ObjectsItemCote, 1, pens.Length);
		cat.NameCote = new[] { "Soil", "Chicken coop", "Cow pasture", "Pig pen", "Goat pen", "Sheep pen", "Duck pond" };
		cat.SpritesCote = Ss("Soil", "ChickenPen", "CowPen", "PigPen", "GoatPen", "SheepPen", "DuckPen");
		cat.ObjectsItemAni = shopAnimals; cat.NameAni = Animals; cat.SpritesAni = Ss(Animals);
		cat.ObjectsItemMayMoc = machines; cat.NameMayMoc = Machines; cat.SpritesMayMoc = Ss(Machines);
		cat.ObjectsItemTree = trees; cat.NameTree = Array.ConvertAll(Fruits, f => f + "Tree"); cat.SpritesTree = Ss(cat.NameTree);
		cat.ObjectsItemTrangTri = decos; cat.NameTrangTri = Decos; cat.SpritesTrangTri = Ss(Decos);

		// ---- The placed-object lists (they load the saved farm, or a new one)
		Go("Soils").AddComponent<ListSoilScript>().prefMay = soil;
		// Pens and FruitTrees receive whole prefab arrays. Every other list gets one prefab, and
		// Decorations gets only decos[0].
		Go("Pens").AddComponent<ListAnimalCoteScript>().prefMay = pens;
		Go("FeedMills").AddComponent<ListMayTronTA>().prefMay = machines[0];
		Go("Bakeries").AddComponent<ListBanhMyScript>().prefMay = machines[1];
		Go("Dairies").AddComponent<ListMayBo>().prefMay = machines[2];
		Go("SugarMills").AddComponent<ListMayDuong>().prefMay = machines[3];
		Go("CakeOvens").AddComponent<ListBanhNgotScript>().prefMay = machines[4];
		Go("PopcornCarts").AddComponent<ListMayBapRang>().prefMay = machines[5];
		Go("Looms").AddComponent<ListMayAoLenScript>().prefMay = machines[6];
		Go("FruitTrees").AddComponent<ListCayLNScript>().prefMay = trees;
		Go("Decorations").AddComponent<TrangTriScript>().prefMay = decos[0];

		// ---- The map
		GameObject bg = Go("Background", null, 0, 0, "Grass");
		// The 26 by 16 box covers the whole map, so a tap or drag that hits no widget lands on it.
		// FarmHost.Near skips it by name when finding what the arrow points at.
		bg.AddComponent<BoxCollider>().size = new Vector3(26, 16, 1);
		CloseShopScript cs = bg.AddComponent<CloseShopScript>();
		cs.mCamera = cam;
		UICamera.fallThrough = bg;	// NGUI's taps and drags that hit no widget
		GameObject granary = Box(Go("Granary", null, -8, 2, "Granary", "kholuongthuc"), 2, 2);
		granary.AddComponent<OpenKho1Script>();
		// The granary and the storage are placed in the scene, not bought, so their footprints
		// pass isNew false.
		Base(granary, 2, 2, false);
		GameObject storage = Box(Go("Storage", null, -8, -1, "Storage", "khothucpham"), 2, 2);
		storage.AddComponent<OpenKho2Script>();
		Base(storage, 2, 2, false);
		Box(Go("Truck", null, -10.5f, -4.5f, "Truck"), 1.6f, 1).AddComponent<XeScript>();
		GameObject leaving = Go("TruckLeaving", null, -10.5f, -4.5f, "Truck");
		// TruckLeaving and TruckBack each run a 3-second mState 1 clip, ending with setBg and
		// setVe respectively. FarmHost reports the truck from TruckBack's mState: 1 means on its
		// way, 2 means back.
		Anim(leaving, ("mState", 1, 3f, "setBg"));
		leaving.AddComponent<XeDiScript>();
		GameObject back = Box(Go("TruckBack", null, -10.5f, -6f, "Truck"), 1.6f, 1);
		Anim(back, ("mState", 1, 3f, "setVe"));
		XeVeScript xv = back.AddComponent<XeVeScript>();
		Box(Go("NoticeBoard", null, -7, -5, "NoticeBoard"), 1).AddComponent<BangTinScript>();
		// The map gets two of each obstacle, all tagged "vatcan": rocks, stones, trees, bushes and
		// ponds.
		foreach (Vector2 p in new[] { new Vector2(9, -1), new Vector2(-3, 6.5f) }) Box(Go("Rock", null, p.x, p.y, "Rock", "vatcan"), 1.2f).AddComponent<DaScript>();
		foreach (Vector2 p in new[] { new Vector2(10, -5), new Vector2(3, 6) }) Box(Go("Stone", null, p.x, p.y, "Stone", "vatcan"), 0.8f).AddComponent<DaNhoScript>();
		foreach (Vector2 p in new[] { new Vector2(-11, 6), new Vector2(11, 2) })
		{
			GameObject t = Box(Go("Tree", null, p.x, p.y, "Tree", "vatcan"), 1.2f, 1.6f);
			CayToScript ct = t.AddComponent<CayToScript>();
			// Trees take the saw prefab and bushes take the axe prefab.
			ct.Cua = saw;
			ct.Than = Trunk(t);
		}
		foreach (Vector2 p in new[] { new Vector2(0, 6.5f), new Vector2(-11, -2) })
		{
			GameObject t = Box(Go("Bush", null, p.x, p.y, "Bush", "vatcan"), 0.8f);
			CayNhoScript cn = t.AddComponent<CayNhoScript>();
			cn.Riu = axe;
			cn.Than = Trunk(t);
		}
		foreach (Vector2 p in new[] { new Vector2(9, 5), new Vector2(-6, 6) }) Box(Go("Pond", null, p.x, p.y, "Pond", "vatcan"), 1.6f, 1.2f).AddComponent<HoNuoc>();
		GameObject spots = Go("ChestSpots");
		GameObject chest = Box(Go("Chest", null, 0, 0, "Chest"), 0.6f);
		RuongScript ru = chest.AddComponent<RuongScript>();
		ru.sprite = S("Open chest");
		ru.pos = new GameObject[11];
		float[] cx = { -2, 2, -6, 7, -4, 4, 1, -9, 9, -1, 6 }, cy = { -5.5f, -5.5f, 4, -3, 3.5f, -1, 4.5f, -7, 7, -1.5f, 5.5f };
		// ChestSpots sits at the origin, so each spot's local position is also its world position.
		// For example, ChestSpot0 is at (-2, -5.5).
		for (int i = 0; i < 11; i++) ru.pos[i] = Go("ChestSpot" + i, spots, cx[i], cy[i]);

		// ---- The boards that open beside what was tapped
		// The production board opens at the tapped plot's or machine's localPosition + (5, -1.5) (DatScript, the
		// MaySX* scripts); its parent's offset brings it to the left of that object, its first slot where the guide's
		// arrow points when a plot is replanted (plot + (-1.57, 1.28)), its slots running leftwards from there.
		GameObject sxPlace = Go("BoardSXPlace", null, -7.57f, 2.28f);
		// Worked through for a plot at (-5, -2): the board's local position is (0, -3.5), which is
		// (-7.57, -1.22) in the world. Slot1 at (1, 0.5) then lands at (-6.57, -0.72), which is
		// the plot plus (-1.57, 1.28). Parked at Away, the board's world y is -47.72.
		GameObject sx = Go("BoardSX", sxPlace, 0, Away, "Board");
		BoardSXScript bsx = sx.AddComponent<BoardSXScript>();
		// Slot1 to Slot3 sit at x 1, 0 and -1, so the slots run leftwards.
		bsx.itemSx1 = Go("Slot1", sx, 1, 0.5f, "Blank"); bsx.itemSx2 = Go("Slot2", sx, 0, 0.5f, "Blank"); bsx.itemSx3 = Go("Slot3", sx, -1, 0.5f, "Blank");
		bsx.muiten = Go("Pointer", sx, 0, -0.1f, "Pointer");
		bsx.btnSelect = Go("Pages", sx);
		Btn("BtnLeft", bsx.btnSelect, -1.8f, 0.5f, "Left").AddComponent<BtnLeftScript>();
		Btn("BtnRight", bsx.btnSelect, 1.8f, 0.5f, "Right").AddComponent<BtnRightScript>();
		bsx.boardMay = Go("Queue", sx, 0, -0.9f);
		// The product being made is shown in the Making slot at -1.5, which also holds the
		// finish-now button and an Idle child.
		ItemMayScript making = Go("Making", bsx.boardMay, -1.5f, 0).AddComponent<ItemMayScript>();
		making.image = Go("Product", making.gameObject, 0, 0, "Blank");
		making.morong = Btn("BtnFinish", making.gameObject, 0, -0.5f, "Finish now");
		making.morong.AddComponent<FastFinishScript>();
		making.empty = Go("Idle", making.gameObject);
		bsx.itemMay1 = making.gameObject;
		GameObject[] waits = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// The wait slots sit at x -0.5, 0.5 and 1.5. FarmHost.Show reports a slot as queued
			// when Product is active, as free when Empty is active, and as locked otherwise.
			ItemMay1Script w = Go("Wait" + (i + 1), bsx.boardMay, -0.5f + i, 0).AddComponent<ItemMay1Script>();
			w.image = Go("Product", w.gameObject, 0, 0, "Blank");
			w.morong = Btn("BtnUnlock", w.gameObject, 0, 0, "Unlock");
			w.morong.AddComponent<MoRongScript>();
			w.empty = Go("Empty", w.gameObject);
			w.wait = Go("Waiting", w.gameObject);
			waits[i] = w.gameObject;
		}
		bsx.itemMay2 = waits[0]; bsx.itemMay3 = waits[1]; bsx.itemMay4 = waits[2];
		GameObject bth = Go("BoardTH", null, 0, Away, "Board");
		BoardTHScript t3 = bth.AddComponent<BoardTHScript>();
		t3.itemSx1 = Go("Basket", bth, -0.3f, 1f);
		t3.itemSx2 = Box(Go("Sickle", bth, -0.3f, 1f, "Sickle"), 0.6f);
		// The sickle and its empty neighbours share one spot, and the sickle is told apart by its
		// strTag "gio".
		t3.itemSx2.AddComponent<VatPhamScript>().strTag = "gio";
		t3.itemSx3 = Go("ToolSlot", bth, -0.3f, 1f);
		GameObject ban = Go("BoardAnimal", null, 0, Away, "Board", "boardAnimal");
		BoardAnimalScript ba = ban.AddComponent<BoardAnimalScript>();
		ba.BanTay = Box(Go("Hand", ban, -0.9f, 0.9f, "Hand"), 0.4f);
		// The hand is the board's draggable piece, marked by strTag "bantay".
		ba.BanTay.AddComponent<VatPhamScript>().strTag = "bantay";
		ba.ThucAn = Go("FeedSlot", ban, -0.9f, -0.2f);
		GameObject btt = Go("DecoBoard", null, 0, Away, "Board");
		btt.AddComponent<BoardTrangTriScript>();
		Btn("BtnFlip", btt, -0.4f, 0, "Flip").AddComponent<RotationScript>();
		Btn("BtnRemove", btt, 0.4f, 0, "Remove").AddComponent<RemoveScript>();
		GameObject arrow = Go("Arrow", null, 0, 0, "Arrow");
		ArrowScript ars = arrow.AddComponent<ArrowScript>();
		GameObject guide = Go("Guide");
		// Where the guide's arrow points: the first plot, the replanted plot, -, the shop button,
		// the shop's Machines tab (the feed mill is its first entry), -, the pen, the hand and the feed on the pen's board.
		float[] gx = { -5, -5, 0, 8, 0, 0, 5, 3.4f, 3.4f }, gy = { -2, -2, 0, -4.3f, 3.2f, 0, 3.6f, 3.7f, 2.6f };
		// Nine guide positions, one ArrowPos child each. For example, ArrowPos3 at (8, -4.3) sits
		// beside BtnShop at (8, -4.5).
		ars.ListPos = new GameObject[gx.Length];
		for (int i = 0; i < gx.Length; i++) ars.ListPos[i] = Go("ArrowPos" + i, guide, gx[i], gy[i]);

		// ---- The screen's widgets (NGUI)
		GameObject ui = Go("UI");
		// The five panels Shop, Warehouse, GemPanel, OrderBoard and ChestPrompt must be direct
		// children of "UI". FarmHost.Shown finds them by that name and parent to hide what is on a
		// slid-out panel.
		GameObject btnShop = Btn("BtnShop", ui, 8, -4.5f, "Shop");
		btnShop.AddComponent<BtnOpenShopScript>();
		GameObject btnMove = Btn("BtnArrange", ui, 8, -3, "Arrange");
		btnSapXepScript sxp = btnMove.AddComponent<btnSapXepScript>();
		sxp.sp1 = S("Arrange"); sxp.sp2 = S("Arrange done"); sxp.btnShop = btnShop;
		SoundScript ss = Btn("BtnSound", ui, 8, 4.5f, "Sound on").AddComponent<SoundScript>();
		ss.On = S("Sound on"); ss.Off = S("Sound off");
		ButtonMusicScript bm = Btn("BtnMusic", ui, 7, 4.5f, "Music on").AddComponent<ButtonMusicScript>();
		bm.On = S("Music on"); bm.Off = S("Music off");
		Btn("BtnShare", ui, 6, 4.5f, "Share").AddComponent<ShareGameScript>();
		// Any level the back button requests, "Menu" included, makes FarmHost end the game.
		Btn("BtnBack", ui, -8.5f, 4.5f, "Back").AddComponent<QuitButtonScript>().SceneCallBack = "Menu";

		GameObject shop = Go("Shop", ui, 0, 0, "ShopPanel");
		ShopScript sh = shop.AddComponent<ShopScript>();
		// ShopState 1 runs EndBroadIn and ShopState 2 runs EndBroadOut, each after 0.5 seconds.
		// The host lists the shop only while ShopState is 1.
		Anim(shop, ("ShopState", 1, 0.5f, "EndBroadIn"), ("ShopState", 2, 0.5f, "EndBroadOut"));
		string[] tabs = { "TabPlots", "TabAnimals", "TabMachines", "TabTrees", "TabDecor" };
		GameObject[] on = new GameObject[5], off = new GameObject[5], lists = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject tab = Btn(tabs[i], shop, -6 + 3 * i, 3, tabs[i]);
			// Tab i sends "Item{i+1}Click" to the shop, and its list is named from the tab's name
			// minus "Tab". For example, i = 2 sends Item3Click, and TabMachines gets MachinesList.
			OnClickSends(tab, shop, "Item" + (i + 1) + "Click");
			on[i] = Go("Chosen", tab); off[i] = Go("NotChosen", tab);
			lists[i] = Go(tabs[i].Substring(3) + "List", shop, -6, 1.5f);
			UIGrid grid = lists[i].AddComponent<UIGrid>();
			grid.cellWidth = 2; grid.cellHeight = 1.5f; grid.maxPerLine = 6;
		}
		// For tab n, field itemN1 holds the Chosen child and itemN2 holds the NotChosen child.
		sh.item11 = on[0]; sh.item12 = off[0]; sh.item21 = on[1]; sh.item22 = off[1]; sh.item31 = on[2]; sh.item32 = off[2];
		sh.item41 = on[3]; sh.item42 = off[3]; sh.item51 = on[4]; sh.item52 = off[4];
		sh.ListItemCote = lists[0]; sh.ListAni = lists[1]; sh.ListMayMoc = lists[2]; sh.ListTree = lists[3]; sh.ListTrangTri = lists[4];
		sh.ItemPref = shopItem; sh.btnShop = btnShop; sh.btnMove = btnMove;
		Btn("BtnCloseShop", shop, 7, 3, "Close").AddComponent<BtnCloseScript>();

		GameObject kho = Go("Warehouse", ui, 0, 0, "WarehousePanel");
		KhoScript ks = kho.AddComponent<KhoScript>();
		Anim(kho);
		ks.Name = Lbl("Name", kho, 0, 3); ks.SoLuong = Lbl("Room", kho, 2, 3);
		ks.Grid = Go("Rows", kho, -5, 2);
		UIGrid kg = ks.Grid.AddComponent<UIGrid>();
		kg.cellWidth = 1.5f; kg.cellHeight = 1; kg.maxPerLine = 8;
		ks.ItemPref = row;
		ks.btnNangCap = Btn("BtnUpgrade", kho, 5, -3, "Upgrade");
		ks.btnNangCap.AddComponent<NangCapScript>();
		// The close button has no script of its own: its click calls setKhoOut on the warehouse.
		OnClickSends(Btn("BtnCloseWarehouse", kho, 7, 3, "Close"), kho, "setKhoOut");

		GameObject kc = Go("GemPanel", ui, 0, 0, "GemPanel");
		SubKCScript sk = kc.AddComponent<SubKCScript>();
		Anim(kc);
		sk.item1 = Row("Need1", kc, -2, 0); sk.item2 = Row("Need2", kc, 0, 0); sk.item3 = Row("Need3", kc, 2, 0);
		sk.tbNangCap = Lbl("Upgrade", kc, 0, -1); sk.Name = Lbl("Title", kc, 0, 2);
		sk.btnSub = Btn("BtnBuy", kc, 0, -2, "Gem");
		// BtnBuy sits at the same spot as BtnUpgradeNow, and its UILabel text is what the host
		// prints inside its brackets.
		sk.btnSub.AddComponent<UILabel>();
		sk.btnSub.AddComponent<SubRubiScript>();
		sk.btnNangCap = Btn("BtnUpgradeNow", kc, 0, -2, "Upgrade");
		sk.btnNangCap.AddComponent<NangCapScript>();
		Btn("BtnCloseGems", kc, 3, 2, "Close").AddComponent<CloseSubKCScript>();

		GameObject ob = Go("OrderBoard", ui, 0, 0, "OrderPanel");
		BoardOrderScript bo = ob.AddComponent<BoardOrderScript>();
		Anim(ob);
		GameObject[] orders = new GameObject[9];
		for (int i = 0; i < 9; i++)
		{
			// Order i is placed at (-6 + 2*(i%3), 3 - 2*(i/3)) in a three-by-three grid. For
			// example, i = 4 lands at (-4, 1).
			orders[i] = Btn("Order" + (i + 1), ob, -6 + 2 * (i % 3), 3 - 2 * (i / 3), "Order");
			DonHangScript d = orders[i].AddComponent<DonHangScript>();
			d.ID = i;
			d.Coin = Lbl("Coins", orders[i], 0, 0.3f); d.Star = Lbl("Stars", orders[i], 0, -0.3f);
			d.Check = Go("Ready", orders[i], 0.6f, 0.6f, "Tick");
		}
		bo.o1 = orders[0]; bo.o2 = orders[1]; bo.o3 = orders[2]; bo.o4 = orders[3]; bo.o5 = orders[4];
		bo.o6 = orders[5]; bo.o7 = orders[6]; bo.o8 = orders[7]; bo.o9 = orders[8];
		ListItemOrderScript lio = Go("OrderItems", ob, 2, 3).AddComponent<ListItemOrderScript>();
		lio.Items = new GameObject[6];
		for (int i = 0; i < 6; i++) lio.Items[i] = Row("Wanted" + (i + 1), lio.gameObject, 0, -i);
		// The ship button lives on the order board but is handed to the truck's XeVeScript.
		xv.btnChuyen = Btn("BtnShip", ob, 5, -3, "Ship");
		xv.btnChuyen.AddComponent<ChuyenHangScript>();
		Btn("BtnCloseOrders", ob, 7, 3, "Close").AddComponent<OrderCloseScript>();

		GameObject rb = Go("ChestPrompt", ui, 0, 0, "ChestPanel");
		rb.AddComponent<RuongRBScript>();
		Anim(rb);
		Btn("BtnOpenChest", rb, 0, -1, "Gem").AddComponent<SubRuongScript>().Ruong = chest;
		Btn("BtnCloseChest", rb, 2, 1, "Close").AddComponent<CloseRuongScript>();

		GameObject notice = Lbl("Notice", ui, 0, 2);
		// Each banner's isRun clip ends with endRun after 2 seconds, or 3 for LevelUp. The host
		// prints a banner while its isRun is true.
		Anim(notice, ("isRun", 1, 2f, "endRun"));
		notice.AddComponent<ThongBaoScript>();
		GameObject success = Lbl("Success", ui, 0, 1.5f);
		Anim(success, ("isRun", 1, 2f, "endRun"));
		success.AddComponent<ThongBaoSuccessScript>();
		GameObject levelUp = Lbl("LevelUp", ui, 0, 1);
		Anim(levelUp, ("isRun", 1, 3f, "endRun"));
		levelUp.AddComponent<LevelUpScript>();
		// The bar starts after the warehouse and the banners, as a script execution order would have it:
		// its Start pays a level-up left in a saved game.
		barScript bar = Go("Bar", ui, 0, 5).AddComponent<barScript>();
		// FarmHost.Screen reads these four labels by path, such as "Bar/Level", so their names are
		// fixed.
		bar.Level = Lbl("Level", bar.gameObject, -8, 0); bar.Star = Lbl("Stars", bar.gameObject, -6, 0);
		bar.Coin = Lbl("Coins", bar.gameObject, -2, 0); bar.Rubi = Lbl("Gems", bar.gameObject, 2, 0);
		bar.Hoa = flowers;
		AnimationThuHoachScript ath = Go("Rewards", ui).AddComponent<AnimationThuHoachScript>();
		ath.kho1 = Go("GranaryNotice", ui, -8, 4, "Granary"); ath.kho2 = Go("StorageNotice", ui, -7, 4, "Storage");
		// Rewards fly to the bar's own star, coin and gem labels.
		ath.endStar = bar.Star; ath.endCoin = bar.Coin; ath.endKC = bar.Rubi;
		ath.itemPrf = reward;

		// ---- More games, the viewed image and the tween
		MoreGameLoad mg = Go("MoreGames", null, 0, -9).AddComponent<MoreGameLoad>();
		// The ads base URL is shared with ViewImage below, which fetches adServer + "/img/0.png".
		mg.UrlServer = adServer;
		mg.Games = new List<GameInfor>();
		// Five game slots at x -4, -2, 0, 2 and 4, all at y -9, below the map's -40 cutoff.
		for (int i = 0; i < 5; i++) mg.Games.Add(Go("Game" + (i + 1), mg.gameObject, -4 + 2 * i, 0, "Blank").AddComponent<GameInfor>());
		ViewImage vi = Go("ViewImage", null, 8, -9, "Blank").AddComponent<ViewImage>();
		vi.render = vi.GetComponent<SpriteRenderer>();
		vi.url = adServer + "/img/0.png";
		Go("TH").AddComponent<THScript>();
	}

	// The match-three test grid: an 8x8 board of coloured items.
	public static readonly string[] Colours = { "Red", "Green", "Blue", "Yellow", "Purple", "White" };
	public static void BuildBoard()
	{
		GameObject cam = Go("Main Camera", null, 0, 0, null, "MainCamera");
		cam.transform.position = new Vector3(0, 0, -10);
		// The board's camera uses size 4 instead of the farm's 5.5.
		cam.AddComponent<Camera>().orthographicSize = 4;
		GameObject temp = Pf("Cell");
		temp.AddComponent<Item>();
		BoardScript b = Go("Board").AddComponent<BoardScript>();
		b.Items = new List<Item>();
		// One colour prefab per Colours entry, in the same order. FarmHost.BoardGrid prints the
		// initial Colours[Type][0], so Type 0 shows as R.
		b.Sprites = new List<GameObject>(Array.ConvertAll(Colours, c => Pf(c, c)));
		b.Temp = temp;
	}
}
