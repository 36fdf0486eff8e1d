using System;
using UnityEngine;

[Serializable]
public class rotatingLoadingIcon : MonoBehaviour {
    public void Update() {
        // Turns 10 degrees a second about z; the angle is added as a rotation, not to the raw
        // quaternion component.
        float newZ = 10 * Time.deltaTime;
        Quaternion newRot = transform.rotation;
        newRot = newRot * Quaternion.Euler(0, 0, newZ);
        transform.rotation = newRot;
    }
}
