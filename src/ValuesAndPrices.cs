using UnityEngine;

/// <summary>
/// Serializable upgrade table holding an array of values and an array of prices.
/// </summary>
[System.Serializable]
public class ValuesAndPrices
{
	public float[] ValuesForUpgrade;
	public int[] PriceOfUpgrade;
}
