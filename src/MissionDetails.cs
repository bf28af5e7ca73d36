/*
 * Serializable record of a mission's difficulty, texts and three reward amounts.
 */
using UnityEngine;

[System.Serializable]
public class MissionDetails
{
	public int DifficultyLevel;
	public string Mission;
	public string Objectives;
	public int Rewards1;
	public int Rewards2;
	public int Rewards3;
}
