/*
 * Walks the character right at 2 units per second until x reaches 3.5, then switches to the
 * front-facing sprite.
 */
using UnityEngine;

public class Toribio : MonoBehaviour
{
    Rigidbody2D ElRigi;
    SpriteRenderer ElSpri;
    public Sprite Toribiofrente;

    void Start()
    {
        ElRigi = GetComponent<Rigidbody2D>();
        ElSpri = GetComponent<SpriteRenderer>();
    }


    void Update()
    {
        if (transform.position.x < 3.5)
        {
            transform.Translate(Time.deltaTime * 2, 0, 0);
        }
        else
        {
            ElSpri.sprite = Toribiofrente;
        }
    }

    void OnTriggerStay2D(Collider2D Colis)
    {
        // Each physics step inside a "salto" trigger sets gravity to 0.5 and adds an upward force
        // of 300.
        if (Colis.gameObject.tag == "salto")
        {
            rigidbody2D.gravityScale = 0.5f;
            ElRigi.AddForce(Vector2.up * 300);
        }
    }
}
