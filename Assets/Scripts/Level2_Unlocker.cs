/*
 * Marks level two as finished by storing 2 under "SavedLevel2"; the menu unlocks level three only
 * when it reads exactly 2.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Level2_Unlocker : MonoBehaviour
{
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            PlayerPrefs.SetInt("SavedLevel2", 2);
            Debug.Log("SavedLevel = 2");
            yield return new WaitForSeconds(2);
            // The trigger path loads the scene named "MainMenu" after two seconds, while a
            // collision loads scene index 0 immediately.
            Application.LoadLevel("MainMenu");
        }
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        Debug.LogError("Hit");
        PlayerPrefs.SetInt("SavedLevel2", 2);
        Application.LoadLevel(0);
    }

    public virtual void Main()
    {
    }
}
