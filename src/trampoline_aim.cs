/*
 * Lets the player tilt a trampoline by dragging. A left click whose raycast hits an object tagged
 * Trampoline turns dragging on. Horizontal mouse motion while the button is held rotates this
 * object about its X axis. Releasing the button turns dragging off.
 */
using System;
using UnityEngine;

[Serializable]
public class trampoline_aim : MonoBehaviour
{
    public Transform mCam;

    private float index;

    private int clicks;

    private bool useLimit;

    public float limitAngle;

    public float rAngle;

    private bool soundplayed;

    public AudioClip MyClip;

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
        rAngle = 0f;
        index = 10f;
        soundplayed = false;
    }

    public virtual void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = mCam.camera.ScreenPointToRay(Input.mousePosition);
            RaycastHit raycastHit;
            if (Physics.Raycast(ray, out raycastHit))
            {
                if (raycastHit.collider.gameObject.tag == "Trampoline")
                {
                    useLimit = true;
                }
            }
        }
        // Example: with limitAngle at 65, Mouse X at 0.5 and deltaTime at 0.01, the angle rises by
        // 10 to 75, which lies in the 70 to 120 band and is set back to 70.
        if (Input.GetMouseButton(0) && useLimit)
        {
            limitAngle += 2000f * Input.GetAxis("Mouse X") * Time.deltaTime;
            if (limitAngle < -60f)
            {
                limitAngle = -60f;
            }
            if (limitAngle > 70f && limitAngle < 120f)
            {
                limitAngle = 70f;
            }
            transform.rotation = Quaternion.Euler(limitAngle, 0f, 0f);
            // The clip plays once per drag, because the flag is only cleared when the button is
            // released.
            if (!soundplayed)
            {
                audio.PlayOneShot(MyClip);
                soundplayed = true;
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            useLimit = false;
            soundplayed = false;
        }
    }
}
