/*
 * Marks level one as finished by storing 1 under "SavedLevel1", which the menu reads to unlock
 * level two, then returns to scene index 0.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Level1_Unlocker : MonoBehaviour
{
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Debug.LogError("hit body");
            PlayerPrefs.SetInt("SavedLevel1", 1);
            Debug.Log("SavedLevel = 1");
            // Only the trigger path waits two seconds; OnCollisionEnter saves and reloads at once
            // for any colliding object.
            yield return new WaitForSeconds(2);
            Application.LoadLevel(0);
        }
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        Debug.LogError("Hit");
        PlayerPrefs.SetInt("SavedLevel1", 1);
        Application.LoadLevel(0);
    }

    public virtual void Main()
    {
    }
}
