/// <summary>
/// Plays zombie sounds on the required AudioSource: a random attack clip or the death clip.
/// </summary>
[System.Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.AudioSource))]
public class SFX_Zombie_1 : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioClip Clip_Dead_1;
	
	public UnityEngine.AudioClip [] Ataqs;
	
	public virtual void Zattack1()
	{
		// The if guards only the clip choice, so Play runs on every call. Indices run from 0 to 4.
		if (!GetComponent<UnityEngine.AudioSource>().isPlaying)
		GetComponent<UnityEngine.AudioSource>().clip = Ataqs[UnityEngine.Random.Range(0, 5)];
		GetComponent<UnityEngine.AudioSource>().Play();
	}
	
	public virtual void Zdead1()
	{
		GetComponent<UnityEngine.AudioSource>().clip = Clip_Dead_1;
		// Stopping first makes the death clip restart from its beginning.
		GetComponent<UnityEngine.AudioSource>().Stop();
		GetComponent<UnityEngine.AudioSource>().Play();
	}
	
	public virtual void Main()
	{
	}
}
