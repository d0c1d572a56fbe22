// Stand-in for the Locomotion System's LegAnimator (Rune Skovbo Johansen & Unity Technologies): stored fields.
using UnityEngine;

public class LegAnimator : MonoBehaviour
{
	public float maxIKAdjustmentDistance;
	public float maxStepHeight;
}
