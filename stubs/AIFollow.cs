// Replacement of the third-party pathfinding follower (not the library): it walks straight at the
// goal that Repath took from its target, with no path finding around walls.
using UnityEngine;

public class AIFollow : MonoBehaviour {
	public Transform target;
	public float speed = 3;
	public bool canMove = true;
	public bool canSearch = true;
	protected Vector3 goal;
	protected bool hasGoal;

	/// <summary>Takes the target's position as the goal, unless searching is off.</summary>
	public void Repath() {
		if (!canSearch || target == null) return;
		goal = target.position;
		hasGoal = true;
	}

	public void Resume() {
		canMove = true;
	}

	void Update() {
		if (!canMove || !hasGoal) return;
		Vector3 way = goal - transform.position;
		way.y = 0;
		float left = way.magnitude;
		if (left < 0.01f) return;
		Vector3 direction = way / left;
		transform.rotation = Quaternion.LookRotation(direction);
		float step = Mathf.Min(speed * Time.deltaTime, left);
		CharacterController controller = GetComponent<CharacterController>();
		if (controller != null)
			controller.SimpleMove(direction * (step / Time.deltaTime));
		else
			transform.position += direction * step;
	}
}
