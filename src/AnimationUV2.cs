/*
 * Scrolls the material's main texture horizontally at speed units per second, reading the current
 * offset back each frame. Past 1 it wraps to 0, and below 0 it wraps to 1, so negative speeds also
 * loop. At the default 0.5, one full cycle takes two seconds.
 */
using System;
using UnityEngine;

[Serializable]
public partial class AnimationUV2 : MonoBehaviour {
    public float speed;
    public AnimationUV2() {
        speed = 0.5f;
    }
    public virtual void Start() {
    }
    public virtual void Update() {
        var offset = this.renderer.material.mainTextureOffset;
        offset.x = offset.x + (speed * Time.deltaTime);
        this.renderer.material.mainTextureOffset = offset;
        if (!(this.renderer.material.mainTextureOffset.x <= 1)) {
            offset = this.renderer.material.mainTextureOffset;
            offset.x = 0;
            this.renderer.material.mainTextureOffset = offset;
        }
        if (!(this.renderer.material.mainTextureOffset.x >= 0)) {
            offset = this.renderer.material.mainTextureOffset;
            offset.x = 1;
            this.renderer.material.mainTextureOffset = offset;
        }
    }
}
