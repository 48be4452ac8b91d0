using System;
using UnityEngine;

/// <summary>
/// Moves the Player on the ground while a touch is dragged inside the LeftTouchPad texture:
/// forward/back and sideways relative to where the Player faces, by how far the touch is from the
/// pad's centre. Manage stops it with OnEndGame and lets it go on with OnGame.
/// </summary>
[Serializable]
public class FirstPersonControl : MonoBehaviour
{
    public float speed = 4f;
    public bool Endgame;
    public GUITexture Joy;

    public virtual void Start()
    {
        Joy = GameObject.Find("LeftTouchPad").GetComponent<GUITexture>();
    }

    public virtual void OnEndGame()
    {
        Endgame = true;
    }

    public virtual void OnGame()
    {
        Endgame = false;
    }

    public virtual void Update()
    {
        if (Endgame)
            return;
        for (int i = 0, count = Input.touchCount; i < count; i++)
        {
            Touch t = Input.touches[i];
            if ((t.phase == TouchPhase.Moved || t.phase == TouchPhase.Stationary) && Joy.HitTest(t.position))
            {
                // -1 to 1 on each axis, from the pad's centre to its edge.
                Rect pad = Joy.pixelInset;
                float side = (t.position.x - pad.x - pad.width / 2) / (pad.width / 2);
                float ahead = (t.position.y - pad.y - pad.height / 2) / (pad.height / 2);
                transform.position += transform.TransformDirection(new Vector3(side, 0, ahead)) * speed * Time.deltaTime;
            }
        }
    }
}
