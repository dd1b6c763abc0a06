/*
 * Tests for the store screen: the text, progress and enabled state of each kind of entry, and what
 * buying each kind costs and gives. Entries are looked up by id with scene.Item after UI.SetState
 * opens the store. Shirts, upgrades, mission skips, coin packs and double-coin time are paid in
 * coins or cups, and the paid cup tiers go through InAppCore, whose answer a test sets.
 */
using UnityEngine;
using Xunit;

public class StoreTests
{
	[Fact]
	public void OpeningStore_FillsEveryKindOfEntry()
	{
		GameScene scene = World.New();
		GlobalData.nSamarretes = 2;
		GlobalData.levelJump = 5;
		MissionControl.activeMissions[1].completed = true;

		GlobalData.ui.SetState(UI.STATE.STORE);

		UIStoreItem shirt = scene.Item("coins_item_shirt");
		// Coin prices show in yellow with thousand separators, and the shirt line shows how many
		// are owned.
		Assert.Equal("[ffff00]1,500", shirt.labelButton.text);
		Assert.Equal("You have 2", shirt.labelCurrent.text);
		UIStoreItem tier = scene.Item("TIER2_CUPS");
		// Cup tiers show a money price, and labelCurrent holds the cups they give.
		Assert.Equal("[ffffff]Buy[-]\n[ffff00]$1.99[-]", tier.labelButton.text);
		Assert.Equal("25", tier.labelCurrent.text);
		Assert.Equal("15,000", scene.Item("COINS2").labelCurrent.text);
		Assert.Equal("30 minutes", scene.Item("DOUBLE_COINS_2").labelCurrent.text);
		UIStoreItem shot = scene.Item("coins_upgrade_shot");
		Assert.Equal("Flying shot Lv.1", shot.labelName.text);
		Assert.Equal("[ffff00]1,000", shot.labelButton.text);
		// Progress is level over 5: level 1 fills 0.2, and level 5 shows MAX with the button
		// disabled.
		Assert.Equal(0.2f, shot.spriteProgress.fillAmount);
		UIStoreItem jump = scene.Item("coins_upgrade_jump");
		Assert.Equal("[ffff00]MAX", jump.labelButton.text);
		Assert.False(jump.button.isEnabled);
		Assert.Equal("[ffff00]500", scene.Item("item_skip1").labelButton.text);
		// Skip 2 is disabled because mission 1 is already completed.
		Assert.True(scene.Item("item_skip1").button.isEnabled);
		Assert.False(scene.Item("item_skip2").button.isEnabled);
	}

	[Fact]
	public void Buying_PaysAndGivesEachKindOfItem()
	{
		GameScene scene = World.New();
		GlobalData.totalCoins = 3000;
		GlobalData.totalCups = 30;
		GlobalData.ui.SetState(UI.STATE.STORE);

		scene.Item("coins_item_shirt").ButtonBuyClicked();
		// The shirt costs 1500, and the magnet from level 1 costs 1000, leaving 500; its next
		// price becomes 3,000 at fill 0.4.
		Assert.Equal(1500, GlobalData.totalCoins);
		Assert.Equal(1, GlobalData.nSamarretes);

		UIStoreItem magnet = scene.Item("coins_upgrade_magnet");
		magnet.ButtonBuyClicked();
		Assert.Equal(500, GlobalData.totalCoins);
		Assert.Equal(2, GlobalData.levelMagnet);
		Assert.Equal("[ffff00]3,000", magnet.labelButton.text);
		Assert.Equal(0.4f, magnet.spriteProgress.fillAmount);

		// Skipping mission 3 takes the last 500 coins and disables that skip.
		scene.Item("item_skip3").ButtonBuyClicked();
		Assert.Equal(0, GlobalData.totalCoins);
		Assert.True(MissionControl.activeMissions[2].completed);
		Assert.False(scene.Item("item_skip3").button.isEnabled);

		scene.Item("COINS1").ButtonBuyClicked();
		scene.Item("DOUBLE_COINS_1").ButtonBuyClicked();
		// COINS1 and DOUBLE_COINS_1 together take all 30 cups and give 2500 coins and 10 minutes.
		Assert.Equal(0, GlobalData.totalCups);
		Assert.Equal(2500, GlobalData.totalCoins);
		Assert.Equal(10, GlobalData.doubleCoinsMinutes);

		// With InAppCore answering paid, TIER3 adds 60 cups.
		InAppCore.SetAnswerPaidForTests(true);
		scene.Item("TIER3_CUPS").ButtonBuyClicked();
		Assert.Equal(60, GlobalData.totalCups);
	}

	[Fact]
	public void Buying_ChangesNothingWithoutTheMeansToPay()
	{
		GameScene scene = World.New();
		GlobalData.totalCoins = 900;
		GlobalData.totalCups = 15;
		GlobalData.levelX2Coins = 5;
		GlobalData.ui.SetState(UI.STATE.STORE);

		// With 900 coins and 15 cups, and no paid answer set, none of these four purchases may
		// change anything.
		scene.Item("coins_item_plus5").ButtonBuyClicked();
		scene.Item("coins_upgrade_shot").ButtonBuyClicked();
		scene.Item("TIER1_CUPS").ButtonBuyClicked();
		scene.Item("DOUBLE_COINS_1").ButtonBuyClicked();
		GlobalData.totalCoins = 100000;
		// Even with 100000 coins, x2coin at level 5 cannot rise, and at missionLevel 40 the skip
		// is refused.
		scene.Item("coins_upgrade_x2coin").ButtonBuyClicked();
		MissionControl.missionLevel = 40;
		scene.Item("item_skip1").ButtonBuyClicked();

		Assert.Equal(100000, GlobalData.totalCoins);
		Assert.Equal(15, GlobalData.totalCups);
		Assert.Equal(0, GlobalData.nInitialPlus5);
		Assert.Equal(1, GlobalData.levelPowerShot);
		Assert.Equal(5, GlobalData.levelX2Coins);
		Assert.False(MissionControl.activeMissions[0].completed);
	}
}
