/*
 * Holds one deck of six hero slots, with IDHeroes.NONE marking an empty slot; both queries scan
 * every slot in order.
 */
using UnityEngine;

[System.Serializable]
public class HeroCrew  {

    public IDHeroes[] crew;

    public HeroCrew()
    {
        crew = new IDHeroes[6]
        {
            IDHeroes.NONE,
            IDHeroes.NONE,
            IDHeroes.NONE,
            IDHeroes.NONE,
            IDHeroes.NONE,
            IDHeroes.NONE
        };
    }

    /// <summary>
    /// True as soon as any slot holds something other than NONE.
    /// </summary>
    public bool IsCrewAvaiable()
    {
        for(int i = 0; i < crew.Length; i++)
        {
            if (crew[i] != IDHeroes.NONE)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Passing NONE returns true whenever any slot is empty.
    /// </summary>
    public bool IsCrewContainThis(IDHeroes idHero)
    {
        for (int i = 0; i < crew.Length; i++)
        {
            if (crew[i] == idHero)
                return true;
        }
        return false;
    }
}
