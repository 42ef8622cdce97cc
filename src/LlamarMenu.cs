/*
 * Loads the Menu scene when the object's collider is clicked.
 */
using UnityEngine;

public class LlamarMenu : MonoBehaviour
{
    void OnMouseDown()
    {
        Application.LoadLevel("Menu");
    }
}
