// Stand-in for the game engine (not the engine itself): UI elements that keep their values and draw nothing.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        float fill = 1f;

        /// <summary>Kept in 0..1.</summary>
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Text : Component
    {
        public string text { get; set; } = "";
    }
}
