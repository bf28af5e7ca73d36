/*
 * Runs a Unity main menu. It switches between the menu, helicopter selection, level selection,
 * store, quit and privacy panels, keeps progress and purchases in PlayerPrefs, and ends by loading
 * the scene after this one in build order. Awake restores the saved helicopter and level, and
 * Start uses them to rebuild sound, level-button and helicopter state. OnButtonClick handles every
 * UI button through an integer code, and Update redraws the coin and missile texts each frame. The
 * chosen level, helicopter and upgrade stats are left in static fields, which outlive the scene
 * load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

/// <summary>
/// Upgrade tables for one helicopter, one array per stat. The index saved under the helicopter
/// number plus "stealth", "bulletpower" or "missilepower" picks the current entry, so index 0 is
/// the starting step and Length - 1 is the top step.
/// </summary>
[System.Serializable]
public class PlayerStore
{
   public Prices[] stlth;
   public Prices[] bultpwr;
   public Prices[] mislpwr;
}

/// <summary>
/// One upgrade step: price is the coin cost of moving up to this entry, and values is copied into
/// the static stat fields when a helicopter is confirmed.
/// </summary>
[System.Serializable]
public class Prices
{
   public int values;//Getting you start with of player
    public int price;
   
}
public partial class MainMenuManager : MonoBehaviour {

	public Button[] LevelButtons;
	public Button LeftBtn;
	public Button RightBtn;
	public Button levelLeftBtn;
	public Button LevelRightBtn;
	public Button HeliBuyBtn;
	public Button WatchAdBtn;
	public Button StealthUpdateBtn, BulletPowerUpdateBtn, MissilePowerUpdateBtn;
	public GameObject MainMenuPanel, LevelSelectionPanel, LoadingPanel, StorePannel, Quitpanel, notEnoughCashPnl, vehicleGunSelpanel, PrivacyPanelMain, PrivacyImg1, PrivacyImg2;
	public GameObject HeliBuyBtnObj, HeliLockImg, HeliPlayBtnObj, UpgradeBtnObj, BuyAllHeliBtn, RemoveAdsBtn, UnlockAllLevelsBtn, SoundOn, SoundOff;
	public GameObject[] Helis, HeliSpecs, LevelBtnsObj;


	bool isSoundOn;
	SoundManager soundManager;
	int LevelBtnIndex;


	int skyboxindex;

	/// <summary>
	/// Coin cost of each helicopter, indexed like Helis; it is compared with "coins" while browsing
	/// and when buying.
	/// </summary>
	public int[] Heliprice;

	/// <summary>
	/// Awake loads this from "cLevel" as stored, while level selection sets it to LevelBtnIndex +
	/// 1.
	/// </summary>
	public static int SelectedLevel;
	public static int SelectedHeli;

    /// <summary>
    /// Filled by button code 13 from the plyrs entries at the chosen helicopter's saved upgrade
    /// indices.
    /// </summary>
    public static int stealthOfPlayer, BulletPowerOfPlayer, MissilePowerOfPlayer;

    public Text TotalCoinsTxt, CurrentHeliPrice,StealthPricetxt,BulletPwrPricePxt,MissilePwrPriceTxt;
	public Text coinsInStoreTxt;
    public Text TotalMissilesTxt;
	bool IsAdWatched;
	bool isRewardedVideoWatched;

	/// <summary>
	/// When set before this scene starts, Start clears it and opens the level selection panel in
	/// place of the main menu.
	/// </summary>
	public static bool ToNextLevel;

	public InputField lvlnbr;

	AsyncOperation async;//Field for used to load scene async

	/// <summary>
	/// Indexed by SelectedHeli, so it needs an entry for every helicopter in Helis.
	/// </summary>
	public PlayerStore[] plyrs;

	/// <summary>
	/// The timeScale reset lets WaitForSeconds in the coroutines below finish, because they wait on
	/// scaled time. Awake runs before Start, so the values restored here decide which helicopter
	/// and level button Start shows, and LevelBtnIndex starts at the saved level.
	/// </summary>
	private void Awake()
	{

		Time.timeScale = 1;

		SelectedHeli = PlayerPrefs.GetInt("cHeli");

		SelectedLevel = PlayerPrefs.GetInt("cLevel");
		LevelBtnIndex = SelectedLevel;
	}
	/// <summary>
	/// Starts loading the next scene in build order with allowSceneActivation false, so the load
	/// holds at 90 percent and the scene does not switch until that flag becomes true.
	/// </summary>
	IEnumerator loadScene()
	{
		async = SceneManager.LoadSceneAsync((SceneManager.GetActiveScene().buildIndex + 1)); //Scene async loading code
		async.allowSceneActivation = false;
		yield return async;

	}

    public Slider StealthUpdateSlider, BulletUpdateSlider, MissileUpdateSlider;
	void Start()
	{
		
		create_obj();
		show_mainmenu();

		// The starting 40 missiles are written only when the key is absent, so later purchases are
		// not overwritten.
		if (!PlayerPrefs.HasKey("totalmissiles"))
		{
			PlayerPrefs.SetInt("totalmissiles", 40);
		}
		IsAdWatched = false;
		MainMenuPanel.SetActive(true);
		LevelSelectionPanel.SetActive(false);
		Quitpanel.SetActive(false);
		vehicleGunSelpanel.SetActive(false);
		LoadingPanel.SetActive(false);
		StorePannel.SetActive(false);


		// The SoundManager is looked up once and reused by every button handler, so one must exist
		// in the scene.
		soundManager = FindObjectOfType<SoundManager>().GetComponent<SoundManager>();


		// In "sound", 0 means on and 1 means off; a missing key reads as 0, so sound starts on.
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			SoundOn.SetActive(true);
			SoundOff.SetActive(false);
			isSoundOn = true;
		}
		else
		{
			isSoundOn = false;
			SoundOn.SetActive(false);
			SoundOff.SetActive(true);
		}

		// Buttons up to and including the saved "level" become clickable; for example, level 2
		// enables buttons 0, 1 and 2. Only the button at LevelBtnIndex is shown, and at either end
		// the matching arrow is disabled.
		if (LevelButtons.Length > 0)
		{
			for (int i = 0; i < LevelButtons.Length; i++)
			{
				if (i <= PlayerPrefs.GetInt("level"))
				{
					LevelButtons[i].interactable = true;
				}
				else
				{
					LevelButtons[i].interactable = false;
				}
				if (i == LevelBtnIndex)
				{
					LevelBtnsObj[i].SetActive(true);
					if (i == 0)
					{
						levelLeftBtn.interactable = false;
						LevelRightBtn.interactable = true;
					}
					else if (i == LevelBtnsObj.Length - 1)
					{
						LevelRightBtn.interactable = false;
						levelLeftBtn.interactable = true;
					}
				}
				else
				{
					LevelBtnsObj[i].SetActive(false);
				}
			}
		}


		if (Helis.Length > 0)
		{
			for (int i = 0; i < Helis.Length; i++)
			{
				if (i == SelectedHeli)
				{
					Helis[i].SetActive(true);
					HeliSpecs[i].SetActive(true);
				}
				else
				{
					Helis[i].SetActive(false);
					HeliSpecs[i].SetActive(false);
				}
			}
			// At the first helicopter the left arrow is disabled, and at the last one the right
			// arrow is disabled.
			if (SelectedHeli <= 0)
			{
				LeftBtn.interactable = false;
				RightBtn.interactable = true;
			}
			else if (SelectedHeli == Helis.Length - 1)
			{
				LeftBtn.interactable = true;
				RightBtn.interactable = false;
			}
		}


		soundManager.PlayBGMusic();




		HeliLockImg.SetActive(false);
		// Ownership is stored as "heli" plus the index, with 1 meaning owned; the first helicopter
		// is always marked owned.
		if (PlayerPrefs.GetInt("heli0") == 0)
			PlayerPrefs.SetInt("heli0", 1);

		HeliBuyBtnObj.SetActive(false);

		Invoke("ShowBanner", 0.5f);
		// A nonzero saved purchase flag hides the matching offer button.
		if (PlayerPrefs.GetInt("removead") != 0)
		{
			RemoveAdsBtn.SetActive(false);
		}
		if (PlayerPrefs.GetInt("unlockHeli") != 0)
		{
			BuyAllHeliBtn.SetActive(false);
		}
		if (PlayerPrefs.GetInt("unlockLevels") != 0)
		{
			UnlockAllLevelsBtn.SetActive(false);
		}

		if (ToNextLevel)
		{
			ToNextLevel = false;
			MainMenuPanel.SetActive(false);
			vehicleGunSelpanel.SetActive(false);
			LevelSelectionPanel.SetActive(true);
		}

		Invoke("ShowBanner", 0.5f);


		// The privacy panel opens by itself only once, because the flag is set the first time. On
		// later launches the panel stays hidden, but the first image is reset so button code 24
		// reopens it at the start.
		if (PlayerPrefs.GetInt("privacy") == 0)
		{
			PlayerPrefs.SetInt("privacy", 1);
			PrivacyPanelMain.SetActive(true);
			PrivacyImg1.SetActive(true);
			PrivacyImg2.SetActive(false);
		}
		else
		{
			PrivacyPanelMain.SetActive(false);
			PrivacyImg1.SetActive(true);
			PrivacyImg2.SetActive(false);
		}

	}

	void ShowBanner()
	{ 
		if (PlayerPrefs.GetInt("removead") == 0)
		{
		}
	}

	/// <summary>
	/// Escape acts as the back button. The texts are redrawn each frame, so handlers such as code
	/// 31 can change coins or missiles without touching any text.
	/// </summary>
	void Update()
	{

		if (Input.GetKeyUp(KeyCode.Escape))
		{
			backBtnMethod();
		}

		if (vehicleGunSelpanel.activeInHierarchy)
		{
			TotalCoinsTxt.text = PlayerPrefs.GetInt("coins").ToString();
			CurrentHeliPrice.text = Heliprice[SelectedHeli].ToString();
		}
		else if (StorePannel.activeInHierarchy)
		{
			coinsInStoreTxt.text = PlayerPrefs.GetInt("coins") + "";
			TotalMissilesTxt.text = PlayerPrefs.GetInt("totalmissiles") + "";
		}

	}

	/// <summary>
	/// Steps back one panel: level selection to helicopter selection, helicopter selection or quit
	/// to the main menu, store to helicopter selection, and main menu to MyExit. Panels are checked
	/// in this order and only the first active one is handled.
	/// </summary>
	void backBtnMethod()
	{
		
		if (LevelSelectionPanel.activeInHierarchy)
		{
			LevelSelectionPanel.SetActive(false);
			vehicleGunSelpanel.SetActive(true);
		}
		else if (vehicleGunSelpanel.activeInHierarchy)
		{
			vehicleGunSelpanel.SetActive(false);
			MainMenuPanel.SetActive(true);
			ShowBanner();
		}
		else if (Quitpanel.activeInHierarchy)
		{
			MainMenuPanel.SetActive(true);
			Quitpanel.SetActive(false);
			ShowBanner();
		}

		else if (MainMenuPanel.activeInHierarchy)
		{
			MyExit ();
		}
		else if (StorePannel.activeInHierarchy)
		{
			vehicleGunSelpanel.SetActive(true);
			StorePannel.SetActive(false);
		}
	}

	/// <summary>
	/// After the yield, hides the loading panel that button code 1 showed.
	/// </summary>
	IEnumerator ShowLoading()
	{
		yield return new WaitForSeconds(0f);
		LoadingPanel.SetActive(false);
	}

	/// <summary>
	/// Dispatches every menu button by code, playing the button sound first. Any code not matched
	/// below, such as 14 or 33, falls to the last branch, which buys the current helicopter.
	/// </summary>
	public void OnButtonClick(int i)
	{
		soundManager.PlayButtonSound();
		if (i == 1)
		{
			MainMenuPanel.SetActive(false);
			vehicleGunSelpanel.SetActive(true);
			LoadingPanel.SetActive(true);
			StartCoroutine(ShowLoading());



		}

		else if (i == 2)
		{
			if (isSoundOn)
			{

				// The chained assignment updates both the local flag and the SoundManager before
				// PlayBGMusic runs, and Save stores the choice at once.
				isSoundOn = soundManager.soundOn = false;
				SoundOn.SetActive(false);
				SoundOff.SetActive(true);
				PlayerPrefs.SetInt("sound", 1);
				PlayerPrefs.Save();
				soundManager.PlayBGMusic();

			}
			else
			{

				isSoundOn = soundManager.soundOn = true;
				SoundOn.SetActive(true);
				SoundOff.SetActive(false);
				PlayerPrefs.SetInt("sound", 0);
				PlayerPrefs.Save();
				soundManager.PlayBGMusic();
				soundManager.PlayButtonSound();
			}

		}
		else if (i == 3)
		{
		}

		else if (i == 4)
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");

		}

		else if (i == 5)
		{

			Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
		}

		else if (i == 6)
		{
			MyExit();
		}
		else if (i == 7)
		{
			Application.Quit();
		}
		else if (i == 8)
		{
			Quitpanel.SetActive(false);
			MainMenuPanel.SetActive(true);

		}
		#region NEXT PREVIOS BUTTONS On Selection Panels
		else if (i == 9)
		{
			// Next helicopter, clamped to the last index; with three helicopters, stepping from 1
			// to 2 reaches Length - 1 and disables the right arrow. The ownership flag then swaps
			// between the buy button and the play/upgrade buttons, and buying is enabled only when
			// coins cover Heliprice.
			if (vehicleGunSelpanel.activeInHierarchy)
			{
				SelectedHeli++;
				if (SelectedHeli >= (Helis.Length - 1))
				{
					SelectedHeli = (Helis.Length - 1);
					RightBtn.interactable = false;
					LeftBtn.interactable = true;
				}
				else
				{
					LeftBtn.interactable = true;
				}
				changeHeli(SelectedHeli);

				if (PlayerPrefs.GetInt("heli" + SelectedHeli) == 0)
				{
					UpgradeBtnObj.SetActive(false);
					HeliPlayBtnObj.SetActive(false);
					HeliBuyBtnObj.SetActive(true);
					HeliLockImg.SetActive(true);
					if (PlayerPrefs.GetInt("coins") >= Heliprice[SelectedHeli])
						HeliBuyBtn.interactable = true;
					else
						HeliBuyBtn.interactable = false;
				}
				else
				{
					UpgradeBtnObj.SetActive(true);
					HeliPlayBtnObj.SetActive(true);
					HeliBuyBtnObj.SetActive(false);
					HeliLockImg.SetActive(false);
				}
			}
			else if (LevelSelectionPanel.activeInHierarchy)
			{
				// Moves only the shown level button; whether that level is unlocked is checked
				// when it is played.
				LevelBtnIndex++;
				if (LevelBtnIndex >= (LevelBtnsObj.Length - 1))
				{
					LevelBtnIndex = (LevelBtnsObj.Length - 1);
					LevelRightBtn.interactable = false;
					levelLeftBtn.interactable = true;
				}
				else
				{
					levelLeftBtn.interactable = true;
				}
				changeLevelBtn(LevelBtnIndex);
			}
		}
		else if (i == 10)
		{
			if (vehicleGunSelpanel.activeInHierarchy)
			{
				// Previous helicopter, the mirror of code 9, clamped at 0.
				SelectedHeli--;
				if (SelectedHeli <= 0)
				{
					SelectedHeli = 0;
					LeftBtn.interactable = false;
					RightBtn.interactable = true;
				}
				else
				{
					RightBtn.interactable = true;
				}
				changeHeli(SelectedHeli);


				if (PlayerPrefs.GetInt("heli" + SelectedHeli) == 0)
				{
					HeliPlayBtnObj.SetActive(false);
					UpgradeBtnObj.SetActive(false);
					HeliBuyBtnObj.SetActive(true);
					HeliLockImg.SetActive(true);
					if (PlayerPrefs.GetInt("coins") >= Heliprice[SelectedHeli])
						HeliBuyBtn.interactable = true;
					else
						HeliBuyBtn.interactable = false;
				}
				else
				{
					UpgradeBtnObj.SetActive(true);
					HeliPlayBtnObj.SetActive(true);
					HeliBuyBtnObj.SetActive(false);
					HeliLockImg.SetActive(false);
				}

			}
			else if (LevelSelectionPanel.activeInHierarchy)
			{
				LevelBtnIndex--;
				if (LevelBtnIndex <= 0)
				{
					LevelBtnIndex = 0;
					levelLeftBtn.interactable = false;
					LevelRightBtn.interactable = true;
				}
				else
				{
					LevelRightBtn.interactable = true;
				}
				changeLevelBtn(LevelBtnIndex);
			}

		}
		#endregion
		else if (i == 11)
		{
			backBtnMethod();
		}
		else if (i == 12)
		{
			// Plays only when the saved "level" reaches LevelBtnIndex. For example, index 2 with
			// level 2 gives SelectedLevel 3 and stores "cLevel" 2. The value is mirrored into
			// MainMenuManagerNew.SelectedLevel.
			if (PlayerPrefs.GetInt("level") >= LevelBtnIndex)
			{
				SelectedLevel = MainMenuManagerNew.SelectedLevel = LevelBtnIndex + 1;
				PlayerPrefs.SetInt("cLevel", SelectedLevel - 1);
				LoadingPanel.SetActive(true);
				StartCoroutine(LoadingDelay(0f));
				lvlnbr.gameObject.SetActive(false);
				Analytics.CustomEvent("Level is Selected from level selection: " + SelectedLevel);
			}
		}
		else if (i == 13)
		{

			vehicleGunSelpanel.SetActive(false);
			LevelSelectionPanel.SetActive(true);
            // The chained assignment stores the helicopter in both "cHeli" and
            // MainMenuManagerNew.currentSelectedheli. Missing upgrade keys read as 0, so a fresh
            // helicopter gets the first entry of each table.
            PlayerPrefs.SetInt("cHeli", MainMenuManagerNew.currentSelectedheli = SelectedHeli);

            stealthOfPlayer = plyrs[SelectedHeli].stlth[PlayerPrefs.GetInt(SelectedHeli + "stealth")].values;
            BulletPowerOfPlayer = plyrs[SelectedHeli].bultpwr[PlayerPrefs.GetInt(SelectedHeli + "bulletpower")].values;
            MissilePowerOfPlayer = plyrs[SelectedHeli].mislpwr[PlayerPrefs.GetInt(SelectedHeli + "missilepower")].values;
		}
		else if (i == 15)
		{
		}
		else if (i == 16)
		{
			isRewardedVideoWatched = true;
		}
		else if (i == 17)
		{
		}
		else if (i == 18)
		{
		}
		else if (i == 19)
		{
			Application.OpenURL("http://privacy.example/privacy/index.html");
		}
		else if (i == 20)
		{
			PrivacyImg1.SetActive(false);
			PrivacyImg2.SetActive(true);
		}
		else if (i == 21)
		{
			PrivacyPanelMain.SetActive(false);
		}
		else if (i == 22)
		{
			PrivacyPanelMain.SetActive(false);
		}
		else if (i == 23)
		{
			PrivacyPanelMain.SetActive(false);
		}
		else if (i == 24)
		{
			PrivacyPanelMain.SetActive(true);
			PrivacyImg1.SetActive(true);
			PrivacyImg2.SetActive(false);
		}
		else if (i == 25)//Store Button Pressed
		{
			StorePannel.SetActive(true);
			vehicleGunSelpanel.SetActive(false);
			notEnoughCashPnl.SetActive(false);

		    // Sliders show the saved step index. An upgrade button appears only while index <
		    // Length - 1, showing the price of entry index + 1; for example, a 4-entry stealth
		    // table at index 3 hides it.
		    StealthUpdateSlider.value = PlayerPrefs.GetInt(SelectedHeli + "stealth");
		    BulletUpdateSlider.value = PlayerPrefs.GetInt(SelectedHeli + "bulletpower");
		    MissileUpdateSlider.value = PlayerPrefs.GetInt(SelectedHeli + "missilepower");

		    if (PlayerPrefs.GetInt(SelectedHeli + "stealth") < plyrs[SelectedHeli].stlth.Length - 1)
		    {
		        StealthUpdateBtn.transform.gameObject.SetActive(true);
		        StealthPricetxt.text = plyrs[SelectedHeli].stlth[PlayerPrefs.GetInt(SelectedHeli + "stealth") + 1].price + "";
		    }
		    else
		    {
		        StealthUpdateBtn.transform.gameObject.SetActive(false);
		    }
		    if (PlayerPrefs.GetInt(SelectedHeli + "bulletpower") < plyrs[SelectedHeli].bultpwr.Length - 1)
		{
		        BulletPowerUpdateBtn.transform.gameObject.SetActive(true);
		    BulletPwrPricePxt.text = plyrs[SelectedHeli].bultpwr[PlayerPrefs.GetInt(SelectedHeli + "bulletpower") + 1].price + "";
		}
		else
		{
		        BulletPowerUpdateBtn.transform.gameObject.SetActive(false);
		    }
		    if (PlayerPrefs.GetInt(SelectedHeli + "missilepower") < plyrs[SelectedHeli].mislpwr.Length - 1)
		    {
		        MissilePowerUpdateBtn.transform.gameObject.SetActive(true);
		    MissilePwrPriceTxt.text = plyrs[SelectedHeli].mislpwr[PlayerPrefs.GetInt(SelectedHeli + "missilepower") + 1].price + "";
		}
		else
		{
		        MissilePowerUpdateBtn.transform.gameObject.SetActive(false);
		    }
		}
		else if (i == 26)//Stealth Upgrade btn pressed
		{
		    // The cost is the price of entry index + 1, and the store shows this button only while
		    // that entry exists. On success, coins are deducted, the index is raised and saved,
		    // and the slider and next price are refreshed, or the button is hidden at the top
		    // step. Too few coins opens the not-enough-cash panel.
		    if (PlayerPrefs.GetInt("coins") >= plyrs[SelectedHeli].stlth[PlayerPrefs.GetInt(SelectedHeli + "stealth") + 1].price)
		    {
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - plyrs[SelectedHeli].stlth[PlayerPrefs.GetInt(SelectedHeli + "stealth") + 1].price);
                  PlayerPrefs.SetInt(SelectedHeli + "stealth", PlayerPrefs.GetInt(SelectedHeli + "stealth")+1);
				PlayerPrefs.Save();

                 StealthUpdateSlider.value = PlayerPrefs.GetInt(SelectedHeli + "stealth");

                if (PlayerPrefs.GetInt(SelectedHeli + "stealth") < plyrs[SelectedHeli].stlth.Length - 1)
		        {
		            StealthUpdateBtn.transform.gameObject.SetActive(true);
		            StealthPricetxt.text = plyrs[SelectedHeli].stlth[PlayerPrefs.GetInt(SelectedHeli + "stealth") + 1].price + "";
		        }
		        else
		        {
		            StealthUpdateBtn.transform.gameObject.SetActive(false);
		        }
		
            }
		    else
		    {
		        notEnoughCashPnl.SetActive(true);
		    }
		}
		else if (i == 27)//Bullet power Upgrade btn pressed
		{
		    // Same flow as code 26, applied to the bullet power table and key.
		    if (PlayerPrefs.GetInt("coins") >= plyrs[SelectedHeli].bultpwr[PlayerPrefs.GetInt(SelectedHeli + "bulletpower") + 1].price)
		    {
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - plyrs[SelectedHeli].bultpwr[PlayerPrefs.GetInt(SelectedHeli + "bulletpower") + 1].price);
                 PlayerPrefs.SetInt(SelectedHeli + "bulletpower", PlayerPrefs.GetInt(SelectedHeli + "bulletpower")+1);
				PlayerPrefs.Save();

                 BulletUpdateSlider.value = PlayerPrefs.GetInt(SelectedHeli + "bulletpower");

                if (PlayerPrefs.GetInt(SelectedHeli + "bulletpower") < plyrs[SelectedHeli].bultpwr.Length - 1)
		        {
		            BulletPowerUpdateBtn.transform.gameObject.SetActive(true);
		            BulletPwrPricePxt.text = plyrs[SelectedHeli].bultpwr[PlayerPrefs.GetInt(SelectedHeli + "bulletpower") + 1].price + "";
		        }
		        else
		        {
		            BulletPowerUpdateBtn.transform.gameObject.SetActive(false);
		        }
		
            }
		    else
		    {
		        notEnoughCashPnl.SetActive(true);
		    }
			
        }
		else if (i == 28)//Missle power Upgrade btn pressed
		{
		    // Same flow as code 26, applied to the missile power table and key.
		    if (PlayerPrefs.GetInt("coins") >= plyrs[SelectedHeli].mislpwr[PlayerPrefs.GetInt(SelectedHeli + "missilepower") + 1].price)
		    {
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - plyrs[SelectedHeli].mislpwr[PlayerPrefs.GetInt(SelectedHeli + "missilepower") + 1].price);
                 PlayerPrefs.SetInt(SelectedHeli + "missilepower", PlayerPrefs.GetInt(SelectedHeli + "missilepower")+1);
				PlayerPrefs.Save();

                 MissileUpdateSlider.value = PlayerPrefs.GetInt(SelectedHeli + "missilepower");

                if (PlayerPrefs.GetInt(SelectedHeli + "missilepower") < plyrs[SelectedHeli].mislpwr.Length - 1)
		        {
		            MissilePowerUpdateBtn.transform.gameObject.SetActive(true);
		            MissilePwrPriceTxt.text = plyrs[SelectedHeli].mislpwr[PlayerPrefs.GetInt(SelectedHeli + "missilepower") + 1].price + "";
		        }
		        else
		        {
		            MissilePowerUpdateBtn.transform.gameObject.SetActive(false);
		        }
		
            }
		    else
		    {
		        notEnoughCashPnl.SetActive(true);
		    }
		}
		else if (i == 29)//Notcash OK btn Pressed
		{
			// Closes the not-enough-cash notice and leaves the store open.
			notEnoughCashPnl.SetActive(false);
			StorePannel.SetActive(true);
		}
		else if (i == 30)
		{

			// Clears every saved key, including purchases, upgrades and the privacy flag, then
			// sets level 4. Coins end at 250000 because the later SetInt overwrites the earlier
			// one.
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt("coins", 30000);
			PlayerPrefs.SetInt("level", 4);
			PlayerPrefs.SetInt("coins", 250000);
		}
		else if(i == 31) //Selling Missiles
		{
		    // 200 coins buy 10 missiles; for example, 450 coins and 40 missiles become 250 and 50.
		    if (PlayerPrefs.GetInt("coins") >= 200)
		    {
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 200);
                PlayerPrefs.SetInt("totalmissiles", PlayerPrefs.GetInt("totalmissiles") + 10);
            }
		    else
		    {
                notEnoughCashPnl.SetActive(true);
		    }
		}
        
		else if (i == 32)
		{
		}
		else if (i == 100)
		{
			// Code 100 only logs.
			Debug.Log("You entered invalid function number: " + i);
		}
		else
		{
			// Buys the shown helicopter: deducts its Heliprice, sets its "heli" flag to 1, saves,
			// and swaps in the play and upgrade buttons. With too few coins nothing changes.
			if (PlayerPrefs.GetInt("coins") >= Heliprice[SelectedHeli])
			{
				HeliBuyBtnObj.SetActive(false);
				UpgradeBtnObj.SetActive(true);
				HeliLockImg.SetActive(false);
				HeliPlayBtnObj.SetActive(true);
				PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - Heliprice[SelectedHeli]);
				PlayerPrefs.SetInt("heli" + SelectedHeli, 1);
				PlayerPrefs.Save();
			}
		}
	}

	/// <summary>
	/// The argument is not read. Like code 12, it plays the level at LevelBtnIndex if unlocked, but
	/// it leaves the level number field visible and sends no analytics event.
	/// </summary>
	public void OnLevelSelectionBtnClick(int i)
	{
		soundManager.PlayButtonSound();
		if (PlayerPrefs.GetInt("level") >= LevelBtnIndex)
		{
			SelectedLevel = MainMenuManagerNew.SelectedLevel = LevelBtnIndex + 1;
			PlayerPrefs.SetInt("cLevel", SelectedLevel - 1);//cLevel = 0 level 1 selected, cLevel = 1 level 2 selected
			LoadingPanel.SetActive(true);
			StartCoroutine(LoadingDelay(0f));
		}
	}

	/// <summary>
	/// After the wait, loads the next scene in build order synchronously; a wait of 0 still yields
	/// once first.
	/// </summary>
	IEnumerator LoadingDelay(float WaitTime)
	{
		yield return new WaitForSeconds(WaitTime);


		SceneManager.LoadScene((SceneManager.GetActiveScene().buildIndex + 1));
	}

	/// <summary>
	/// Shows only the helicopter and spec panel at HeliIndex, so HeliSpecs must be at least as long
	/// as Helis.
	/// </summary>
	void changeHeli(int HeliIndex)
	{

		for (int i = 0; i < Helis.Length; i++)
		{
			if (i == HeliIndex)
			{
				Helis[i].SetActive(true);
				HeliSpecs[i].SetActive(true);
			}
			else
			{
				Helis[i].SetActive(false);
				HeliSpecs[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Shows only the level button at the given index.
	/// </summary>
	void changeLevelBtn(int LevelBtnIndx)
	{

		for (int i = 0; i < LevelBtnsObj.Length; i++)
		{
			if (i == LevelBtnIndx)
			{
				LevelBtnsObj[i].SetActive(true);
			}
			else
			{
				LevelBtnsObj[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Creates an instance of an Android Java class through the Unity JNI bridge and calls its
	/// static "show_menu"; AndroidJavaObject works only in an Android player.
	/// </summary>
	public void show_mainmenu()
	{

		AndroidJavaObject utils = new AndroidJavaObject("com.zhang.fight.helicopter.Utils");
		utils.CallStatic("show_menu");

	}

	public void create_obj()
	{
		// Calls FUO.get_tw and discards the result; Start runs this before show_mainmenu.
		var c = FUO.get_tw();
	}

	/// <summary>
	/// Calls the static "MyExit" method on the same Java class. The back button on the main menu
	/// and code 6 come here, while code 7 calls Application.Quit directly.
	/// </summary>
	public void MyExit()
	{
		AndroidJavaObject utils = new AndroidJavaObject("com.zhang.fight.helicopter.Utils");
		utils.CallStatic("MyExit");
	}


}
