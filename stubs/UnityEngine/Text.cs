// Stand-in for Unity's engine (UnityEngine.UI), which these machines lack.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
