/*
 * Holds the combat numbers for one session. In Awake it reads the selected aircraft's stats and
 * shot prices from playerParameters, and the current level's enemy stats from enemiesParameters,
 * scaling the enemy values by difficulty. Its methods take damage, kills, rewards and shots and
 * return running totals, which TutorialManager compares against GameManager targets. Health
 * percentage is measured against the health set at start or at the last emergency repair.
 */
using UnityEngine;
using System.Collections.Generic;

public class ValuesSettingScript : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so it refers to whichever instance woke last.
    /// </summary>
    public static ValuesSettingScript instance;
    [HideInInspector]
    public float PlayerHealth;

    [HideInInspector]
    public float Bulletpower;
    [HideInInspector]
    public float LODOffset;
    [HideInInspector]
    public float TotalAmmoCost;
    int TempVal = 300;
    /// <summary>
    /// Full health used as the base of GetHealthPercentage; it is set together with PlayerHealth in
    /// Awake and on repair.
    /// </summary>
    float totalHealth;

    /// <summary>
    /// Per-shot prices of the selected aircraft, copied once in Awake and added to TotalAmmoCost by
    /// the Add methods.
    /// </summary>
    float OneBulletPrice;
    float OneBombPrice;
    float OneFastMissilePrice;
    float OneMediumMissilePrice;
    float OneSlowMissilePrice;
    /// <summary>
    /// One entry per level, read at index level number minus one.
    /// </summary>
    public List<EnemiesParameters> enemiesParameters=new List<EnemiesParameters>();


    public List<PlayerMinMaxHeight> HeliMinMaxHeight = new List<PlayerMinMaxHeight>();





    /// <summary>
    /// Running counts, each raised by one per call to its set method; they start at zero and
    /// nothing in this class resets them.
    /// </summary>
    int tanks, enemies, checkposts, warships, enemyHeli, Allies, Antinas, Trucks, Turrets, DestroyReward, TotalAllies;

    [HideInInspector]
    public float FiringDistanceTower, TotalHealthTower;

    [HideInInspector]
    public float FiringDistanceHeli, TotalHealthHeli;

    [HideInInspector]
    public float FiringDistanceBossTank, TotalHealthBossTank;

    [HideInInspector]
    public float FiringDistanceTank, TotalHealthTank;

    [HideInInspector]
    public float FiringDistanceBoats, TotalHealthBoats;

    [HideInInspector]
    public float FiringDistanceWarshipHigh, TotalHealthWarshipHigh;

    [HideInInspector]
    public float FiringDistanceWarshipMed, TotalHealthWarshipMed;

    [HideInInspector]
    public float TotalHealthSoldier;

    [HideInInspector]
    public float FiringDistanceSoldier;

    [HideInInspector]
    public float FiringDistanceTurrets, TotalHealthTurrets;
    [HideInInspector]
    public float TotalHealthTruck;

    [HideInInspector]
    public float EnemyBulletPower, EnemyMissilePower;
    [HideInInspector]
    public float LODForEnemy;


    /// <summary>
    /// One entry per aircraft, indexed by MainMenuManagerNew.currentSelectedheli; that index must
    /// be within the list when Awake runs.
    /// </summary>
    public List<PlayerParameters> playerParameters = new List<PlayerParameters>();

    GameManager gameManager;

    void Awake()
    {
        // Seeds the stored repair count with 15 only on first run; later runs keep the saved
        // value.
        if (!PlayerPrefs.HasKey("repair"))
        {
            PlayerPrefs.SetInt("repair", 15);
        }
        PlayerPrefs.Save();

        TempVal = 300;

        instance = this;
        // A level of 0 means none was chosen, so GameManager's CurrentLvl is used instead; this
        // has to happen before setEnemiesParameters reads the level.
        if (MainMenuManager.SelectedLevel == 0)
        {
            MainMenuManager.SelectedLevel = FindObjectOfType<GameManager>().CurrentLvl;
        }
        PlayerHealth = playerParameters[MainMenuManagerNew.currentSelectedheli].PlayerHealth;
        Bulletpower = playerParameters[MainMenuManagerNew.currentSelectedheli].Bulletpower;
        OneBulletPrice = playerParameters[MainMenuManagerNew.currentSelectedheli].BulletPrice;
        OneBombPrice = playerParameters[MainMenuManagerNew.currentSelectedheli].BombPrice;
        OneFastMissilePrice = playerParameters[MainMenuManagerNew.currentSelectedheli].FastMissilePrice
;
        OneMediumMissilePrice = playerParameters[MainMenuManagerNew.currentSelectedheli].MediumMissilePrice;
        OneSlowMissilePrice = playerParameters[MainMenuManagerNew.currentSelectedheli].SlowMissilePrice;
        totalHealth = PlayerHealth;
        // Levels are numbered from 1 while the list starts at 0, so level 3 reads
        // enemiesParameters[2].
        setEnemiesParameters(MainMenuManager.SelectedLevel - 1);
        LODOffset = 200f;
        DestroyReward = 0;
        gameManager = FindObjectOfType<GameManager>();
        TotalAmmoCost = 0;

    }
    public void SetPlayerDamage(float Damage)
    {
        // Health never goes below zero: 30 health taking 50 damage ends at 0, not -20.
        PlayerHealth = PlayerHealth - Damage;
        if (PlayerHealth < 0)
        {
            PlayerHealth = 0;
        }
    }
    public void PlayerEmergencyHealthRepair()
    {

        // Uses one stored repair and restores the aircraft's full health; resetting totalHealth as
        // well makes the percentage read 100 afterwards.
        PlayerPrefs.SetInt("repair", PlayerPrefs.GetInt("repair") - 1);
        PlayerPrefs.Save();
        PlayerHealth = playerParameters[MainMenuManagerNew.currentSelectedheli].PlayerHealth;
        totalHealth = PlayerHealth;
    }
    public void SetDestroyReward(float coins)
    {
        // Adds one fifth of the coins, truncated per call: 23 coins adds 4, and 4 coins adds
        // nothing.
        DestroyReward = DestroyReward + (int)(coins / 5);
        gameManager.IsDestroyRewardAnim = true;
    }
    public int getDestroyReward()
    {
        return DestroyReward; 
    }
    public float GetPlayerHealth()
    {
        return PlayerHealth;
    }
    public float GetHealthPercentage()
    {
        // Example: 900 health out of a 1200 total gives 75.
        return (GetPlayerHealth() / totalHealth) * 100;
    }
    public void setNumberOfTanks()
    {
        tanks = tanks + 1;
    }
    public int getNumberOfTanks()
    {
        return tanks;
    }
    public void setNumberOfAntinas()
    {
        Antinas = Antinas + 1;
    }
    public int getnumberOfAntinas()
    {
        return Antinas;
    }

    public void SetNumberOfTrucks()
    {
        Trucks = Trucks + 1;
    }
    public int getNumberOfTrucks()
    {
        return Trucks;
    }

    public void setNumberOfTurrets()
    {
        Turrets = Turrets + 1;
    }
    public int getNumberOfTurrets()
    {
        return Turrets;
    }
    public void setNumberOfEnemis()
    {
        enemies = enemies + 1;
    }
    public int getNumberOfEnemis()
    {
        return enemies;
    }
    public void setNumberOfCheckPosts()
    {
        checkposts = checkposts + 1;
    }
    public int getNumberOfCheckPosts()
    {
        return checkposts;
    }
    public void setNumberOfWarships()
    {
        warships = warships + 1;
    }
    public int getNumberOfWarships()
    {
        return warships;
    }
    public void setNumberOfHelis()
    {
        enemyHeli = enemyHeli + 1;
    }
    public void SetTotalAllies()
    {
        TotalAllies = TotalAllies + 1;
    }
    public int getNumberOfAllies()
    {
        return TotalAllies;
    }
    public int GetNumberOfEnemyHeli()
    {
        return enemyHeli;
    }
    public void AddBulletCost()
    {
        // Each shot adds the selected aircraft's price; with the default prices, three bullets and
        // one bomb add 3 + 6 = 9.
        TotalAmmoCost = TotalAmmoCost + OneBulletPrice;
    }

    public void AddBombCost()
    {
        TotalAmmoCost = TotalAmmoCost + OneBombPrice;
    }

    public void AddFastMissileCost()
    {
        TotalAmmoCost = TotalAmmoCost + OneFastMissilePrice;
    }

    public void AddMediumMissileCost()
    {
        TotalAmmoCost = TotalAmmoCost + OneMediumMissilePrice;
    }
    public void AddSlowMissilePrice()
    {
        TotalAmmoCost = TotalAmmoCost + OneSlowMissilePrice;
    }

    public float GetTotalAmmoCost()
    {
        return TotalAmmoCost;
    }

    void setEnemiesParameters(int levelNumber)
    {

        // Every firing distance, health and damage value is multiplied by the difficulty, so with
        // difficulty 1.5 a tank firing distance of 180 becomes 270. LODForEnemy is copied
        // unscaled.
        float playerDifficulty = MainMenuManagerNew.LevelDifficulty;
        FiringDistanceSoldier = enemiesParameters[levelNumber].FiringDistanceSoldier* playerDifficulty;
        FiringDistanceTower = enemiesParameters[levelNumber].FiringDistanceTower* playerDifficulty;
        FiringDistanceHeli =enemiesParameters[levelNumber].FiringDistanceHeli* playerDifficulty;
        FiringDistanceTank =enemiesParameters[levelNumber].FiringDistanceTank* playerDifficulty;
        FiringDistanceBoats =enemiesParameters[levelNumber].FiringDistanceBoats* playerDifficulty;
        FiringDistanceWarshipMed =enemiesParameters[levelNumber].FiringDistanceWarshipMed* playerDifficulty;
        FiringDistanceWarshipHigh=enemiesParameters[levelNumber].FiringDistanceWarshipHigh* playerDifficulty;
        FiringDistanceBossTank =enemiesParameters[levelNumber].FiringDistanceBossTank* playerDifficulty;
        FiringDistanceTurrets =enemiesParameters[levelNumber].FiringDistanceTurret* playerDifficulty;
        TotalHealthSoldier =enemiesParameters[levelNumber].TotalHealthSoldier* playerDifficulty;
        TotalHealthTower =enemiesParameters[levelNumber].TotalHealthTower* playerDifficulty;
        TotalHealthHeli =enemiesParameters[levelNumber].TotalHealthHeli* playerDifficulty;
        TotalHealthTank =enemiesParameters[levelNumber].TotalHealthTank* playerDifficulty;
        TotalHealthBoats =enemiesParameters[levelNumber].TotalHealthBoats* playerDifficulty;
        TotalHealthWarshipMed =enemiesParameters[levelNumber].TotalHealthWarshipMed* playerDifficulty;
        TotalHealthWarshipHigh =enemiesParameters[levelNumber].TotalHealthWarshipHigh* playerDifficulty;
        TotalHealthTurrets =enemiesParameters[levelNumber].TotalHealtTurret* playerDifficulty;
        TotalHealthBossTank =enemiesParameters[levelNumber].TotalHealthBossTank* playerDifficulty;
        TotalHealthTruck =enemiesParameters[levelNumber].TotalHealthTruck* playerDifficulty;
        EnemyBulletPower =enemiesParameters[levelNumber].EnemyBulletPower* playerDifficulty;
        EnemyMissilePower=enemiesParameters[levelNumber].EnemyMissilePower* playerDifficulty;
        LODForEnemy =enemiesParameters[levelNumber].LODForEnemy;
    }

}
/// <summary>
/// Enemy stats for one level, edited in the Inspector; the field values are defaults for new
/// entries.
/// </summary>
[System.Serializable]
public class EnemiesParameters
{
    public float LODForEnemy=0;
    public float FiringDistanceSoldier=180;
    public float FiringDistanceTower = 180;
    public float FiringDistanceHeli = 200;
    public float FiringDistanceTank = 180;
    public float FiringDistanceBoats = 180;
    public float FiringDistanceWarshipMed = 182;
    public float FiringDistanceWarshipHigh = 200;
    public float FiringDistanceBossTank = 200;
    public float FiringDistanceTurret = 100;
    public float TotalHealthSoldier = 180;
    public float TotalHealthTower = 180;
    public float TotalHealthHeli = 180;
    public float TotalHealthTank = 180;
    public float TotalHealthBoats = 180;
    public float TotalHealthWarshipMed = 180;
    public float TotalHealthWarshipHigh = 250;
    public float TotalHealtTurret = 100;
    public float TotalHealthBossTank = 250;
    public float TotalHealthTruck = 300;
    public float EnemyBulletPower = 10;
    public float EnemyMissilePower = 100;

}


/// <summary>
/// A minimum and maximum helicopter height, stored per entry in HeliMinMaxHeight.
/// </summary>
[System.Serializable]
public class PlayerMinMaxHeight
{
  public int MinHeliHeight;
  public int maxHeliHeight;


}

/// <summary>
/// Stats and per-shot prices for one aircraft; Awake copies health, bullet power and the five
/// prices from the selected entry.
/// </summary>
[System.Serializable]
public class PlayerParameters
{
    public float PlayerHealth = 1200;
    public float Bulletpower = 5;
    public float BombPower;
    public float FastMissilePower = 80;
    public float MediumMissilePower = 110;
    public float SlowMissilePower = 140;

    public float BulletPrice = 1f;
    public float BombPrice = 6f;
    public float FastMissilePrice = 15f;
    public float MediumMissilePrice = 23f;
    public float SlowMissilePrice = 30f;
    public float AutoDetectionDistanceForMissile = 75;

}
