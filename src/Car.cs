using UnityEngine;
using System.Collections;

/// <summary>
/// The player's car: its reset place, its crash and finish, and its sound.
/// </summary>
[System.Serializable]
public class Car : MonoBehaviour
{
	public bool isCrashed;
	// A hit faster than this crashes the car.
	public float crashSpeed;
	public MainControl mainControl;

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
	public virtual void OnTriggerEnter (Collider other)
	{
		// A passed reset point becomes the reset place.
		if (other.tag == "resetPoint") {
			resetPosition = other.transform.position;
			resetRotation = other.transform.rotation;
		}
		else if (other.tag == "finish" && MainControl.END == false && MainControl.FAIL == false) {
			mainControl.Finished();
			MainControl.END = true;
		}
	}
	public virtual void OnCollisionEnter (Collision collision)
	{
		if (collision.relativeVelocity.magnitude > crashSpeed && MainControl.END == false && MainControl.FAIL == false) {
			isCrashed = true;
			MainControl.FAIL = true;
		}
	}
}
