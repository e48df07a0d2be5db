using UnityEngine;

namespace BattleVisuals {
    public partial class CanvasFaceCamera : MonoBehaviour {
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
