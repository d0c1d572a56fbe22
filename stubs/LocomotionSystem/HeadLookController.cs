// Stand-in for the Locomotion System's HeadLookController, with the game's NoLook/RangerLook additions: stored fields.
using UnityEngine;

public class HeadLookController : MonoBehaviour
{
	public bool NoLook;
	public bool RangerLook;
}
