/*
 * Plays the idle animation on a loop at 0.3 speed from the start.
 */
using System;
using UnityEngine;

[Serializable]
public class windmill : MonoBehaviour
{
    public virtual void Start()
    {
        animation.wrapMode = WrapMode.Loop;
        animation["idle"].speed = 0.3f;
        animation.Play("idle");
    }
}
