using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Level3_Unlocker : MonoBehaviour
{
    /// <summary>
    /// Stores 3 under "SavedLevel3". The menu unlocks level four when it reads exactly 3.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            PlayerPrefs.SetInt("SavedLevel3", 3);
            Debug.Log("SavedLevel = 3");
            yield return new WaitForSeconds(2);
            Application.LoadLevel("MainMenu");
        }
    }

    public virtual void Main()
    {
    }
}
