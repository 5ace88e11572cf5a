// Stand-in for Unity's editor: setting isPlaying to false ends play.
namespace UnityEditor {

    public static class EditorApplication {
        public static bool isPlaying = true;
    }
}
