/*
 * Back shifts the Botones group right by 556 while its x is under 324. Next raises the static
 * mover flag, which Update clears again on the following frame.
 */
using UnityEngine;

public class MoverBotonesSelect : MonoBehaviour
{

    public static bool mover = false;
    public GameObject Botones;

    void Start()
    {

    }

    void Update()
    {
        if (mover)
        {
            mover = false;
        }
    }

    public void Next()
    {
        mover = true;
    }

    public void Back()
    {
        if (Botones.transform.position.x < 324)
        {
            Botones.transform.position = new Vector2(Botones.transform.position.x + 556, Botones.transform.position.y);
        }
    }
}
