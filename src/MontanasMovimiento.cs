/*
 * Scrolls left at 2 units per second and jumps back to x = 10 when no camera sees it.
 */
using UnityEngine;

public class MontanasMovimiento : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        transform.Translate(Time.deltaTime * -2, 0, 0);
    }

    void OnBecameInvisible()
    {
        transform.position = new Vector2(10, transform.position.y);
    }
}
