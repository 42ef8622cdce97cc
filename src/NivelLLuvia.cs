/*
 * Tints the sprite for the rain level. chvalueBool turns it white for one frame; after that, each
 * frame r and g fall by 0.02 toward 0 and b falls toward 0.25.
 */
using UnityEngine;

public class NivelLLuvia : MonoBehaviour
{
    public Color Oscuro, Claro;
    public SpriteRenderer Oscuridad;
    public bool UnRayoCallo;
    /// <summary>
    /// b starts at its default of 0 like r and g, so the tint is black until the first flash, and
    /// the Oscuro set in Start is replaced on the first frame.
    /// </summary>
    public float Cambio, r = 0, g = 0, b, a;


    // Use this for initialization
    void Start()
    {
        Oscuro = new Color(0, 0, 0.25f, 1);
        Claro = new Vector4(1, 1, 1, 1);
        Oscuridad = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if (UnRayoCallo == false)
        {
            // Starting from a flash at 1, r and g need 50 frames to reach about 0, and b about 38
            // frames to reach about 0.25.
            if (r > 0)
                r = r - 0.02f;
            if (g > 0)
                g = g - 0.02f;
            if (b > 0.25f)
                b = b - 0.02f;

            Oscuro = new Color(r, g, b, 1);
            Oscuridad.color = Oscuro;
        }
        else
        {
            r = 1;
            g = 1;
            b = 1;
            Oscuro = new Color(r, g, b, 1);
            Oscuridad.color = Oscuro;
            UnRayoCallo = false;
        }
    }

    public void chvalueBool()
    {
        UnRayoCallo = true;
    }
}
