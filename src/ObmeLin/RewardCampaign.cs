using System.Collections.Generic;
using UnityEngine;

namespace ObmeLin.Model
{
    /// <summary>
    /// What a level gives on a win. quantityExp is also the stamina the level costs.
    /// </summary>
    [System.Serializable]
    public class RewardCampaign
    {
        public int quantityCoin;
        public int quantityExp;
        public int quantityDiamond;
        public List<ShopDataCard> listCards = new List<ShopDataCard>();
        public List<ShopDataItem> listItems = new List<ShopDataItem>();

        /// <summary>
        /// True when a card or an item of the reward has that id.
        /// </summary>
        public bool IsHasItem(int idItem)
        {
            for (int i = 0; i < listCards.Count; i++)
            {
                if (listCards[i].id == idItem)
                    return true;
            }
            for (int i = 0; i < listItems.Count; i++)
            {
                if (listItems[i].id == idItem)
                    return true;
            }
            return false;
        }
    }
}
