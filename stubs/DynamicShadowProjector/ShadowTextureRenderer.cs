// Stand-in for Dynamic Shadow Projector's ShadowTextureRenderer (Nyahoon Games): the stored field the game sets.
using UnityEngine;

namespace DynamicShadowProjector
{
	public class ShadowTextureRenderer : MonoBehaviour
	{
		public bool m_testViewClip;
	}
}
