// A plain stand-in for Unity's UI and events.
namespace UnityEngine.UI {
    /// <summary>
    /// Unity's Image is a component; this is a plain class.
    /// </summary>
    public class Image {
        public Color color;
        public float fillAmount = 1;
    }
}

namespace UnityEngine.Events {
    public class UnityEvent {
        System.Action listeners;

        public void AddListener(System.Action call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}
