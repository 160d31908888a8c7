// Stand-in for Unity's UI (UnityEngine.UI): graphics hold a colour; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public virtual Color color { get; set; } = Color.white;

        /// <summary>The object's RectTransform; a plain Transform is replaced by one on first use.</summary>
        public RectTransform rectTransform
        {
            get { return transform as RectTransform ?? gameObject.AddComponent<RectTransform>(); }
        }
    }

    public class Image : Graphic { }
}
