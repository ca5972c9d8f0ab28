/*
 * Tracks a physics block that gets knocked out of place. It records the block's starting position,
 * and once the rigidbody comes to rest away from that spot it lowers game.wallNo and adds the
 * block's Points to a score shared by every instance. Collisions drive the audio and particle
 * feedback. The first ball hit marks the block as picked, which turns on drop feedback for later
 * wall and terrain contacts.
 */
using System;
using UnityEngine;

[Serializable]
public class wall : MonoBehaviour
{
    /// <summary>
    /// Shared by every wall. Any wall that is awake sets it true, and a wall that has just settled
    /// out of place sets it false, so it holds whichever write came last.
    /// </summary>
    [NonSerialized]
    public static bool isMoving = true;

    /// <summary>
    /// Set once and never cleared, so each wall is counted and scored at most once.
    /// </summary>
    private bool destroy;

    public Vector3 cPos;

    public int Points;

    private bool gave;

    /// <summary>
    /// Sum of Points over all walls that have settled out of place.
    /// </summary>
    [NonSerialized]
    public static int CurrentScore;

    public bool Picked;

    public AudioClip bounce1;

    public AudioClip bounce2;

    public AudioClip bounce3;

    public AudioClip bounce4;

    public AudioClip bounce5;

    public AudioClip bounce6;

    public AudioClip bounce7;

    public AudioClip bounce8;

    public string bounceString;

    public Transform EffectPrefab;

    public AudioClip DropSound;

    public bool hitTerrain;

    public int i;

    /// <summary>
    /// The position at load is the reference point for measuring displacement.
    /// </summary>
    public virtual void Awake()
    {
        cPos = transform.position;
    }

    public virtual void FixedUpdate()
    {
        if (!destroy)
        {
            // A sleeping rigidbody has stopped moving. A resting wall that is still within 0.2
            // units of its start on every axis leaves isMoving unchanged.
            if (rigidbody.IsSleeping())
            {
                float zPos = transform.position.z;
                float yPos = transform.position.y;
                float xPos = transform.position.x;
                float zDist = Mathf.Abs(cPos.z - zPos);
                float yDist = Mathf.Abs(cPos.y - yPos);
                float xDist = Mathf.Abs(cPos.x - xPos);
                // Example: a wall that starts at (0, 1, 0) and settles at (0, 1, 0.3) has a zDist
                // of 0.3, which is above 0.2, so it counts as knocked off.
                if (zDist > 0.2f || yDist > 0.2f || xDist > 0.2f)
                {
                    game.wallNo--;
                    destroy = true;
                    isMoving = false;
                }
            }
            else
            {
                isMoving = true;
            }
        }
        // Runs in the same step that sets destroy, and gave stops later steps from adding the
        // points again.
        if (destroy && !gave)
        {
            CurrentScore += Points;
            gave = true;
        }
    }

    public virtual void playRandomEffect()
    {
        // The integer overload excludes the upper bound, so i is 0 to 7, one value for each bounce
        // clip.
        i = UnityEngine.Random.Range(0, 8);
        {
            if (i == 0)
            {
                {
                    audio.PlayOneShot(bounce1);
                    return;
                }
            }
            else
            {
                if (i == 1)
                {
                    {
                        audio.PlayOneShot(bounce2);
                        return;
                    }
                }
                else
                {
                    if (i == 2)
                    {
                        {
                            audio.PlayOneShot(bounce3);
                            return;
                        }
                    }
                    else
                    {
                        if (i == 3)
                        {
                            {
                                audio.PlayOneShot(bounce4);
                                return;
                            }
                        }
                        else
                        {
                            if (i == 4)
                            {
                                {
                                    audio.PlayOneShot(bounce5);
                                    return;
                                }
                            }
                            else
                            {
                                if (i == 5)
                                {
                                    {
                                        audio.PlayOneShot(bounce6);
                                        return;
                                    }
                                }
                                else
                                {
                                    if (i == 6)
                                    {
                                        {
                                            audio.PlayOneShot(bounce7);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        if (i == 7)
                                        {
                                            {
                                                audio.PlayOneShot(bounce8);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        string tag = collision.gameObject.tag;
        // Only the first ball hit plays a bounce and spawns the effect. Picked then turns on the
        // drop feedback below.
        if (tag == "ball" && !Picked)
        {
            playRandomEffect();
            Instantiate(EffectPrefab, transform.position, transform.rotation);
            Picked = true;
        }
        // Unlike terrain contact, every wall hit after pickup plays the drop sound and spawns an
        // effect.
        if (tag == "wall" && Picked)
        {
            audio.PlayOneShot(DropSound);
            Instantiate(EffectPrefab, transform.position, transform.rotation);
        }
        // hitTerrain limits terrain feedback to the first contact after pickup.
        if (tag == "Terrain" && !hitTerrain && Picked)
        {
            audio.PlayOneShot(DropSound);
            Instantiate(EffectPrefab, transform.position, transform.rotation);
            hitTerrain = true;
        }
    }
}
