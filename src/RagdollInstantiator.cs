using UnityEngine;

//the ranger's ragdoll: shown where his body falls, removed on restart
public class RagdollInstantiator : MonoBehaviour
{
	public GameObject RagdollObj;
	public Transform BodyTransform;

	public void Die()
	{
		RagdollObj.transform.position = BodyTransform.position;
		RagdollObj.transform.rotation = BodyTransform.rotation;
		RagdollObj.SetActive(true);
	}

	public void DestroyDie()
	{
		RagdollObj.SetActive(false);
	}
}
