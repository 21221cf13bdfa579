/*
 * Plate is one tower level built from child Arch objects: it collects them on start, reattaches
 * and resets them on each Setup, and swaps them for broken pieces when it breaks. LateUpdate
 * compares the plate's height with the character's and calls BreakOut once the plate is more than
 * 2 units above it, and qw is a second entry that runs BreakRoutine instead. Both paths set
 * isBroken, so the break and the OnScore call happen once per setup. Each path spawns pooled
 * ArchBroken pieces and a CharacterDecoration3 at the plate's height, then destroys the plate
 * after 2 seconds. PlatePosition is a serializable record of placement data held in platePosition.
 */
using System.Collections;
using System.Collections.Generic;
using System;

using UnityEngine;

namespace Telretor.Application.Entities
{

/// <summary>
/// The Serializable attribute lets Unity store and show a PlatePosition as the platePosition field
/// of a Plate.
/// </summary>
[Serializable]
public class PlatePosition
{
	public Vector3 position;

	public PlateType type;

	public float time;
	public int index;
	public float duration;
	public int score;

	public float distance;
	public float speed;
}

public class Plate : Element
{
	[Header("Plate references")]
	
	public PlatePosition platePosition;
	/// <summary>
	/// HideInInspector keeps the list out of the inspector. OnStart rebuilds it from the child Arch
	/// components, and Setup and every routine walk it.
	/// </summary>
	[HideInInspector]
	public List<Arch> arches = new List<Arch>();
	/// <summary>
	/// Written by SetSpeed and the other double setters; within this class only GetSpeed reads it.
	/// </summary>
	protected double currentSpeed;
	/// <summary>
	/// SetIndex and the other int setters all overwrite it, and GetIndex and its twins return it
	/// unchanged.
	/// </summary>
	public int plateIndex;
	public bool qo;
	/// <summary>
	/// isBroken marks the plate as already broken; BreakOut and LateUpdate check it so a plate breaks and
	/// scores once.
	/// </summary>
	public bool isBroken;
	/// <summary>
	/// Set to true by BreakOut and to false by qw, and cleared again by Setup.
	/// </summary>
	public bool isBrokenOut;
	public bool qr;
	/// <summary>
	/// Assigned by OnStart only when the GameObject has an Animator; otherwise it can stay null,
	/// which is why every enable or disable helper checks it first.
	/// </summary>
	public Animator animator;


	public virtual void __nf3aa5aaaadc83dd7a31a19d9()
	{
	}

	public virtual void UpdateTexture()
	{
	}

	public virtual void __n0114a873ab65b060433987fd(int index)
	{
		plateIndex = index;
	}

	public void qu()
	{
		if (animator)
		{
			animator.enabled = false;
		}
	}

	public virtual int __n48bddf6c18019930f455bf10()
	{
		return plateIndex;
	}

	public virtual void EnableColliders()
	{
		foreach (var arch in arches)
		{
			arch.EnableColliders();
		}
	}

	public virtual void __nb265cc5686c563a3a00eb4d6(double speed)
	{
		currentSpeed = speed;
	}

	public void qv(Color color)
	{
	}

	/// <summary>
	/// This path starts BreakRoutine and sets isBroken, so LateUpdate and BreakOut leave the plate alone.
	/// </summary>
	public void qw()
	{
		if (!isBroken)
		{
			// StartCoroutine runs BreakRoutine up to its first yield at once, so the arches are
			// swapped for broken pieces during this call. isBroken is set only after that.
			StartCoroutine(BreakRoutine());
			isBroken = true;
			isBrokenOut = false;

			// OnScore is skipped for plates carrying the tag compared here, which is not the
			// "Finish" tag that BreakOut checks.
			if (!CompareTag(")"))
			{
				controller.character.OnScore();
			}
		}
	}

	public virtual void __n962f62e0107dbf5fd067a56b(int index)
	{
		plateIndex = index;
	}

	protected override void __n45073188560f62bbeb289608()
	{
		// This teardown matches OnDestroy except that SetParent receives true instead of false.
		Node_Misc.SetParent(this, null, true);
		StopAnimation();
		base.OnDestroy();
	}

	public virtual int GetIndex()
	{
		return plateIndex;
	}

	public void qx(Color color)
	{
	}

	protected override void Setup()
	{
		base.Setup();

		// The plate is moved under the tower and parked at Y -1000 until other code positions it.
		Node_Misc.SetParent(this, controller.environment.tower, false);
		UpdateTexture();
		Node_Position.SetPositionY(this, -1000f);

		// Clearing the flags lets a reused plate break and score again.
		qo = false;
		isBroken = false;
		isBrokenOut = false;

		// Fall, Drop, Slide and Scatter set each arch's parent to null, so this loop reattaches
		// every arch under the plate and points it back at this plate.
		foreach (var arch in arches)
		{
			arch.Create(true);

			arch.plate = this;
			arch.Reset();

			Node_Misc.SetParent(arch, this, false);
		}

		StopAnimation();
	}

	protected override void OnStart()
	{
		base.OnStart();

		// Iterating a Transform yields only its direct children, so Arch components further down
		// the hierarchy are not collected.
		arches.Clear();
		foreach (Transform child in transform)
		{
			var arch = child.GetComponent<Arch>();
			if (arch)
			{
				arches.Add(arch);
			}
		}

		// If there is no Animator, animator keeps whatever value it already had.
		if (GetComponent<Animator>())
		{
			animator = GetComponent<Animator>();
		}

		StopAnimation();
	}

	public void UpdateTexture(Plate other)
	{
		foreach (var arch in arches)
		{
			// Only active, enabled arches tagged Normal are changed, and only when other has at
			// least one arch.
			if (arch.isActiveAndEnabled && arch.CompareTag("Normal") && other.arches.Count > 0)
			{
				foreach (var otherArch in other.arches)
				{
					if (otherArch.CompareTag("Normal"))
					{
						Node_Misc.SetTexture(arch, otherArch.GetComponents().renderer.material.mainTexture);
						// break keeps the first match. If other holds arches [Normal A, Normal B],
						// every matching arch here takes A's texture.
						break;
					}
				}
			}
		}
	}

	public virtual void SetIndex(int index)
	{
		plateIndex = index;
	}

	IEnumerator FallRoutine()
	{
		StopAnimation();

		foreach (var arch in arches)
		{
			arch.DisableColliders();
			arch.transform.parent = null;
		}

		var timer = 0f;
		var velocity = 0f;
		// The loop runs for one second of frame time, about 60 iterations at 60 frames per second.
		while (timer < 1)
		{
			timer += Time.deltaTime;
			// If gravity.y is -9.81, the downward speed grows by 19.62 per second, so it is about
			// -9.81 after 0.5 s.
			velocity += Time.deltaTime * Physics.gravity.y * 2;

			foreach (var arch in arches)
			{
				// Each arch slides backwards along its own forward axis at 50 units per second and
				// turns 90 degrees per second about x and 20 about z.
				var position = -arch.transform.forward * Time.deltaTime * 50;
				arch.transform.position += new Vector3(position.x, velocity * Time.deltaTime, position.z);
				arch.transform.Rotate((float)(90 * Time.deltaTime), 0, (float)(20 * Time.deltaTime));
			}

			yield return null;
		}

		// The detached arches stay in the arches list, so a later Setup can reattach them.
		this.Destroy(true);
	}

	IEnumerator DropRoutine()
	{
		StopAnimation();

		foreach (var arch in arches)
		{
			arch.DisableColliders();
			arch.transform.parent = null;
		}

		var timer = 0f;
		var velocity = 0f;
		// This is the same one-second motion as FallRoutine, so the two must be changed together.
		while (timer < 1)
		{
			timer += Time.deltaTime;
			velocity += Time.deltaTime * Physics.gravity.y * 2;

			foreach (var arch in arches)
			{
				var position = -arch.transform.forward * Time.deltaTime * 50;
				arch.transform.position += new Vector3(position.x, velocity * Time.deltaTime, position.z);
				arch.transform.Rotate((float)(90 * Time.deltaTime), 0, (float)(20 * Time.deltaTime));
			}

			yield return null;
		}

		this.Destroy(true);
	}

	public virtual void __nfbbb76686c45514cc3d23154(double speed)
	{
		currentSpeed = speed;
	}

	public virtual void __n22f2db88fcbf2652fa6efa2b(double speed)
	{
		currentSpeed = speed;
	}

	IEnumerator SlideRoutine()
	{
		StopAnimation();

		foreach (var arch in arches)
		{
			arch.DisableColliders();
			arch.transform.parent = null;
		}

		var timer = 0f;
		var velocity = 0f;
		while (timer < 1)
		{
			timer += Time.deltaTime;
			velocity += Time.deltaTime * Physics.gravity.y * 2;

			foreach (var arch in arches)
			{
				var position = -arch.transform.forward * Time.deltaTime * 50;
				arch.transform.position += new Vector3(position.x, velocity * Time.deltaTime, position.z);
				arch.transform.Rotate((float)(90 * Time.deltaTime), 0, (float)(20 * Time.deltaTime));
			}

			yield return null;
		}

		this.Destroy(true);
	}

	IEnumerator BreakOutRoutine()
	{
		float timer = 0;

		StopAnimation();

		foreach (var arch in arches)
		{
			arch.DisableColliders();
			arch.Destroy(true);

			// Indexes outside 0..7 fall back to 0 before the pool lookup, so index 9 or -1 both
			// use pool 0.
			if (arch.index < 0 || arch.index > 7)
			{
				arch.index = 0;
			}

			// ArchBroken
			var archBroken = (ArchBroken)controller.environment.GetCurrentSkin().archBrokenPool.GetPool(arch.index).Create();
			// The broken piece is unparented just below, so it is given the arch's rotation plus
			// the tower's rotation.
			Node_Rotation.SetRotation(archBroken, Node_Rotation.GetRotation(arch) + Node_Rotation.GetRotation(controller.environment.tower));
			Node_Position.SetPositionY(archBroken, Node_Position.GetPositionY(this));
			Node_Misc.SetParent(archBroken, null, false);
			// The broken piece takes the arch's current texture, which UpdateTexture may have
			// copied from another plate.
			archBroken.SetTexture(arch.GetComponents().renderer.material.mainTexture);
			archBroken.OnBroken();
		}

		var skinPool = controller.environment.GetCurrentSkin();

		var characterDecoration3 = (CharacterDecoration3)skinPool.characterDecoration3.Create();
		Node_Position.SetPositionY(characterDecoration3, Node_Position.GetPositionY(this));
		characterDecoration3.OnBroken();

		// A 2-second wait lets the broken pieces and the effect play before the plate is
		// destroyed.
		while (timer < 2)
		{
			timer += Time.deltaTime;
			yield return null;
		}

		Destroy(true);
	}

	public virtual double GetSpeed()
	{
		return currentSpeed;
	}

	public virtual int __n86b0ee5ec5252850d3c704bc()
	{
		return plateIndex;
	}

	public virtual void __na86f67eacd839d4bfe50abbe()
	{
	}

	public void rc()
	{
		if (animator)
		{
			animator.enabled = true;
		}
	}

	public void UpdateColor(Color color)
	{
	}

	public virtual void SetSpeed(double speed)
	{
		currentSpeed = speed;
	}

	public virtual void DisableColliders()
	{
		foreach (var arch in arches)
		{
			arch.DisableColliders();
		}
	}

	public void rd()
	{
		if (animator)
		{
			animator.enabled = true;
		}
	}

	public void StartAnimation()
	{
		if (animator)
		{
			animator.enabled = true;
		}
	}

	public void re(Color color)
	{
	}

	protected override void LateUpdate()
	{
		if (!isBroken)
		{
			// Example: with the character at Y 10, a plate at 12.5 breaks out, while a plate at
			// exactly 12 does not.
			if (Node_Position.GetPositionY(this) > Node_Position.GetPositionY(controller.character) + 2)
			{
				BreakOut();
			}
		}
	}

	public virtual void __n75f9593ddaa4559e38deca26()
	{
	}

	protected override void OnDestroy()
	{
		Node_Misc.SetParent(this, null, false);
		StopAnimation();
		base.OnDestroy();
	}

	IEnumerator BreakRoutine()
	{
		float timer = 0;

		// archs refers to the same list object, not a copy.
		var archs = arches;

		StopAnimation();

		foreach (var arch in archs)
		{
			arch.DisableColliders();
			arch.Destroy(true);

			if (arch.index < 0 || arch.index > 7)
			{
				arch.index = 0;
			}

			var archBroken = (ArchBroken)controller.environment.GetCurrentSkin().archBrokenPool.GetPool(arch.index).Create();
			Node_Rotation.SetRotation(archBroken, Node_Rotation.GetRotation(arch) + Node_Rotation.GetRotation(controller.environment.tower));
			Node_Position.SetPositionY(archBroken, Node_Position.GetPositionY(this));
			Node_Misc.SetParent(archBroken, null, false);
			archBroken.SetTexture(arch.GetComponents().renderer.material.mainTexture);
			archBroken.OnBroken();
		}

		var skinPool = controller.environment.GetCurrentSkin();

		var characterDecoration3 = (CharacterDecoration3)skinPool.characterDecoration3.Create();
		Node_Position.SetPositionY(characterDecoration3, Node_Position.GetPositionY(this));
		characterDecoration3.OnBroken();

		while (timer < 2)
		{
			timer += Time.deltaTime;
			yield return null;
		}

		Destroy(true);
	}

	public virtual int __n893d92ff34eaba7eab913f4b()
	{
		return plateIndex;
	}

	public void BreakOut()
	{
		if (!isBroken)
		{
			StartCoroutine(BreakOutRoutine());
			isBroken = true;
			// isBrokenOut is true only on this path, which tells it apart from a break through qw.
			isBrokenOut = true;

			// Plates tagged Finish break without calling OnScore.
			if (!CompareTag("Finish"))
			{
				controller.character.OnScore();
			}
		}
	}

	public virtual void __n1e91f7228b41c10136c8db2b()
	{
	}

	IEnumerator ScatterRoutine()
	{
		StopAnimation();

		foreach (var arch in arches)
		{
			arch.DisableColliders();
			arch.transform.parent = null;
		}

		var timer = 0f;
		var velocity = 0f;
		while (timer < 1)
		{
			timer += Time.deltaTime;
			velocity += Time.deltaTime * Physics.gravity.y * 2;

			foreach (var arch in arches)
			{
				var position = -arch.transform.forward * Time.deltaTime * 50;
				arch.transform.position += new Vector3(position.x, velocity * Time.deltaTime, position.z);
				arch.transform.Rotate((float)(90 * Time.deltaTime), 0, (float)(20 * Time.deltaTime));
			}

			yield return null;
		}

		this.Destroy(true);
	}

	/// <summary>
	/// Null check covers plates without an Animator, where animator stays unset.
	/// </summary>
	public void StopAnimation()
	{
		// qu does the same thing, and StartAnimation, rc and rd do the reverse.
		if (animator)
		{
			animator.enabled = false;
		}
	}
}

}
