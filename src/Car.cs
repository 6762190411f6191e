using UnityEngine;
using System.Collections;

/// <summary>
/// The player's car: its reset place and its sound.
/// </summary>
[System.Serializable]
public class Car : MonoBehaviour
{
	public bool isCrashed;

	private Vector3 resetPosition;
	private Quaternion resetRotation;

	//INIT
	public virtual void Start ()
	{
		// The start place is the first reset place.
		resetPosition = transform.position;
		resetRotation = transform.rotation;
	}
	public virtual void resetCar ()
	{
		transform.position = resetPosition;
		transform.rotation = resetRotation;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}
	public virtual void audioPause ()
	{
		AudioListener.pause = true;
	}
	public virtual void audioUnPause ()
	{
		AudioListener.pause = false;
	}
	// Run only by the start menu's play button: the engine sound starts a frame later.
	public virtual IEnumerator audioUnPause2 ()
	{
		yield return null;
		audio.Play();
	}
}
