/*
 * Put by Pooling on each object it makes. When the object is deactivated it is handed back to its
 * pool for reuse.
 */
using UnityEngine;

public class PoolingGameObject : MonoBehaviour
{
    Pooling pooling;

    public void SetPooling(Pooling pooling)
    {
        this.pooling = pooling;
    }

    void OnDisable()
    {
        pooling.AddGameObject(gameObject);
    }
}
