// Stand-in for Unity's UI: a text that only keeps what it shows.
namespace UnityEngine.UI {

    public class Text : Behaviour {
        public string text = string.Empty;
    }
}
