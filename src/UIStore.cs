/*
 * Carries out a purchase by the entry's store name. Coin items and upgrades spend totalCoins at
 * ItemCosts.costs, and a skip spends coins to mark a mission completed. A real_keys entry either
 * buys cups through InAppCore or spends cups for coins or double-coin minutes. Every call ends
 * with Fill, so the entries reflect the new counters.
 */
using UnityEngine;

public class UIStore : MonoBehaviour {

	// What each TIERn_CUPS, COINSn and DOUBLE_COINS_n gives, as UIStoreItem.Fill shows it.
	private static int[] tierCups = { 10, 25, 60, 175, 400, 1000 };
	private static int[] packCoins = { 2500, 15000, 50000, 150000, 500000 };
	private static int[] doubleCoinsMinutes = { 10, 30, 60, 120 };

	public UIStoreItem[] items;

	public void Fill() {
		foreach (UIStoreItem storeItem in items) {
			storeItem.Fill();
		}
	}

	public void ButtonBuyClicked(string name, ItemCosts.ITEM item) {
		if (name.Contains("coins_item") || name.StartsWith("coins_upgrade")) {
			UIStoreItem entry = System.Array.Find(items, delegate(UIStoreItem i) { return i.name == name && i.item == item; });
			if (entry.CanBuy()) {
				GlobalData.totalCoins -= ItemCosts.costs[item];
				if (item == ItemCosts.ITEM.SHIRT) GlobalData.AwardShirt(1);
				else if (item == ItemCosts.ITEM.HEADSTART) GlobalData.nInitialShoot++;
				else if (item == ItemCosts.ITEM.PLUS5) GlobalData.nInitialPlus5++;
				else if (name == "coins_upgrade_shot") GlobalData.levelPowerShot++;
				else if (name == "coins_upgrade_jump") GlobalData.levelJump++;
				else if (name == "coins_upgrade_magnet") GlobalData.levelMagnet++;
				else if (name == "coins_upgrade_x2score") GlobalData.levelX2Score++;
				else if (name == "coins_upgrade_x2coin") GlobalData.levelX2Coins++;
			}
		}
		else if (name.Contains("item_skip")) {
			// The digit after item_skip picks the slot: item_skip2 gives 2, so activeMissions[1].
			Mission mission = MissionControl.activeMissions[int.Parse(name.Substring("item_skip".Length, 1)) - 1];
			// The cost is 500 per mission level, so 1500 at level 3; at level 40 no skip is sold.
			int cost = GlobalData.GetSkipCost(MissionControl.missionLevel);
			if (!mission.completed && MissionControl.missionLevel != 40 && GlobalData.totalCoins >= cost) {
				GlobalData.totalCoins -= cost;
				mission.completed = true;
			}
		}
		else if (name == "real_keys") {
			if (item >= ItemCosts.ITEM.TIER1_CUPS && item <= ItemCosts.ITEM.TIER6_CUPS) {
				// Tier is the offset from TIER1_CUPS: TIER3_CUPS gives 2, which adds 60 cups, but
				// only if the purchase reports paid.
				int tier = item - ItemCosts.ITEM.TIER1_CUPS;
				InAppCore.buyProduct(tier, delegate(bool paid) {
					if (paid) GlobalData.totalCups += tierCups[tier];
				});
			}
			else if (GlobalData.totalCups >= ItemCosts.costs[item]) {
				GlobalData.totalCups -= ItemCosts.costs[item];
				// Coin packs must come before the double-coin items in the enum: COINS2 gives
				// packCoins[1], 15000.
				if (item <= ItemCosts.ITEM.COINS5) GlobalData.totalCoins += packCoins[item - ItemCosts.ITEM.COINS1];
				else GlobalData.doubleCoinsMinutes += doubleCoinsMinutes[item - ItemCosts.ITEM.DOUBLE_COINS_1];
			}
		}
		// The cups are added in the purchase callback, so this refresh shows them only if that
		// callback has already run.
		Fill();
	}
}
