/*
 * Builds the in-memory list of selectable helicopters with fixed stats, and reads each one's lock
 * state from PlayerPrefs. On first run, Awake seeds the lock keys before filling HeliProps. Only
 * index 0 is seeded unlocked. Because seeding comes first, the per-entry GetString defaults matter
 * only if a key is later missing. CustomListForHeliProperties rebuilds the list from scratch, so
 * changes to the stored lock strings appear after the next call.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;

public class CSVReading : MonoBehaviour
{
  public TextAsset HeliData;
  public TextAsset WeaponsData;
  /// <summary>
  /// Filled in Awake with eight entries whose serial equals their list index (0 to 7), so a serial
  /// can be used directly as an index.
  /// </summary>
  public List<HeliPropertiesVariables> HeliProps = new List<HeliPropertiesVariables>();
  [HideInInspector]
  public List<HeliPropertiesVariables> WeaponsProps = new List<HeliPropertiesVariables>();
  static public List<HeliPropertiesVariables> NewHeliPropsList = new List<HeliPropertiesVariables>();

  /// <summary>
  /// Plain serializable record for one helicopter; isLocked holds the PlayerPrefs string "yes" or
  /// "no" rather than a bool.
  /// </summary>
  [System.Serializable]
  public class HeliPropertiesVariables
  {
    public int serial;
    public string HeliName;
    public int HeliLv;
    public int HeliHP;
    public int HeliTopSpeed;
    public int HeliTurnRate;
    public int HleiPrice;
    public string HeliDetails;
    public string isLocked;
    public string HeliTemp;

  }
  public static bool IsAlreadyFileRead;


  void Awake ()
  {
        // The key "0isLocked" serves as the first-run marker: when it already exists seeding is
        // skipped, so saved unlocks are not overwritten.
        if (!PlayerPrefs.HasKey("0isLocked"))
        {
            // Seeds 31 keys, "0isLocked" through "30isLocked", which is more than the eight
            // entries built below; i + "isLocked" is string concatenation, so 3 gives "3isLocked".
            for (int i=0;i<=30;i++)
            {
                if (i==0) { 
                  PlayerPrefs.SetString(i + "isLocked", "no");
                }
                else
                {
                  PlayerPrefs.SetString(i + "isLocked", "yes");
                }
            }
      }
    
    // Runs after seeding so each GetString below finds a stored value on first run.
    CustomListForHeliProperties();
  }
  void Start ()
  {
  }

  public void ReadFileHeliProperties ()
  {
  }
  public void CustomListForHeliProperties ()
  {
        // Clearing first keeps repeated calls from appending duplicate entries.
        HeliProps.Clear();



        HeliPropertiesVariables Heli;
    Heli = new HeliPropertiesVariables();
    Heli.serial = 0;
        Heli.HeliName = "飞鹰";
        Heli.HeliLv = 1;
        Heli.HeliHP = 1000;
        Heli.HeliTopSpeed = 250;
        Heli.HeliTurnRate = 45;
        Heli.HleiPrice = 0;
        Heli.HeliDetails = "Due to its small size, we can load light weapons";
        // The key is the serial concatenated with "isLocked"; the "no" default matches what
        // seeding writes for this first entry, while the others default to "yes".
        Heli.isLocked = PlayerPrefs.GetString(0 + "isLocked", "no");
        Heli.HeliTemp = "temp";
        HeliProps.Add(Heli);

        Heli = new HeliPropertiesVariables();
    Heli.serial = 1;
        Heli.HeliName = "光辉战机";
        Heli.HeliLv = 1;
        Heli.HeliHP = 1200;
        Heli.HeliTopSpeed = 230;
        Heli.HeliTurnRate = 40;
        Heli.HleiPrice = 25000;
        Heli.HeliDetails = "can load light mediam weapons";
        Heli.isLocked = PlayerPrefs.GetString(1 + "isLocked", "yes");
        Heli.HeliTemp = "temp";
    HeliProps.Add(Heli);

        Heli = new HeliPropertiesVariables();
    Heli.serial = 2;
        Heli.HeliName = "雷霆战机";
        Heli.HeliLv = 1;
        Heli.HeliHP = 1500;
        Heli.HeliTopSpeed = 260;
        Heli.HeliTurnRate = 35;
        Heli.HleiPrice =28000;
        Heli.HeliDetails = "can load mediam weapons";
        Heli.isLocked = PlayerPrefs.GetString(2 + "isLocked", "yes");
        Heli.HeliTemp = "temp";
    HeliProps.Add(Heli);
        
        
        Heli = new HeliPropertiesVariables();
    Heli.serial = 3;
        Heli.HeliName = "阿帕奇战机";
        Heli.HeliLv = 1;
        Heli.HeliHP = 1800;
        Heli.HeliTopSpeed = 267;
        Heli.HeliTurnRate = 43;
        Heli.HleiPrice =30000;
        Heli.HeliDetails = "can load mediam heavy weapons";
        Heli.isLocked = PlayerPrefs.GetString(3 + "isLocked", "yes");
        Heli.HeliTemp = "temp";
        HeliProps.Add(Heli);

        Heli = new HeliPropertiesVariables();
    Heli.serial = 4;
        Heli.HeliName = "夜鹰";
        Heli.HeliLv = 1;
        Heli.HeliHP = 2000;
        Heli.HeliTopSpeed = 200;
        Heli.HeliTurnRate = 35;
        Heli.HleiPrice = 40000;
        Heli.HeliDetails = "can load light mediam weapons";
        Heli.isLocked = PlayerPrefs.GetString(4 + "isLocked", "yes");
        Heli.HeliTemp = "temp";
        HeliProps.Add(Heli);

        Heli = new HeliPropertiesVariables();
    Heli.serial = 5;
        Heli.HeliName = "银隼";
        Heli.HeliLv = 1;
        Heli.HeliHP = 1200;
        Heli.HeliTopSpeed = 230;
        Heli.HeliTurnRate = 40;
        Heli.HleiPrice =55000;
        Heli.HeliDetails = "can load light mediam weapons";
        Heli.isLocked = PlayerPrefs.GetString(5 + "isLocked", "yes");
        Heli.HeliTemp = "temp";
    HeliProps.Add(Heli);

        Heli = new HeliPropertiesVariables();
    Heli.serial = 6;
        Heli.HeliName = "歼击7";
        Heli.HeliLv = 2;
        Heli.HeliHP = 1400;
        Heli.HeliTopSpeed = 245;
        Heli.HeliTurnRate = 43;
        Heli.HleiPrice =40000;
        Heli.HeliDetails = "can load mediam heavy weapons";
        Heli.isLocked = PlayerPrefs.GetString(6 + "isLocked", "yes");
        Heli.HeliTemp = "temp";
        HeliProps.Add(Heli);


        Heli = new HeliPropertiesVariables();
    Heli.serial = 7;
        Heli.HeliName = "沙漠飞鹰";
        Heli.HeliLv = 2;
        Heli.HeliHP = 1800;
        Heli.HeliTopSpeed = 267;
        Heli.HeliTurnRate = 43;
        Heli.HleiPrice = 20000;
        Heli.HeliDetails = "can load mediam heavy weapons";
        Heli.isLocked = PlayerPrefs.GetString(7 + "isLocked", "yes");
        Heli.HeliTemp = "temp";
        HeliProps.Add(Heli);
  }
}
