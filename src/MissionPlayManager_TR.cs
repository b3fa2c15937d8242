/*
 * Runs one mission: it spawns the player's four companies in timed waves, spawns enemy waves as
 * the enemy's mission points advance through four levels, draws the command bar, and decides
 * success or failure from two point counters. Update drives the per-frame logic in a fixed order
 * (player clicks, enemy waves, status check, level update), while OnGUI draws buttons whose
 * textures ImageConverter_GUI picks from selected_Company, the per-company tactics and
 * mapViewSelected. Other objects feed in through the public members: they add mission points, set
 * total_Enemy and call the Reinforcements_ methods. Rally points and tactics are stored in public
 * fields for unit scripts to read.
 */
using UnityEngine;

public class MissionPlayManager_TR : MonoBehaviour {

	/// <summary>
	/// Set per scene, like thisMissionNum; thisMissionNum is written into the shared save data in
	/// Start and picks the enemy wave makeup in Generate_EnemyTroops.
	/// </summary>
	public bool isFinalMission;
	public int thisMissionNum;

    /// <summary>
    /// Spawn anchor for every player unit; the second to fourth companies are placed at offsets in
    /// this transform's local space.
    /// </summary>
    public Transform point_PlayerBase;
    /// <summary>
    /// Enemy spawn anchor; MissionProcess_Manager moves it to one of the four level points every
    /// frame, so waves appear wherever the current level is.
    /// </summary>
    public Transform point_EnemyBase;

    public Transform point_Level_1;
    public Transform point_Level_2;
    public Transform point_Level_3;
    public Transform point_Level_4;
    
    /// <summary>
    /// Prefabs spawned ten at a time for the first three companies and six for the fourth; each
    /// must be non-null before the Invoke calls in Start fire.
    /// </summary>
    public GameObject unit_Player_1stCompany;
    public GameObject unit_Player_2ndCompany;
    public GameObject unit_Player_3rdCompany;
    public GameObject unit_Player_4thCompany;    

	/// <summary>
	/// Air reinforcement prefabs, four copies per call of the matching Reinforcements_ method.
	/// </summary>
	public GameObject unit_Player_CAS;
	public GameObject unit_Player_Helicopter;
	public GameObject unit_Player_Jet;
	public GameObject unit_Player_Bomber;

    /// <summary>
    /// Tank1 is used in missions 1 and 2, Tank2 in mission 3, and Tank3 in mission 4 and above;
    /// artillery is used in every mission.
    /// </summary>
    public GameObject unit_Enemy_Tank1;
    public GameObject unit_Enemy_Tank2;
    public GameObject unit_Enemy_Tank3;
	public GameObject unit_Enemy_Artillery;

	/// <summary>
	/// Screen.width is an int, so the division truncates before the float conversion: 1920 gives
	/// 128, 1000 gives 66. All bottom-bar button sizes and the click limits in PlayerCommander
	/// scale from this value.
	/// </summary>
	float unitButtonSize = Screen.width / 15;
	float infoSize = Screen.width / 5;

    public Texture image_SelectedCompanyTitle_1st;
    public Texture image_SelectedCompanyTitle_2nd;
    public Texture image_SelectedCompanyTitle_3rd;
    public Texture image_SelectedCompanyTitle_4th;

	public Texture image_Reinforcements_CAS;
	public Texture image_Reinforcements_Helicopter;
	public Texture image_Reinforcements_Jet;
	public Texture image_Reinforcements_Bomber;

    /// <summary>
    /// Working textures that ImageConverter_GUI reassigns at the start of each OnGUI call; the
    /// selected company gets its Green texture and the rest their plain ones.
    /// </summary>
    Texture button_Player_Unit_1stCompany_Selected;
    Texture button_Player_Unit_2ndCompany_Selected;
    Texture button_Player_Unit_3rdCompany_Selected;
    Texture button_Player_Unit_4thCompany_Selected;

    public Texture button_Player_Unit_1stCompanyGreen;
    public Texture button_Player_Unit_2ndCompanyGreen;
    public Texture button_Player_Unit_3rdCompanyGreen;
    public Texture button_Player_Unit_4thCompanyGreen;

    public Texture button_Player_Unit_1stCompany;
    public Texture button_Player_Unit_2ndCompany;
    public Texture button_Player_Unit_3rdCompany;
    public Texture button_Player_Unit_4thCompany;

    /// <summary>
    /// Takes button_MapView while mapViewSelected is true and button_MapView_S otherwise.
    /// </summary>
    Texture button_MapView_Selected;
    public Texture button_MapView;
    public Texture button_MapView_S;

    /// <summary>
    /// For the selected company, the active tactic gets its plain texture and the other two get
    /// their _S versions.
    /// </summary>
    Texture image_Attack_Selected;
    Texture image_Defense_Selected;
    Texture image_Mobile_Selected;

    public Texture image_Attack;
    public Texture image_Attack_S;
    public Texture image_Defense;
    public Texture image_Defense_S;
    public Texture image_Mobile;
    public Texture image_Mobile_S;


    public bool missionFinished;
    /// <summary>
    /// Both this and missionFinished are set in MissionStatusManager and by the function-key
    /// shortcuts in Update; nothing in this class resets them.
    /// </summary>
    public int missionStatus; //-1 Failure: 0 Progress: 1 Success

    /// <summary>
    /// Current enemy wave level, 1 to 4, recomputed each frame from missionPoint_Enemy; it starts
    /// at 1, so the first Update spawns a level-1 wave.
    /// </summary>
    int processLevel = 1;

	int num_Player_1stCompany;
    int num_Player_2ndCompany;
    int num_Player_3rdCompany;
    int num_Player_4thCompany;

    /// <summary>
    /// Counters raised by one through Add_MissionPoint_Player and Add_MissionPoint_Enemy; the enemy
    /// counter drives both the wave level and success, the player counter drives failure.
    /// </summary>
    public int missionPoint_Player;
    public int missionPoint_Enemy;

    /// <summary>
    /// total_Enemy is read only by EnemyCommander to pick enemyTactics; it is never updated in this
    /// class.
    /// </summary>
    public int total_Player;
    public int total_Enemy;

    public bool eliminated_1stCompany;
    public bool eliminated_2ndCompany;
    public bool eliminated_3rdCompany;
    public bool eliminated_4thCompany;

    /// <summary>
    /// The tactic values are set by the three tactic buttons in OnGUI for whichever company is
    /// selected, and read back by ImageConverter_GUI to highlight the matching button.
    /// </summary>
    public int tactics_1stCompany; //0:Melee; 1:Endurance; 2:Mobile;
    public int tactics_2ndCompany; //0:Melee; 1:Endurance; 2:Mobile;
    public int tactics_3rdCompany; //0:Melee; 1:Endurance; 2:Mobile;
    public int tactics_4thCompany; //0:Melee; 1:Endurance; 2:Mobile;

    public int enemyTactics; //0: Assault; 1: Static; 2: Aggressive

    /// <summary>
    /// One flag per level, so each level's wave spawns only once even though EnemyCommander checks
    /// every frame. The flags are never cleared, so returning to an earlier level spawns nothing
    /// new.
    /// </summary>
    bool COT_UpdateProcessLevel_01;
    bool COT_UpdateProcessLevel_02;
    bool COT_UpdateProcessLevel_03;
    bool COT_UpdateProcessLevel_04;

    public bool mapViewSelected;

    /// <summary>
    /// 1 to 4 selects a company; it starts at 1 in Start. Any other value makes ImageConverter_GUI
    /// show every company button unhighlighted and stops clicks from setting a rally point.
    /// </summary>
    public int selected_Company;
    /// <summary>
    /// Each flag becomes true the first time a rally point is clicked for that company and then
    /// stays true; the Vector3 below holds the latest clicked ground position.
    /// </summary>
    public bool rallyPointIsIndicated_1stCompany;
    public bool rallyPointIsIndicated_2ndCompany;
    public bool rallyPointIsIndicated_3rdCompany;
    public bool rallyPointIsIndicated_4thCompany;
    public Vector3 point_PlayerRally_1stCompany;
    public Vector3 point_PlayerRally_2ndCompany;
    public Vector3 point_PlayerRally_3rdCompany;
    public Vector3 point_PlayerRally_4thCompany;

    MissionClientManager_TR missionClientManager;
    MainDataManager_FFE mainData;
    CombatManager_TR combat;

    /// <summary>
    /// Gates the four air reinforcement buttons in OnGUI; ReinforcementsReady sets it through
    /// Invoke, and each Reinforcements_ method clears it.
    /// </summary>
    bool readyForReinforcement;

    Transform pos_View;

    // Use this for initialization
    void Start () 
    {
        // Each lookup finds a scene object by its exact name; if that object is missing,
        // GetComponent is called on null and Start throws, which leaves the rest of the setup
        // undone.
        missionClientManager = GameObject.Find("MissionClientManager_TR").GetComponent<MissionClientManager_TR>();
        mainData = GameObject.Find("MainDataManager_FFE").GetComponent<MainDataManager_FFE>();
        combat = GameObject.Find("CombatManager_TR").GetComponent<CombatManager_TR>();

        pos_View = GameObject.Find("MissionView_TR").GetComponent<Transform>();

        // Records which mission is being played in the shared data before saving, so it must run
        // after mainData is found.
        mainData.currentMissionNum = thisMissionNum;
        mainData.Save(0);

        mapViewSelected = true;
        selected_Company = 1;
        // Invoke calls methods by string name, so renaming any of these targets stops them running
        // without a compile error. The first reinforcement window opens 5 seconds in, and the four
        // companies arrive about a third of a second apart between 1 and 2 seconds.
        Invoke("ReinforcementsReady", 5);

        Invoke("Generate_PlayerUnits_1stCompany", 1.0f);
        Invoke("Generate_PlayerUnits_2ndCompany", 1.33f);
        Invoke("Generate_PlayerUnits_3rdCompany", 1.66f);
        Invoke("Generate_PlayerUnits_4thCompany", 2.0f);

        // Styles are built once here from the screen height at start; OnGUI depends on them being
        // non-null.
        Init_GUI();
    }

    void Generate_PlayerUnits_1stCompany()
    {
        // Runs for i = 1 to 10, so ten units are placed at the same base position and rotation.
        for (int i = 1; i < 11; i++)
        {
            Instantiate(unit_Player_1stCompany, point_PlayerBase.position, point_PlayerBase.rotation);
        }
    }

    void Generate_PlayerUnits_2ndCompany()
    {
        for (int i = 1; i < 11; i++)
        {
            // TransformPoint turns a local offset into a world position, so 600 units along the
            // base's own right axis (scaled by the base's scale) rather than along world X.
            Instantiate(unit_Player_2ndCompany, point_PlayerBase.TransformPoint(Vector3.right * 600), point_PlayerBase.rotation);
        }
    }

    void Generate_PlayerUnits_3rdCompany()
    {
        for (int i = 1; i < 11; i++)
        {
            Instantiate(unit_Player_3rdCompany, point_PlayerBase.TransformPoint(Vector3.right * 1200), point_PlayerBase.rotation);
        }
    }

    void Generate_PlayerUnits_4thCompany()
    {
        // Runs for i = 1 to 6, so this company has six units, placed 600 to the right and 600
        // behind the base in its local space.
        for (int i = 1; i < 7; i++)
        {
            Instantiate(unit_Player_4thCompany, point_PlayerBase.TransformPoint(Vector3.right * 600 + Vector3.forward * -600), point_PlayerBase.rotation);
        }
    }

    GUIStyle styleButton;
    GUIStyle styleInfo;
    void Init_GUI()
    {
        styleButton = new GUIStyle();
        styleButton.richText = true;
        // Font sizes use integer division of the screen height: 1080 gives 30 for buttons and 43
        // for info text.
        styleButton.fontSize = Screen.height / 35;
        styleButton.normal.textColor = Color.white;
        styleButton.fontStyle = FontStyle.BoldAndItalic;

        styleInfo = new GUIStyle();
        styleInfo.richText = true;
        styleInfo.fontSize = Screen.height / 25;
        styleInfo.normal.textColor = Color.white;
        styleInfo.fontStyle = FontStyle.Bold;
    }

    void OnGUI()
    {
        // Unity can call OnGUI several times per frame, once per GUI event, and GUI.Button reports
        // true only during the click event. The whole bar is hidden while the mission is over or
        // the client menu is open.
        if (!missionFinished && !missionClientManager.menuOn)
        {
            // Texture choice must happen before any button is drawn, so the highlight shown always
            // matches the current selection and tactics.
            ImageConverter_GUI();

            //Display Mission Map
            if (GUI.Button(new Rect((Screen.width * 1f) / 15f - unitButtonSize * 0.5f, Screen.height * 12f / 15f, unitButtonSize * 1.2f, unitButtonSize * 1.2f), button_MapView_Selected, styleButton))
            {
                // Toggles map view; when it turns on, the return skips drawing every other control
                // for the rest of this GUI event.
                if (!mapViewSelected)
                {
                    mapViewSelected = true;
                    return;
                }
                else mapViewSelected = false;
            }

            // 1st Company
            if (GUI.Button(new Rect((Screen.width * 3f) / 15f - unitButtonSize * 0.5f, Screen.height * 12.5f / 15, unitButtonSize, unitButtonSize), button_Player_Unit_1stCompany_Selected, styleButton))
            {
                // The company buttons sit in columns 3 to 6 of a 15-column grid, centred on each
                // mark: at 1920x1080 the first is at x 320, y 900 and 128 pixels square.
                selected_Company = 1;
            }

            // 2nd Company
            if (GUI.Button(new Rect((Screen.width * 4f) / 15f - unitButtonSize * 0.5f, Screen.height * 12.5f / 15, unitButtonSize, unitButtonSize), button_Player_Unit_2ndCompany_Selected, styleButton))
            {
                selected_Company = 2;
            }

            // 3rd Company
            if (GUI.Button(new Rect((Screen.width * 5f) / 15f - unitButtonSize * 0.5f, Screen.height * 12.5f / 15, unitButtonSize, unitButtonSize), button_Player_Unit_3rdCompany_Selected, styleButton))
            {
                selected_Company = 3;
            }

            // 4th Company
            if (GUI.Button(new Rect((Screen.width * 6f) / 15f - unitButtonSize * 0.5f, Screen.height * 12.5f / 15, unitButtonSize, unitButtonSize), button_Player_Unit_4thCompany_Selected, styleButton))
            {
                selected_Company = 4;
            }

            //Title Section
            if (selected_Company == 1) GUI.Label(new Rect(Screen.width * 1f / 10f - unitButtonSize * 1.5f, Screen.height * 1f / 45f, unitButtonSize * 3, unitButtonSize * 3), image_SelectedCompanyTitle_1st);
            if (selected_Company == 2) GUI.Label(new Rect(Screen.width * 1f / 10f - unitButtonSize * 1.5f, Screen.height * 1f / 45f, unitButtonSize * 3, unitButtonSize * 3), image_SelectedCompanyTitle_2nd);
            if (selected_Company == 3) GUI.Label(new Rect(Screen.width * 1f / 10f - unitButtonSize * 1.5f, Screen.height * 1f / 45f, unitButtonSize * 3, unitButtonSize * 3), image_SelectedCompanyTitle_3rd);
            if (selected_Company == 4) GUI.Label(new Rect(Screen.width * 1f / 10f - unitButtonSize * 1.5f, Screen.height * 1f / 45f, unitButtonSize * 3, unitButtonSize * 3), image_SelectedCompanyTitle_4th);

            // Assault
            if (GUI.Button(new Rect((Screen.width * 7.5f) / 15 - unitButtonSize * 0.5f, Screen.height * 12.5f / 15, unitButtonSize, unitButtonSize), image_Attack_Selected, styleButton))
            {
                // Only the selected company's tactic changes; values outside 1 to 4 in
                // selected_Company change nothing.
                if (selected_Company == 1) tactics_1stCompany = 0;
                if (selected_Company == 2) tactics_2ndCompany = 0;
                if (selected_Company == 3) tactics_3rdCompany = 0;
                if (selected_Company == 4) tactics_4thCompany = 0;
            }

            // Endurance
            if (GUI.Button(new Rect((Screen.width * 8.5f) / 15 - unitButtonSize * 0.5f, Screen.height * 12.5f / 15, unitButtonSize, unitButtonSize), image_Defense_Selected, styleButton))
            {
                if (selected_Company == 1) tactics_1stCompany = 1;
                if (selected_Company == 2) tactics_2ndCompany = 1;
                if (selected_Company == 3) tactics_3rdCompany = 1;
                if (selected_Company == 4) tactics_4thCompany = 1;
            }

            // Mobile
            if (GUI.Button(new Rect((Screen.width * 9.5f) / 15 - unitButtonSize * 0.5f, Screen.height * 12.5f / 15, unitButtonSize, unitButtonSize), image_Mobile_Selected, styleButton))
            {
                if (selected_Company == 1) tactics_1stCompany = 2;
                if (selected_Company == 2) tactics_2ndCompany = 2;
                if (selected_Company == 3) tactics_3rdCompany = 2;
                if (selected_Company == 4) tactics_4thCompany = 2;
            }


            // Reinforcements

            
            if (readyForReinforcement)
            {
                // CAS
                if (GUI.Button(new Rect((Screen.width * 11) / 15 - unitButtonSize * 0.5f, Screen.height * 12.5f / 15, unitButtonSize, unitButtonSize), image_Reinforcements_CAS, styleButton))
                {
                    // Clicking does not spawn anything here: it flags the requested type on the
                    // UnityAds_TR object and calls ShowAds, and readyForReinforcement stays true
                    // until a Reinforcements_ method clears it.
                    GameObject.Find("UnityAds_TR").GetComponent<UnityAds_TR>().inMission = true;
                    GameObject.Find("UnityAds_TR").GetComponent<UnityAds_TR>().add_CAS = true;
                    GameObject.Find("UnityAds_TR").GetComponent<UnityAds_TR>().ShowAds();
                }

                // Helicopter
                if (GUI.Button(new Rect((Screen.width * 12) / 15 - unitButtonSize * 0.5f, Screen.height * 12.5f / 15, unitButtonSize, unitButtonSize), image_Reinforcements_Helicopter, styleButton))
                {
                    GameObject.Find("UnityAds_TR").GetComponent<UnityAds_TR>().inMission = true;
                    GameObject.Find("UnityAds_TR").GetComponent<UnityAds_TR>().add_Helicopter = true;
                    GameObject.Find("UnityAds_TR").GetComponent<UnityAds_TR>().ShowAds();
                }

                // Jet
                if (GUI.Button(new Rect((Screen.width * 13) / 15 - unitButtonSize * 0.5f, Screen.height * 12.5f / 15, unitButtonSize, unitButtonSize), image_Reinforcements_Jet, styleButton))
                {
                    GameObject.Find("UnityAds_TR").GetComponent<UnityAds_TR>().inMission = true;
                    GameObject.Find("UnityAds_TR").GetComponent<UnityAds_TR>().add_Jet = true;
                    GameObject.Find("UnityAds_TR").GetComponent<UnityAds_TR>().ShowAds();
                }

                // Bomber
                if (GUI.Button(new Rect((Screen.width * 14) / 15 - unitButtonSize * 0.5f, Screen.height * 12.5f / 15, unitButtonSize, unitButtonSize), image_Reinforcements_Bomber, styleButton))
                {
                    GameObject.Find("UnityAds_TR").GetComponent<UnityAds_TR>().inMission = true;
                    GameObject.Find("UnityAds_TR").GetComponent<UnityAds_TR>().add_Bomber = true;
                    GameObject.Find("UnityAds_TR").GetComponent<UnityAds_TR>().ShowAds();
                }
            }
        }
    }

    /// <summary>
    /// Called from Update only while the mission runs; it turns a left click on open ground into a
    /// rally point for the selected company.
    /// </summary>
    void PlayerCommander()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Mouse coordinates count y from the bottom, unlike GUI rects, which count from the
            // top. These four checks accept only clicks inside an inner area; at 1920x1080 x must
            // lie between 128 and 1664 and y between about 301 and 972, which keeps out the bottom
            // button row and the top title strip.
            if (Input.mousePosition.x > Screen.width * 0.5f / 15 + unitButtonSize * 0.5f)
            {
                if (Input.mousePosition.x < (Screen.width * 14.5f / 15) - unitButtonSize * 1)
                {
                    if (Input.mousePosition.y > Screen.height * 2.4f / 15 + unitButtonSize)
                    {
                        if (Input.mousePosition.y < Screen.height * 13.5f / 15)
                        {
                            Vector3 screenPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
                            Ray ray = Camera.main.ScreenPointToRay(screenPosition);
                            RaycastHit hit;

                            // The ray reaches 50000 units, and only colliders tagged Land count; a
                            // click on anything else, or on nothing, leaves every rally point
                            // unchanged.
                            if (Physics.Raycast(ray, out hit, 50000))
                            {
                                if (hit.collider.CompareTag("Land"))
                                {
                                    if (selected_Company == 1)
                                    {
                                        // Copying the three parts is the same as assigning
                                        // hit.point to the whole vector.
                                        point_PlayerRally_1stCompany.x = hit.point.x;
                                        point_PlayerRally_1stCompany.y = hit.point.y;
                                        point_PlayerRally_1stCompany.z = hit.point.z;
                                        rallyPointIsIndicated_1stCompany = true;
                                    }

                                    if (selected_Company == 2)
                                    {
                                        point_PlayerRally_2ndCompany.x = hit.point.x;
                                        point_PlayerRally_2ndCompany.y = hit.point.y;
                                        point_PlayerRally_2ndCompany.z = hit.point.z;
                                        rallyPointIsIndicated_2ndCompany = true;
                                    }

                                    if (selected_Company == 3)
                                    {
                                        point_PlayerRally_3rdCompany.x = hit.point.x;
                                        point_PlayerRally_3rdCompany.y = hit.point.y;
                                        point_PlayerRally_3rdCompany.z = hit.point.z;
                                        rallyPointIsIndicated_3rdCompany = true;
                                    }

                                    if (selected_Company == 4)
                                    {
                                        point_PlayerRally_4thCompany.x = hit.point.x;
                                        point_PlayerRally_4thCompany.y = hit.point.y;
                                        point_PlayerRally_4thCompany.z = hit.point.z;
                                        rallyPointIsIndicated_4thCompany = true;
                                    }
                                    
                                }
                            }
                        }
                    }
                }
            }

        }

    }

    /// <summary>
    /// Spawns one enemy wave per level and then sets enemyTactics from the live enemy count.
    /// </summary>
    void EnemyCommander()
    {
        if (!missionFinished)
        {
            // Update calls this before MissionProcess_Manager, so a level change made in one frame
            // spawns its wave on the next frame, at the base position already moved to that level.
            // On the very first frame the level-1 wave spawns wherever point_EnemyBase starts in
            // the scene.
            if (processLevel == 1)
            {
                if (!COT_UpdateProcessLevel_01)
                {
                    Generate_EnemyTroops();
                    COT_UpdateProcessLevel_01 = true;
                }
            }

            if (processLevel == 2)
            {
                if (!COT_UpdateProcessLevel_02)
                {
                    Generate_EnemyTroops();
                    COT_UpdateProcessLevel_02 = true;
                }
            }

            if (processLevel == 3)
            {
                if (!COT_UpdateProcessLevel_03)
                {
                    Generate_EnemyTroops();
                    COT_UpdateProcessLevel_03 = true;
                }
            }

            if (processLevel == 4)
            {
                if (!COT_UpdateProcessLevel_04)
                {
                    Generate_EnemyTroops();
                    COT_UpdateProcessLevel_04 = true;
                }
            }
        }

        // This part runs even after the mission ends. Examples: 3 enemies gives 1, 12 gives 0, 25
        // gives 2.
        if(total_Enemy < 5)
        {
            enemyTactics = 1;
        }
        else if (total_Enemy >= 5 && total_Enemy < 20)
        {
            enemyTactics = 0;
        }
        else 
        {
            enemyTactics = 2;
        }

    }

    /// <summary>
    /// Each wave is always 20 tanks plus mission number + 5 artillery pieces (6 for mission 1, up
    /// to 10 for mission 5 and above), all placed at point_EnemyBase. A mission number of 0 or less
    /// matches no branch and spawns nothing.
    /// </summary>
    void Generate_EnemyTroops()
    {
        if (thisMissionNum == 1)
        {
            // The loop bound 20 + 1 with a start of 1 gives exactly 20 iterations; the artillery
            // loops follow the same pattern.
            for (int i = 1; i < 20 + 1; i++)
            {
                Instantiate(unit_Enemy_Tank1, point_EnemyBase.position, point_EnemyBase.rotation);
            }

            for (int i = 1; i < 6 + 1; i++)
            {
                Instantiate(unit_Enemy_Artillery, point_EnemyBase.position, point_EnemyBase.rotation);
            }
        }

        if (thisMissionNum == 2)
        {
            for (int i = 1; i < 20 + 1; i++)
            {
                Instantiate(unit_Enemy_Tank1, point_EnemyBase.position, point_EnemyBase.rotation);
            }

            for (int i = 1; i < 7 + 1; i++)
            {
                Instantiate(unit_Enemy_Artillery, point_EnemyBase.position, point_EnemyBase.rotation);
            }
        }

        if (thisMissionNum == 3)
        {

            for (int i = 1; i < 20 + 1; i++)
            {
                Instantiate(unit_Enemy_Tank2, point_EnemyBase.position, point_EnemyBase.rotation);
            }

            for (int i = 1; i < 8 + 1; i++)
            {
                Instantiate(unit_Enemy_Artillery, point_EnemyBase.position, point_EnemyBase.rotation);
            }

        }

        if (thisMissionNum == 4)
        {
            for (int i = 1; i < 20 + 1; i++)
            {
                Instantiate(unit_Enemy_Tank3, point_EnemyBase.position, point_EnemyBase.rotation);
            }

            for (int i = 1; i < 9 + 1; i++)
            {
                Instantiate(unit_Enemy_Artillery, point_EnemyBase.position, point_EnemyBase.rotation);
            }
        }

        if (thisMissionNum >= 5)
        {
            for (int i = 1; i < 20 + 1; i++)
            {
                Instantiate(unit_Enemy_Tank3, point_EnemyBase.position, point_EnemyBase.rotation);
            }

            for (int i = 1; i < 10 + 1; i++)
            {
                Instantiate(unit_Enemy_Artillery, point_EnemyBase.position, point_EnemyBase.rotation);
            }
        }
    }

    /// <summary>
    /// Target of Invoke calls: 5 seconds after Start, and 15 seconds after each reinforcement.
    /// </summary>
    void ReinforcementsReady()
    {
        readyForReinforcement = true;
    }

    /// <summary>
    /// Places four copies at the player base, closes the reinforcement buttons and reopens them 15
    /// seconds later. Calling it again before then schedules another Invoke, and each one reopens
    /// the buttons when it fires.
    /// </summary>
    public void Reinforcements_CAS()
    {
        Instantiate(unit_Player_CAS, point_PlayerBase.position, point_PlayerBase.rotation);
        Instantiate(unit_Player_CAS, point_PlayerBase.position, point_PlayerBase.rotation);
        Instantiate(unit_Player_CAS, point_PlayerBase.position, point_PlayerBase.rotation);
        Instantiate(unit_Player_CAS, point_PlayerBase.position, point_PlayerBase.rotation);
        readyForReinforcement = false;
        Invoke("ReinforcementsReady", 15);
    }

    public void Reinforcements_Helicopter()
    {
        Instantiate(unit_Player_Helicopter, point_PlayerBase.position, point_PlayerBase.rotation);
        Instantiate(unit_Player_Helicopter, point_PlayerBase.position, point_PlayerBase.rotation);
        Instantiate(unit_Player_Helicopter, point_PlayerBase.position, point_PlayerBase.rotation);
        Instantiate(unit_Player_Helicopter, point_PlayerBase.position, point_PlayerBase.rotation);
        readyForReinforcement = false;
        Invoke("ReinforcementsReady", 15);
    }

    public void Reinforcements_Jet()
    {
        Instantiate(unit_Player_Jet, point_PlayerBase.position, point_PlayerBase.rotation);
        Instantiate(unit_Player_Jet, point_PlayerBase.position, point_PlayerBase.rotation);
        Instantiate(unit_Player_Jet, point_PlayerBase.position, point_PlayerBase.rotation);
        Instantiate(unit_Player_Jet, point_PlayerBase.position, point_PlayerBase.rotation);
        readyForReinforcement = false;
        Invoke("ReinforcementsReady", 15);
    }

    public void Reinforcements_Bomber()
    {
        Instantiate(unit_Player_Bomber, point_PlayerBase.position, point_PlayerBase.rotation);
        Instantiate(unit_Player_Bomber, point_PlayerBase.position, point_PlayerBase.rotation);
        Instantiate(unit_Player_Bomber, point_PlayerBase.position, point_PlayerBase.rotation);
        Instantiate(unit_Player_Bomber, point_PlayerBase.position, point_PlayerBase.rotation);
        readyForReinforcement = false;
        Invoke("ReinforcementsReady", 15);
    }

    /// <summary>
    /// Maps missionPoint_Enemy to a level in steps of 20 and moves the enemy base to that level's
    /// point: 0 to 19 gives level 1, 45 gives level 3, 60 and above gives level 4. A negative count
    /// matches no branch and leaves both unchanged.
    /// </summary>
    void MissionProcess_Manager()
    {
        if (missionPoint_Enemy >= 0 && missionPoint_Enemy < 20)
        {
            point_EnemyBase.position = point_Level_1.position;
            processLevel = 1;
        }

        if (missionPoint_Enemy >= 20 && missionPoint_Enemy < 40)
        {
            point_EnemyBase.position = point_Level_2.position;
            processLevel = 2;
        }

        if (missionPoint_Enemy >= 40 && missionPoint_Enemy < 60)
        {
            point_EnemyBase.position = point_Level_3.position;
            processLevel = 3;
        }

        if (missionPoint_Enemy >= 60)
        {
            point_EnemyBase.position = point_Level_4.position;
            processLevel = 4;
        }

        // P forces level 4 for this frame only; the next Update spawns the level-4 wave (if it has
        // not been spawned) before the ranges above set the level back from the real point count.
        if (Input.GetKeyDown(KeyCode.P))
        {
            processLevel = 4;
            point_EnemyBase.position = point_Level_4.position;
        }

        
    }

    /// <summary>
    /// Public hooks for other scripts; each call adds exactly one point.
    /// </summary>
    public void Add_MissionPoint_Player()
    {
        missionPoint_Player++;
    }

    public void Add_MissionPoint_Enemy()
    {
        missionPoint_Enemy++;
    }

    /// <summary>
    /// Runs every frame, even after the mission ends. 30 player points sets failure (-1), and 80
    /// enemy points sets success (1). If both limits are reached in the same frame, the enemy check
    /// runs second, so success wins.
    /// </summary>
    void MissionStatusManager()
    {
        if (missionPoint_Player >= 30)
        {
            missionStatus = -1;
            missionFinished = true;
        }

        if (missionPoint_Enemy >= 80)
        {
            missionStatus = 1;
            missionFinished = true;
        }

        //Temporarily Activated
        if (Input.GetKeyDown(KeyCode.F11))
        {
            missionStatus = 1;
            missionFinished = true;
        }

        if (Input.GetKeyDown(KeyCode.F12))
        {
            missionStatus = -1;
            missionFinished = true;
        }
    }

    void ImageConverter_GUI()
    {
        // Chooses every texture the bar will draw from the current state, with no side effects
        // beyond these texture fields.
        if (mapViewSelected) button_MapView_Selected = button_MapView;
        else button_MapView_Selected = button_MapView_S;

        if (selected_Company == 1)
        {
            button_Player_Unit_1stCompany_Selected = button_Player_Unit_1stCompanyGreen;
            button_Player_Unit_2ndCompany_Selected = button_Player_Unit_2ndCompany;
            button_Player_Unit_3rdCompany_Selected = button_Player_Unit_3rdCompany;
            button_Player_Unit_4thCompany_Selected = button_Player_Unit_4thCompany;

            // If the tactic value is outside 0 to 2, none of these branches run, and the tactic
            // buttons keep whatever textures they had before, which is null on the first call.
            if (tactics_1stCompany == 0)
            {
                image_Attack_Selected = image_Attack;
                image_Defense_Selected = image_Defense_S;
                image_Mobile_Selected = image_Mobile_S;
            }

            if (tactics_1stCompany == 1)
            {
                image_Attack_Selected = image_Attack_S;
                image_Defense_Selected = image_Defense;
                image_Mobile_Selected = image_Mobile_S;
            }

            if (tactics_1stCompany == 2)
            {
                image_Attack_Selected = image_Attack_S;
                image_Defense_Selected = image_Defense_S;
                image_Mobile_Selected = image_Mobile;
            }
        }
        else if (selected_Company == 2)
        {
            button_Player_Unit_1stCompany_Selected = button_Player_Unit_1stCompany;
            button_Player_Unit_2ndCompany_Selected = button_Player_Unit_2ndCompanyGreen;
            button_Player_Unit_3rdCompany_Selected = button_Player_Unit_3rdCompany;
            button_Player_Unit_4thCompany_Selected = button_Player_Unit_4thCompany;

            if (tactics_2ndCompany == 0)
            {
                image_Attack_Selected = image_Attack;
                image_Defense_Selected = image_Defense_S;
                image_Mobile_Selected = image_Mobile_S;
            }

            if (tactics_2ndCompany == 1)
            {
                image_Attack_Selected = image_Attack_S;
                image_Defense_Selected = image_Defense;
                image_Mobile_Selected = image_Mobile_S;
            }

            if (tactics_2ndCompany == 2)
            {
                image_Attack_Selected = image_Attack_S;
                image_Defense_Selected = image_Defense_S;
                image_Mobile_Selected = image_Mobile;
            }
        }
        else if (selected_Company == 3)
        {
            button_Player_Unit_1stCompany_Selected = button_Player_Unit_1stCompany;
            button_Player_Unit_2ndCompany_Selected = button_Player_Unit_2ndCompany;
            button_Player_Unit_3rdCompany_Selected = button_Player_Unit_3rdCompanyGreen;
            button_Player_Unit_4thCompany_Selected = button_Player_Unit_4thCompany;

            if (tactics_3rdCompany == 0)
            {
                image_Attack_Selected = image_Attack;
                image_Defense_Selected = image_Defense_S;
                image_Mobile_Selected = image_Mobile_S;
            }

            if (tactics_3rdCompany == 1)
            {
                image_Attack_Selected = image_Attack_S;
                image_Defense_Selected = image_Defense;
                image_Mobile_Selected = image_Mobile_S;
            }

            if (tactics_3rdCompany == 2)
            {
                image_Attack_Selected = image_Attack_S;
                image_Defense_Selected = image_Defense_S;
                image_Mobile_Selected = image_Mobile;
            }
        }
        else if (selected_Company == 4)
        {
            button_Player_Unit_1stCompany_Selected = button_Player_Unit_1stCompany;
            button_Player_Unit_2ndCompany_Selected = button_Player_Unit_2ndCompany;
            button_Player_Unit_3rdCompany_Selected = button_Player_Unit_3rdCompany;
            button_Player_Unit_4thCompany_Selected = button_Player_Unit_4thCompanyGreen;

            if (tactics_4thCompany == 0)
            {
                image_Attack_Selected = image_Attack;
                image_Defense_Selected = image_Defense_S;
                image_Mobile_Selected = image_Mobile_S;
            }

            if (tactics_4thCompany == 1)
            {
                image_Attack_Selected = image_Attack_S;
                image_Defense_Selected = image_Defense;
                image_Mobile_Selected = image_Mobile_S;
            }

            if (tactics_4thCompany == 2)
            {
                image_Attack_Selected = image_Attack_S;
                image_Defense_Selected = image_Defense_S;
                image_Mobile_Selected = image_Mobile;
            }
        }
        else
        {
            button_Player_Unit_1stCompany_Selected = button_Player_Unit_1stCompany;
            button_Player_Unit_2ndCompany_Selected = button_Player_Unit_2ndCompany;
            button_Player_Unit_3rdCompany_Selected = button_Player_Unit_3rdCompany;
            button_Player_Unit_4thCompany_Selected = button_Player_Unit_4thCompany;
        }
    }

    // Update is called once per frame
    void Update () 
    {
        // Player input and enemy waves stop once the mission is finished, while the status and
        // level checks below keep running every frame.
        if (!missionFinished)
        {
            PlayerCommander();
            EnemyCommander();
        }

        MissionStatusManager();
        MissionProcess_Manager();

        //Temporarily Activated
        if (Input.GetKeyDown(KeyCode.S))
        {
            // These keys call the reinforcement methods directly, skipping both the
            // readyForReinforcement gate and the ad step used by the buttons, and they work even
            // after the mission has ended.
            Reinforcements_CAS();
        }

        if (Input.GetKeyDown(KeyCode.M))
        {
            Reinforcements_Helicopter();
        }

        if (Input.GetKeyDown(KeyCode.A))
        {
            Reinforcements_Jet();
        }

        if (Input.GetKeyDown(KeyCode.B))
        {
            Reinforcements_Bomber();
        }

        if (Input.GetKeyDown(KeyCode.F9))
        {
            // F9 and F10 force the same results as F11 and F12 in MissionStatusManager, success
            // and failure respectively.
            missionStatus = 1;
            missionFinished = true;
        }

        if (Input.GetKeyDown(KeyCode.F10))
        {
            missionStatus = -1;
            missionFinished = true;
        }
    }
}
