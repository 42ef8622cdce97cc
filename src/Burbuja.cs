/*
 * Gives each spawned bubble a starting push chosen by the shared CreaBurbuja.Direccion value: 1
 * pushes right, 2 pushes right and down, 3 pushes down.
 */
using UnityEngine;

public class Burbuja : MonoBehaviour
{
    private Rigidbody2D Rigi;

    void Start()
    {
        Rigi = GetComponent<Rigidbody2D>();

        if (CreaBurbuja.Direccion == 1)
        {
            Rigi.AddForce(Vector2.right * 100);
        }

        if (CreaBurbuja.Direccion == 2)
        {
            Rigi.AddForce(Vector2.right * 100);
            Rigi.AddForce(Vector2.up * -100);
        }

        if (CreaBurbuja.Direccion == 3)
        {
            Rigi.AddForce(Vector2.up * -100);
        }
    }

    void Update()
    {
        // When both velocity components are exactly zero, the bubble gets an upward push of 100,
        // so a resting bubble starts moving again.
        if (GetComponent<Rigidbody2D>().velocity.x == 0)
        {
            if (GetComponent<Rigidbody2D>().velocity.y == 0)
            {
                Rigi.AddForce(Vector2.up * 100);
            }
        }
    }    
}
