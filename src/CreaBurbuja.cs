/*
 * Spawns the Burbuja prefab at this position once a second, after a 2.5 second delay, up to 20
 * times, advancing the shared Direccion value with each spawn.
 */
using UnityEngine;

public class CreaBurbuja : MonoBehaviour
{
    public GameObject Burbuja;
    public static int Direccion = 1;
    private int CantBurbuja;

    void Start()
    {
        Time.timeScale = 1;
        InvokeRepeating("Creador", 2.5f, 1.0f);

    }

    void Update()
    {

    }

    private void Creador()
    {
        if (CantBurbuja < 20)
        {
            Instantiate(Burbuja, transform.position, Quaternion.identity);
            // Direccion cycles 1, 2, 3. Burbuja reads it in its own Start, which runs after this
            // step, so the first bubble uses 2.
            Direccion++;

            if (Direccion == 4)
            {
                Direccion = 1;
            }
        }

        CantBurbuja = CantBurbuja + 1;
    }
}
