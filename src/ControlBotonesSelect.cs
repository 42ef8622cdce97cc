/*
 * Level-select button. It hides itself when its level is not yet unlocked, and it loads the scene
 * that matches its own name.
 */
using UnityEngine;

public class ControlBotonesSelect : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		try
		{
			int p;
			// A name like nivel3 yields 3. nivel1 stays visible, and a name that fails to parse
			// throws into the empty catch, which leaves the button shown.
			p= System.Convert.ToInt32(name.Replace("nivel",string.Empty));
						if (p > DataBaseController.Get ().lastWorld && p != 1) {
								gameObject.SetActive (false);
						}
		}
		catch{}
	}

	public void LLamarNivel()
	{
		Application.LoadLevel(name);
	}
}
