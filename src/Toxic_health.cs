/*
 * Tracks a zombie's health, which starts at 1800. Damage and ShootgunDMG both start
 * IA_Toxic.ShootOne and subtract the amount. Update watches for health at or below zero and, the
 * first time, calls Dead1, which starts IA_Toxic.Dead and adds 50 to Manage.Oro.
 */
using System;
using UnityEngine;
[Serializable]
public class Toxic_health : MonoBehaviour
{
    public int health;
    public bool Muerto;
    private Manage manage;

    public Toxic_health()
    {
        health = 1800;
    }

    public virtual void Damage(int dmg)
    {
        StartCoroutine(GetComponent<IA_Toxic>().ShootOne());
        health = health - dmg;
        Debug.Log(health);
    }

    public virtual void ShootgunDMG(int dmg)
    {
        StartCoroutine(GetComponent<IA_Toxic>().ShootOne());
        health = health - dmg;
        Debug.Log(health);
    }

    public virtual void Dead1()
    {
        StartCoroutine(GetComponent<IA_Toxic>().Dead());
        Manage.Oro = Manage.Oro + 50;
    }

    public virtual void Update()
    {
        if (health <= 0)
        {
            // Update keeps seeing non-positive health every frame, so Muerto makes the death
            // coroutine and the reward run only once.
            if (!Muerto)
                Dead1();
            Muerto = true;
        }
    }
}
