/*
 * While the static Explotar flag is set, every physics step that a collider stays in this trigger
 * spawns an explosion and replays the sound.
 */
using UnityEngine;

public class BolasFuerza : MonoBehaviour {
	// Use this for initialization
	public GameObject Explosion;
	public static bool Explotar = false;
	public float PitchAudio;
	void Start () {
		PitchAudio = 1;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerStay2D () {
		if (Explotar) {
			Instantiate(Explosion,transform.position,Quaternion.identity);
			audio.Play();
			// Pitch rises by 0.1 per step and is never capped, so five steps take it from 1 to
			// 1.5.
			PitchAudio += 0.1F;
			audio.pitch = PitchAudio;
		}
	}
}
