using UnityEngine;

public class RagdollInstantiator : MonoBehaviour
{
	public void DestroyDie()
	{
	}

	public void Die()
	{
	}
}
