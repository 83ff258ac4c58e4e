// Stands in for UnityEngine.UI.Image (Unity UI): a component holding the sprite it shows.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}
}
