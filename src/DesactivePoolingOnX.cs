/*
 * Deactivates the object once it is more than margenDistanceDesactive behind the main camera on x;
 * by default that margin grows by twice the world screen width.
 */
using UnityEngine;

public class DesactivePoolingOnX : MonoBehaviour
{
    public float margenDistanceDesactive = 4;
    public bool addScreenDistance = true;
    void Awake()
    {
        if (addScreenDistance)

            margenDistanceDesactive += UtilGame.getWordScreenSize().x * 2;
    }

    void Update()
    {
        if (transform.position.x < Camera.main.transform.position.x - margenDistanceDesactive)
            gameObject.SetActive(false);
    }
}
