/*
 * Scrolls the main texture by setting its offset every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class Texture_Offset : MonoBehaviour
{
	public float scrollSpeedX;

	public float scrollSpeedY;

	public virtual void Update()
	{
		// The offset is elapsed time times speed, so a speed of 0.5 at 4 seconds gives an offset
		// of 2.
		float offsetX = Time.time * scrollSpeedX;
		float offsetY = Time.time * scrollSpeedY;
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(offsetX, offsetY));
	}
	public virtual void Main()
	{
	}
}
