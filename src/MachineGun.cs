/*
 * While Fire1 is held, each frame queues a shot that 0.2 s later spawns the Bullet prefab at the
 * muzzle and sends it forward, and a label shows how many have been fired.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MachineGun : MonoBehaviour
{
		public Transform muzzleTransform;
		private int counter = 0;
		private GameObject bullet;
		private GameObject instantiatedBullet;
		private Quaternion bulletRotation = new Quaternion (0.7f, 0f, 0f, .7f);
	
		public void  Awake ()
		{
				// Loaded by name from Resources; DelayedShot needs the prefab to carry a
				// Rigidbody.
				bullet = (GameObject)Resources.Load ("Bullet");
		}
	
		public virtual void  Update ()
		{
		
				if (Input.GetButton ("Fire1")) {
						StartCoroutine ("DelayedShot", 0.2f);
				}
		}
	
		public virtual IEnumerator  DelayedShot (float delay)
		{
				yield return new WaitForSeconds(delay);
				instantiatedBullet = (GameObject)Instantiate (bullet, muzzleTransform.position, muzzleTransform.rotation * bulletRotation);
				// Muzzle forward turned into world space, at 75 units per second.
				instantiatedBullet.GetComponent<Rigidbody>().velocity = (muzzleTransform.TransformDirection (Vector3.forward * 75));
				counter++;

				StopCoroutine("DelayedShot");
		}
	
		public virtual void  OnGUI ()
		{
				GUI.Label(new Rect(10, 10, 100, 30), "Shots fired: " + counter);
		}
}
