using System;
using UnityEngine;
[Serializable]
public class Toxic_head : MonoBehaviour
{
    public GameObject Zombie;

    public virtual void Start()
    {
        Zombie = ((Component)transform.root).gameObject;
    }

    /// <summary>
    /// A head hit goes straight to the root's Toxic_health and skips the flinch.
    /// </summary>
    public virtual void Damage(int dmgHead)
    {
        ((Toxic_health)Zombie.GetComponent(typeof(Toxic_health))).health = ((Toxic_health)Zombie.GetComponent(typeof(Toxic_health))).health - dmgHead;
        Debug.Log((object)dmgHead);
    }
}
