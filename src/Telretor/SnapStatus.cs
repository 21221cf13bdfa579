/*
 * Snap progress states, from no target set to move finished.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Telretor
{
	public enum SnapStatus
	{
		NoTargetSet,
		TargetHasSet,
		SnapMoving,
		SnapMoveFinish,
	}
}
