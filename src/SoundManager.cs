/*
 * Central audio hub for a scene. Start reads the saved "sound" and "isradio" preferences, where 0
 * means on, caches the player, the GameManager and the player's bullet-sound index, and fills the
 * random-clip pool. Update drives looping background music in build-index scenes 1 and 2. In scene
 * 2 it also schedules ambient clips drawn without repeats from that pool, and counts down the
 * cooldown shared by the nice-shot and target-destroyed cues. Gameplay code calls the public Play
 * methods, most of which reread the "sound" preference on every call; the positional ones spawn a
 * fresh copy of the audioSource prefab at the given transform.
 */
using UnityEngine;
using System.Collections.Generic;


public partial class SoundManager : MonoBehaviour {

	/// <summary>
	/// Start overwrites this from the preferences, and RandomSoundPlay clears it for the rest of
	/// the scene once the pool runs dry without repeating.
	/// </summary>
	public bool ShouldPlayRandomSound = true;
	public bool shouldBGMusicOn = true;
	/// <summary>
	/// When true, an exhausted pool is refilled so ambient clips keep cycling; when false, ambient
	/// sound ends after each clip has played once.
	/// </summary>
	public bool ShouldRepeatRndmSoundArray;

	public AudioSource BgMusic;
	public AudioSource buttonclick;
	public AudioSource HeliAlarmSound;
	public AudioSource MissileAlertSnd;
	public AudioSource BulletFireSnd;
	public AudioSource BombFireSound;
	public AudioSource MissileFireSoundFast;
	public AudioSource MissileFireSoundMedium;
	public AudioSource MissileFireSoundSlow;
	public AudioSource RandomSoundSource;
	public AudioClip BulletHitSound;
	public AudioClip MissilePassingSound;
	public AudioClip SupplyReceiveSound;
	public AudioClip EmptyGunSound;
	public AudioClip ArtillarySound;
	public AudioClip EnemyMissileFireSound;
	public AudioClip NiceShotSound;
	public AudioClip TargetDestroyedSound;
	/// <summary>
	/// bulletPassingSound and BlastSound are picked by random index, so each needs at least one
	/// clip; BulletShootSound is indexed by the HeliController's bulletShootSoundIndex, so it must
	/// be long enough for that value.
	/// </summary>
	public AudioClip[] bulletPassingSound;
	public AudioClip[] BulletShootSound;
	public AudioClip[] BlastSound;
	public AudioClip[] GamePlayRandomSounds;
	/// <summary>
	/// Prefab copied for each one-shot sound; it must carry an AudioSource, plus an
	/// AutoDestroySoundSource for the methods that hand it the GameManager.
	/// </summary>
	public GameObject audioSource;

	/// <summary>
	/// Derived once in Start and used only by Update, while the Play methods read the preference
	/// directly, so a mid-scene toggle changes one-shots at once but Update's music handling only
	/// after reload.
	/// </summary>
	[HideInInspector]
	public bool soundOn;

	private GameManager gameManager;
	private int currentSource;
	private int IndexBulletShootSound;
	/// <summary>
	/// Build index cached in Start; Update acts only when it is 1 or 2.
	/// </summary>
	private int loadedScene;
	private GameObject player;

	[HideInInspector]
	public bool IsRandmsnd;
	[HideInInspector]
	public bool IsShouldPlayBGMusic ;
	
	private int ForRandomSound;
	/// <summary>
	/// Working copy of GamePlayRandomSounds; clips are removed as they play, so none repeats until
	/// the pool is refilled.
	/// </summary>
	private List<AudioClip> RndmSoundList = new List<AudioClip>();

	public float RandomSoundPlayDelay = 2f;

	/// <summary>
	/// Cooldown in seconds shared by the nice-shot and target-destroyed cues.
	/// </summary>
	private float NiceShotSoundDelay ;

	void Start () {

		IsShouldPlayBGMusic = true;
		loadedScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
		// GetInt returns 0 for a missing key, so with no saved preference sound starts on.
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			print ("sound on ");
			soundOn = true;
			// "isradio" at 0 allows ambient clips; any other value turns them off for this scene.
			if(PlayerPrefs.GetInt("isradio") == 0)
			{
				ShouldPlayRandomSound = true;
			}
			else
			{
				ShouldPlayRandomSound = false;
			}
		}
		else
		{
			soundOn = false;
			ShouldPlayRandomSound = false;
			print ("sound off ");
		}
		
		player = GameObject.FindGameObjectWithTag ("Player");
		gameManager = FindObjectOfType<GameManager> ();
		// Outside build index 1, a Player-tagged object must exist, because its components are
		// read here.
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex != 1)
		{
			if(player.GetComponent<HeliController>())
            {
				// Without a HeliController the index keeps its default of 0.
				IndexBulletShootSound = player.GetComponent<HeliController> ().bulletShootSoundIndex;
			}
			// The guard only covers an empty array; a nonzero index still has to fall inside it.
			if(BulletShootSound.Length>0)
			{
				BulletFireSnd.clip = BulletShootSound [IndexBulletShootSound];
			}
		}
		// The pool is filled here so it is ready before Update first schedules a clip.
		ReloadRandomSound ();
	}
	void Update () {
		if(soundOn && loadedScene == 2)
		{
			if(IsShouldPlayBGMusic)
			{
				if(!BgMusic.isPlaying)
				{
					// Loop is set before Play so the track repeats until it is explicitly stopped.
					BgMusic.loop = true;
					BgMusic.Play();	
				}
			}
			else
			{
				if(BgMusic.isPlaying)
				{
					BgMusic.loop = false;
					BgMusic.Stop();	
				}
			}
			// The cooldown counts down only in this branch, which runs in scene 2 with sound on.
			if(NiceShotSoundDelay > 0)
			{
				NiceShotSoundDelay -= Time.deltaTime;
			}
			
			if(ShouldPlayRandomSound && soundOn)
			{
				// Ambient clips play only in the GamePlay and GameStarting states; in any other
				// state the current clip is stopped, but the source stays active.
				if(gameManager.CurrentGameState == GameManager.GameState.GamePlay || gameManager.CurrentGameState == GameManager.GameState.GameStarting)
				{
					// Reactivated here because the else branch below deactivates it while random
					// sound is off.
					if(!RandomSoundSource.transform.gameObject.activeInHierarchy)
					{
						RandomSoundSource.transform.gameObject.SetActive(true);
					}
					// Waits for the current clip to finish; for example, if Range returns 2.3, the
					// next clip starts 2.3 s after the last one ended.
					if(!RandomSoundSource.isPlaying && !IsRandmsnd)
					{
						IsRandmsnd = true;
						RandomSoundPlayDelay = Random.Range(1f,3f);
						Invoke("RandomSoundPlay",RandomSoundPlayDelay);
					}
				}
				else
				{
					if(RandomSoundSource.isPlaying)
					{
						RandomSoundSource.Stop();	
					}
				}
			}
			else
			{
				RandomSoundSource.transform.gameObject.SetActive(false);
			}	
		}
		else
		{
			if(!soundOn && loadedScene == 2)
			{
				if(BgMusic.isPlaying)
				{
					BgMusic.loop = true;
					BgMusic.Stop();	
				}
			}	
		}
		
		// Scene 1 never sets loop, but Update calls Play again whenever the track stops, so it
		// repeats anyway.
		if(loadedScene == 1 && soundOn)
		{
			if(!BgMusic.isPlaying)
			{
				BgMusic.Play();		
			}
		}
		else
		{
			if(loadedScene == 1 && !soundOn)
			{
				if(BgMusic.isPlaying)
				{
					BgMusic.Stop();		
				}	
			}
		}
	}

	private void RandomSoundPlay()
	{
		if(RndmSoundList.Count > 0)
		{
			// Range with integers excludes the upper bound, so the index runs from 0 to Count-1; a
			// pool of 3 leaves 2, then 1, then empty.
			ForRandomSound = Random.Range (0,RndmSoundList.Count);
			RandomSoundSource.clip = RndmSoundList[ForRandomSound];
			RandomSoundSource.Play();	
			RandomSoundSource.loop = false;
			// Clearing the flag lets Update schedule the next clip once this one stops playing.
			IsRandmsnd = false;
			RndmSoundList.Remove(RndmSoundList[ForRandomSound]);
		}
		else
		{
			// Because GamePlayRandomSounds is non-empty, the refilled pool is non-empty and the
			// recursive call plays a clip and returns after one level.
			if(ShouldRepeatRndmSoundArray && GamePlayRandomSounds.Length > 0)
			{
				ReloadRandomSound();
				RandomSoundPlay();
			}
			else
			{
				// Once switched off here, random sound stays off for the scene unless other code
				// sets the flag again.
				ShouldPlayRandomSound = false;
				RandomSoundSource.transform.gameObject.SetActive(false);
			}
		}
	}

	private void ReloadRandomSound()
	{
		// Clearing first keeps a refill from stacking leftover clips on top of the new copies.
		RndmSoundList.Clear();
		
		for(int i=0;i<GamePlayRandomSounds.Length;i++)
		{
			RndmSoundList.Add(GamePlayRandomSounds[i]);	
		}
	}

	
	public void PlayBGMusic()
	{
		// Reads the preference directly instead of soundOn, so it reflects any change made after
		// Start.
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			if(!BgMusic.isPlaying)
			{
				BgMusic.loop = true;
				BgMusic.Play();	
			}
		}
		else
		{
			if(BgMusic.isPlaying)
			{
				BgMusic.Stop();
			}
		}
	}
	
	public void PlayNiceShotSound(Transform CurrentPosition)
	{
		// Nice-shot sets a 4 s cooldown and target-destroyed sets 4.5 s, and either one blocks
		// both cues; a target-destroyed cue at t=0 rejects a nice shot at t=4 but accepts one at
		// t=4.5.
		if(PlayerPrefs.GetInt("sound") == 0 && NiceShotSoundDelay <= 0)
		{
			NiceShotSoundDelay = 4f;
			GameObject audioSourceInstance = Instantiate(audioSource);
			audioSourceInstance.name = "Nice Shot Sound Source";
			audioSourceInstance.GetComponent<AutoDestroySoundSource>().gamemanager(gameManager);
			audioSourceInstance.GetComponent<AudioSource> ().loop = false;
			audioSourceInstance.GetComponent<AudioSource> ().clip = NiceShotSound;
			audioSourceInstance.GetComponent<AudioSource> ().pitch = 1;
			// The position is copied once, so the spawned source stays where the caller was and
			// does not follow it.
			audioSourceInstance.transform.position = CurrentPosition.position;
		}
	}
	
	public void PlayTargetDestroyedSound(Transform CurrentPosition)
	{
		if(PlayerPrefs.GetInt("sound") == 0 && NiceShotSoundDelay <= 0)
		{
			NiceShotSoundDelay = 4.5f;
			GameObject audioSourceInstance = Instantiate(audioSource);
			audioSourceInstance.name = "Target Destroyed Sound Source";
			audioSourceInstance.GetComponent<AutoDestroySoundSource>().gamemanager(gameManager);
			audioSourceInstance.GetComponent<AudioSource> ().loop = false;
			audioSourceInstance.GetComponent<AudioSource> ().clip = TargetDestroyedSound;
			audioSourceInstance.GetComponent<AudioSource> ().pitch = 1;
			audioSourceInstance.transform.position = CurrentPosition.position;
		}
	}

	public void PlayButtonSound()
	{
		// A click that is already playing is not restarted, so rapid presses do not retrigger it.
		if(PlayerPrefs.GetInt("sound") == 0 && !buttonclick.isPlaying)
		{
			buttonclick.Play ();		
		}	
	}

	public void playRandomSounds()
	{
		
		
	}

	public void PlayBulletFireSound()
	{
		if(PlayerPrefs.GetInt("sound") == 0)
		{
		// The index is read from the player's HeliController on every call, whereas
		// PlayBulletShootSound uses the index cached in Start.
		BulletFireSnd.clip = BulletShootSound [player.GetComponent<HeliController> ().bulletShootSoundIndex];
			BulletFireSnd.Play ();	
		}
	}
	
	public void PlayBombFireSound()
	{
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			BombFireSound.Play ();		
		}
	}

	public void PlayMissileFireSound(int soundCode)
	{
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			// Codes 11, 12 and 13 start the fast, medium and slow sources if they are idle; 1, 2
			// and 3 stop them; any other code does nothing.
			switch(soundCode)
			{
			case 11:
					if(!MissileFireSoundFast.isPlaying)
					{
				 		MissileFireSoundFast.Play ();
					} 				
				break;
				case 1:				
					if(MissileFireSoundFast.isPlaying)
				{
					MissileFireSoundFast.Stop();
				}
				break;

				case 12:
					if(!MissileFireSoundMedium.isPlaying)
					{
				MissileFireSoundMedium.Play ();	
					}
				break;
				case 2:
					if(MissileFireSoundMedium.isPlaying)
				{
					MissileFireSoundMedium.Stop();
				}
				break;
				case 13:
					if(!MissileFireSoundSlow.isPlaying)
					{
				MissileFireSoundSlow.Play ();		
					}
				break;
				case 3:
					if(MissileFireSoundSlow.isPlaying)
				{
					MissileFireSoundSlow.Stop();
				}
				break;
			}
		
		}
	}

	public void PlayBulletHitSound(Transform CurrentPosition)
	{
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			GameObject audioSourceInstance = Instantiate (audioSource);
			audioSourceInstance.GetComponent<AudioSource> ().loop = false;
			audioSourceInstance.GetComponent<AudioSource> ().clip = BulletHitSound;
			audioSourceInstance.GetComponent<AudioSource> ().pitch = Random.Range (0.65f, 2f);
			audioSourceInstance.transform.position = CurrentPosition.position;	
		}
	}

	public void PlayEnemyMissileFireSound(Transform CurrentPosition)
	{
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			GameObject audioSourceInstance = Instantiate (audioSource);
			audioSourceInstance.GetComponent<AudioSource> ().loop = false;
			audioSourceInstance.GetComponent<AudioSource> ().clip = EnemyMissileFireSound;
			audioSourceInstance.GetComponent<AudioSource> ().pitch = Random.Range (0.7f, 1f);
			audioSourceInstance.GetComponent<AudioSource> ().volume = Random.Range (0.15f, 0.25f);
			audioSourceInstance.transform.position = CurrentPosition.position;	
		}
	}

	public void PlayArtillarySound(Transform CurrentPosition)
	{
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			GameObject audioSourceInstance = Instantiate (audioSource);
			audioSourceInstance.GetComponent<AutoDestroySoundSource>().gamemanager(gameManager);
			audioSourceInstance.GetComponent<AudioSource> ().loop = false;
			audioSourceInstance.GetComponent<AudioSource> ().clip = ArtillarySound;
			audioSourceInstance.GetComponent<AudioSource> ().pitch = 1;
			audioSourceInstance.transform.position = CurrentPosition.position;	
		}
	}
	
	public void PlayBulletShootSound(Transform CurrentPosition,float MinVol,float MaxVol)
	{
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			GameObject audioSourceInstance = Instantiate (audioSource);
			audioSourceInstance.GetComponent<AudioSource> ().loop = false;
			audioSourceInstance.GetComponent<AudioSource> ().clip = BulletShootSound [IndexBulletShootSound];
			// Float Range includes both ends, so MinVol equal to MaxVol gives exactly that volume.
			audioSourceInstance.GetComponent<AudioSource> ().volume = Random.Range (MinVol, MaxVol);
			audioSourceInstance.GetComponent<AudioSource> ().pitch = Random.Range (0.65f, 1.3f);
			audioSourceInstance.transform.position = CurrentPosition.position;	
		}
	}

	public void PlayEmptyGunSound(Transform CurrentPos)
	{
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			GameObject audioSourceInstance = Instantiate (audioSource);
			audioSourceInstance.GetComponent<AudioSource> ().loop = false;
			audioSourceInstance.GetComponent<AudioSource> ().clip = EmptyGunSound;
			audioSourceInstance.GetComponent<AudioSource> ().pitch = Random.Range (0.75f, 1.7f);
			audioSourceInstance.transform.position = CurrentPos.position;	
		}
	}

	
	public void PlayBlastSound(Transform CurrentPosition)
	{
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			GameObject audioSourceInstance = Instantiate (audioSource);
			audioSourceInstance.GetComponent<AudioSource> ().loop = false;
			// The integer Range picks any index from 0 to Length-1, so an empty BlastSound array
			// throws here.
			audioSourceInstance.GetComponent<AudioSource> ().clip = BlastSound [Random.Range (0, BlastSound.Length)];;
			audioSourceInstance.GetComponent<AudioSource> ().pitch = Random.Range (0.65f, 2f);
			audioSourceInstance.transform.position = CurrentPosition.position;	
			audioSourceInstance.name = "BlastSound";
		}
	}
	
	public void PlayMissileAlertSound(int state)
	{
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			// State 1 starts the alert and any other value stops it; with sound off it is stopped
			// as well.
			if(state == 1)
			{
				if(!MissileAlertSnd.isPlaying)
				{
					MissileAlertSnd.Play ();		
				}
			}
			else
			{
				if(MissileAlertSnd.isPlaying)
				{
					MissileAlertSnd.Stop();
				}
			}
		}
		else
		{
			if(MissileAlertSnd.isPlaying)
			{
				MissileAlertSnd.Stop();
			}
		}
	}
	
	public void PlayMissilePassingSound(Transform CurrentPosition)
	{
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			GameObject audioSourceInstance = Instantiate (audioSource);
			audioSourceInstance.GetComponent<AudioSource> ().loop = false;
			audioSourceInstance.GetComponent<AudioSource> ().clip = MissilePassingSound;
			audioSourceInstance.GetComponent<AudioSource> ().volume = Random.Range (0.2f, 0.8f);
			audioSourceInstance.GetComponent<AudioSource> ().pitch = Random.Range (0.65f, 2f);
			audioSourceInstance.transform.position = CurrentPosition.position;	
		}
	}

	public void PlayBulletPassingSound(Transform CurrentPosition)
	{
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			GameObject audioSourceInstance = Instantiate (audioSource);
			audioSourceInstance.GetComponent<AudioSource> ().loop = false;
			// Like BlastSound, bulletPassingSound needs at least one clip, or the index lookup
			// throws.
			audioSourceInstance.GetComponent<AudioSource> ().clip = bulletPassingSound [Random.Range (0, bulletPassingSound.Length)];
			audioSourceInstance.GetComponent<AudioSource> ().volume = Random.Range (0.5f, 1f);
			audioSourceInstance.GetComponent<AudioSource> ().pitch = Random.Range (0.65f, 2f);
			audioSourceInstance.transform.position = CurrentPosition.position;
		}
	}
	
	public void PlaySupplyReceiveSound(Transform CurrentPosition)
	{
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			GameObject audioSourceInstance = Instantiate (audioSource);
			audioSourceInstance.GetComponent<AudioSource> ().loop = false;
			audioSourceInstance.GetComponent<AudioSource> ().clip = SupplyReceiveSound;
			audioSourceInstance.GetComponent<AudioSource> ().volume = 1;
			audioSourceInstance.GetComponent<AudioSource> ().pitch = 1;
			audioSourceInstance.transform.position = CurrentPosition.position;	
			audioSourceInstance.name = "SupplyReceiveSound";
		}
	}
	
	public void PlayHeliAlarmSound(bool IsSoundPlay)
	{
		if(PlayerPrefs.GetInt("sound") == 0)
		{

			// The alarm can start only while the game state is GamePlay.
			if(IsSoundPlay && !HeliAlarmSound.isPlaying && gameManager.CurrentGameState == GameManager.GameState.GamePlay)
			{
				
				HeliAlarmSound.Play ();
			}
			else
			{
				if(HeliAlarmSound.isPlaying)
				{
					HeliAlarmSound.Stop();
				}
			}
		}
	}
}
