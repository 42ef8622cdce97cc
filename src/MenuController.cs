/*
 * Declares only empty Start and Update methods, so it adds no behaviour.
 */
using UnityEngine;

public class MenuController : MonoBehaviour
{

    void Start()
    {
    }

    void Update()
    {

    }
}
