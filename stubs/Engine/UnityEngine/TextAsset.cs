// Stand-in for UnityEngine.TextAsset: a text file's contents.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; private set; }

        public TextAsset(string text) { this.text = text; }
    }
}
