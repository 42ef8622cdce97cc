/*
 * Crumbling block. A player colliding with it starts a timed routine that shakes it red, makes it
 * vanish, and then restores it. EmpesarTemblor blocks a second start until the routine finishes.
 */
using UnityEngine;

public class CuboFlojo : MonoBehaviour {
	// Use this for initialization
	bool EmpesarTemblor;
	bool Temblar;
	float Positon;
	float Ancho;
	SpriteRenderer sprite;
	float Tiempo;
	void Start () {
		sprite = GetComponent<SpriteRenderer> ();
		Positon = transform.position.x;
		Ancho = transform.localScale.x;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnCollisionEnter2D (Collision2D Coli) {
		if (Coli.gameObject.tag == "Player" && !EmpesarTemblor) {
			Debug.Log("asd");
			// Ticks run every 0.1 s, starting 1 s after contact. Tick 16 (vanish) therefore falls
			// 2.5 s after contact and tick 30 (restore) at 3.9 s.
			InvokeRepeating("Temblor",1,0.1F);
			EmpesarTemblor  = true;
		}
	}
	void Temblor(){
		Tiempo +=1;
		if (Tiempo <= 15) {
			sprite.color = Color.red;
			// Jitters between the start x and 0.1 to its right on alternate ticks.
			if (transform.position.x == Positon) {
				transform.position = new Vector2(transform.position.x + 0.1F,transform.position.y);				
			}else{
				transform.position = new Vector2(transform.position.x - 0.1F,transform.position.y);
			} 
		}
		if (Tiempo == 16){
			// Zero x scale hides the block until tick 30 restores the saved width.
			transform.localScale = new Vector2(0, transform.localScale.y);
		}

		if (Tiempo == 30) {
			sprite.color = Color.white;
			transform.localScale = new Vector2(Ancho, transform.localScale.y);
			Debug.Log("Listo");
			// CancelInvoke with no arguments stops every pending invoke on this behaviour, which
			// ends the repeat.
			CancelInvoke();
			transform.position = new Vector2 (Positon ,transform.position.y);
			EmpesarTemblor = false;
			Tiempo = 0;
		}
	}
}
