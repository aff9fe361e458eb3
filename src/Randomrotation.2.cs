/*
 * Once in Start, replaces the x, y and z parts of the object's rotation quaternion with matching
 * parts from three separate calls to Random.rotation, keeping the existing w part.
 */
using System;
using UnityEngine;

[Serializable]
public class Randomrotation : MonoBehaviour {
    public Randomrotation() {
    }
    public virtual void Start() {
        var rotation = this.gameObject.transform.rotation;
        rotation.x = UnityEngine.Random.rotation.x;
        this.gameObject.transform.rotation = rotation;
        rotation = this.gameObject.transform.rotation;
        rotation.y = UnityEngine.Random.rotation.y;
        this.gameObject.transform.rotation = rotation;
        rotation = this.gameObject.transform.rotation;
        rotation.z = UnityEngine.Random.rotation.z;
        this.gameObject.transform.rotation = rotation;
    }
}
