/*
 * Loads the scene named Menu on any frame where Escape or Backspace is held.
 */
using UnityEngine;

public class SelectMenuController : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        if(Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Backspace))
        {
            Application.LoadLevel("Menu");
        }
	}
}
