/*
 * Releases enemy waves one at a time by activating the GameObjects in AllWaves, all of which start
 * inactive. Each LateUpdate during GamePlay compares a count from ValuesSettingScript (enemy
 * helicopters, tanks or warships, depending on the level) with the threshold targetEnemies. Once
 * the count reaches the threshold, the next wave is activated, the threshold is raised by an
 * amount set per level, and the wave number is shown through CallWaveText. Start sets the first
 * threshold for the current level. After the last wave is released, the component disables itself.
 * Levels outside 1 to 15 never release a wave.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public partial class NextWaveForLevel : MonoBehaviour
{
    /// <summary>
    /// WaveIndex is the index of the next wave in AllWaves to activate.
    /// </summary>
    public int WaveIndex , LevelNumber =5;
    private GameManager gameManager;
    private ValuesSettingScript valuesSettingScript;
    private int selectedLevel, targetEnemies;
    public Text WaveNumber;
    public GameObject[] AllWaves;
    // Start is called before the first frame update
    void Start()
    {
        // All waves are hidden first, so only waves released below ever appear.
        for (int i = 0; i < AllWaves.Length; i++) {
            AllWaves[i].SetActive(false);
        }
        gameManager = FindObjectOfType<GameManager>();
        selectedLevel = gameManager.CurrentLvl;
        valuesSettingScript = gameManager.transform.GetComponent<ValuesSettingScript>();
        // Only level 7 starts above zero. Every other level keeps the int default of 0, so its
        // first wave is released on the first GamePlay frame, because any count is at least 0.
        if (selectedLevel == 7) {
            targetEnemies = 1;
        } else if (selectedLevel == 8) {
            targetEnemies = 0;
        }
        else if (selectedLevel == 9) {
            targetEnemies = 0;
        }else if(selectedLevel == 11) {
            targetEnemies = 0;
        }else if(selectedLevel == 12) {
            targetEnemies = 0;
        }else if (selectedLevel == 13) {
            targetEnemies = 0;
        }
    }

    // Update is called once per frame
    void  LateUpdate()
    {
        if (gameManager.CurrentGameState != GameManager.GameState.GamePlay) {
            return;
        }
        switch (selectedLevel) {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
                // Levels 1 to 6 raise the threshold by the number of children in the wave. If wave
                // 0 has 4 children, it is released at once and the threshold becomes 4; wave 1
                // then waits until the count reaches 4.
                if (valuesSettingScript.GetNumberOfEnemyHeli() >= targetEnemies) {
                    targetEnemies += AllWaves[WaveIndex].transform.childCount;
                    AllWaves[WaveIndex].SetActive(true);
                    WaveIndex++;
                    // WaveIndex has already been raised, so the text is 1-based: AllWaves[0] is
                    // announced as "Wave 1".
                    gameManager.CallWaveText("Wave " + WaveIndex);
                    // Disabling the component stops LateUpdate, so AllWaves is never read past its
                    // last element.
                    if(WaveIndex >= AllWaves.Length) {
                        gameObject.GetComponent<NextWaveForLevel>().enabled = false;
                    }
                }
                break;
            case 7:
                // Level 7 uses the tank count, starts at 1 and adds 2 per wave, so waves are
                // released at counts 1, 3, 5 and so on.
                if (valuesSettingScript.getNumberOfTanks() >= targetEnemies) {
                    AllWaves[WaveIndex].SetActive(true);
                    targetEnemies += 2;
                    WaveIndex++;
                    gameManager.CallWaveText("Wave " + WaveIndex);
                    if (WaveIndex >= AllWaves.Length) {
                        gameObject.GetComponent<NextWaveForLevel>().enabled = false;
                    }
                }
                break;
            case 8:
                if (valuesSettingScript.GetNumberOfEnemyHeli() >= targetEnemies) {
                    // Level 8 adds 2 for the first step and 4 after that, so waves are released at
                    // counts 0, 2, 6, 10 and so on.
                    if (targetEnemies == 0) {
                        targetEnemies += 2;
                    } else {
                        targetEnemies += 4;
                    }
                    AllWaves[WaveIndex].SetActive(true);
                    WaveIndex++;
                    gameManager.CallWaveText("Wave " + WaveIndex);
                    if (WaveIndex >= AllWaves.Length) {
                        gameObject.GetComponent<NextWaveForLevel>().enabled = false;
                    }
                }
                break;
            case 9:
                // Level 9 also requires a warship count: with 0 warships the threshold grows by 2,
                // with 1 it grows by 4, and any other warship count holds the next wave back.
                if (valuesSettingScript.GetNumberOfEnemyHeli() >= targetEnemies && valuesSettingScript.getNumberOfWarships() == 0) {
                    targetEnemies += 2;
                    AllWaves[WaveIndex].SetActive(true);
                    WaveIndex++;
                    gameManager.CallWaveText("Wave " + WaveIndex);
                    if (WaveIndex >= AllWaves.Length) {
                        gameObject.GetComponent<NextWaveForLevel>().enabled = false;
                    }
                } else if (valuesSettingScript.GetNumberOfEnemyHeli() >= targetEnemies && valuesSettingScript.getNumberOfWarships() == 1) {
                    targetEnemies += 4;
                    AllWaves[WaveIndex].SetActive(true);
                    WaveIndex++;
                    gameManager.CallWaveText("Wave " + WaveIndex);
                    if (WaveIndex >= AllWaves.Length) {
                        gameObject.GetComponent<NextWaveForLevel>().enabled = false;
                    }
                }
                break;
            case 10:
                // Level 10 follows the same pattern, adding 2 with no warships and 6 with exactly
                // 2 warships.
                if (valuesSettingScript.GetNumberOfEnemyHeli() >= targetEnemies && valuesSettingScript.getNumberOfWarships() == 0) {
                    targetEnemies += 2;
                    AllWaves[WaveIndex].SetActive(true);
                    WaveIndex++;
                    gameManager.CallWaveText("Wave " + WaveIndex);
                    if (WaveIndex >= AllWaves.Length) {
                        gameObject.GetComponent<NextWaveForLevel>().enabled = false;
                    }
                }
                else if (valuesSettingScript.GetNumberOfEnemyHeli() >= targetEnemies && valuesSettingScript.getNumberOfWarships() == 2) {
                    targetEnemies += 6;
                    AllWaves[WaveIndex].SetActive(true);
                    WaveIndex++;
                    gameManager.CallWaveText("Wave " + WaveIndex);
                    if (WaveIndex >= AllWaves.Length) {
                        gameObject.GetComponent<NextWaveForLevel>().enabled = false;
                    }
                }
                break;
            case 11:
                if (valuesSettingScript.GetNumberOfEnemyHeli() >= targetEnemies) {
                    // Level 11 adds a fixed 3 per wave.
                    targetEnemies += 3;
                    AllWaves[WaveIndex].SetActive(true);
                    WaveIndex++;
                    gameManager.CallWaveText("Wave " + WaveIndex);
                    if(WaveIndex >= AllWaves.Length) {
                        gameObject.GetComponent<NextWaveForLevel>().enabled = false;
                    }
                }
                break;
            case 12:
                if (valuesSettingScript.GetNumberOfEnemyHeli()>= targetEnemies) {
                    // Level 12 picks the step from the threshold: 0 gives 3, 3 gives 7, 7 gives
                    // 11, and 11 gives 16, so a count that passes a threshold releases one wave.
                    if (targetEnemies == 0) {
                        targetEnemies += 3;
                    } else if (targetEnemies == 3) {
                        targetEnemies += 4;
                    } else if (targetEnemies == 7) {
                        targetEnemies += 4;
                    } else if (targetEnemies == 11) {
                        targetEnemies += 5;
                    }
                    AllWaves[WaveIndex].SetActive(true);
                    WaveIndex++;
                    gameManager.CallWaveText("Wave " + WaveIndex);
                    if (WaveIndex >= AllWaves.Length) {
                        gameObject.GetComponent<NextWaveForLevel>().enabled = false;
                    }
                }
                break;
            case 13:
                // Levels 13 to 15 use the same child-count rule as levels 1 to 6.
                if(valuesSettingScript.GetNumberOfEnemyHeli() >= targetEnemies) {
                    targetEnemies += AllWaves[WaveIndex].transform.childCount;
                    AllWaves[WaveIndex].SetActive(true);
                    WaveIndex++;
                    gameManager.CallWaveText("Wave " + WaveIndex);
                    if (WaveIndex >= AllWaves.Length) {
                        gameObject.GetComponent<NextWaveForLevel>().enabled = false;
                    }
                }
                break;
            case 14:
                if (valuesSettingScript.GetNumberOfEnemyHeli() >= targetEnemies) {
                    targetEnemies += AllWaves[WaveIndex].transform.childCount;
                    AllWaves[WaveIndex].SetActive(true);
                    WaveIndex++;
                    gameManager.CallWaveText("Wave " + WaveIndex);
                    if (WaveIndex >= AllWaves.Length) {
                        gameObject.GetComponent<NextWaveForLevel>().enabled = false;
                    }
                }
                break;
            case 15:
                if (valuesSettingScript.GetNumberOfEnemyHeli() >= targetEnemies) {
                    targetEnemies += AllWaves[WaveIndex].transform.childCount;
                    AllWaves[WaveIndex].SetActive(true);
                    WaveIndex++;
                    gameManager.CallWaveText("Wave " + WaveIndex);
                    if (WaveIndex >= AllWaves.Length) {
                        gameObject.GetComponent<NextWaveForLevel>().enabled = false;
                    }
                }
                break;
        }
    }
}
