/*
 * Handles the Android back key and a quit prompt. On level 0, Escape opens it. On any other
 * level it loads currentLvl minus one, so the scenes must be ordered in the build in play order.
 * OnGUI draws a Yes/No quit dialog while the shared AppController.onGUI flag is set, and either
 * answer clears the flag.
 */
using System;
using UnityEngine;

[Serializable]
public class Back : MonoBehaviour
{
    public int currentLvl;

    public virtual void Start()
    {
        // Keeps the screen on while playing.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (this.currentLvl == 0)
            {
                AppController.onGUI = true;
            }
            else
            {
                Application.LoadLevel(this.currentLvl - 1);
            }
        }
    }

    public virtual void OnGUI()
    {
        if (AppController.onGUI)
        {
            // The 620 by 400 size goes through AppController.getMWidth and getMHeight. The box is
            // centered by taking half of the leftover screen width and height as its corner.
            GUI.Box(new Rect((Screen.width - AppController.getMWidth(620)) / 2, (Screen.height - AppController.getMHeight(400)) / 2, AppController.getMWidth(620), AppController.getMHeight(400)), "Are You Sure You\nWant To Quit?");
            if (GUI.Button(new Rect(AppController.getMWidth(150), Screen.height / 2, AppController.getMWidth(150), AppController.getMHeight(100)), "Yes"))
            {
                AppController.onGUI = false;
                Application.Quit();
            }
            if (GUI.Button(new Rect(AppController.getMWidth(430), Screen.height / 2, AppController.getMWidth(150), AppController.getMHeight(100)), "No"))
            {
                AppController.onGUI = false;
            }
        }
    }

    public virtual void Main()
    {
    }
}
