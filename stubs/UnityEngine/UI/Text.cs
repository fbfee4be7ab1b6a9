// Stand-in for Unity UI's Text: holds the text a component shows; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
