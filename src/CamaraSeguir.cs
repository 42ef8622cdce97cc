/*
 * Drives the camera. It follows the player's x, and after a collision it pauses and then pans back
 * left. It tilts while the player rides a cart and spawns a cloud every three seconds from the
 * first frame. Start registers the static instance; Cubito keeps its editor value when no
 * Personaje instance exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class CamaraSeguir : MonoBehaviour {
	static CamaraSeguir instance;
	public GameObject nuve;
	public GameObject Cubito;
	static List<GameObject> nubedisable = new List<GameObject> ();
	public static CamaraSeguir Instance {
		get {
			return instance;
		}
		set {
			instance = value;
		}
	}

	// Use this for initialization
	void Start () {
		UtilGame.getWordScreenSize ();
		instance = this;
		Nuves.ResetList ();
		DataBaseController.CheckSound ();
		InvokeRepeating ("CreaNuve", 0, 3);
		if (Personaje.Instance != null) {
			Cubito = Personaje.Instance.gameObject;
		}
	}
	
	// Update is called once per frame
	void Update () {	
		if (!Personaje.TocaNube) {
				if (!Personaje.colisiono) {
						transform.position = new Vector3 (Cubito.transform.position.x, 0, -10);
				} else {
						// After a collision the camera waits 50 frames. It then steps one unit
						// left per frame until it is no longer right of the player, and then
						// clears the flag and resumes following.
						if (Tiempo == 50) {
								if (Cubito.transform.position.x < transform.position.x) {
										transform.Translate (-1, 0, 0);
								} else {
										Personaje.colisiono = false;
										Tiempo = 0;
								}
						} else {
								Tiempo ++;
						}
				}
		}
		// Tilt changes by 0.1 degree per frame, so reaching 10 takes about 100 frames. It eases
		// back the same way once Montado clears.
		if (Carretilla.Montado && rotacion < 10) {
						rotacion += 0.1f;
						transform.rotation = Quaternion.Euler (0, 0, rotacion);
				}
				if (!Carretilla.Montado && rotacion > 0) {
						rotacion -= 0.1f;
						transform.rotation = Quaternion.Euler (0, 0, rotacion);
				}
	}
	void CreaNuve () {
		Nuves.GetNube (nuve);
	}
	public static int Tiempo;
	private float rotacion;
}
