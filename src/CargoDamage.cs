/*
 * Detaches this cargo object from its parent when it collides with anything not tagged TrailerNew
 * or Player.
 */
using UnityEngine;

public class CargoDamage : MonoBehaviour
{
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag != "TrailerNew" && other.gameObject.tag != "Player")
        {
            Debug.Log("Object Name = " + other.gameObject.name);
            gameObject.transform.parent = null;
        }
    }
}
