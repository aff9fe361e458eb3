/*
 * Moves the object a little at random each frame in one of three modes, chosen in order of
 * priority. With velosityRandom, it adds random per-second amounts from [SpeedMin, SpeedMax] to
 * the rigidbody's velocity, and does nothing if there is no rigidbody. Otherwise, zigzax takes
 * random steps that flip direction on X and Z. Otherwise, the position drifts by random per-second
 * amounts.
 */
using System;
using UnityEngine;

[Serializable]
public partial class Randommove : MonoBehaviour {
    public bool velosityRandom, zigzax;
    public Vector3 SpeedMin, SpeedMax, power, powerlast;
    public Randommove() {
    }
    public virtual void Update() {
        if (velosityRandom) {
            // Vector3 is a struct, so each axis is read, changed and written back to the rigidbody
            // in turn.
            if (this.gameObject.rigidbody) {
                var velocity = this.gameObject.rigidbody.velocity;
                velocity.x += UnityEngine.Random.Range(SpeedMin.x, SpeedMax.x) * Time.deltaTime;
                this.gameObject.rigidbody.velocity = velocity;
                velocity = this.gameObject.rigidbody.velocity;
                velocity.y += UnityEngine.Random.Range(SpeedMin.y, SpeedMax.y) * Time.deltaTime;
                this.gameObject.rigidbody.velocity = velocity;
                velocity = this.gameObject.rigidbody.velocity;
                velocity.z += UnityEngine.Random.Range(SpeedMin.z, SpeedMax.z) * Time.deltaTime;
                this.gameObject.rigidbody.velocity = velocity;
            }
        } else if (zigzax) {
            // Sizes are drawn from [0, SpeedMax], so SpeedMin plays no part in this mode.
            power.x = UnityEngine.Random.Range(0f, SpeedMax.x);
            power.y = UnityEngine.Random.Range(0f, SpeedMax.y);
            power.z = UnityEngine.Random.Range(0f, SpeedMax.z);
            // powerlast keeps the signed values from the last frame. If last X was 2 and the new
            // draw is 1.5, X becomes -1.5. Next frame, -1.5 is at most any new draw, so X stays
            // positive. Y is never flipped.
            if (!(powerlast.x <= power.x)) {
                power.x = power.x * -1;
            }
            if (!(powerlast.z <= power.z)) {
                power.z = power.z * -1;
            }
            var position = this.transform.position;
            position.x += power.x * Time.deltaTime;
            this.transform.position = position;
            position = this.transform.position;
            position.y += power.y * Time.deltaTime;
            this.transform.position = position;
            position = this.transform.position;
            position.z += power.z * Time.deltaTime;
            this.transform.position = position;
            powerlast = power;
        } else {
            var position = this.transform.position;
            position.x += UnityEngine.Random.Range(SpeedMin.x, SpeedMax.x) * Time.deltaTime;
            this.transform.position = position;
            position = this.transform.position;
            position.y += UnityEngine.Random.Range(SpeedMin.y, SpeedMax.y) * Time.deltaTime;
            this.transform.position = position;
            position = this.transform.position;
            position.z += UnityEngine.Random.Range(SpeedMin.z, SpeedMax.z) * Time.deltaTime;
            this.transform.position = position;
        }
    }
}
