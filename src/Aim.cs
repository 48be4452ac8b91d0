/*
 * Turns touch drags on the on-screen "EndPhaseRigth" texture into yaw for the player body and
 * pitch for a camera pivot, until Endgame is set. Start caches the body transform and the texture.
 * Each frame, Update scans every touch: it records or resets the drag and, on a move, rotates both
 * transforms. GunVision uses the full SpeedRot rate and Vision the reduced SpeedVision rate; if
 * both are true, both rotations apply.
 */
using System;
using UnityEngine;
[Serializable]
public class Aim : MonoBehaviour
{
    public Vector2 startPos;
    public Vector2 direction;
    public GUITexture EndPhaseR;
    public float SpeedRot;
    public Transform CamaraPivot;
    public Transform Mytransform;
    public float SpeedVision;
    public bool Vision;
    public bool GunVision;
    public bool Endgame;

    public Aim()
    {
        SpeedRot = 40f;
    }

    public virtual void Start()
    {
        GunVision = true;
        Mytransform = GetComponent<Transform>();
        EndPhaseR = GetComponent<GUITexture>();
        EndPhaseR = GameObject.Find("EndPhaseRigth").GetComponent<GUITexture>();
    }

    public virtual void Update()
    {
        if (!Endgame)
        {
            // SpeedVision is 65 percent of SpeedRot, so the default 40 gives 26.
            SpeedVision = SpeedRot * 65 / 100;

            for (int i = 0, count = Input.touchCount; i < count; i++)
            {
                Touch t = Input.touches[i];
                // A touch only counts while its position hits the texture's screen area, so a drag
                // that slides off the texture stops rotating.
                if (t.phase == TouchPhase.Began && EndPhaseR.HitTest((Vector3)t.position))
                    startPos = t.deltaPosition; else
                    if (t.phase == TouchPhase.Canceled && EndPhaseR.HitTest((Vector3)t.position))
                    {
                        startPos = new Vector2((float)0, (float)0);
                        direction = new Vector2((float)0, (float)0);
                    }
                    if (t.phase == TouchPhase.Moved && EndPhaseR.HitTest((Vector3)t.position))
                    {
                        // Each moving touch on the texture rotates the transforms once this frame,
                        // so two such touches add their rotations together.
                        direction = t.deltaPosition - startPos;
                    if (GunVision)
                    {
                        Mytransform.Rotate((float)0, direction.x * SpeedRot * Time.deltaTime, (float)0);
                        // The y component is negated, so a drag with positive y turns the pivot by
                        // a negative x angle.
                        CamaraPivot.Rotate(-direction.y * SpeedRot * Time.deltaTime, (float)0, (float)0);
                    }

                    if (Vision)
                    {
                        Mytransform.Rotate((float)0, direction.x * SpeedVision * Time.deltaTime, (float)0);
                        CamaraPivot.Rotate(-direction.y * SpeedVision * Time.deltaTime, (float)0, (float)0);
                    }
                }
            }
        }
    }
}
