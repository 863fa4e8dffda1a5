/*
 * Draws a main menu with immediate-mode GUI, laid out on a fixed 1024x768 design canvas that is
 * scaled to the actual screen. Each OnGUI pass sets a scaling GUI matrix, draws the background and
 * three buttons, then restores the earlier matrix. The buttons load the LevelSelection scene, load
 * the options scene, or quit the application.
 */
using System;
using UnityEngine;

[Serializable]
public partial class menuScriptJava : MonoBehaviour
{
    private float originalWidth, originalHeight;
    private Vector3 scale;
    public GUISkin skin;
    public Texture2D bg, playbtn, morebtn, exitbtn;
    public GUIStyle style;
    public menuScriptJava() {
        originalWidth = 1024f;
        originalHeight = 768f;
    }
    public virtual void Update()
    {
    }
    public virtual void OnGUI() {
        // Maps design units to pixels per axis: on a 2048x1536 screen the scale is (2,2), so a
        // 200-unit button is drawn 400 pixels wide.
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        // Kept so the matrix can be put back at the end and later GUI drawing is not scaled.
        Matrix4x4 svMat = GUI.matrix;
        GUI.skin = skin;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        GUI.skin.button.fontSize = 15;
        GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), bg);
        // Buttons are centred horizontally, starting at x 412 in design units; their rows start at
        // y 304, 399 and 504.
        if (GUI.Button(new Rect(originalWidth / 2 - 100, originalHeight / 2 - 80, 200, 100), playbtn, style)) {
            Application.LoadLevel("LevelSelection");
        }
        if (GUI.Button(new Rect(originalWidth / 2 - 100, originalHeight / 2 + 15, 200, 100), morebtn, style)) {
            Application.LoadLevel("options");
        }
        if (GUI.Button(new Rect(originalWidth / 2 - 100, originalHeight / 2 + 120, 200, 100), exitbtn, style)) {
            Application.Quit();
        }
        GUI.matrix = svMat;
    }
}
