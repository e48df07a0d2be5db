/*
 * Copies a camera's rotation onto this object every frame, so it faces the camera.
 */
using UnityEngine;

namespace BattleVisuals {
    public class CanvasFaceCamera : MonoBehaviour {
        public Camera cam;

        void Start() {
            if (cam == null) {
                cam = Camera.main;
            }
        }

        void Update() {
            transform.rotation = cam.transform.rotation;
        }
    }
}
