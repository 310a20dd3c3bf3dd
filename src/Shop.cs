/*
 * Spends the shared player's coins on items at a unit price, buying fewer when the full count is
 * unaffordable. Both purchase methods deduct via setCoins and refresh the common UI when present;
 * only Buy announces a successful purchase, while both announce a shortfall.
 */
using UnityEngine;
 
public class Shop {
    // Use this for initialization
    void Start () {
       
    }
    
    // Update is called once per frame
    void Update () {
      
    
	}
    /// <summary>
    /// Returns the quantity actually bought, which can be below count or 0.
    /// </summary>
    public static int Buy(int count, int price)
    {
        // A zero or negative price buys nothing and keeps the division below from dividing by
        // zero.
        if (price <= 0) return 0;
        int needCoins = count * price;
        if (PlayerRManager.player.coins >= needCoins)
        {
            PlayerRManager.player.setCoins(PlayerRManager.player.coins - needCoins);
            ShowMessage.msg.showMsg(GameStringR.buySuccess.Replace("$", "" + needCoins));
            if (CommonUI.commonUIScript)
                CommonUI.commonUIScript.UpdateCommon();
            return count;
        }
        else
        {
            // Integer division gives the affordable quantity; e.g. 25 coins at price 10 buys 2 and
            // spends 20.
            int count2 = (PlayerRManager.player.coins) / (price);
            if(count2 > 0)
            {
                PlayerRManager.player.setCoins(PlayerRManager.player.coins - (count2 * price));
                ShowMessage.msg.showMsg(GameStringR.buySuccess.Replace("$", "" + count2 * price));
                if (CommonUI.commonUIScript)
                    CommonUI.commonUIScript.UpdateCommon();
                return count2;
            }
        }
        // Reached when not even one item is affordable; the message quotes the full requested
        // cost.
        ShowMessage.msg.showMsg(GameStringR.noCoins.Replace("$", "" + count * price));
        return 0;
    }
    public static int Buy2(int count, int price)
    {
        if (price <= 0) return 0;
        int needCoins = count * price;
        if (PlayerRManager.player.coins >= needCoins)
        {
            PlayerRManager.player.setCoins(PlayerRManager.player.coins - needCoins);
            if (CommonUI.commonUIScript)
                CommonUI.commonUIScript.UpdateCommon();
            return count;
        }
        else
        {
            int count2 = PlayerRManager.player.coins / price;
            if (count2 > 0)
            {
                PlayerRManager.player.setCoins(PlayerRManager.player.coins - (count2 * price));
                if (CommonUI.commonUIScript)
                    CommonUI.commonUIScript.UpdateCommon();
                return count2;
            }
        }
        ShowMessage.msg.showMsg(GameStringR.noCoins.Replace("$", "" + count * price));
        return 0;
    }
}
