/*
 * Shows a full-screen texture, then loads the splash2 scene once more than two seconds have passed
 * since the application started.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("MenuPackage/SplashScene")]
public class splash : MonoBehaviour
{
    public Texture txtr;

    public GUITexture faderTxtr;

    public virtual void FixedUpdate()
    {
        if (Time.realtimeSinceStartup > 2f)
        {
            Application.LoadLevel("splash2");
        }
    }

    public virtual void OnGUI()
    {
        GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), txtr);
    }
}
