/*
 * Once in Start, turns the object by a random angle on each axis in the range [-max, max], added
 * to its current rotation. By default only Y varies, by ±360 degrees; X and Z draw from (0, 0).
 */
using System;
using UnityEngine;

[Serializable]
public partial class RandomRotation : MonoBehaviour {
    public float rotationMaxX, rotationMaxY, rotationMaxZ;
    public RandomRotation() {
        rotationMaxY = 360;
    }
    public virtual void Start() {
        var rotX = UnityEngine.Random.Range(-rotationMaxX, rotationMaxX);
        var rotY = UnityEngine.Random.Range(-rotationMaxY, rotationMaxY);
        var rotZ = UnityEngine.Random.Range(-rotationMaxZ, rotationMaxZ);
        this.transform.Rotate(rotX, rotY, rotZ);
    }
}
