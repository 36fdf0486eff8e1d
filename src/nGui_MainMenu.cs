/*
 * Binds six menu buttons to handlers when the object wakes. Start loads the configured scene, exit
 * quits, help and back swap which of the help and main menu roots is active, and the last two open
 * web pages.
 */
using System;
using UnityEngine;

[Serializable]
public class nGui_MainMenu : MonoBehaviour {
    public GameObject startButton, exitButton, helpButton, helpBackButton, supportButton, otherAppsButton, helpRoot, mainMenuRoot;
    public string levelToLoadUponStart = "LoadingLevel";

    public void Awake() {
        UIEventListener.Get(startButton).onClick = delegate { startApp(); };
        UIEventListener.Get(exitButton).onClick = delegate { exitApp(); };
        UIEventListener.Get(helpButton).onClick = delegate { help(); };
        UIEventListener.Get(helpBackButton).onClick = delegate { helpBack(); };
        UIEventListener.Get(supportButton).onClick = delegate { support(); };
        UIEventListener.Get(otherAppsButton).onClick = delegate { otherApps(); };
    }

    /// <summary>
    /// LoadLevel replaces the current scene, so this menu and its objects are unloaded.
    /// </summary>
    public void startApp() => Application.LoadLevel(levelToLoadUponStart);
    public void exitApp() => Application.Quit();

    /// <summary>
    /// Activates the help root and deactivates the menu root; helpBack undoes both.
    /// </summary>
    public void help() {
        NGUITools.SetActive(helpRoot, true);
        NGUITools.SetActive(mainMenuRoot, false);
    }

    public void helpBack() {
        NGUITools.SetActive(helpRoot, false);
        NGUITools.SetActive(mainMenuRoot, true);
    }

    public void support() => Application.OpenURL("http://www.support-site.example");
    public void otherApps() => Application.OpenURL("https://play.google.com/store/search?q=ralrivio&c=apps");
}
