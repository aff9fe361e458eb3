/*
 * Rotates the object's texture about a UV point. Start builds a material from ShaderLab source
 * text whose texture stage applies a _Rotation matrix, gives it the chosen texture, and puts it on
 * the renderer. Each Update then sends in a new matrix.
 */
using System;
using UnityEngine;

[Serializable]
public partial class UV_Rotate : MonoBehaviour {
    public float rotateSpeed;
    public Vector2 rotationCenter;
    public Texture texture;
    public UV_Rotate() {
        rotateSpeed = 30;
        rotationCenter = Vector2.zero;
    }
    public virtual void Start() {
        var material = new Material("Shader \"Rotating Texture\" {" + "Properties { _MainTex (\"Base\", 2D) = \"white\" {} }" + "SubShader {" + "    Pass {" + "        Material { Diffuse (1,1,1,0) Ambient (1,1,1,0) }" + "        Lighting On" + "        SetTexture [_MainTex] {" + "            matrix [_Rotation]" + "            combine texture * primary double, texture" + "        }" + "    }" + "}" + "}");
        material.mainTexture = texture;
        this.renderer.material = material;
    }
    public virtual void Update() {
        // The angle grows with total time. At 30 degrees a second, 3 s gives 90 degrees about Z.
        var rotation = Quaternion.Euler(0, 0, Time.time * rotateSpeed);
        var matrixForRotation = Matrix4x4.TRS(Vector3.zero, rotation, new Vector3(1, 1, 1));
        var matrixForstartPostion = Matrix4x4.TRS(-rotationCenter, Quaternion.identity, new Vector3(1, 1, 1));
        var matrixForOrijinalPosition = Matrix4x4.TRS(rotationCenter, Quaternion.identity, new Vector3(1, 1, 1));
        // Matrices apply from right to left. UVs are first shifted so rotationCenter sits at the
        // origin, then rotated, then shifted back, so the turn is about rotationCenter rather than
        // (0, 0).
        this.renderer.material.SetMatrix("_Rotation", matrixForOrijinalPosition * matrixForRotation * matrixForstartPostion);
    }
}
