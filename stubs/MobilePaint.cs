// Stand-in for the MobilePaint plugin's paint layer: only the pattern list that the cone sets.
// The plugin is not to be had here; the layer paints nothing.
using UnityEngine;

namespace unitycoder_MobilePaint
{
	public class MobilePaint : MonoBehaviour
	{
		public Texture2D[] customPatterns;
	}
}
