/*
 * Calls DataBaseController.CheckSound once, when this object starts.
 */
using UnityEngine;

public class UpdateSoundFromDB : MonoBehaviour
{
    
    void Start()
    {
        DataBaseController.CheckSound();
    }
}
