/*
 * Stand-in for Unity's UI (UnityEngine.UI), which can't be had here: a text on the screen. The
 * example program prints it.
 */
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
