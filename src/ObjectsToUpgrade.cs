/*
 * Serializable pair of upgrade tables, one for helicopter speed and one for armor.
 */
using UnityEngine;

[System.Serializable]
public class ObjectsToUpgrade
{
	public ValuesAndPrices HeliSpeedValues;
	public ValuesAndPrices HeliArmorValues;
}
