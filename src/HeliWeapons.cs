using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class HeliWeapons : MonoBehaviour
{
    public bool AutoDetectEnemies;

    public bool IsFastMissile = true;
    public bool IsMidiumMissile = true;
    public bool IsSlowMissile = true;

    public enum StingMissileType
    {
        SmartAndFast = 0,
        MediumAndMediumSpeed = 1,
        FatAndSlow = 2,
    };
    public StingMissileType MissileType;

    [Header("Enter total number of missiles, bullets and bombs")]
    public int Bullets = 50;

    [Header("Enter total number of missiles, bullets and bombs")]
    public int TotalBombs = 10, RocketsSlow = 20, RocketsMedium = 25, RocketsFast = 30;
    public int NumberOfMissileFiredAtOnce = 2;
    public float RocketReloadTime;
    public float FastMissileReloadTime = 2, MedMissileReloadTime = 2, SlowMissileReloadTime = 2;
    private float _curRocketReload = 0;
    public float BulletReloadTime, BombReloadTime;
    [Header("Rocket Stay Time After Fire")]
    public float StayDelayTimeAfterFireFast = 0.05f, StayDelayTimeAfterFireMedium = 0.1f, StayDelayTimeAfterFireSlow = 0.15f;

    [Header("Rocket Speed")]
    public float FastMissileSpeed = 150;
    public float MediumMissileSpeed = 100, SlowMissileSpeed = 50;
    private float _curBulletReload, _curBombReload;
    private float DaltaTime;
    private bool _rightRocketSide = true;
    private bool IsBulletRefilling, isBombRefilling, isFastMissileRefilling, isMedMissileRefilling, isSlowMissileRefilling, togglingForMissile;
    private bool PlayArtillerySoundOnce;
    [HideInInspector]
    public bool isMachineGunFire, isBombFire, isMissileFire;
    [HideInInspector]
    public GameObject bulletPrefab, currentHitObject, targetEnemy;
    public Texture2D TargetLockedTexture;

    public Texture2D TargetLockOnTexture;

    public Image BulletRefillImage, FastMissileRefillImage, MediumMissileRefillImage, SlowMissileRefillImage, BombRefillImage;
    public GameObject[] FireBulletsPivot, FireBombPivot, FireStingMissilePivot;
    public GameObject[] AllMissiles, SmallMissileModel, MediumMissileModel, BigMissileModel;
    public GameObject MuzzlePrefab;
    private Camera MyCamera, mycam2;
    private float tempAngle = 0;
    private GameManager gameManager;
    private GameObject _heli, BombPrefab, Missileprefab, MissileTemp;
    private GameObject enemyBullet1, EnemyBulletB1, EnemyBulletB2, EnemyBulletB3, EnemyBulletB4, EnemyBulletB5, EnemyBulletB6, EnemyBulletB7, EnemyBulletB8;
    private List<GameObject> TargetedObjects = new List<GameObject>();

    #region AUTO DETECTION
    public float AutoDetectionDistance = 70f;

    public float maxDistance;
    public float SetSphereRadius = 3f;
    private float sphereRadius;
    private float currentHitDistacne;
    #endregion

    private float Bulletss = 0f, Rocketss = 0f, Bombss = 0f;
    private int AngleNumber;
    private int BulletsClipSize, BombsClipSize;
    private float DaltaTimeFastMissileRefill, DaltaTimeMedMissileRefill, DaltaTimeSlowMissileRefill;

    #region RAYCASTING

    public LayerMask layerMask;
    private Vector3 origin;
    private Vector3 direction;
    private Vector3 directionForFire;
    private Vector3 RayEndPointVector3;
    private float randValX, randValY, tempValX, tempValY;
    private ValuesSettingScript valuesSettingScript;
    private RaycastHit hitForFire;
    private Ray ray;
    private SoundManager soundManager;
    #endregion

    public Camera CurrentCamera;
    private void Awake()
    {
        _heli = transform.parent.parent.gameObject;
        MyCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        gameManager = FindObjectOfType<GameManager>();
        BulletsClipSize = Bullets;
        BombsClipSize = TotalBombs;
        IsBulletRefilling = false;
        isBombRefilling = false;
        isFastMissileRefilling = false;
        isMedMissileRefilling = false;
        isSlowMissileRefilling = false;
        valuesSettingScript = FindObjectOfType<ValuesSettingScript>();
        _rightRocketSide = true;
        LoadResourcesBulletsAndBombs();
        BombRefillImage = gameManager.BombFireBtnObject.transform.GetChild(0).transform.GetChild(0).transform.GetComponent<Image>();
    }

    private void LoadResourcesBulletsAndBombs()
    {
        enemyBullet1 = Resources.Load("Bullets/EnemyBullet1") as GameObject;
        bulletPrefab = enemyBullet1;
        switch ((MainMenuManagerNew.currentSelectedheli + 1))
        {
            case 1:
                EnemyBulletB1 = Resources.Load("Bullets/EnemyBulletBBlue1") as GameObject;
                BombPrefab = EnemyBulletB1;
                break;

            case 2:
                EnemyBulletB2 = Resources.Load("Bullets/EnemyBulletBGreen2") as GameObject;
                BombPrefab = EnemyBulletB2;
                break;

            case 3:
                EnemyBulletB3 = Resources.Load("Bullets/EnemyBulletBPink3") as GameObject;
                BombPrefab = EnemyBulletB3;
                break;

            case 4:
                EnemyBulletB4 = Resources.Load("Bullets/EnemyBulletBRedish4") as GameObject;
                BombPrefab = EnemyBulletB4;
                break;

            case 5:
                EnemyBulletB5 = Resources.Load("Bullets/EnemyBulletBBlueO5") as GameObject;
                BombPrefab = EnemyBulletB5;
                break;

            case 6:
                EnemyBulletB6 = Resources.Load("Bullets/EnemyBulletBGreenO6") as GameObject;
                BombPrefab = EnemyBulletB6;
                break;

            case 7:
                EnemyBulletB7 = Resources.Load("Bullets/EnemyBulletBPinkO7") as GameObject;
                BombPrefab = EnemyBulletB7;
                break;
            case 8:
                EnemyBulletB8 = Resources.Load("Bullets/EnemyBulletBRedishO8") as GameObject;
                BombPrefab = EnemyBulletB8;
                break;

            case 9:
                EnemyBulletB1 = Resources.Load("Bullets/EnemyBulletBBlue1") as GameObject;
                BombPrefab = EnemyBulletB1;
                break;
            case 10:
                EnemyBulletB2 = Resources.Load("Bullets/EnemyBulletBGreen2") as GameObject;
                BombPrefab = EnemyBulletB2;
                break;
        }

        //Set missile in last
        switch (MissileType)
        {
            case StingMissileType.SmartAndFast:
                Missileprefab = AllMissiles[0];
                break;

            case StingMissileType.MediumAndMediumSpeed:
                Missileprefab = AllMissiles[1];
                break;

            case StingMissileType.FatAndSlow:
                Missileprefab = AllMissiles[2];
                break;
        }

        soundManager = FindObjectOfType<SoundManager>();
        AutoDetectionDistance = valuesSettingScript.playerParameters[(MainMenuManagerNew.currentSelectedheli)].AutoDetectionDistanceForMissile;

        MuzzlePrefab.SetActive(false);
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;

        // Draw a ray cast line
        Debug.DrawLine(origin, origin + direction * currentHitDistacne, Color.magenta);

        // Draw the end position of the sphere cast

        Gizmos.DrawWireSphere(origin + direction * currentHitDistacne, sphereRadius);
    }
    // Update is called once per frame
    private void Update()
    {
        if (gameManager.CurrentGameState != GameManager.GameState.GamePlay)
        {
            return;
        }

        #region WEAPONS RELOADING AND BULLETS UI

        if (_curBulletReload > 0)
        {
            _curBulletReload -= Time.deltaTime;
        }
        if (_curBombReload > 0)
        {
            _curBombReload -= Time.deltaTime;
        }
        if (_curRocketReload > 0)
        {
            _curRocketReload -= Time.deltaTime;

        }
        if (_heli.GetComponent<HeliController>().EnableControls)
        {

            #region WEAPONS SYSTEM
            //toggle bullet refil
            if (IsBulletRefilling == false)
            {
                BulletRefillImage.fillAmount = (float)(Bullets) / (float)BulletsClipSize;
                if (Bullets <= 0)
                {

                    IsBulletRefilling = true;
                }
            }
            else
            {
                Bulletss = Mathf.Lerp(Bulletss, BulletsClipSize * 1.5f, Time.deltaTime * 0.5f);
                BulletRefillImage.fillAmount = (Bulletss / BulletsClipSize);
                Bullets = (int)Bulletss;
                if (Bullets >= BulletsClipSize)
                {
                    IsBulletRefilling = false;
                    Bulletss = 0f;
                }
            }
            if (isBombRefilling == false)
            {
                BombRefillImage.fillAmount = (float)(TotalBombs) / (float)BombsClipSize;
                if (TotalBombs <= 0)
                {

                    isBombRefilling = true;
                }
            }
            else
            {
                Bombss = Mathf.Lerp(Bombss, BombsClipSize * 1.5f, Time.deltaTime * 1f);
                BombRefillImage.fillAmount = (Bombss / BombsClipSize);
                TotalBombs = (int)Bombss;
                if (TotalBombs >= BombsClipSize)
                {
                    isBombRefilling = false;
                    Bombss = 0f;
                }
            }

            if (isFastMissileRefilling == false)
            {
                FastMissileRefillImage.fillAmount = 1f;
            }
            else
            {
                DaltaTimeFastMissileRefill += Time.deltaTime;
                FastMissileRefillImage.fillAmount = DaltaTimeFastMissileRefill / FastMissileReloadTime;
                if (DaltaTimeFastMissileRefill >= FastMissileReloadTime)
                {
                    isFastMissileRefilling = false;
                }
            }
            if (isMedMissileRefilling == false)
            {
                MediumMissileRefillImage.fillAmount = 1f;
            }
            else
            {
                DaltaTimeMedMissileRefill += Time.deltaTime;
                MediumMissileRefillImage.fillAmount = DaltaTimeMedMissileRefill / MedMissileReloadTime;
                if (DaltaTimeMedMissileRefill >= MedMissileReloadTime)
                {
                    isMedMissileRefilling = false;
                }
            }
            if (isSlowMissileRefilling == false)
            {
                SlowMissileRefillImage.fillAmount = 1f;
            }
            else
            {
                DaltaTimeSlowMissileRefill += Time.deltaTime;
                SlowMissileRefillImage.fillAmount = DaltaTimeSlowMissileRefill / SlowMissileReloadTime;
                if (DaltaTimeSlowMissileRefill >= SlowMissileReloadTime)
                {
                    isSlowMissileRefilling = false;
                }
            }

            #endregion
            #region  Shooting 

            origin = new Vector3(MyCamera.transform.position.x, MyCamera.transform.position.y, MyCamera.transform.position.z);
            direction = new Vector3(MyCamera.transform.forward.x, MyCamera.transform.forward.y + 0.11f, MyCamera.transform.forward.z);
            directionForFire = new Vector3(MyCamera.transform.forward.x, MyCamera.transform.forward.y + 0.163f, MyCamera.transform.forward.z);
            ray = MyCamera.ViewportPointToRay(new Vector3(0.5f, 0.66f, 0));
            if (Physics.Raycast(ray.origin, ray.direction, out hitForFire, 900f))
            {
            }

            if (Physics.Raycast(origin, directionForFire, out hitForFire, 900f))
            {
            }
            else
            {
                hitForFire.point = ray.GetPoint(900f);
            }
            RaycastHit hit;
            if (Physics.SphereCast(origin, sphereRadius, direction, out hit, maxDistance, layerMask, QueryTriggerInteraction.UseGlobal))
            {
                currentHitObject = hit.transform.gameObject;
                currentHitDistacne = hit.distance;
                sphereRadius = (currentHitDistacne / 40) * SetSphereRadius;
            }
            else
            {
                currentHitDistacne = maxDistance;
                currentHitObject = null;
                sphereRadius = (maxDistance / 40) * SetSphereRadius;
            }

            #endregion
            #region WEAPONS **********************************//

            if ((isMachineGunFire) && Bullets > 0 && IsBulletRefilling == false &&
                _curBulletReload <= 0 && FireBulletsPivot.Length > 0 &&
                MyCamera.GetComponent<CameraSmoothFollow>().IsFireAngleOk == true)
            {
                StartCoroutine(FireNumberOfBullets(0.05f));
                Bullets--;
                if (MuzzlePrefab)
                {
                    MuzzlePrefab.SetActive(false);
                    MuzzlePrefab.SetActive(true);
                }
                ValuesSettingScript.instance.AddBulletCost();
                _curBulletReload = BulletReloadTime;
            }

            //Play empty bullet sound
            if (_curBulletReload <= 0 && IsBulletRefilling == true)
            {
                soundManager.PlayEmptyGunSound(transform);
                _curBulletReload = 1;
            }

            if ((isBombFire) && TotalBombs > 0 && isBombRefilling == false &&
                _curBombReload <= 0 && FireBombPivot.Length > 0 &&
                MyCamera.GetComponent<CameraSmoothFollow>().IsFireAngleOk == true)
            {
                for (int i = 0; i < FireBombPivot.Length; i++)
                {
                    if (currentHitObject)
                    {
                        FireBombPivot[i].transform.LookAt(currentHitObject.transform);
                    }
                    else
                    {
                        FireBombPivot[i].transform.LookAt(hitForFire.point);
                    }

                    if ((BombPrefab))
                    {
                        Instantiate(BombPrefab, FireBombPivot[i].transform.position, FireBombPivot[i].transform.rotation);
                    }
                    MyCamera.GetComponent<CameraSmoothFollow>().StartShakingCam(0.03f, 0.4f);
                    if (PlayerPrefs.GetInt("sound") == 0)
                    {
                        soundManager.PlayBombFireSound();
                    }
                }

                TotalBombs--;
                ValuesSettingScript.instance.AddBombCost();
                _curBombReload = BombReloadTime;
            }

            //Play empty bullet sound
            if (_curBombReload <= 0 && isBombRefilling == true)
            {
                soundManager.PlayEmptyGunSound(transform);
                _curBombReload = 1;
            }

            if (isMissileFire)
            {
                switch (MissileType)
                {
                    case StingMissileType.SmartAndFast:
                        if (RocketsFast <= 0 || isFastMissileRefilling == true)
                        {
                            isMissileFire = false;
                            soundManager.PlayEmptyGunSound(transform);
                        }
                        else
                        {
                            DaltaTimeFastMissileRefill = 0;
                            FastMissileRefillImage.fillAmount = 0f;
                            RocketsFast--;
                        }
                        break;

                    case StingMissileType.MediumAndMediumSpeed:
                        if (RocketsMedium <= 0 || isMedMissileRefilling == true)
                        {
                            isMissileFire = false;
                            soundManager.PlayEmptyGunSound(transform);
                        }
                        else
                        {
                            DaltaTimeMedMissileRefill = 0;
                            MediumMissileRefillImage.fillAmount = 0f;
                            RocketsMedium--;
                        }
                        break;

                    case StingMissileType.FatAndSlow:
                        if (RocketsSlow <= 0 || isSlowMissileRefilling == true)
                        {
                            isMissileFire = false;
                            soundManager.PlayEmptyGunSound(transform);
                        }
                        else
                        {
                            DaltaTimeSlowMissileRefill = 0;
                            SlowMissileRefillImage.fillAmount = 0f;
                            RocketsSlow--;
                        }
                        break;
                }
            }
            //If auto enemies detection is off
            bool tempep = false;
            if (isMissileFire && tempep == false && _curRocketReload <= 0)
            {
                if (FireStingMissilePivot.Length > 0)
                {
                    StartCoroutine(FireNumberOfMissiles());
                }
                _curRocketReload = RocketReloadTime;
            }

            #endregion

        }

        #endregion
    }

    private IEnumerator FireNumberOfBullets(float DelayTime = 0.05f)
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            soundManager.PlayBulletFireSound();
        }
        for (int i = 0; i < FireBulletsPivot.Length; i++)
        {
            MyCamera.GetComponent<CameraSmoothFollow>().StartShakingCam(0.03f, 0.3f);
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                soundManager.PlayBulletFireSound();
            }

            if (currentHitObject)
            {
                FireBulletsPivot[i].transform.LookAt(currentHitObject.transform);
            }
            else
            {
                FireBulletsPivot[i].transform.LookAt(hitForFire.point);
            }

            if ((bulletPrefab))
            {
                GameObject _bullet = Instantiate(bulletPrefab, FireBulletsPivot[i].transform.position, FireBulletsPivot[i].transform.rotation);
                if (currentHitObject)
                {
                    _bullet.GetComponent<BulletScript>().target = currentHitObject;
                }
            }

            yield return new WaitForSeconds(DelayTime);
        }
    }

    private IEnumerator BulletFlight(Vector3 point, GameObject target, float time)
    {
        yield return new WaitForSeconds(time);
        if (target != null)
        {
            if (target.GetComponent<Rigidbody>() != null)
            {
                target.GetComponent<Rigidbody>().AddForce(_heli.transform.forward * 300);
            }
        }
    }

    IEnumerator SetGameObjectActive(GameObject obj, float TimeDelay, bool SetTrue)
    {
        if (obj != null)
        {
            if (SetTrue == true)
            {
                obj.SetActive(false);
            }
            else
            {
                obj.SetActive(true);
            }
        }
        yield return new WaitForSeconds(TimeDelay);
        if (obj != null)
        {
            if (SetTrue == true)
            {
                obj.SetActive(true);
            }
            else
            {
                obj.SetActive(false);
            }
        }
    }
    private int missilePivotIndex;
    private IEnumerator FireRockets()
    {
        switch (MissileType)
        {
            case StingMissileType.SmartAndFast:
                Missileprefab = AllMissiles[0];
                ValuesSettingScript.instance.AddFastMissileCost();
                soundManager.PlayMissileFireSound(11);
                if (SmallMissileModel.Length > missilePivotIndex && SmallMissileModel[missilePivotIndex] != null)
                {
                    StartCoroutine(SetGameObjectActive(SmallMissileModel[missilePivotIndex], FastMissileReloadTime, true));
                    FireStingMissilePivot[missilePivotIndex].transform.position = SmallMissileModel[missilePivotIndex].transform.position;
                }
                isFastMissileRefilling = true;
                break;

            case StingMissileType.MediumAndMediumSpeed:
                Missileprefab = AllMissiles[1];
                ValuesSettingScript.instance.AddMediumMissileCost();
                soundManager.PlayMissileFireSound(12);
                if (MediumMissileModel.Length > missilePivotIndex && MediumMissileModel[missilePivotIndex] != null)
                {
                    StartCoroutine(SetGameObjectActive(MediumMissileModel[missilePivotIndex], MedMissileReloadTime, true));
                    FireStingMissilePivot[missilePivotIndex].transform.position = MediumMissileModel[missilePivotIndex].transform.position;
                }
                isMedMissileRefilling = true;
                break;

            case StingMissileType.FatAndSlow:
                Missileprefab = AllMissiles[2];
                ValuesSettingScript.instance.AddSlowMissilePrice();
                soundManager.PlayMissileFireSound(13);
                if (BigMissileModel.Length > missilePivotIndex && BigMissileModel[missilePivotIndex] != null)
                {
                    StartCoroutine(SetGameObjectActive(BigMissileModel[missilePivotIndex], SlowMissileReloadTime, true));
                    FireStingMissilePivot[missilePivotIndex].transform.position = BigMissileModel[missilePivotIndex].transform.position;
                }
                isSlowMissileRefilling = true;
                break;
        }
        if ((currentHitObject))
        {
            if ((Missileprefab))
            {
                FireStingMissilePivot[missilePivotIndex].transform.LookAt(currentHitObject.transform);
                MissileTemp = Instantiate(Missileprefab, FireStingMissilePivot[missilePivotIndex].transform.position, Quaternion.Euler(new Vector3(FireStingMissilePivot[missilePivotIndex].transform.eulerAngles.x, FireStingMissilePivot[missilePivotIndex].transform.eulerAngles.y, FireStingMissilePivot[missilePivotIndex].transform.eulerAngles.z)));
                if (targetEnemy != null)
                {
                    MissileTemp.GetComponent<MissileScript>().target = targetEnemy;
                }
                else
                {
                    MissileTemp.GetComponent<MissileScript>().target = currentHitObject;
                }
            }
        }
        else
        {
            if ((Missileprefab))
            {
                FireStingMissilePivot[missilePivotIndex].transform.LookAt(hitForFire.point);
                GameObject TempTarget = new GameObject("TempTargetForMissile");
                TempTarget.AddComponent<SelfDestroy>();
                TempTarget.GetComponent<SelfDestroy>().timeDelay = 5;
                TempTarget.transform.position = hitForFire.point;
                MissileTemp = Instantiate(Missileprefab, FireStingMissilePivot[missilePivotIndex].transform.position, Quaternion.Euler(new Vector3(FireStingMissilePivot[missilePivotIndex].transform.eulerAngles.x, FireStingMissilePivot[missilePivotIndex].transform.eulerAngles.y, FireStingMissilePivot[missilePivotIndex].transform.eulerAngles.z)));
                if (targetEnemy != null)
                {
                    MissileTemp.GetComponent<MissileScript>().target = targetEnemy;
                }
                else
                {
                    MissileTemp.GetComponent<MissileScript>().target = TempTarget;
                }
            }

            else if ((Missileprefab))
            {
                MissileTemp = Instantiate(Missileprefab, FireStingMissilePivot[missilePivotIndex].transform.position, Quaternion.Euler(new Vector3(MyCamera.transform.eulerAngles.x, MyCamera.transform.eulerAngles.y, MyCamera.transform.eulerAngles.z)));
                if (targetEnemy != null)
                {
                    MissileTemp.GetComponent<MissileScript>().target = targetEnemy;
                }
            }
        }

        switch (MissileType)
        {
            case StingMissileType.SmartAndFast:
                MissileTemp.GetComponent<MissileScript>().StayDelayTimeAfterFire = (StayDelayTimeAfterFireFast);
                MissileTemp.GetComponent<MissileScript>().SpeedOfMissile = (FastMissileSpeed);
                break;

            case StingMissileType.MediumAndMediumSpeed:
                MissileTemp.GetComponent<MissileScript>().StayDelayTimeAfterFire = (StayDelayTimeAfterFireMedium);
                MissileTemp.GetComponent<MissileScript>().SpeedOfMissile = (MediumMissileSpeed);
                break;

            case StingMissileType.FatAndSlow:
                MissileTemp.GetComponent<MissileScript>().StayDelayTimeAfterFire = (StayDelayTimeAfterFireSlow);
                MissileTemp.GetComponent<MissileScript>().SpeedOfMissile = (SlowMissileSpeed);
                break;
        }
        MissileTemp.GetComponent<MissileScript>().LookPointForMissile = (hitForFire.point);
        togglingForMissile = !togglingForMissile;
        if (togglingForMissile)
        {
            missilePivotIndex = 1;
        }
        else
        {
            missilePivotIndex = 0;
        }
        yield return new WaitForSeconds(0);
    }

    private IEnumerator FireNumberOfMissiles()
    {
        for (int i = 0; i < NumberOfMissileFiredAtOnce; i++)
        {
            StartCoroutine(FireRockets());
            MyCamera.GetComponent<CameraSmoothFollow>().StartShakingCam(0.15f, 0.5f);
            yield return new WaitForSeconds(0.25f);
        }
    }

    private void OnGUI()
    {
        if (gameManager.CurrentGameState != GameManager.GameState.GamePlay)
        {
            return;
        }
        if (AutoDetectEnemies)
        {
            EnemiesDetection();
        }
    }

    private void EnemiesDetection()
    {
        if (Time.frameCount % 20 == 0)
        {
            TargetedObjects.Clear();
            Collider[] result = Physics.OverlapSphere(this.gameObject.transform.position, AutoDetectionDistance);
            if (result.Length > 0)
            {
                for (int i = 0; i < result.Length; i++)
                {
                    if (result[i].GetComponent<EnemyTankAI>())
                    {
                        TargetedObjects.Add(result[i].transform.gameObject);
                    }
                }
            }
        }
        if (TargetedObjects.Count > 0)
        {
            AngleNumber = -1;

            tempAngle = 0;
            float CurAngle;
            for (int i = 0; i < TargetedObjects.Count; i++)
            {
                if (TargetedObjects[i] != null)
                {
                    Vector3 heading = _heli.transform.position - TargetedObjects[i].transform.position;
                    CurAngle = Vector3.Angle(transform.forward * -1, heading);
                    if (CurAngle < 40)
                    {
                        if (tempAngle == 0)
                        {
                            tempAngle = CurAngle;
                            AngleNumber = i;
                        }
                        if (CurAngle < tempAngle)
                        {
                            tempAngle = CurAngle;
                            AngleNumber = i;
                        }

                        DrawTargetLockon(TargetedObjects[i].transform, true, TargetLockOnTexture);
                    }
                    else
                    {
                        targetEnemy = null;
                    }
                }
            }

            if (AngleNumber >= 0)
            {
                DrawTargetLockon(TargetedObjects[AngleNumber].transform, true, TargetLockedTexture);
                targetEnemy = TargetedObjects[AngleNumber];
            }
            else
            {
                targetEnemy = null;
            }
        }
        else
        {
            targetEnemy = null;
        }
    }

    private void DrawTargetLockon(Transform aimtarget, bool locked, Texture2D texture)
    {
        CurrentCamera = MyCamera;

        if (CurrentCamera && MyCamera.enabled && texture)
        {
            Vector3 Direction = (aimtarget.position - CurrentCamera.transform.position).normalized;
            float dott = Vector3.Dot(Direction, CurrentCamera.transform.forward);
            if (dott > 0.5f)
            {
                Vector3 position = CurrentCamera.WorldToScreenPoint(aimtarget.transform.position);
                float distance = Vector3.Distance(transform.position, aimtarget.transform.position);
                if (locked && TargetLockedTexture)
                {
                    GUI.DrawTexture(new Rect(position.x - ((TargetLockedTexture.width) / 14f), Screen.height - position.y - ((TargetLockedTexture.height) / 14f), (TargetLockedTexture.width * .15f), (TargetLockedTexture.height * .15f)), texture);
                }
            }
        }
    }
}
