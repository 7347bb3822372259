// Stand-in for Unity's UI library (UnityEngine.UI), not Unity's code: the image and text components
// whose values the scripts set.
namespace UnityEngine.UI {

	public class Image : MonoBehaviour {
		public Color color = Color.white;
		public Sprite overrideSprite;
	}

	public class Text : MonoBehaviour {
		public string text;
	}
}
