/*
 * Checks each script only through what it leaves on the stub objects: texture offset and scale,
 * the renderer's active flag, transform rotation and position, rigidbody velocity, trail tint
 * alpha and a material matrix. Each test sets Time.time or Time.deltaTime before the calls that
 * read it, because values from earlier tests stay behind. Floats are compared within 1e-5 where
 * the math rounds.
 */
using System;
using UnityEngine;
using Xunit;

// Each test plays the engine's part: a game object, the script, its settings, Time, then Start and
// Update. Time is static, so the tests stay in this one class, which xunit runs one test at a time.
public class ScriptTests {
    /// <summary>
    /// The Renderer goes on before the script so that script.renderer finds it.
    /// </summary>
    static T Add<T>() where T : MonoBehaviour, new() {
        var gameObject = new GameObject();
        gameObject.AddComponent<Renderer>();
        return gameObject.AddComponent<T>();
    }

    /// <summary>
    /// A Vector2 argument converts to a Vector3 with z 0, so 2D offsets can be checked too.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) {
        Assert.Equal(expected.x, actual.x, 1e-5);
        Assert.Equal(expected.y, actual.y, 1e-5);
        Assert.Equal(expected.z, actual.z, 1e-5);
    }

    static Vector2 Offset(MonoBehaviour script) => script.renderer.material.GetTextureOffset("_MainTex");

    [Fact]
    public void AnimationUVStepsFramesByTimeThenStopsOrLoops() {
        var sprite = Add<AnimationUV>();
        var looped = Add<AnimationUV>();
        var rows = Add<AnimationUV>();
        sprite.Hidewhenstopplaying = looped.Hidewhenstopplaying = looped.loop = true;
        rows.uvAnimationTileX = 4;
        rows.uvAnimationTileY = 2;
        Time.time = 1;
        sprite.Start();
        looped.Start();
        rows.Start();
        Time.time = 1.5f;
        sprite.Update();
        rows.Update();
        // The expected values fit ten frames a second over 24 tiles across: 0.5 s after Start is
        // frame 5, giving offset 5/24 and scale 1/24.
        Near(new Vector2(5f / 24, 0), Offset(sprite));
        Near(new Vector2(1f / 24, 1), sprite.renderer.material.GetTextureScale("_MainTex"));
        // Frame 5 of 4x2 tiles is on the second row, the lower half.
        Near(new Vector2(0.25f, 0), Offset(rows));
        // A slow frame skips from frame 5 past the last one.
        Time.time = 3.55f;
        sprite.Update();
        looped.Update();
        // 2.55 s after Start is frame 25. The non-looping sheet holds the last tile, 23/24, and
        // hides, while the looping one wraps to 25 − 24 = 1.
        Near(new Vector2(23f / 24, 0), Offset(sprite));
        Assert.False(sprite.renderer.active);
        Near(new Vector2(1f / 24, 0), Offset(looped));
        Assert.True(looped.renderer.active);
    }

    [Fact]
    public void AnimationUV2ScrollsAndWrapsWithinZeroToOne() {
        var scroll = Add<AnimationUV2>();
        Time.deltaTime = 0.5f;
        scroll.Update();
        Assert.Equal(0.25f, Offset(scroll).x);
        // The expected values fit 0.5 per second with a reset to the far edge instead of keeping
        // the remainder: 0.25 + 2 × 0.5 = 1.25 gives 0, and 0 − 2 × 0.5 = −1 gives 1.
        Time.deltaTime = 2;
        scroll.Update();
        Assert.Equal(0, Offset(scroll).x);
        scroll.speed = -0.5f;
        scroll.Update();
        Assert.Equal(1, Offset(scroll).x);
    }

    [Fact]
    public void RandomRotationTurnsRelativeToItsRotationWithinTheMaxima() {
        var turn = Add<RandomRotation>();
        turn.rotationMaxY = 30;
        turn.transform.rotation = Quaternion.Euler(90, 0, 0);
        turn.Start();
        // Then x equals w and y equals z, and w / cos 45 is the cosine of half the turn about Y.
        var q = turn.transform.rotation;
        Assert.Equal(q.w, q.x, 1e-5);
        Assert.Equal(q.z, q.y, 1e-5);
        // A turn about Y within ±30 degrees has a half angle of at most 15°, so w / cos 45 lies
        // between cos 15° and 1.
        Assert.InRange(q.w / MathF.Cos(MathF.PI / 4), MathF.Cos(MathF.PI / 12) - 1e-5f, 1 + 1e-5f);
    }

    [Fact]
    public void RandomrotationSetsXYZAndKeepsW() {
        var turn = Add<Randomrotation>();
        turn.transform.rotation = new Quaternion(0, 0, 0, 0.5f);
        turn.Start();
        var q = turn.transform.rotation;
        Assert.Equal(0.5f, q.w);
        Assert.All(new[] { q.x, q.y, q.z }, part => Assert.NotEqual(0, part));
    }

    [Fact]
    public void RandommoveDriftsInEachMode() {
        Time.deltaTime = 0.5f;
        var drift = Add<Randommove>();
        drift.SpeedMin = new Vector3(1, 2, 3);
        drift.SpeedMax = new Vector3(2, 3, 4);
        drift.Update();
        var position = drift.transform.position;
        // With deltaTime 0.5, a speed drawn between SpeedMin and SpeedMax moves half of it: x from
        // 1..2 gives 0.5..1, y 1..1.5, z 1.5..2.
        Assert.InRange(position.x, 0.5f, 1);
        Assert.InRange(position.y, 1, 1.5f);
        Assert.InRange(position.z, 1.5f, 2);

        // velosityRandom goes before zigzax, needs a rigidbody and accumulates in its velocity.
        var push = Add<Randommove>();
        push.velosityRandom = push.zigzax = true;
        push.SpeedMin = push.SpeedMax = new Vector3(2, 4, 6);
        push.Update();
        var body = push.gameObject.AddComponent<Rigidbody>();
        push.Update();
        push.Update();
        // Two 0.5 s updates each add 0.5 × (2, 4, 6), totalling (2, 4, 6). The update made before
        // the body existed must not throw.
        Assert.Equal(new Vector3(2, 4, 6), body.velocity);
        Assert.Equal(Vector3.zero, push.transform.position);

        // zigzax draws each axis from 0..SpeedMax and turns it back when below the last signed value.
        Time.deltaTime = 1;
        var zigzag = Add<Randommove>();
        zigzag.zigzax = true;
        zigzag.SpeedMax = new Vector3(2, 0, 2);
        var last = Vector3.zero;
        var turnedBack = 0;
        for (var frame = 0; frame < 50; frame++) {
            zigzag.transform.position = Vector3.zero;
            zigzag.Update();
            var step = zigzag.transform.position;
            Assert.InRange(MathF.Abs(step.x), 0, 2);
            Assert.Equal(MathF.Abs(step.x) < last.x, step.x < 0);
            Assert.Equal(MathF.Abs(step.z) < last.z, step.z < 0);
            turnedBack += step.z < 0 ? 1 : 0;
            last = step;
        }
        Assert.NotEqual(0, turnedBack);
    }

    [Fact]
    public void SM_rotateThisSpinsAtDegreesPerSecond() {
        var spin = Add<SM_rotateThis>();
        Time.deltaTime = 0.25f;
        for (var frame = 0; frame < 4; frame++) {
            spin.Update();
        }
        // Four 0.25 s updates make one second, so the expected rotation is 90 degrees about X.
        var expected = Quaternion.Euler(90, 0, 0);
        var q = spin.transform.rotation;
        Assert.Equal(new[] { expected.x, expected.y, expected.z, expected.w }, new[] { q.x, q.y, q.z, q.w }, (a, b) => MathF.Abs(a - b) < 1e-5f);
    }

    [Fact]
    public void SM_trailFadeFadesInStaysAndFadesOut() {
        var fade = Add<SM_trailFade>();
        fade.thisTrail = fade.gameObject.AddComponent<TrailRenderer>();
        fade.fadeInTime = 0.5f;
        fade.fadeOutTime = 1;
        fade.Start();
        Time.deltaTime = 0.25f;
        var alphas = new float[9];
        for (var frame = 0; frame < alphas.Length; frame++) {
            fade.Update();
            alphas[frame] = fade.thisTrail.material.GetColor("_TintColor").a;
        }
        // At 0.25 s a frame, fading in over 0.5 s takes two frames and alpha then holds for three.
        // Fading out over 1 s drops alpha by 0.25 a frame to 0.
        Assert.Equal(new[] { 0.5f, 1, 1, 1, 1, 0.75f, 0.5f, 0.25f, 0 }, alphas);

        fade.fadeInTime = fade.timeElapsed = 0;
        fade.Start();
        // Start raises a zero fade-in time to 0.01 and resets percent.
        Assert.Equal(0.01f, fade.fadeInTime);
        Assert.Equal(0, fade.percent);
    }

    [Fact]
    public void UV_RotateTurnsTheTextureAroundRotationCenter() {
        var uv = Add<UV_Rotate>();
        var before = uv.renderer.material;
        uv.texture = new Texture();
        uv.rotateSpeed = 90;
        uv.rotationCenter = new Vector2(0.5f, 0.5f);
        uv.Start();
        Assert.NotSame(before, uv.renderer.material);
        Assert.Same(uv.texture, uv.renderer.material.mainTexture);
        Time.time = 1;
        uv.Update();
        var rotation = uv.renderer.material.GetMatrix("_Rotation");
        Near(uv.rotationCenter, rotation.MultiplyPoint(uv.rotationCenter));
        // One second at 90 degrees a second is a quarter turn about (0.5, 0.5): (1, 0.5) sits 0.5
        // right of centre and lands 0.5 above it, at (0.5, 1).
        Near(new Vector3(0.5f, 1, 0), rotation.MultiplyPoint(new Vector3(1, 0.5f, 0)));
    }
}
