/*
 * Holds one damage event's amount, delay, source card and flags, set field by field.
 */
using UnityEngine;

public class DamageInfo
{
public int damage;
public float delay;
public ShadowEraCard source;
public bool isCombatDamage;
public bool isCantBeReduced;
public AttackTypeEnum damageType;

public DamageInfo () 
	{
	}
}
