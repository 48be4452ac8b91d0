/*
 * Plays the opening or closing sound and crossfades the root object's door animation when a
 * Player- or OpenDoors-tagged collider enters or leaves this trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class Opern_Corredor : MonoBehaviour
{
	public AudioClip Close_Door;
	public AudioClip Open_Door;
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" || other.tag == "OpenDoors")
		{
			// This needs an AudioSource here and an Animation on the root object.
			GetComponent<AudioSource>().clip = Open_Door;
			GetComponent<AudioSource>().Play();
			transform.root.gameObject.GetComponent<Animation>().CrossFade("Dorr_Corredo_Open");
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player" || other.tag == "OpenDoors")
		{
			GetComponent<AudioSource>().clip = Close_Door;
			GetComponent<AudioSource>().Play();
			transform.root.gameObject.GetComponent<Animation>().CrossFade("Dorr_Corredor_Close");
		}
	}
}
