// Stand-in for the arm IK component of an IK asset (ArmIK): the game only holds a reference to it.
using UnityEngine;

public class ArmIK : MonoBehaviour
{
}
