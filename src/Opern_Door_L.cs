/*
 * Plays a door's opening sound and animation when a collider tagged Player or OpenDoors enters
 * this trigger, and the closing sound and animation when it leaves.
 */
using System;
using UnityEngine;

[Serializable]
public class Opern_Door_L : MonoBehaviour
{
	public AudioClip Close_Door;

	public AudioClip Open_Door;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" || other.tag == "OpenDoors")
		{
			GetComponent<AudioSource>().clip = Open_Door;
			GetComponent<AudioSource>().Play();
			// The Animation component is looked up on the root of this object's hierarchy, not on
			// this object.
			transform.root.gameObject.GetComponent<Animation>().Play("Dorr_1_L_open");
		}
	}
	public virtual void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player" || other.tag == "OpenDoors")
		{
			GetComponent<AudioSource>().clip = Close_Door;
			GetComponent<AudioSource>().Play();
			transform.root.gameObject.GetComponent<Animation>().Play("Door_1_L_Close");
		}
	}
	public virtual void Main()
	{
	}
}
