/*
 * Replaces the object's sprite with ExitBlaco when it is clicked, then asks the application to
 * quit.
 */
using UnityEngine;

public class BotonExit : MonoBehaviour
{
    public Sprite ExitBlaco;
    private SpriteRenderer Exit;

    void Start()
    {
        Exit = GetComponent<SpriteRenderer>();
    }

    void OnMouseDown()
    {
        Exit.sprite = ExitBlaco;

        Application.Quit();
    }

}
