/*
 * Sits on each result button: a click passes this GameObject's name to the nGui_Search found in
 * the scene and runs its buttonFunc.
 */
using System;
using UnityEngine;

[Serializable]
public class nGui_SearchButtonPrefabScript : MonoBehaviour
{
    public string ________________;

    public nGui_Search nGui_SearchScript;

    public virtual void Awake()
    {
        this.nGui_SearchScript = (nGui_Search)FindObjectOfType(typeof(nGui_Search));
    }

    public virtual void OnClick()
    {
        this.nGui_SearchScript.nameClickedButton = name;
        this.nGui_SearchScript.buttonFunc();
    }

}
