/*
 * Fills a store entry's labels, button and progress bar from global game state, and decides
 * whether the player can afford it. The serialized name string picks the branch: coin items,
 * real-key and coin packs, five power upgrades, or mission skips. For upgrades, Fill and CanBuy
 * both work out the next level's cost item from the current level and write it into item.
 * ButtonBuyClicked then passes item to the store, so one of those two must have run first for the
 * purchase to target the right level.
 */
using UnityEngine;

public class UIStoreItem : MonoBehaviour
{
  /// <summary>
  /// This field hides the inherited Object name. It is a serialized string separate from the
  /// GameObject's name, and every branch below keys on it.
  /// </summary>
  public string name;
  public UILabel labelCurrent;
  
  /// <summary>
  /// For upgrade entries this is overwritten by Fill and CanBuy. For other entries it keeps the
  /// value set in the inspector.
  /// </summary>
  public ItemCosts.ITEM item; // this item corresponds to the next item to buy for upgrade
  
  public UILabel labelName;
  public UILabel labelButton;
  
  public UIButton button;
  
  public UISprite spriteProgress;
  
  /****************************************
   * This function fills the UI
   * items with the current data
   ****************************************/
  public void Fill()
  {
    this.GetComponent<UISprite>().UpdateAnchors();
    
    // The button is re-enabled on every fill so that an earlier max-level or completed-mission
    // disable does not stick after state changes. The branches below may disable it again.
    if (button != null)
      button.isEnabled = true;
	
    // This uses Contains, not equality, so any name holding this substring takes the coin-item
    // path before the exact-name checks below are tried.
    if (name.Contains("coins_item"))
    {
      // The button shows the coin cost of item. labelCurrent shows the owned count only for SHIRT,
      // HEADSTART and PLUS5; other items leave its text as it was.
      labelButton.text = "[ffff00]" + LocaleManager.formatNumber(ItemCosts.costs[item]);
      if (item == ItemCosts.ITEM.SHIRT) {
      labelCurrent.text = LocaleManager.getLiteral("store_current_n", "n", GlobalData.nSamarretes.ToString()); // locale
      }
      
      if (item == ItemCosts.ITEM.HEADSTART) {
        labelCurrent.text = LocaleManager.getLiteral("store_current_n", "n", GlobalData.nInitialShoot.ToString()); // locale
      }
      if (item == ItemCosts.ITEM.PLUS5) {
        labelCurrent.text = LocaleManager.getLiteral("store_current_n", "n", GlobalData.nInitialPlus5.ToString()); // locale
      }
    }
    else if (name == "real_keys")
    {
      // add keeps this default of 10 if item matches none of the cases below.
      int add = 10;
      if (item == ItemCosts.ITEM.TIER1_CUPS)
      {
        add = 10;
        // Cup tiers read their price from the in-app product list, with TIER1 to TIER6 using
        // entries 0 to 5. The list must hold at least that many products when this runs.
        labelButton.text = "[ffffff]"+LocaleManager.getLiteral("BUY")+"[-]\n[ffff00]"+InAppCore.getProductList()[0].price+"[-]";
      }
      else if (item == ItemCosts.ITEM.TIER2_CUPS)
      {
        add = 25;
        labelButton.text = "[ffffff]"+LocaleManager.getLiteral("BUY")+"[-]\n[ffff00]"+InAppCore.getProductList()[1].price+"[-]";
      }
      else if (item == ItemCosts.ITEM.TIER3_CUPS)
      {
        add = 60;
        labelButton.text = "[ffffff]"+LocaleManager.getLiteral("BUY")+"[-]\n[ffff00]"+InAppCore.getProductList()[2].price+"[-]";
      }
      else if (item == ItemCosts.ITEM.TIER4_CUPS)
      {
        add = 175;
        labelButton.text = "[ffffff]"+LocaleManager.getLiteral("BUY")+"[-]\n[ffff00]"+InAppCore.getProductList()[3].price+"[-]";
      }
      else if (item == ItemCosts.ITEM.TIER5_CUPS)
      {
        add = 400;
        labelButton.text = "[ffffff]"+LocaleManager.getLiteral("BUY")+"[-]\n[ffff00]"+InAppCore.getProductList()[4].price+"[-]";
      }
      else if (item == ItemCosts.ITEM.TIER6_CUPS)
      {
        add = 1000;
        labelButton.text = "[ffffff]"+LocaleManager.getLiteral("BUY")+"[-]\n[ffff00]"+InAppCore.getProductList()[5].price+"[-]";
      }
      else if (item == ItemCosts.ITEM.COINS1)
      {
        // Coin packs take their price from the in-game cost table, not from the product list.
        add = 2500;
        labelButton.text = LocaleManager.formatNumber(ItemCosts.costs[item]);
      }
      else if (item == ItemCosts.ITEM.COINS2)
      {
        add = 15000;
        labelButton.text = LocaleManager.formatNumber(ItemCosts.costs[item]);
      }
      else if (item == ItemCosts.ITEM.COINS3)
      {
        add = 50000;
        labelButton.text = LocaleManager.formatNumber(ItemCosts.costs[item]);
      }
      else if (item == ItemCosts.ITEM.COINS4)
      {
        add = 150000;
        labelButton.text = LocaleManager.formatNumber(ItemCosts.costs[item]);
      }
      else if (item == ItemCosts.ITEM.COINS5)
      {
        add = 500000;
        labelButton.text = LocaleManager.formatNumber(ItemCosts.costs[item]);
      }
      else if (item == ItemCosts.ITEM.DOUBLE_COINS_1)
      {
        // For double-coin items add is set but never displayed. labelCurrent shows a localized
        // duration text instead.
        add = 10;
        labelButton.text = LocaleManager.formatNumber(ItemCosts.costs[item]);
        labelCurrent.text = LocaleManager.getLiteral("TIER_1_DOUBLECOINS_DURATION");
      }
      else if (item == ItemCosts.ITEM.DOUBLE_COINS_2)
      {
        add = 30;
        labelButton.text = LocaleManager.formatNumber(ItemCosts.costs[item]);
        labelCurrent.text = LocaleManager.getLiteral("TIER_2_DOUBLECOINS_DURATION");
      }
      else if (item == ItemCosts.ITEM.DOUBLE_COINS_3)
      {
        add = 60;
        labelButton.text = LocaleManager.formatNumber(ItemCosts.costs[item]);
        labelCurrent.text = LocaleManager.getLiteral("TIER_3_DOUBLECOINS_DURATION");
      }
      else if (item == ItemCosts.ITEM.DOUBLE_COINS_4)
      {
        add = 120;
        labelButton.text = LocaleManager.formatNumber(ItemCosts.costs[item]);
        labelCurrent.text = LocaleManager.getLiteral("TIER_4_DOUBLECOINS_DURATION");
      }

      // Shows the amount granted, formatted by the locale manager. For example, TIER3_CUPS shows
      // 60 and COINS2 shows 15000.
      if (labelCurrent != null
			&& item != ItemCosts.ITEM.DOUBLE_COINS_1
			&& item != ItemCosts.ITEM.DOUBLE_COINS_2
			&& item != ItemCosts.ITEM.DOUBLE_COINS_3
			&& item != ItemCosts.ITEM.DOUBLE_COINS_4
			)
        labelCurrent.text = LocaleManager.formatNumber(add);
    }
    else if (name == "coins_upgrade_shot") // flying shot
		{
      // The name label joins the localized power name and the current level, e.g. level 3 appends
      // " Lv.3".
      labelName.text = LocaleManager.getLiteral("flying_shot") + " Lv." + GlobalData.levelPowerShot.ToString(); // locale
      // HEADSTART serves as a marker for "no next level". It is replaced only when the level is 1
      // to 4.
      ItemCosts.ITEM nextLevel = ItemCosts.ITEM.HEADSTART;
      if (GlobalData.levelPowerShot == 1)
      {
        nextLevel = ItemCosts.ITEM.POWER_SHOOT_LEVEL2;
      }
      else if (GlobalData.levelPowerShot == 2)
      {
        nextLevel = ItemCosts.ITEM.POWER_SHOOT_LEVEL3;
      }
      else if (GlobalData.levelPowerShot == 3)
      {
        nextLevel = ItemCosts.ITEM.POWER_SHOOT_LEVEL4;
      }
      else if (GlobalData.levelPowerShot == 4)
      {
        nextLevel = ItemCosts.ITEM.POWER_SHOOT_LEVEL5;
      }
      else if (GlobalData.levelPowerShot == 5)
      {
        // At level 5 the button shows the max text and is disabled. nextLevel keeps the marker, so
        // the cost text below is skipped.
        labelButton.text = "[ffff00]" + LocaleManager.getLiteral("MAX_POWER"); // locale
        if (button != null)
          button.isEnabled = false;
      }
			
			
      if (spriteProgress != null)
        spriteProgress.fillAmount = GlobalData.levelPowerShot / 5.0f;
			
      // item is overwritten with the next level, so at max level it becomes HEADSTART.
      // ButtonBuyClicked later sends this value.
      item = nextLevel;
      if (nextLevel != ItemCosts.ITEM.HEADSTART)
        labelButton.text = "[ffff00]" + LocaleManager.formatNumber(ItemCosts.costs[nextLevel]);
			
    }
    else if (name == "coins_upgrade_jump") // jump
    {
      // Same level-to-next-item mapping as the flying shot branch, using the boots level counter
      // and boots cost items.
      labelName.text = LocaleManager.getLiteral("power_jump_name") + " Lv." + GlobalData.levelJump.ToString(); // locale
      ItemCosts.ITEM nextLevel = ItemCosts.ITEM.HEADSTART;
      if (GlobalData.levelJump == 1)
      {
        nextLevel = ItemCosts.ITEM.POWER_BOOTS_LEVEL2;
      }
      else if (GlobalData.levelJump == 2)
      {
        nextLevel = ItemCosts.ITEM.POWER_BOOTS_LEVEL3;
      }
      else if (GlobalData.levelJump == 3)
      {
        nextLevel = ItemCosts.ITEM.POWER_BOOTS_LEVEL4;
      }
      else if (GlobalData.levelJump == 4)
      {
        nextLevel = ItemCosts.ITEM.POWER_BOOTS_LEVEL5;
      }
      else if (GlobalData.levelJump == 5)
      {
        labelButton.text = "[ffff00]" + LocaleManager.getLiteral("MAX_POWER");
        
        if (button != null)
          button.isEnabled = false;
      }
			
			
      if (spriteProgress != null)
        spriteProgress.fillAmount = GlobalData.levelJump / 5.0f;
			
      item = nextLevel;
      if (nextLevel != ItemCosts.ITEM.HEADSTART)
        labelButton.text = "[ffff00]" + LocaleManager.formatNumber(ItemCosts.costs[nextLevel]);
			
    }
    else if (name == "coins_upgrade_magnet") // magnet
    {
      // The magnet branch follows the same pattern with its own level counter and cost items.
      labelName.text = LocaleManager.getLiteral("power_magnet_name") + " Lv." + GlobalData.levelMagnet.ToString(); // locale
      ItemCosts.ITEM nextLevel = ItemCosts.ITEM.HEADSTART;
      if (GlobalData.levelMagnet == 1)
      {
        nextLevel = ItemCosts.ITEM.POWER_MAGNET_LEVEL2;
      }
      else if (GlobalData.levelMagnet == 2)
      {
        nextLevel = ItemCosts.ITEM.POWER_MAGNET_LEVEL3;
      }
      else if (GlobalData.levelMagnet == 3)
      {
        nextLevel = ItemCosts.ITEM.POWER_MAGNET_LEVEL4;
      }
      else if (GlobalData.levelMagnet == 4)
      {
        nextLevel = ItemCosts.ITEM.POWER_MAGNET_LEVEL5;
      }
      else if (GlobalData.levelMagnet == 5)
      {
        labelButton.text = "[ffff00]" + LocaleManager.getLiteral("MAX_POWER");
        
        if (button != null)
          button.isEnabled = false;
      }
			
			
      if (spriteProgress != null)
        spriteProgress.fillAmount = GlobalData.levelMagnet / 5.0f;
			
      item = nextLevel;
      if (nextLevel != ItemCosts.ITEM.HEADSTART)
        labelButton.text = "[ffff00]" + LocaleManager.formatNumber(ItemCosts.costs[nextLevel]);
			
    }
		else if (name == "coins_upgrade_x2score") // x2 score
    {
      // The x2 score branch follows the same pattern; e.g. level 4 maps to POWER_X2SCORE_LEVEL5
      // and fills the bar to 0.8.
      labelName.text = LocaleManager.getLiteral("power_x2score_name") + " Lv." + GlobalData.levelX2Score.ToString(); // locale
      ItemCosts.ITEM nextLevel = ItemCosts.ITEM.HEADSTART;
      if (GlobalData.levelX2Score == 1)
      {
        nextLevel = ItemCosts.ITEM.POWER_X2SCORE_LEVEL2;
      }
      else if (GlobalData.levelX2Score == 2)
      {
        nextLevel = ItemCosts.ITEM.POWER_X2SCORE_LEVEL3;
      }
      else if (GlobalData.levelX2Score == 3)
      {
        nextLevel = ItemCosts.ITEM.POWER_X2SCORE_LEVEL4;
      }
      else if (GlobalData.levelX2Score == 4)
      {
        nextLevel = ItemCosts.ITEM.POWER_X2SCORE_LEVEL5;
      }
      else if (GlobalData.levelX2Score == 5)
      {
        labelButton.text = "[ffff00]" + LocaleManager.getLiteral("MAX_POWER");
        
        if (button != null)
          button.isEnabled = false;
      }
			
			
      if (spriteProgress != null)
        spriteProgress.fillAmount = GlobalData.levelX2Score / 5.0f;
			
      item = nextLevel;
      if (nextLevel != ItemCosts.ITEM.HEADSTART)
        labelButton.text = "[ffff00]" + LocaleManager.formatNumber(ItemCosts.costs[nextLevel]);
			
    }
		else if (name == "coins_upgrade_x2coin") // x2 coins
    {
      // The x2 coins branch follows the same pattern with the POWER_X2SCOIN cost items.
      labelName.text = LocaleManager.getLiteral("power_x2Coin_name") + " Lv." + GlobalData.levelX2Coins.ToString(); // locale
      ItemCosts.ITEM nextLevel = ItemCosts.ITEM.HEADSTART;
      if (GlobalData.levelX2Coins == 1)
      {
        nextLevel = ItemCosts.ITEM.POWER_X2SCOIN_LEVEL2;
      }
      else if (GlobalData.levelX2Coins == 2)
      {
        nextLevel = ItemCosts.ITEM.POWER_X2SCOIN_LEVEL3;
      }
      else if (GlobalData.levelX2Coins == 3)
      {
        nextLevel = ItemCosts.ITEM.POWER_X2SCOIN_LEVEL4;
      }
      else if (GlobalData.levelX2Coins == 4)
      {
        nextLevel = ItemCosts.ITEM.POWER_X2SCOIN_LEVEL5;
      }
      else if (GlobalData.levelX2Coins == 5)
      {
        labelButton.text = "[ffff00]" + LocaleManager.getLiteral("MAX_POWER");
        
        if (button != null)
          button.isEnabled = false;
      }
			
			
      if (spriteProgress != null)
        spriteProgress.fillAmount = GlobalData.levelX2Coins / 5.0f;
			
      item = nextLevel;
      if (nextLevel != ItemCosts.ITEM.HEADSTART)
        labelButton.text = "[ffff00]" + LocaleManager.formatNumber(ItemCosts.costs[nextLevel]);
			
    }
    else if (name.Contains("item_skip"))
    {
      // Reads the single character right after "item_skip" as the mission number. For example,
      // "item_skip2" gives 2, which is index 1 in activeMissions. A non-digit character there
      // makes int.Parse throw.
      int id = int.Parse(name.Substring("item_skip".Length, 1));
      // The skip cost comes from the current mission level, not from which mission slot this is.
      labelButton.text = "[ffff00]" + LocaleManager.formatNumber(GlobalData.GetSkipCost(MissionControl.missionLevel)); // locale
      // Disabled when that mission is already completed or when missionLevel is 40. A null mission
      // slot leaves the button enabled unless the level is 40.
      if ((MissionControl.activeMissions[id - 1] != null 
        && MissionControl.activeMissions[id - 1].completed)
        || MissionControl.missionLevel == 40)
        button.isEnabled = false;
      else
        button.isEnabled = true;
    }
  }
  
  
  /****************************************
   * This function returns true if the
   * items can be buyed
   ****************************************/
  public bool CanBuy()
  {
    // This reads the name of the grandparent Transform, not the name field. Any entry under an
    // object named ScrollPanelMoney returns false here.
    if (this.transform.parent.parent.name == "ScrollPanelMoney") // is a real key
    {
      return false;
    }
    
    if (name.Contains("coins_item")) // coins item
    {
      // Compares total coins with the fixed cost of item, which for these entries is set in the
      // inspector.
      return GlobalData.totalCoins >= ItemCosts.costs[item];
    }
    else if (name == "coins_upgrade_shot") // flying shot
    {
      // Works out the next level with the same mapping as Fill and stores it in item, so calling
      // CanBuy also changes what a later purchase sends.
      ItemCosts.ITEM nextLevel = ItemCosts.ITEM.HEADSTART;
      if (GlobalData.levelPowerShot == 1)
      {
        nextLevel = ItemCosts.ITEM.POWER_SHOOT_LEVEL2;
      }
      else if (GlobalData.levelPowerShot == 2)
      {
        nextLevel = ItemCosts.ITEM.POWER_SHOOT_LEVEL3;
      }
      else if (GlobalData.levelPowerShot == 3)
      {
        nextLevel = ItemCosts.ITEM.POWER_SHOOT_LEVEL4;
      }
      else if (GlobalData.levelPowerShot == 4)
      {
        nextLevel = ItemCosts.ITEM.POWER_SHOOT_LEVEL5;
      }
			
      item = nextLevel;
      // At level 5, or any level outside 1 to 4, nothing returns here and control falls through to
      // the final false.
      if (nextLevel != ItemCosts.ITEM.HEADSTART)
        return (GlobalData.totalCoins >= ItemCosts.costs[nextLevel]);
			
    }
    else if (name == "coins_upgrade_jump") // jump
    {
      // Boots upgrade: same mapping and coin comparison as above, with the boots level counter.
      ItemCosts.ITEM nextLevel = ItemCosts.ITEM.HEADSTART;
      if (GlobalData.levelJump == 1)
      {
        nextLevel = ItemCosts.ITEM.POWER_BOOTS_LEVEL2;
      }
      else if (GlobalData.levelJump == 2)
      {
        nextLevel = ItemCosts.ITEM.POWER_BOOTS_LEVEL3;
      }
      else if (GlobalData.levelJump == 3)
      {
        nextLevel = ItemCosts.ITEM.POWER_BOOTS_LEVEL4;
      }
      else if (GlobalData.levelJump == 4)
      {
        nextLevel = ItemCosts.ITEM.POWER_BOOTS_LEVEL5;
      }
			
      item = nextLevel;
      if (nextLevel != ItemCosts.ITEM.HEADSTART)
        return (GlobalData.totalCoins >= ItemCosts.costs[nextLevel]);
			
    }
    else if (name == "coins_upgrade_magnet") // magnet
    {
      // Magnet upgrade: same mapping and coin comparison, with the magnet level counter.
      ItemCosts.ITEM nextLevel = ItemCosts.ITEM.HEADSTART;
      if (GlobalData.levelMagnet == 1)
      {
        nextLevel = ItemCosts.ITEM.POWER_MAGNET_LEVEL2;
      }
      else if (GlobalData.levelMagnet == 2)
      {
        nextLevel = ItemCosts.ITEM.POWER_MAGNET_LEVEL3;
      }
      else if (GlobalData.levelMagnet == 3)
      {
        nextLevel = ItemCosts.ITEM.POWER_MAGNET_LEVEL4;
      }
      else if (GlobalData.levelMagnet == 4)
      {
        nextLevel = ItemCosts.ITEM.POWER_MAGNET_LEVEL5;
      }
			
      item = nextLevel;
      if (nextLevel != ItemCosts.ITEM.HEADSTART)
        return (GlobalData.totalCoins >= ItemCosts.costs[nextLevel]);
			
    }
    else if (name == "coins_upgrade_x2score") // x2score
    {
      // x2 score upgrade: same mapping and coin comparison, with the x2 score level counter.
      ItemCosts.ITEM nextLevel = ItemCosts.ITEM.HEADSTART;
      if (GlobalData.levelX2Score == 1)
      {
        nextLevel = ItemCosts.ITEM.POWER_X2SCORE_LEVEL2;
      }
      else if (GlobalData.levelX2Score == 2)
      {
        nextLevel = ItemCosts.ITEM.POWER_X2SCORE_LEVEL3;
      }
      else if (GlobalData.levelX2Score == 3)
      {
        nextLevel = ItemCosts.ITEM.POWER_X2SCORE_LEVEL4;
      }
      else if (GlobalData.levelX2Score == 4)
      {
        nextLevel = ItemCosts.ITEM.POWER_X2SCORE_LEVEL5;
      }
			
      item = nextLevel;
      if (nextLevel != ItemCosts.ITEM.HEADSTART)
        return (GlobalData.totalCoins >= ItemCosts.costs[nextLevel]);
			
    }
    else if (name == "coins_upgrade_x2coin") // x2coin
    {
      // x2 coins upgrade: same mapping and coin comparison, with the x2 coins level counter.
      ItemCosts.ITEM nextLevel = ItemCosts.ITEM.HEADSTART;
      if (GlobalData.levelX2Coins == 1)
      {
        nextLevel = ItemCosts.ITEM.POWER_X2SCOIN_LEVEL2;
      }
      else if (GlobalData.levelX2Coins == 2)
      {
        nextLevel = ItemCosts.ITEM.POWER_X2SCOIN_LEVEL3;
      }
      else if (GlobalData.levelX2Coins == 3)
      {
        nextLevel = ItemCosts.ITEM.POWER_X2SCOIN_LEVEL4;
      }
      else if (GlobalData.levelX2Coins == 4)
      {
        nextLevel = ItemCosts.ITEM.POWER_X2SCOIN_LEVEL5;
      }
			
      item = nextLevel;
      if (nextLevel != ItemCosts.ITEM.HEADSTART)
        return (GlobalData.totalCoins >= ItemCosts.costs[nextLevel]);
			
    }
    // Reached for maxed upgrades, levels outside 1 to 4, and names matching no branch, such as
    // real_keys or item_skip entries not under ScrollPanelMoney.
    return false;
  }
	
  public void ButtonBuyClicked()
  {
    // Passes the name and current item to the store screen, which carries out the purchase. For
    // upgrades, item holds the next level only after Fill or CanBuy has run.
    GlobalData.ui.uiStore.ButtonBuyClicked(name, item);
  }
}
