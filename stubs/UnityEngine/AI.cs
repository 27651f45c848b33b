// Stand-in for UnityEngine.AI. There is no navigation mesh: while enabled, an agent moves its
// transform straight toward its destination at speed units per second.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		Vector3 target;
		bool hasDestination;

		public float speed = 3.5f;
		public bool autoBraking = true;

		public Vector3 destination
		{
			get => hasDestination ? target : transform.position;
			set
			{
				target = value;
				hasDestination = true;
			}
		}

		// The distance left to the destination; 0 before any destination.
		public float remainingDistance => hasDestination ? Vector3.Distance(transform.position, target) : 0f;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		internal override void Tick()
		{
			if (!hasDestination)
				return;
			Vector3 to = target - transform.position;
			float left = to.magnitude, step = speed * Time.deltaTime;
			transform.position = left <= step ? target : transform.position + to * (step / left);
		}
	}
}
