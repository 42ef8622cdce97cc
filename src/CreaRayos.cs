/*
 * Once a second, starting after one second, rolls a chance to spawn lightning at a random x. On a
 * hit it then notifies the NivelLLuvia on Stage9.1.
 */
using UnityEngine;

public class CreaRayos : MonoBehaviour {
	// Use this for initialization
	public GameObject Rayo;
	float r;
	void Start () {
		InvokeRepeating ("RandomP", 1, 1);	
	}
	void RandomP () {
		r = Random.Range (-1000f, 1000f);
		// r is drawn from -1000 to 1000, so about half the rolls pass. The int overload of
		// Random.Range gives x from -22 to 66.
		if (r >= 1) {
			Vector3 pos = new Vector3 (Random.Range (-22, 67), 1, 0);
			Instantiate (Rayo, pos, Quaternion.identity);
			GameObject objetoLVL = GameObject.Find ("Stage9.1");
			NivelLLuvia NL = objetoLVL.GetComponent<NivelLLuvia>();
			NL.chvalueBool ();
		}	
	}
}
