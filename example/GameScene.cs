/*
 * Builds by hand the object tree the game's scripts expect: a root holding the global managers,
 * then a UI root with the home, game, pause and store windows, the common layer, a friend panel
 * and a title, with each script's fields wired to new children. Every object is made through
 * Child, which records it in objects in creation order. Build ends with SetState(HOME), so home is
 * the only one of the four state windows left active. Item then finds store entries by their
 * object's name.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The engine's part: the scene that the game's scripts need, built as the engine would load it.
/// </summary>
public class GameScene
{
	public UI ui;
	public UIPause pause;
	public UIStore store;
	public UIPower drinkPower;
	public UIFriendSuperation friend;
	public UISprite friendPanel;
	public UISprite title;
	public List<GameObject> objects = new List<GameObject>();

	public static GameScene Build()
	{
		GameScene scene = new GameScene();
		// Each AddComponent runs the component's Awake at once, so GlobalData loads the missions
		// and starts ads here, and UI and WorldGenerator register themselves in GlobalData's
		// statics.
		GameObject root = scene.Child("Game", null);
		root.AddComponent<GlobalData>();
		root.AddComponent<AdsManager>();
		root.AddComponent<AdVideoManager>();
		root.AddComponent<WorldGenerator>();

		GameObject uiRoot = scene.Child("UI", null);
		UI ui = scene.ui = uiRoot.AddComponent<UI>();
		ui.home = scene.Child("Home", uiRoot);

		ui.uiGame = scene.Add<UIGame>("GameWindow", uiRoot);
		// The drink power is the game window's only power; UpdatePowerGUI(DRINK) writes the drink
		// count into its Count label.
		scene.drinkPower = scene.Add<UIPower>("PowerDrink", ui.uiGame.gameObject);
		scene.drinkPower.type = UIPower.TYPE.DRINK;
		scene.drinkPower.labelCount = scene.Add<UILabel>("Count", scene.drinkPower.gameObject);
		ui.uiGame.powers = new UIPower[] { scene.drinkPower };

		// The chained assignment makes scene.pause and ui.uiPause the same component.
		UIPause pause = scene.pause = ui.uiPause = scene.Add<UIPause>("Pause", uiRoot);
		pause.buttonHome = scene.Child("ButtonHome", pause.gameObject);
		pause.buttonPlay = scene.Child("ButtonPlay", pause.gameObject);
		pause.window = scene.Child("Window", pause.gameObject);
		pause.confirmatiomWindow = scene.Child("ConfirmationWindow", pause.gameObject);
		pause.goButtonVideo = scene.Child("ButtonVideo", pause.gameObject);
		// The pause window has exactly three mission slots, Tick1 to Tick3 and Mission1 to
		// Mission3 under Window, matching the three skip entries made below.
		pause.tick = new GameObject[3];
		pause.labelDes = new UILabel[3];
		for (int i = 0; i < 3; i++)
		{
			pause.tick[i] = scene.Child("Tick" + (i + 1), pause.window);
			pause.labelDes[i] = scene.Add<UILabel>("Mission" + (i + 1), pause.window);
			pause.labelDes[i].gameObject.AddComponent<BoxCollider>();
		}

		UIStore store = scene.store = ui.uiStore = scene.Add<UIStore>("Store", uiRoot);
		// The inner Child call runs first, so each Grid sits under its scroll panel: real_keys
		// entries go in the money grid, coin entries in the coins grid.
		GameObject money = scene.Child("Grid", scene.Child("ScrollPanelMoney", store.gameObject));
		GameObject coins = scene.Child("Grid", scene.Child("ScrollPanelCoins", store.gameObject));
		List<UIStoreItem> items = new List<UIStoreItem>();
		// Every enum value from TIER1_CUPS through DOUBLE_COINS_4 gets a real_keys entry, so those
		// values must stay contiguous in ItemCosts.ITEM.
		for (ItemCosts.ITEM item = ItemCosts.ITEM.TIER1_CUPS; item <= ItemCosts.ITEM.DOUBLE_COINS_4; item++)
			items.Add(scene.StoreItem("real_keys", item, money));
		items.Add(scene.StoreItem("coins_item_shirt", ItemCosts.ITEM.SHIRT, coins));
		items.Add(scene.StoreItem("coins_item_headstart", ItemCosts.ITEM.HEADSTART, coins));
		items.Add(scene.StoreItem("coins_item_plus5", ItemCosts.ITEM.PLUS5, coins));
		foreach (string upgrade in new string[] { "shot", "jump", "magnet", "x2score", "x2coin" })
			items.Add(scene.StoreItem("coins_upgrade_" + upgrade, ItemCosts.ITEM.HEADSTART, coins));
		// The digit of item_skip1 to item_skip3 is the mission slot that UIStore skips.
		for (int i = 1; i <= 3; i++)
			items.Add(scene.StoreItem("item_skip" + i, ItemCosts.ITEM.HEADSTART, coins));
		store.items = items.ToArray();

		ui.uiComon = scene.Add<UIComon>("Comon", uiRoot);
		ui.uiComon.drinkAward = scene.Child("DrinkAward", ui.uiComon.gameObject);
		ui.uiComon.labelDrinkAward = scene.Add<UILabel>("Amount", ui.uiComon.drinkAward);
		// The award popup starts hidden until ShowDrinkAward turns it on.
		ui.uiComon.drinkAward.SetActive(false);

		scene.friendPanel = scene.Add<UISprite>("FriendPanel", uiRoot);
		scene.friendPanel.width = 200;
		scene.friendPanel.transform.localPosition = new Vector3(300f, 0f, 0f);
		scene.friend = scene.friendPanel.gameObject.AddComponent<UIFriendSuperation>();
		scene.friend.m_lScore = scene.Add<UILabel>("Score", scene.friendPanel.gameObject);
		scene.friend.m_tFace = scene.Add<UITexture>("Face", scene.friendPanel.gameObject);
		// Initialize runs only after m_lScore and m_tFace are set.
		scene.friend.Initialize();

		scene.title = scene.Add<UISprite>("Title", uiRoot);
		scene.title.width = 300;
		scene.title.height = 300;
		scene.title.atlas = new UIAtlas();
		// The atlas holds one sprite, title_en at 300x100, while the widget starts at 300x300;
		// Program prints the sprite name and size the title ends with.
		scene.title.atlas.spriteList.Add(new UISpriteData { name = "title_en", width = 300, height = 100 });
		scene.title.gameObject.AddComponent<UIImageLocalizer>().key = "image_title";

		ui.SetState(UI.STATE.HOME);
		return scene;
	}

	// A store entry by its object's name: the item for real_keys entries, the entry's name for the others.
	public UIStoreItem Item(string objectName)
	{
		// Returns null when no entry matches, and the first one when several do.
		return System.Array.Find(store.items, delegate(UIStoreItem entry) { return entry.gameObject.name == objectName; });
	}

	UIStoreItem StoreItem(string name, ItemCosts.ITEM item, GameObject grid)
	{
		// A real_keys entry's object is named after its item, for example TIER1_CUPS, so these
		// entries stay distinct even though they share one store name.
		UIStoreItem entry = Add<UIStoreItem>(name == "real_keys" ? item.ToString() : name, grid);
		entry.gameObject.AddComponent<UISprite>();
		entry.name = name;
		entry.item = item;
		entry.labelName = Add<UILabel>("Name", entry.gameObject);
		entry.labelCurrent = Add<UILabel>("Current", entry.gameObject);
		entry.labelButton = Add<UILabel>("Button", entry.gameObject);
		// The button sits on the Button label's object, so Step prints (disabled) beside that
		// label.
		entry.button = entry.labelButton.gameObject.AddComponent<UIButton>();
		// Only the five upgrade entries get a Progress sprite.
		if (name.StartsWith("coins_upgrade"))
			entry.spriteProgress = Add<UISprite>("Progress", entry.gameObject);
		return entry;
	}

	T Add<T>(string name, GameObject parent) where T : Component, new()
	{
		return Child(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// A null parent makes a root object; every object is added to objects, and Step prints in that
	/// order.
	/// </summary>
	GameObject Child(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		objects.Add(go);
		return go;
	}
}
