/*
 * Sends a GameCharacter round a loop of waypoint transforms. It moves on to the next point once
 * the character is within targetRadius, but only while the game is Locked and the UI accepts
 * input. With three points, the order is 0,1,2,0,….
 */
using UnityEngine;

[RequireComponent(typeof(GameCharacter))]
public class PathFollower : MonoBehaviour {
	public Transform[] path;
	private int currentPathIndex;

	public float targetRadius = 0.5f;

	private Transform currentTarget;
	private GameCharacter gameCharacter;

    public int pathIndex {
        get { return currentPathIndex; }
        // Jumps straight to a chosen waypoint. The value must be a valid index into path.
        set {
            currentPathIndex = value;
            currentTarget = path[currentPathIndex];
            gameCharacter.MoveTo(currentTarget.position, null, targetRadius);
        }
    }

    void Awake() {
		gameCharacter = GetComponent<GameCharacter>();
		currentPathIndex = 0;
		if (path != null && path.Length > 0) {
			currentTarget = path[0];
			gameCharacter.MoveTo(currentTarget.position, null, targetRadius);
		}
	}

	void Update() {
		if (currentTarget != null && GameLogic.instance.mode == GameLogic.Mode.Locked && GameUI.current.acceptInput && Vector3.Distance(transform.position, currentTarget.position) < targetRadius) {
			currentPathIndex++;
			// Wraps to 0 after the last waypoint, so the loop never ends.
			if (currentPathIndex >= path.Length) {
				currentPathIndex = 0;
			}
			currentTarget = path[currentPathIndex];
			gameCharacter.MoveTo(currentTarget.position, null, targetRadius);
		}
	}

	/// <summary>
	/// Replaces the route and restarts it at its first point. The new array must be non-empty.
	/// </summary>
	public void SetPath(Transform[] path) {
		this.path = path;
		currentPathIndex = 0;
		currentTarget = path[currentPathIndex];
		gameCharacter.MoveTo(currentTarget.position, null, targetRadius);
	}
}
