/*
 * Passes head damage to the Toxic_health on the root object: it subtracts the full amount and logs
 * it, without starting the hit stagger that the body damage path uses.
 */
using System;
using UnityEngine;
[Serializable]
public class Toxic_head : MonoBehaviour
{
    public GameObject Zombie;

    public virtual void Start()
    {
        Zombie = transform.root.gameObject;
    }

    public virtual void Damage(int dmgHead)
    {
        Zombie.GetComponent<Toxic_health>().health = Zombie.GetComponent<Toxic_health>().health - dmgHead;
        Debug.Log((object)dmgHead);
    }
}
