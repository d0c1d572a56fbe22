/*
 * All five calls share one AudioSource, so starting any call swaps the clip and cuts off whichever
 * call was still playing.
 */
using UnityEngine;

//an animal's calls: each plays its clip on the animal's audio source
public class AnimalSFXController : MonoBehaviour
{
	[Header("Animal Sounds")]
	public AudioSource AnimalAudioSource;
	public AudioClip CallOutClip;
	public AudioClip RoarClip;
	public AudioClip DieClip;
	public AudioClip TailClip;
	public AudioClip PushClip;

	/// <summary>
	/// OnCallOut, OnDie, OnPush, OnRoar and OnTail differ only in which clip field they load before
	/// Play.
	/// </summary>
	public void OnCallOut()
	{
		AnimalAudioSource.clip = CallOutClip;
		AnimalAudioSource.Play();
	}

	public void OnDie()
	{
		AnimalAudioSource.clip = DieClip;
		AnimalAudioSource.Play();
	}

	public void OnPush()
	{
		AnimalAudioSource.clip = PushClip;
		AnimalAudioSource.Play();
	}

	public void OnRoar()
	{
		AnimalAudioSource.clip = RoarClip;
		AnimalAudioSource.Play();
	}

	public void OnTail()
	{
		AnimalAudioSource.clip = TailClip;
		AnimalAudioSource.Play();
	}
}
