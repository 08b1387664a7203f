/*
 * Sets up a mission scene and decides when it ends. Start records the mission name, clears
 * FORCE_LOAD and the explosion flag, and activates the plane matching USER_PLANE, giving it the
 * PlayerColider tag that other scripts search for. Update watches the static playerExplodiu flag
 * and the KillsCount total. A crash or reaching goalMissao kills waits 200 frames and then returns
 * to MainMenu, keeping the kill count as SCORE when it beats the stored value.
 */
using UnityEngine;

public class MissionConfig : MonoBehaviour
{
	public string missionName;
    public GameObject planeP51;
    public GameObject planeP47;
    public GameObject planeP40;
    public GameObject planeSpitfire;
    public GameObject planeF4U;
    public static bool playerExplodiu; 
    public static int goalEnemiesKill;
    public int goalMissao = 15;
    
    private int ctdExplodiu;
    private int contadorFinal; 
	void Start()
    {
        // RetryAction copies MISSION_NAME back into TO_LOAD to replay this mission.
        PlayerPrefs.SetString("MISSION_NAME", missionName);     //BKP
        
        // Clearing FORCE_LOAD stops MainMenuScr from jumping back to Midway the next time the menu
        // opens.
        PlayerPrefs.SetInt("FORCE_LOAD", 0);
        playerExplodiu = false;
        goalEnemiesKill = goalMissao;
        int selectedPlane = PlayerPrefs.GetInt("USER_PLANE");
        // All tags are cleared first, so only the chosen plane carries PlayerColider.
        planeP51.tag = string.Empty;
        planeP47.tag = string.Empty;
        planeP40.tag = string.Empty;
        planeSpitfire.tag = string.Empty;
        planeF4U.tag = string.Empty;
        // Indices follow the order in Choosing: 0 P-51, 1 P-47, 2 P-40, 3 Spitfire, 4 F4U. Any
        // other value leaves every plane's active state unchanged and tags none.
        if (selectedPlane == 0)
        {
            planeP51.SetActive(true);
            planeP51.tag = "PlayerColider";
            planeP47.SetActive(false);
            planeP40.SetActive(false);
            planeSpitfire.SetActive(false);
            planeF4U.SetActive(false);
        }
        else if (selectedPlane == 1)
        {
            planeP51.SetActive(false);
            planeP47.SetActive(true);
            planeP47.tag = "PlayerColider";
            planeP40.SetActive(false);
            planeSpitfire.SetActive(false);
            planeF4U.SetActive(false);
        }
        else if (selectedPlane == 2)
        {
            planeP51.SetActive(false);
            planeP47.SetActive(false);
            planeP40.SetActive(true);
            planeP40.tag = "PlayerColider";
            planeSpitfire.SetActive(false);
            planeF4U.SetActive(false);
        }
        else if (selectedPlane == 3)
        {
            planeP51.SetActive(false);
            planeP47.SetActive(false);
            planeP40.SetActive(false);
            planeSpitfire.SetActive(true);
            planeSpitfire.tag = "PlayerColider";
            planeF4U.SetActive(false);
        }
        else if (selectedPlane == 4)
        {
            planeP51.SetActive(false);
            planeP47.SetActive(false);
            planeP40.SetActive(false);
            planeSpitfire.SetActive(false);
            planeF4U.SetActive(true);
            planeF4U.tag = "PlayerColider";
        }
	}
	
	void Update()
    {
        if (playerExplodiu)
        {
            // Runs every frame while exploded, so the best score is saved at once, before the
            // 200-frame wait.
            int bestScore = PlayerPrefs.GetInt("SCORE");
            if (bestScore < KillsCount.enemiesDestroyed)
            {
                PlayerPrefs.SetInt("SCORE", KillsCount.enemiesDestroyed);
            }
            ctdExplodiu++;
            // Counts frames, not seconds: 200 frames is about 3.3 seconds at 60 fps.
            if (ctdExplodiu == 200)
            {
                Application.LoadLevel("MainMenu");
            }
        }
        else if (KillsCount.enemiesDestroyed >= goalMissao)
        {
            contadorFinal++;
            if (contadorFinal >= 200)
            {
                // A won mission saves its kills as the best score too, when they beat it.
                if (PlayerPrefs.GetInt("SCORE") < KillsCount.enemiesDestroyed)
                {
                    PlayerPrefs.SetInt("SCORE", KillsCount.enemiesDestroyed);
                }
                Application.LoadLevel("MainMenu");
            }
        }
	}
}
