/*
 * Serializable holder for campaign star counts keyed by level string.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class LevelsCampainInventory {
    public Dictionary<string, int> dicLevelsCampaign = new Dictionary<string, int>();
}
