using UnityEngine;
namespace Telretor.Application.Generators
{
	public class Components : MonoBehaviour
	{
		[Header("Component references")]
		public Controller ue;

		[Header("Component settings")]
		public bool uf;
		public UnityEngine.Vector3 ug;

		public virtual void Reset()
		{
			ug.x = 0f; ug.y = 0f; ug.z = 0f;
		}

		public virtual UnityEngine.Vector3 GetPosition()
		{
			return ug;
		}

		public virtual bool State()
		{
			// True only when uf is set and ug.y lies within ik.ud of ih's height relative to
			// il.sq.
			return uf && Math.Abs(ug.y - (ue.ih.transform.position.y - ue.il.sq.transform.position.y)) < ue.ik.ud;
		}

		public virtual void Create()
		{
			
		}
	}
}
