using UnityEngine;

public class Animal : MonoBehaviour
{
	public enum AnimalType
	{
		Buffalo,
		Dog,
		Goat,
	    Hen,
	}

	private const string DIE_TRIGGER = "DieTrigger";

	// Static field
	public static int DIE_STATE = Animator.StringToHash("Base Layer.Die");

	public	AnimalType	animalType;

	// Conponent
	protected	Transform	animalTrans;
	protected	Animator	animalAnimator;
	private		AudioSource	animalAudioSource ;
	public		AudioClip	audioClip;

	// Init
	void  Awake ()
	{
		animalTrans	=	transform;
		animalAnimator = animalTrans.GetComponent<Animator>();
		animalAudioSource = GetComponent<AudioSource>();

		// Assign audio clip to animalAudioSource
		animalAudioSource.clip = audioClip;
	}

	// Called when animal collides with objects
	void  OnCollisionEnter (Collision collision)
	{
		// Only colliders tagged AnimalTrigger turn the animal. A hen reverses its heading by 180
		// degrees about y, and other types keep their heading.
		if(collision.transform.tag == "AnimalTrigger")
		{
			switch(animalType)
			{
			case AnimalType.Hen:
				animalTrans.eulerAngles = new Vector3(animalTrans.eulerAngles.x, animalTrans.eulerAngles.y - 180, animalTrans.eulerAngles.z) ;
				break;
			case AnimalType.Goat:
				break;
			}
		}
	}

	/// <summary>
	/// Tells the animal to Die
	/// </summary>
	public void Die()
	{
		// Disabling the collider stops further collisions from reaching this animal while the die
		// animation plays.
		animalAnimator.SetTrigger(DIE_TRIGGER);

		if(collider)
		{
			// Disable the collider
			collider.enabled = false;
		}
	}

	/// <summary>
	/// Called when animal finally Die(the Die animation completly played)
	/// </summary>
	void AnimalDied()
	{
		if(animalAnimator)
		{
			// Disable the animalAnimator
			animalAnimator.enabled = false;
		}

		// Kinematic keeps the body where it is once the animator no longer drives it.
		if(rigidbody)
		{		
			// Disable the Gravity to the animal
			rigidbody.isKinematic = true;
		}

		if(animalAudioSource)
		{
			animalAudioSource.Stop();
			animalAudioSource.enabled = false;
		}

		// Destory object
		Destroy(gameObject, 2f);
	}

	void PlaySound()
	{
		// Needs both a source and a clip. A clip that is already playing is never restarted.
		if (animalAudioSource && audioClip && !animalAudioSource.isPlaying)
		{
				animalAudioSource.Play();
		}
	}
}
