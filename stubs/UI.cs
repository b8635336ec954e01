// Stand-in for Unity's UI widgets (Unity can't be had here): components that hold what a widget
// would show, drawing nothing.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        public float value;
    }
}
