// Stand-in for Unity's UI Text, not Unity: a component that holds the text it shows.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}
