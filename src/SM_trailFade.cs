/*
 * Fades the trail's grey _TintColor alpha through three timed phases. It rises from 0 to 1 over
 * fadeInTime, holds at 1 for stayTime, then falls to 0 over fadeOutTime. After the last phase no
 * branch runs, so the alpha keeps its last value.
 */
using System;
using UnityEngine;

[Serializable]
public partial class SM_trailFade : MonoBehaviour {
    public float fadeInTime, stayTime, fadeOutTime;
    public TrailRenderer thisTrail;
    public float timeElapsed, timeElapsedLast, percent;
    public SM_trailFade() {
        fadeInTime = 0.1f;
        stayTime = 1;
        fadeOutTime = 0.7f;
    }
    public virtual void Start() {
        this.thisTrail.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 1));
        // Clamping to 0.01 keeps the fade-in divisions from dividing by zero or a negative time.
        if (!(fadeInTime >= 0.01f)) {
            fadeInTime = 0.01f;
        }
        percent = timeElapsed / fadeInTime;
    }
    public virtual void Update() {
        timeElapsed += Time.deltaTime;
        if (!(timeElapsed > fadeInTime)) {
            // With the default 0.1 s, 0.05 s gives alpha 0.5.
            percent = timeElapsed / fadeInTime;
            this.thisTrail.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, percent));
        }
        if (!(timeElapsed <= fadeInTime) && !(timeElapsed >= fadeInTime + stayTime)) {
            this.thisTrail.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 1));
        }
        if (!(timeElapsed < fadeInTime + stayTime) && !(timeElapsed >= fadeInTime + stayTime + fadeOutTime)) {
            // This separate counter only grows during the fade-out phase, so it starts at zero.
            // With the defaults, fading runs from 1.1 s to 1.8 s.
            timeElapsedLast += Time.deltaTime;
            percent = 1 - (timeElapsedLast / fadeOutTime);
            this.thisTrail.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, percent));
        }
    }
}
