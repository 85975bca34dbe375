/*
 * Holds inspector-assigned arrays of left and right lights, with no behaviour.
 */
using UnityEngine;

public class LightManager : MonoBehaviour {

    public Light[] LightLeft;
    public Light[] LightRight;
}
