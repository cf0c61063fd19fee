/*
 * Wipes every stored PlayerPrefs entry, level progress included, as soon as the component starts.
 */
using System;
using UnityEngine;

[Serializable]
public class DeleteAllPrefs : MonoBehaviour
{
    public string Attention;

    public DeleteAllPrefs() => Attention = string.Empty;

    public virtual void Start() => PlayerPrefs.DeleteAll();

    public virtual void Main()
    {
    }
}
