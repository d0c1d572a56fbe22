/*
 * Pops an object in at scale 20 when enabled. After StartWait seconds it pulses x and y scale
 * between StartScale and EndScale, keeping z at 1.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]

public class TweenScale : MonoBehaviour {

	public float Speed=0f;
	public float StartScale=0f;
	public float EndScale=0f;
	public float StartWait=0f;
	bool CanStart=false;

	
	void OnEnable(){
		CanStart=false;
		transform.localScale=new Vector3(20f,20f,20f);
		StartCoroutine(Wait() );
	}

	IEnumerator Wait() {
		// suspend execution for float Seconds
		yield return new WaitForSeconds (StartWait);
		CanStart=true;
	}
	
	void Update () {
		if(CanStart==false){
			return;
		}
		transform.localScale=new Vector3(PingPong(Time.time * Speed, StartScale, EndScale),PingPong(Time.time * Speed, StartScale, EndScale),1);
	}
	/// <summary>
	/// Shifts Mathf.PingPong into aMin..aMax. For example, with min 1, max 1.5 and value 0.7: 0.3 +
	/// 1 = 1.3.
	/// </summary>
	float PingPong(float aValue, float aMin, float aMax) {
		return Mathf.PingPong(aValue, aMax - aMin) + aMin;
	}
}
