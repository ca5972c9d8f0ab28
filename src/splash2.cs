/*
 * Covers the screen with a texture and loads MenuScene once the real-time clock passes five
 * seconds; that clock counts from application start, not from when this scene loaded.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("MenuPackage/SplashScene")]
public class splash2 : MonoBehaviour
{
    public Texture txtr;

    public GUITexture faderTxtr;

    public virtual void FixedUpdate()
    {
        if (Time.realtimeSinceStartup > 5f)
        {
            Application.LoadLevel("MenuScene");
        }
    }

    public virtual void OnGUI()
    {
        GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), txtr);
    }
}
