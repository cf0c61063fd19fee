/*
 * Shows each menu level as locked or unlocked from saved progress and loads a level when its
 * collider is clicked. Main copies the six "SavedLevelN" preferences into the levelReached fields.
 * Each frame, Update compares the first three of those fields with fixed values, swaps the paired
 * locked and unlocked GUITextures, and activates or deactivates the matching click colliders. A
 * mouse click then casts a ray from the main camera and picks a scene by the name of the collider
 * hit.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuLevelLock : MonoBehaviour
{
    public GUITexture level1Unlocked;
    public GUITexture level1Locked;

    public GUITexture level2Unlocked;
    public GUITexture level2Locked;

    public GUITexture level3Unlocked;
    public GUITexture level3Locked;

    public GUITexture level4Unlocked;
    public GUITexture level4Locked;

    public GUITexture level5Unlocked;
    public GUITexture level5Locked;

    public GUITexture level6Unlocked;
    public GUITexture level6Locked;

    public GameObject level1Collider;
    public GameObject level2Collider;
    public GameObject level3Collider;
    public GameObject level4Collider;
    public GameObject level5Collider;
    public GameObject level6Collider;

    /// <summary>
    /// These are copies of the preferences filled by Main. PlayerPrefs.GetInt yields 0 for a
    /// missing key, and Update treats 0 as locked.
    /// </summary>
    public int levelReached1;
    public int levelReached2;
    public int levelReached3;
    public int levelReached4;
    public int levelReached5;
    public int levelReached6;

    public virtual void Update()
    {
        // The value saved for level N decides level N+1. For example, levelReached1 == 1 unlocks
        // level two and enables its collider. Any value other than the two tested leaves the
        // previous frame's state in place.
        if (levelReached1 == 1)
        {
            level1Unlocked.enabled = true;
            level1Locked.enabled = false;
            // Deactivating a collider's GameObject is what keeps a locked level from being
            // clicked, since the raycast below does not hit inactive objects.
            level1Collider.active = true;
            level2Unlocked.enabled = true;
            level2Locked.enabled = false;
            level2Collider.active = true;
        }
        else if (levelReached1 == 0)
        {
            level1Unlocked.enabled = true;
            level1Locked.enabled = false;
            level1Collider.active = true;
            level2Unlocked.enabled = false;
            level2Locked.enabled = true;
            level2Collider.active = false;
        }
        // Level three opens only when "SavedLevel2" holds exactly 2, matching the value
        // Level2_Unlocker stores.
        if (levelReached2 == 2)
        {
            level3Unlocked.enabled = true;
            level3Locked.enabled = false;
            level3Collider.active = true;
        }
        else if (levelReached2 == 0)
        {
            level3Unlocked.enabled = false;
            level3Locked.enabled = true;
            level3Collider.active = false;
        }
        if (levelReached3 == 3)
        {
            level4Unlocked.enabled = true;
            level4Locked.enabled = false;
            level4Collider.active = true;
        }
        else if (levelReached3 == 0)
        {
            level4Unlocked.enabled = false;
            level4Locked.enabled = true;
            level4Collider.active = false;
        }
        if (Input.GetMouseButtonDown(0))
        {
            // The ray runs from the cursor through the main camera and only reaches colliders
            // within 20 units.
            Ray castPoint = Camera.main.ScreenPointToRay (Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(castPoint, out hit, 20))
            {
                // Dispatch uses the hit GameObject's name, so the scene objects must keep these
                // exact names. Levels one and two load by build index, and levels three and four
                // load by scene name.
                if (hit.collider.name == "Level1Collider")
                {
                    Application.LoadLevel(2);
                }
                if (hit.collider.name == "Level2Collider")
                {
                    Application.LoadLevel(3);
                }
                Debug.LogError("level2");
                if (hit.collider.name == "Level3Collider")
                {
                    Application.LoadLevel("level3");
                }
                Debug.LogError("level3");
                if (hit.collider.name == "Level4Collider")
                {
                    Application.LoadLevel("level4");
                }
                Debug.LogError("level4");
                // Level five and six colliders only log a message; no scene is loaded for them.
                if (hit.collider.name == "Level5Collider")
                {
                    Debug.LogError("level5");
                }
                if (hit.collider.name == "Level6Collider")
                {
                    Debug.LogError("level6");
                }
            }
        }
    }

    public virtual void Main()
    {
        // Update never reads PlayerPrefs itself; it works only from these copies, which come from
        // keys written by the LevelN_Unlocker scripts.
        levelReached1 = PlayerPrefs.GetInt("SavedLevel1");
        levelReached2 = PlayerPrefs.GetInt("SavedLevel2");
        levelReached3 = PlayerPrefs.GetInt("SavedLevel3");
        levelReached4 = PlayerPrefs.GetInt("SavedLevel4");
        levelReached5 = PlayerPrefs.GetInt("SavedLevel5");
        levelReached6 = PlayerPrefs.GetInt("SavedLevel6");
    }
}
