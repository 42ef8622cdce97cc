/*
 * Slides this object 556 units left each time MoverBotonesSelect.mover is raised. Whichever Borrar
 * updates first clears the flag, so one raise gives exactly one shift.
 */
using UnityEngine;

public class Borrar : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (MoverBotonesSelect.mover) {
			transform.position = new Vector2(transform.position.x - 556, transform.position.y);
			MoverBotonesSelect.mover = false;
			Debug.Log ("Jaja");
		}
	}

	
}
