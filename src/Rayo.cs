/*
 * Fades this sprite's alpha by 0.01 per frame from 1, so after about 100 frames the object
 * destroys itself.
 */
using UnityEngine;

public class Rayo : MonoBehaviour {
    SpriteRenderer Relampago;
    float A = 1;
    // Use this for initialization
    void Start () 
    {
        Relampago = GetComponent<SpriteRenderer>();
    }
    // Update is called once per frame
    void Update () {
        if(A>0)
        {
            A = A - (0.01f);
            Relampago.color = new Vector4(1, 1, 1, A);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
