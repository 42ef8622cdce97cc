/*
 * While Carretilla.Montado is true, turns this object by -150 degrees per second around z.
 */
using UnityEngine;

public class RotacionGoma : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	
	}
	
	// Update is called once per frame
	void Update () {
        if(Carretilla.Montado)
        {
            transform.Rotate(0, 0, Time.deltaTime*-150); 
        }
	
	}
}
