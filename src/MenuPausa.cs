/*
 * Exposes one method, LlamarMenu, which loads the Menu scene; its other hooks are empty.
 */
using UnityEngine;

public class MenuPausa : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }

    public void LlamarMenu()
    {
        Application.LoadLevel("Menu");
    }
}
