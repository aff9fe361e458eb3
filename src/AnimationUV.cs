/*
 * Plays a sprite-sheet animation by setting the main texture's scale to one cell of a
 * uvAnimationTileX by uvAnimationTileY grid and moving its offset from cell to cell. Timing starts
 * when Start runs, and Update turns elapsed time into a frame index. Without looping, the
 * animation holds the last frame, then stops and can hide the renderer.
 */
using System;
using UnityEngine;

[Serializable]
public partial class AnimationUV : MonoBehaviour {
    public int uvAnimationTileX, uvAnimationTileY;
    public float framesPerSecond;
    public bool play, loop, Hidewhenstopplaying;
    public float offsettime;
    public int index;
    public AnimationUV() {
        uvAnimationTileX = 24;
        uvAnimationTileY = 1;
        framesPerSecond = 10f;
        play = true;
    }
    public virtual void Start() {
        offsettime = Time.time;
    }
    public virtual void Update() {
        index = (int)((Time.time - offsettime) * framesPerSecond);
        if (play) {
            // Example with the defaults (24x1 tiles, 10 fps), 3.5 s in: the raw index is 35, so
            // looping shows 35 % 24 = 11 and non-looping shows 23.
            index = loop ? index % (uvAnimationTileX * uvAnimationTileY) : Math.Min(index, uvAnimationTileX * uvAnimationTileY - 1);
            var size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
            var uIndex = index % uvAnimationTileX;
            var vIndex = index / uvAnimationTileX;
            // Rows are counted from the top of the texture. With 4x2 tiles, index 5 gives column 1
            // and row 1, so the offset is (0.25, 1 - 0.5 - 0.5 = 0).
            var offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
            this.renderer.material.SetTextureOffset("_MainTex", offset);
            this.renderer.material.SetTextureScale("_MainTex", size);
        }
        if (!loop && index >= uvAnimationTileX * uvAnimationTileY - 1) {
            play = false;
            if (Hidewhenstopplaying) {
                this.renderer.active = false;
            }
        }
    }
}
