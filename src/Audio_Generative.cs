/*
 * Start stores the attached AudioSource's pitch and volume, and while it plays, each frame Update
 * sets both to those stored values plus a new random offset within ±pitchRange and ±volRange.
 */
using UnityEngine;

public class Audio_Generative : MonoBehaviour {

	public float minTime01;
	public float maxTime01;

	public float minTime02;
	public float maxTime02;

	public float pitchRange;
	public float volRange;

	public AudioSource object01;
	public AudioSource object02;

	float defaultVolume;
	float defaultPitch; 

	// Use this for initialization
	void Start () 
	{
		defaultPitch = audio.pitch;
		defaultVolume = audio.volume;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (audio.isPlaying == true)
		{
			// The offset is always added to the stored default, so offsets never accumulate; pitch
			// 1 with pitchRange 0.1 stays between 0.9 and 1.1.
			audio.pitch = defaultPitch + Random.Range(-pitchRange, pitchRange);
			audio.volume = defaultVolume + Random.Range(-volRange, volRange);
		}
	}
}
