/*
 * Defines a hero's catalog data as an asset. It covers race, role and story; three attacks with
 * their range, damage and delay; movement and targeting; health, spawn cost and timing; combo
 * items; and up to four bonus active skills described by ParameterActiveSkill.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Serializable so its fields are shown and saved inline inside each listBonousActiveSkills entry.
/// </summary>
[System.Serializable]
public class ParameterActiveSkill
{
    public IndexParameterComboItem idPassive;
    public float parameter;
    public float valueSkill;
    public string nameSkill;

}

[CreateAssetMenu(menuName="ScriptableObject/DataShopCharacter", fileName = "DataShopCharacter.asset")]
public class ShopDataCharacter : AbstractItemShop {

    public RaceHero raceHero;
    public RoleCharacter roleHero;
    public int checkVersion;
    public bool isResistance = false;

    /// <summary>
    /// Space and Header only shape the inspector layout. Skill 1 groups the short attack, skill 2
    /// the long attack and skill 3 the special attack, which alone has a countdown.
    /// </summary>
    [Space(10)]
    public string Story;
    //Attack
    public AttackDamageType shortAttackType;
    public AttackDamageType longAttackType;
    public AttackDamageType specialAttackType;

    [Space(10)]
    [Header("Skill 1")]
    public float rangeDetectAttackShort = 1.5f;
    public float damageAttackShort = 100;
    public float delaySpeedS1 = 1.0f;
    [Space(10)]
    [Header("Skill 2")]
    public float rangeDetectAttackLong = 5;
    public float damageAttackLong = 50;
    public float delaySpeedS2 = 1.0f;
    [Space(10)]
    [Header("Skill 3")]
    public float rangeDetectAttackSpecial = 3;
    public float damageAttackSpecial = 150;
    public float timeCountDownSkillSpecial = 3;
    public float delaySpeedS3 = 1.0f;

    public float rangeLimitAttackSky = 1.0f;

    [Space(10)]
    public AttackRangeType attackType = AttackRangeType.MEELE;
    public TypeMoveCharacter typeMoveCharacter = TypeMoveCharacter.GROUND;
    public CanAttackTypeCharacter canAttackTypeCharacter = CanAttackTypeCharacter.GROUND;
    public float moveSpeed = 1.0f; 
    public int health = 100;
    public int manaCost = 2;
    public float timeCountDownSpawn = 2;
    public int spawnNumber = 1;
    public List<ShopdataComboItem> listComboItem = new List<ShopdataComboItem>();
    public int baseCoinPowerUp;

    /// <summary>
    /// Four entries by default, one ParameterActiveSkill each.
    /// </summary>
    [Header("Bonus Active Skill")]
    public ParameterActiveSkill[] listBonousActiveSkills = new ParameterActiveSkill[4];
}
