using UnityEngine;
namespace Telretor.Application.Generators
{
	public class Components : MonoBehaviour
	{
		[Header("Component references")]
		public Controller controller;

		[Header("Component settings")]
		public bool active;
		public Vector3 position;

		public virtual void Reset()
		{
			position.x = 0f; position.y = 0f; position.z = 0f;
		}

		public virtual Vector3 GetPosition()
		{
			return position;
		}

		public virtual bool State()
		{
			// True only when active is set and position.y lies within generator.ahead of the
			// character's height relative to the tower.
			return active && Math.Abs(position.y - (controller.character.transform.position.y - controller.environment.tower.transform.position.y)) < controller.generator.ahead;
		}

		public virtual void Create()
		{
			
		}
	}
}
