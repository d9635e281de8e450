using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LevelInfoRickShaw
{
    public Transform playerPosition;
    /// <summary>
    /// -1 means no assets; initVehicleAssets then hides the asset counter.
    /// </summary>
    public int selectedAssetsIndex;                          //index to select Assets of excavator
    public float LTime;                                     // Timer of Level
    public int TampoIndex;                                 //Tampo color index
    public string LevelHelpText;                          //text to tell player for level understanding
    public string ObjectiveText;                         //Text to tell player about main objective of level
    public GameObject levelObject;                      // Level model

}
public class GamePlayController : MonoBehaviour
{
    public static GamePlayController Instance;

    [Header("Levels Info")]
    public LevelInfoRickShaw[] Levels;                      //Levels infomation to init Location and time
    [Header("Vehicles")]
    public GameObject[] Vehicles;                           //available vehicles to select 
    [Header("Levels Assets")]
    public GameObject AssetsCount;                         //Game objecty whch have Text to show No of Assets
    [Header("RCC Camera")]
    [SerializeField] GameObject RCCCamera;                //Camera attach for Vehicle controlling and rotation
    [Header("Environment")]
    [SerializeField] GameObject environment;             //Environment gameobject which change material
    [Header("Timer")]
    public Timer timer;                                  //timer controller  
    [SerializeField] GameObject timerController;        // Object which is responsible to hold timer
    [Header("Free Mode Positions")]
    public GameObject[] FreePositions;                 // Free mode positions to respawn vehicle
    [Header("Map")]
    [SerializeField] GameObject map;                  //Map object which is toggle on timer is on and off if timer is off
    [Header("UI Texts")]
    public Text TargetText;                           // Text which is responsible to show target
    public Text ObjectiveText;                       //Text which is responsible to show level objective
    public Text EarnedCoinText;                     //Text which coin
    public Text MainObjectiveText;                 // Text which is show objective heading text
    [Header("UI Screen")]
    [SerializeField] GameObject changeCameraHelp;               //UI Object for help of Camear Change
    public GameObject BlackOut;                                //UI game object which is used to BlackOut game screen
    [SerializeField] GameObject ObjectiveScreen;              //UI Image Object which is show ObjectiveText
    [SerializeField] GameObject TimesUpController;           //UI Image objectr



    GameObject SelectedAssets;                              // Selected Assets public
    private int maxtarget;                                 // No of Assets in scene
    private int currenttarget;                            // when assets are collected currentTarget decreased
    private int earnedCoinCount;                         //Coins earn in level
    /// <summary>
    /// Set from the FreeMode preference in Start; levels and free mode share this scene.
    /// </summary>
    [HideInInspector] public bool isFreeMode;           // check if free mode or levels both use same scene
    [HideInInspector] public int selectedLevel;        //selected level index
    [HideInInspector] public GameObject SelectedVehicle;  // returned vehicle selected  
    [HideInInspector] public LevelInfoRickShaw SelectedLevelInfo; //  levels infomation or selected level


    void Awake()
    {
        // Set in Awake so other objects can call Instance from their Start.
        Instance = this;
    }


    // Use this for initialization
    void Start()
    {
        Instantiate(environment);
        // The index must be within Levels, or SelectedLevelInfo stays unset.
        selectedLevel = PlayerPrefs.GetInt("SelectedLevel"); //selected level index
        // CHECK IS FREE MODE OR NOT
        if (PlayerPrefs.GetInt("FreeMode") == 1)
        {
            isFreeMode = true;
        }
        else
        {
            isFreeMode = false;
        }
        earnedCoinCount=0;
        ObjectiveScreen.SetActive(true);
        if (isFreeMode)
        {
            //free mode init
            InitFreeModeVehicle();
            map.SetActive(false);
            timerController.SetActive(false);
        }
        else
        {
            //level init
            InitLevels();
            InitVehicle();
            timerController.SetActive(true);
            // Must run after InitLevels, which fills SelectedLevelInfo.
            timer.StartTimer(SelectedLevelInfo.LTime);
        }
        // Runs in both modes; free mode has set the asset index to -1 first, so this returns
        // early.
        initVehicleAssets();
    }

    private void initHelp() 
    {
        changeCameraHelp.SetActive(true);
    }

    private void InitFreeModeVehicle()
    {
        // Writes to the serialized default instance, since free mode never picks a level entry.
        SelectedLevelInfo.selectedAssetsIndex = -1;
        AssetsCount.SetActive(false);
        for (int i = 0; i < Vehicles.Length; i++)
        {
            // The missing-key default is 0, as in InitVehicle.
            int SelectedVehicleIndex = PlayerPrefs.GetInt("SelectedVehicle");
            if (i == SelectedVehicleIndex)
            {
                Vehicles[i].SetActive(true);
                SelectedVehicle = Vehicles[i];
                // Random.Range with int arguments excludes the upper bound, so any free position
                // can be picked; FreePositions must not be empty.
                int PositionIndex = Random.Range(0, FreePositions.Length);
                SelectedVehicle.transform.position = FreePositions[PositionIndex].transform.position;
                SelectedVehicle.transform.rotation = FreePositions[PositionIndex].transform.rotation;
            }
            else
            {
                // Vehicles that were not selected are destroyed and their entries nulled, so only
                // SelectedVehicle stays usable.
                Destroy(Vehicles[i]);
                Vehicles[i] = null;
            }

        }
    }

    public void resetVehicle() 
    {
        SelectedVehicle.GetComponent<RCC_CarControllerV3>().forceResetCar();
    }

    public void CameraSwitch() 
    {
        changeCameraHelp.SetActive(false);
        PlayerPrefs.SetInt("firstTimeHelp", 11);
    }

    public void closeObjective() 
    {
        Time.timeScale = 1;
        ObjectiveScreen.SetActive(false);
    }

    private void initVehicleAssets() 
    {
        if (SelectedLevelInfo.selectedAssetsIndex==-1)
        {
            AssetsCount.SetActive(false);
            return;
        }
        AssetsCount.SetActive(true);
        Debug.Log("Assests ");
        // Assumes the vehicle's first child holds one asset group per index.
        GameObject assets = SelectedVehicle.transform.GetChild(0).gameObject;
        for (int i = 0; i < assets.transform.GetChildCount(); i++)
        {
            if (i == SelectedLevelInfo.selectedAssetsIndex)
            {
                assets.transform.GetChild(i).gameObject.SetActive(true);
                SelectedAssets = assets.transform.GetChild(i).gameObject;
            }
            else
            {
                assets.transform.GetChild(i).gameObject.SetActive(false); 
            }
        }
        if (SelectedAssets)
        {
            // The target counts down from the number of children of the chosen group, for example
            // 5 gives "5 / 5", then "4 / 5".
            maxtarget = SelectedAssets.transform.GetChildCount();
            currenttarget = maxtarget;
            TargetText.text = currenttarget.ToString() + " / " + maxtarget.ToString();
        }
    }
    public void ResetTarget()
    {
        // Reaching 0 or below ends the level through GameOver.
        currenttarget -= 1;
        if (currenttarget > 0)
        {

            TargetText.text = currenttarget.ToString() + " / " + maxtarget.ToString();
        }
        else 
        {
            TargetText.text = currenttarget.ToString() + " / " + maxtarget.ToString();
            GameOver();
        }
    }

    private void InitVehicle()
    {
        for (int i = 0; i < Vehicles.Length; i++)
        {
            int Index = PlayerPrefs.GetInt("SelectedVehicle", 0);
            if (i == Index)
            {
                Vehicles[i].SetActive(true);
                SelectedVehicle = Vehicles[i];
                if (!isFreeMode)
                {
                    // The vehicle takes the level's start point's position and rotation.
                    SelectedVehicle.transform.position = SelectedLevelInfo.playerPosition.transform.position;
                    SelectedVehicle.transform.rotation = SelectedLevelInfo.playerPosition.transform.rotation;
                }

            }
            else
            {
                Destroy(Vehicles[i]);
                Vehicles[i] = null;
            }
        }
    }

    private void InitLevels()
    {
        for (int i = 0; i < Levels.Length; i++)
        {
            if (i == selectedLevel)
            {
                SelectedLevelInfo = Levels[i];
                Levels[i].levelObject.SetActive(true);
            }
            else
            {
                // The level objects of all other levels are destroyed to leave only the selected
                // layout.
                Destroy(Levels[i].levelObject);
            }
        }
        ObjectiveText.text = SelectedLevelInfo.LevelHelpText;
        MainObjectiveText.text = SelectedLevelInfo.ObjectiveText;
    }

    public void GameComplete()
    {
        // A near-zero scale instead of 0 keeps timed code moving only slightly while the result
        // screen is up.
        Time.timeScale = 0.0001f;
        int totalCoins = PlayerPrefs.GetInt("TotalCoins", 0);
        // Each completion adds a flat 500 coins to the saved total.
        totalCoins += 500;
        PlayerPrefs.SetInt("TotalCoins", totalCoins);
        // In level mode the next level opens for level selection.
        if (!isFreeMode && PlayerPrefs.GetInt("UnlockedLevels") < selectedLevel + 1)
        {
            PlayerPrefs.SetInt("UnlockedLevels", selectedLevel + 1);
        }
        GameplayScreensHandler.LevelDidCompleted();
        AdInitializer.ShowGameCompleteScreenAdd();
    }

    public void GameOver()
    {
        GameplayScreensHandler.LevelDidFailed();
        Time.timeScale = 0.0001f;
        AdInitializer.ShowGameFaillScreenAdd();
    }
    public void TimesUp()
    {
        TimesUpController.SetActive(true);
        Time.timeScale = 0.0001f;
        AdInitializer.ShowGameFaillScreenAdd();
    }
}
