/*
 * Destroys its own game object half a second after its first Update, and the IsInvoking check
 * stops later frames from scheduling it again.
 */
using System;
using UnityEngine;
[Serializable]
public class Bullet_M16 : MonoBehaviour
{
    public virtual void Update()
    {
        if (!IsInvoking("AutoDestruct"))
            Invoke("AutoDestruct", 0.5f);
    }

    public virtual void AutoDestruct()
    {
        UnityEngine.Object.Destroy(gameObject);
    }
}
