// Plays the engine's part for a scene that holds every script: makes the game objects, calls Start
// once, then Update frame by frame with Time advanced, and prints what the scripts changed.
using System;
using System.Collections.Generic;
using UnityEngine;

// Each scene entry pairs a display name and its script with a closure that formats what that
// script changes on its game object. All scripts are added and configured first, so fields such as
// rotationMaxX and SpeedMax are set before Start runs. Call then runs Start and each Update in the
// order the scripts were added.
var scene = new List<(string name, MonoBehaviour script, Func<string> state)>();
// Attaches a new T to the given game object, or to a fresh one, and records a closure over that
// script; returning the script lets the caller set its fields before Start.
T Add<T>(string name, Func<T, string> state, GameObject gameObject = null) where T : MonoBehaviour, new() {
    var script = (gameObject ?? new GameObject()).AddComponent<T>();
    scene.Add((name, script, () => state(script)));
    return script;
}
GameObject Rendered() {
    var gameObject = new GameObject();
    gameObject.AddComponent<Renderer>();
    return gameObject;
}
string Texture(MonoBehaviour s) {
    var material = s.renderer.material;
    return $"offset {material.GetTextureOffset("_MainTex")}, scale {material.GetTextureScale("_MainTex")}, active {s.renderer.active}";
}

Add<AnimationUV>("sprite sheet", Texture, Rendered()).Hidewhenstopplaying = true;
Add<AnimationUV2>("texture scroll", Texture, Rendered());
Add<RandomRotation>("random rotation", s => $"rotation {s.transform.rotation}").rotationMaxX = 45;
Add<Randomrotation>("random rotation components", s => $"rotation {s.transform.rotation}");
var drift = Add<Randommove>("drift", s => $"position {s.transform.position}");
drift.SpeedMin = new Vector3(-1, 0, 0);
drift.SpeedMax = new Vector3(1, 1, 0);
var zigzag = Add<Randommove>("zigzag", s => $"position {s.transform.position}");
zigzag.zigzax = true;
zigzag.SpeedMax = new Vector3(2, 0, 2);
var push = Add<Randommove>("random velocity", s => $"velocity {s.gameObject.rigidbody.velocity}");
push.gameObject.AddComponent<Rigidbody>();
push.velosityRandom = true;
push.SpeedMax = new Vector3(1, 1, 1);
Add<SM_rotateThis>("spin", s => $"rotation {s.transform.rotation}");
var trail = Add<SM_trailFade>("trail fade", s => $"tint alpha {s.thisTrail.material.GetColor("_TintColor").a:F2}");
trail.thisTrail = trail.gameObject.AddComponent<TrailRenderer>();
trail.fadeInTime = 1;
trail.fadeOutTime = 1;
var uvRotate = Add<UV_Rotate>("uv rotation", s => $"(1, 0.5) goes to {s.renderer.material.GetMatrix("_Rotation").MultiplyPoint(new Vector2(1, 0.5f))}", Rendered());
uvRotate.texture = new Texture();
uvRotate.rotationCenter = new Vector2(0.5f, 0.5f);

// The engine calls Start and Update by name, passing over a script that has none.
void Call(string method) {
    foreach (var (_, script, _) in scene) {
        // GetMethod with only a name finds public methods, so a Start or Update that is not public
        // would also be passed over.
        script.GetType().GetMethod(method)?.Invoke(script, null);
    }
}
Call("Start");
// 24 frames of 0.125 s cover 3 seconds; printing on every fourth frame reports at 0.5, 1.0 and so
// on up to 3.0 s, six times in all.
for (var frame = 1; frame <= 24; frame++) {
    Time.deltaTime = 0.125f;
    Time.time += Time.deltaTime;
    Call("Update");
    if (frame % 4 == 0) {
        Console.WriteLine($"frame {frame}, time {Time.time:F1} s");
        foreach (var (name, _, state) in scene) {
            Console.WriteLine($"  {name}: {state()}");
        }
    }
}
