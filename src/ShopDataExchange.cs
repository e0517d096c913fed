/*
 * Asset pairing an integer array, exchangeBoard, with a single indexChange value.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObject/Exchanger", fileName = "new Exchange.asset")]
public class ShopDataExchange : ScriptableObject {
    public int[] exchangeBoard;
    public int indexChange;
}
