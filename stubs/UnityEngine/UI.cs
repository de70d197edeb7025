// Stand-in for the Unity engine's UI and event system (a plain stand-in: nothing is drawn), with only
// the members that src/ calls.

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        /// <summary>What IsPointerOverGameObject answers; the host sets it (the stand-in's own).</summary>
        public bool pointerOverUI;

        public bool IsPointerOverGameObject(int pointerId) => pointerOverUI;
    }
}
