/*
 * Start fetches the Savable, then runs SetStats and the OnStart hook in that order. MoveTo only
 * stores a target; each Update then steps toward it at speed units per second, landing on it when
 * the step would overshoot. Once within the radius it stops and calls the callback.
 */
using UnityEngine;

public abstract class GameCharacter : MonoBehaviour {
	public float speed = 2f;
	protected Savable savable;

	// What a renderer would show.
	public string currentAnimation;
	public float currentFacing;

	private bool moving;
	private Vector3 moveTarget;
	private float moveRadius;
	private System.Action moveArrived;

	void Start() {
		savable = GetComponent<Savable>();
		SetStats();
		OnStart();
	}

	protected abstract void SetStats();

	protected virtual void OnStart() {
	}

	public virtual void SetPosition(Vector3 position) {
		transform.position = position;
	}

	/// <summary>
	/// Walks towards the target each Update until closer than radius, then calls arrived.
	/// </summary>
	public void MoveTo(Vector3 target, System.Action arrived, float radius) {
		moving = true;
		moveTarget = target;
		moveRadius = radius;
		moveArrived = arrived;
	}

	void Update() {
		if (!moving) {
			return;
		}
		Vector3 toTarget = moveTarget - transform.position;
		float distance = toTarget.magnitude;
		if (distance >= moveRadius) {
			float step = speed * Time.deltaTime;
			// For example, at speed 2 and a 0.125 s frame the step is 0.25, so at distance 1 the
			// character covers a quarter of the way.
			transform.position = step >= distance ? moveTarget : transform.position + toTarget * (step / distance);
		}
		if (Vector3.Distance(transform.position, moveTarget) < moveRadius) {
			moving = false;
			if (moveArrived != null) {
				moveArrived();
			}
		}
	}

	public void TriggerAnimation(string animation, float facing) {
		currentAnimation = animation;
		currentFacing = facing;
	}
}
