/*
 * Base asset for shop entries: an integer id and a display name.
 */
using UnityEngine;


public class AbstractItemShop : ScriptableObject {

    public int id;
    public string nameItem = "Default item name";
}
