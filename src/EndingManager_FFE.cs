/*
 * Draws an exit button on the ending screen. Pressing it requests the main menu scene, resets the
 * mission counter of whichever campaign MainDataManager_FFE marks as playing, then saves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndingManager_FFE : MonoBehaviour
{
    MainDataManager_FFE mainDataManager;

    public int isItalyMission;

    public Texture image_Exit;
    GUIStyle styleButton;

    float buttonSize = Screen.height * 0.09f;

    void Start()
    {
        mainDataManager = GameObject.Find("MainDataManager_FFE").GetComponent<MainDataManager_FFE>();

        Init_GUI();
    }

    void Init_GUI()
    {
        styleButton = new GUIStyle();
        styleButton.richText = true;
        styleButton.fontSize = Screen.height / 45;
        styleButton.normal.textColor = Color.white;
        styleButton.fontStyle = FontStyle.Bold;
    }

    void OnGUI()
    {
        // Square button 9% of screen height across, left edge at 90% of width; the y term centres
        // it at 90% of screen height.
        if(GUI.Button(new Rect(Screen.width * 0.9f, Screen.height - Screen.height * 0.1f - buttonSize * 0.5f, buttonSize, buttonSize), image_Exit, styleButton))
        {
            LoadScene();
        }
    }

    void LoadScene()
    {
        SceneManager.LoadScene("MainMenu_FFE");

        // A value of 0 resets the main campaign and saves slot 0; any other value resets the Italy
        // campaign and saves slot 1.
        if (mainDataManager.nowPlayingItaly == 0)
        {
            mainDataManager.currentMissionNum = 1;
            mainDataManager.Save(0);
        }

        else
        {
            mainDataManager.currentMissionItalyNum = 1;
            mainDataManager.Save(1);
        }
    }

    void Update()
    {

    }
}
