using System;
using UnityEngine;

[Serializable]
public class rotatingLoadingIcon : MonoBehaviour {
    public void Update() {
        // Writes the raw quaternion z component rather than an Euler angle, so the result is not a
        // steady rotation rate.
        float newZ = transform.rotation.z + 10 * Time.deltaTime;
        Quaternion newRot = transform.rotation;
        newRot.z = newZ;
        transform.rotation = newRot;
    }
}
