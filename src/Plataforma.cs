/*
 * Runs the end-of-level sequence. When the player touches the platform, the player turns kinematic
 * and NaveB moves in. NaveB then lifts the player to y 6 and moves back, and a menu offers level
 * select or the next entry in CallLevel.Niveles.
 */
using UnityEngine;

public class Plataforma : MonoBehaviour
{
    public GameObject NaveB;
    public GameObject Personaje;
    private int Nivel;
    private bool BajaNave;
    private bool SubeNave;
    public int VeloRotacion, VeloVajar, VeloSubir;

    void Start()
    {
        // IndexOf gives -1 for a scene not in the list, so the next-level button then wraps to
        // index 0.
        Nivel = System.Array.IndexOf(CallLevel.Niveles, Application.loadedLevelName);
    }

    void Update()
    {

        NaveB.transform.Rotate(0, 0, Time.deltaTime * VeloRotacion);

        if (BajaNave == true)
        {
            // While BajaNave is set and NaveB is above y 8, NaveB moves along its local z axis at
            // VeloVajar.
            if (NaveB.transform.position.y > 8 && SubeNave == false)
            {
                NaveB.transform.Translate(0, 0, Time.deltaTime * VeloVajar);

            }
        }

        // Once NaveB is at y 8 or below, Personaje rises at VeloSubir until it reaches y 6. Then
        // SubeNave reverses NaveB and opens the menu.
        if (NaveB.transform.position.y <= 8)
        {
            if (Personaje.transform.position.y < 6)
            {
                Personaje.transform.Translate(0, Time.deltaTime * VeloSubir, 0);
            }
            else
            {
                SubeNave = true;
            }

        }

        if (SubeNave == true)
        {
            NaveB.transform.Translate(0, 0, Time.deltaTime * -VeloVajar);
        }
    }

    void OnCollisionEnter2D(Collision2D Elcoli)
    {
        if (Elcoli.gameObject.tag == "Player")
        {
            BajaNave = true;
            Personaje.rigidbody2D.isKinematic = true;
        }
    }

    void OnGUI()
    {
        if (SubeNave == true)
        {
            GUI.backgroundColor = Color.blue;
            GUI.contentColor = Color.yellow;
            GUI.Box(new Rect(Screen.width / 2 - 120, Screen.height / 2 - 50, 200, 100), "Jump Jump");
            if (GUI.Button(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 20, 80, 40), "Select Level"))
            {
                Application.LoadLevel("Select");
            }
            if (GUI.Button(new Rect(Screen.width / 2 - 5, Screen.height / 2 - 20, 80, 40), "Nex Level"))
            {
                // The modulo wraps from the last entry back to the first.
                Application.LoadLevel(CallLevel.Niveles[(Nivel + 1) % CallLevel.Niveles.Length]);
            }
        }
    }
}
