using System;
using UnityEngine;

namespace Telretor.Application
{
	/// <summary>
	/// Groups every pooled level piece by skin so a whole level can be paused, resumed or cleared
	/// in one call; each entry in skinPools must be assigned, since no element is null-checked.
	/// </summary>
	public class Elements : MonoBehaviour
	{
		[Header("Elements references")]
		public Pool particlePool;
		[Header("Plate Pool Elements references")]
		public SkinPool[] skinPools;

		public virtual void Pause()
		{
			foreach (SkinPool skinPool in skinPools)
			{
				skinPool.Pause();
			}
		}

		public virtual void Clear()
		{
			foreach (SkinPool skinPool in skinPools)
			{
				skinPool.Clear();
			}
		}

		public virtual void Resume()
		{
			foreach (SkinPool skinPool in skinPools)
			{
				skinPool.Resume();
			}
		}

		#region Class SkinPool
		[Serializable]
		public class SkinPool
		{
			public int plates;
			public PlatePool plateBegin;
			public PlatePool plateEasy;
			public PlatePool plateMid;
			public PlatePool plateHard;
			public PlatePool plateFinish;
			public ArchBrokenPool archBrokenPool;
			public Pool characterDecoration1;
			public Pool characterDecoration2;
			public Pool characterDecoration3;

			/// <summary>
			/// Forwards to every pool of this skin; a null field stops the sweep at that point and
			/// leaves the later pools untouched.
			/// </summary>
			public virtual void Clear()
			{
				plateBegin.Clear();
				plateEasy.Clear();
				plateMid.Clear();
				plateHard.Clear();
				plateFinish.Clear();
				archBrokenPool.Clear();
				characterDecoration1.Clear();
				characterDecoration2.Clear();
				characterDecoration3.Clear();
			}

			public virtual void Pause()
			{
				plateBegin.Pause();
				plateEasy.Pause();
				plateMid.Pause();
				plateHard.Pause();
				plateFinish.Pause();
				archBrokenPool.Pause();
				characterDecoration1.Pause();
				characterDecoration2.Pause();
				characterDecoration3.Pause();
			}

			public virtual void Resume()
			{
				plateBegin.Resume();
				plateEasy.Resume();
				plateMid.Resume();
				plateHard.Resume();
				plateFinish.Resume();
				archBrokenPool.Resume();
				characterDecoration1.Resume();
				characterDecoration2.Resume();
				characterDecoration3.Resume();
			}
		}
		#endregion

		#region Class PlatePool
		[Serializable]
		public class PlatePool
		{
			public Pool[] decorations;

			public virtual void Pause()
			{
				foreach (Pool decoration in decorations)
				{
					decoration.Pause();
				}
			}

			/// <summary>
			/// No bounds check: index must lie within decorations, so an empty decorations array throws
			/// even for the default of 0.
			/// </summary>
			public Pool GetPool(int index = 0)
			{
				return decorations[index];
			}

			/// <summary>
			/// The upper bound passed is Length - 1, so whether the last pool can be chosen depends
			/// on how Math.Random treats its bounds; start must not exceed that value.
			/// </summary>
			public Pool GetRandomPool(int start = 0)
			{
				return decorations[Math.Random(start, decorations.Length - 1)];
			}

			public virtual void Resume()
			{
				foreach (Pool decoration in decorations)
				{
					decoration.Resume();
				}
			}

			public virtual void Clear()
			{
				foreach (Pool decoration in decorations)
				{
					decoration.Clear();
				}
			}
		}
		#endregion

		#region Class ArchBrokenPool
		[Serializable]
		public class ArchBrokenPool
		{
			public Pool[] decorations;

			public virtual void Clear()
			{
				foreach (Pool decoration in decorations)
				{
					decoration.Clear();
				}
			}

			public virtual void Resume()
			{
				foreach (Pool decoration in decorations)
				{
					decoration.Resume();
				}
			}

			public virtual void Pause()
			{
				foreach (Pool decoration in decorations)
				{
					decoration.Pause();
				}
			}

			/// <summary>
			/// Same rule as PlatePool.GetPool: index must lie within the length of decorations.
			/// </summary>
			public Pool GetPool(int index = 0)
			{
				return decorations[index];
			}
		}
		#endregion

	}
}
