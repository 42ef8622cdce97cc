/*
 * Moves the cloud right at 4 units per second while go is set, until x reaches -17, and then
 * raises the static llego flag. Every frame it publishes a rider point just above it for
 * Personaje.
 */
using UnityEngine;

public class NuveGoku : MonoBehaviour
{
    public static float NuveX;
    public static float NuveY;
    public static bool llego = false;
    public bool go = true;

    public void Go()
    {
        go = true;
    }

    void Start()
    {
        llego = false;
    }

    // Update is called once per frame
    void Update()
    {        
        if (transform.position.x < -17)
        {            
            if (go == true)
            {
                transform.Translate(Time.deltaTime * 4, 0, 0);
            }
        }
        else
        {
            llego = true;
        }

        NuveX = transform.position.x -0.5f;
        NuveY = transform.position.y + 0.8f;
    }
}
