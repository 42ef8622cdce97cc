/*
 * Carries the player. Once the player enters its trigger, the cart drives right at 2 units per
 * second, holds the player 0.5 above it, and jumps on a mouse click.
 */
using UnityEngine;

public class Carretilla : MonoBehaviour {
	// Use this for initialization
	public GameObject Personaje;
	public static bool Montado = false;
	private Rigidbody2D Rigi;
	void Start () {
		Rigi = GetComponent<Rigidbody2D>();
		Montado = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Montado) {
			Personaje.transform.position = new Vector2 (transform.position.x, transform.position.y+0.5F);
			transform.Translate (Time.deltaTime*2,0,0);
			if (Input.GetMouseButtonDown (0)) {
				Rigi.AddForce (Vector2.up*400);
				Rigi.AddForce (Vector2.right * 50);
			}
		}
		// Rotation is zeroed every frame, ridden or not, so the cart stays upright.
		transform.rotation = Quaternion.Euler (0, 0, 0);
	}
	void OnTriggerEnter2D (Collider2D Coli) {
		if (Coli.gameObject.tag == "Player") {
			Montado = true;
		}
	}
}
