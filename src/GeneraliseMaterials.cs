/*
 * Applies a level's environment preset (skybox, fog color and water material) when the scene
 * starts. EnterMaterialNumberAsBelow maps a 1-based level number to an index into
 * skyboxesAndValues. SetSkyBoxAndColors writes that preset to RenderSettings and to the DayWater
 * renderer.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Analytics;

public partial class GeneraliseMaterials : MonoBehaviour
{
	[System.Serializable]
	public class SkyboxesAndValues
	{
		public Material SkyboxMaterial;
		public Color FogColor; 
		public Material Watermaterial;
	}

	[Header("w.r.t Level Number")][Space(1)]
	public int[] EnterMaterialNumberAsBelow;
	public SkyboxesAndValues[] skyboxesAndValues;
	public GameObject DayWater;
	private int CurrentLevel;
	// Use this for initialization
	void Start()
    {
		CurrentLevel = MainMenuManagerNew.SelectedLevel;
		// Length >= level means index level-1 exists: with 10 entries, level 10 reads index 9,
		// while level 11 falls back to the first entry.
		if (EnterMaterialNumberAsBelow.Length >= CurrentLevel)
		{
			SetSkyBoxAndColors(EnterMaterialNumberAsBelow[CurrentLevel - 1]);
		}
		else
		{
			SetSkyBoxAndColors(EnterMaterialNumberAsBelow[0]);
		}
		print("skybox is: " + RenderSettings.skybox);
    }
	/// <summary>
	/// Maps levels through a fixed table: levels 1 to 8 use presets 0 to 7, level 9 reuses preset
	/// 6, and levels from 21 up use preset 0.
	/// </summary>
	void changeskyBox(int LevelNumber)
    {
        switch (LevelNumber-1)
        {
			case 0:
				SetSkyBoxAndColors(0);
				break;
			case 1:
				SetSkyBoxAndColors(1);
				break;
			case 2:
				SetSkyBoxAndColors(2);
				break;
			case 3:
				SetSkyBoxAndColors(3);
				break;
			case 4:
				SetSkyBoxAndColors(4);
				break;
			case 5:
				SetSkyBoxAndColors(5);
				break;
			case 6:
				SetSkyBoxAndColors(6);
				break;
			case 7:
				SetSkyBoxAndColors(7);
                break;
			case 8:
				SetSkyBoxAndColors(6);
				break;
			case 9:
				SetSkyBoxAndColors(1);
				break;
			case 10:
				SetSkyBoxAndColors(2);
				break;
			case 11:
				SetSkyBoxAndColors(4);
				break;
			case 12:
				SetSkyBoxAndColors(0);
				break;
			case 13:
				SetSkyBoxAndColors(2);
				break;
			case 14:
				SetSkyBoxAndColors(1);
				break;
			case 15:
				SetSkyBoxAndColors(4);
				break;
			case 16:
				SetSkyBoxAndColors(2);
				break;
			case 17:
				SetSkyBoxAndColors(4);
				break;
			case 18:
				SetSkyBoxAndColors(1);
				break;
			case 19:
				SetSkyBoxAndColors(0);
				break;
			case 20:
				SetSkyBoxAndColors(0);
				break;
			default:
				SetSkyBoxAndColors(0);
				break;
		}
	}
	/// <summary>
	/// skyboxIndex must lie inside skyboxesAndValues, and DayWater needs a Renderer.
	/// </summary>
	void SetSkyBoxAndColors(int skyboxIndex)
	{
		RenderSettings.skybox = skyboxesAndValues[skyboxIndex].SkyboxMaterial;
		DayWater.GetComponent<Renderer>().material = skyboxesAndValues[skyboxIndex].Watermaterial;
		RenderSettings.fogColor = skyboxesAndValues[skyboxIndex].FogColor;
		print("Set skybox: " + skyboxesAndValues[skyboxIndex].SkyboxMaterial.name);
    }
	// Update is called once per frame
	void Update()
	{
		

	}


}
