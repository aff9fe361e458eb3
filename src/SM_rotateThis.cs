/*
 * Spins the object every frame by rotationSpeedX/Y/Z degrees per second, scaled by frame time. By
 * default it turns 90 degrees a second about X.
 */
using System;
using UnityEngine;

[Serializable]
public partial class SM_rotateThis : MonoBehaviour {
    public float rotationSpeedX, rotationSpeedY, rotationSpeedZ;
    public Vector3 rotationVector;
    public SM_rotateThis() {
        rotationSpeedX = 90;
        rotationVector = new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ);
    }
    public virtual void Update() {
        transform.Rotate(new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ) * Time.deltaTime);
    }
}
