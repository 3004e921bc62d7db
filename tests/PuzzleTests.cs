/*
 * Exercises dragging parts into slots: snapping, the remove button, parts springing home, and slot
 * sets that disable the other slots while one is filled. Each part shares its slot's layer, 8 for
 * the gear pair and 9 for the pulley pair. All input goes through Scene.Drag and Scene.Press,
 * which move the host mouse to the objects' screen positions. Results are read from slot flags,
 * renderer and collider state, and the one-shots played by TheGame's AudioSource.
 */
using UnityEngine;
using Xunit;

public class PuzzleTests
{
	[Fact]
	public void DraggedPartSnapsIntoItsSlotAndARemoveButtonFreesIt()
	{
		Scene.Reset();
		Level level = new Level();
		GameObject part = level.Part("Gear", 8, -4);
		GameObject slot = level.Slot("Gear slot", 8, 4);
		GameObject remove = Scene.Button("Remove gear button", 4, 4, -12);
		remove.AddComponent<IOHandleRemoveTargetObjectButton>().associatedTargetObject = slot;
		Scene.Run(5);
		// After start-up the first part carries IOID 1.
		Assert.Equal(1, part.GetComponent<IOMovableObjectProperties2>().IOID);

		Scene.Drag(part, slot);
		Scene.Run(2);

		Assert.True(slot.GetComponent<IOTargetObjectProperties2>().movableObjectSnappedIntoTargetPos);
		Assert.True(Scene.Shown(slot));
		Assert.False(Scene.Shown(part));
		Assert.False(part.GetComponent<Collider>().enabled);
		// Exactly one snap one-shot is played, and the camera returns to following the wide-angle
		// target.
		Assert.Equal(new[] { level.snap }, level.theGame.GetComponent<AudioSource>().playedOneShots);
		Assert.Equal(level.wideAngleTarget.transform, level.follow.target);

		Scene.Press(remove);
		Scene.Run(1);
		Assert.True(Scene.Shown(part));
		Assert.False(Scene.Shown(slot));
		// Press leaves button 0 down, so this reads the part while it is still held, away from its
		// home x -4.
		Assert.InRange(part.transform.position.x, 2.7f, 2.9f);
		Scene.Release();
		Scene.Run(100);
		// Vectors are compared as printed strings so small float drift does not fail the check;
		// 100 frames give the part time to return to x -4.
		Assert.Equal(new Vector3(-4, 0, 0).ToString(), part.transform.position.ToString());
		Assert.True(part.GetComponent<Collider>().enabled);
		Scene.NoExceptions();
	}

	[Fact]
	public void APartDroppedAwayOrOnADisabledSlotSpringsHome()
	{
		Scene.Reset();
		Level level = new Level();
		GameObject gear = level.Part("Gear", 8, -4);
		GameObject pulley = level.Part("Pulley", 9, -8);
		GameObject gearSlot = level.Slot("Gear slot", 8, 4);
		GameObject pulleySlot = level.Slot("Pulley slot", 9, 8);
		gearSlot.AddComponent<Rigidbody>().isKinematic = true;
		gearSlot.AddComponent<IOManagePlatformConstraints>();
		GameObject apart = Scene.Make("Away", "Untagged", 1, 0, 0);
		IOHandleTargetAvailabilitySetOf2 set = Scene.Make("Slot set").AddComponent<IOHandleTargetAvailabilitySetOf2>();
		set.object1 = gearSlot;
		set.object2 = pulleySlot;
		Scene.Run(5);

		Scene.Drag(gear, apart);
		// Checked right after release, near the Away marker at x 1, before the part springs back.
		Assert.InRange(gear.transform.position.x, 0.5f, 1.5f);
		Scene.Run(150);
		Assert.Equal(-4, gear.transform.position.x);
		Assert.False(gearSlot.GetComponent<IOTargetObjectProperties2>().movableObjectSnappedIntoTargetPos);

		Scene.Drag(gear, gearSlot);
		Scene.Run(2);
		// Filling one slot of the set disables the other, and the filled slot's Rigidbody ends up
		// frozen only on Z.
		Assert.True(pulleySlot.GetComponent<IOTargetObjectProperties2>().objectDisabled);
		Assert.Equal(RigidbodyConstraints.FreezePositionZ, gearSlot.GetComponent<Rigidbody>().constraints);
		Scene.Drag(pulley, pulleySlot);
		Assert.False(pulleySlot.GetComponent<IOTargetObjectProperties2>().movableObjectSnappedIntoTargetPos);
		Scene.Run(150);
		Assert.Equal(-8, pulley.transform.position.x);
		Assert.True(Scene.Shown(pulley));
		// Only the gear's snap was played; the refused pulley added no sound.
		Assert.Empty(level.theGame.GetComponent<AudioSource>().playedOneShots.FindAll(c => c != level.snap));
		Assert.Single(level.theGame.GetComponent<AudioSource>().playedOneShots);
		Scene.NoExceptions();
	}

	[Fact]
	public void ASetOfSlotsTakesOnePartUntilOneOfThemIsPicked()
	{
		Scene.Reset();
		IOHandleTargetAvailabilitySetOf6 set = Scene.Make("Slot set").AddComponent<IOHandleTargetAvailabilitySetOf6>();
		IOTargetObjectProperties2[] slots = new IOTargetObjectProperties2[6];
		for (int i = 0; i < 6; i++)
			slots[i] = Scene.Make("Slot " + i, "TargetObject").AddComponent<IOTargetObjectProperties2>();
		set.object1 = slots[0].gameObject;
		set.object2 = slots[1].gameObject;
		set.object3 = slots[2].gameObject;
		set.object4 = slots[3].gameObject;
		set.object5 = slots[4].gameObject;
		set.object6 = slots[5].gameObject;
		// The engine's snap and pick flags, as the slots carry them.
		slots[4].movableObjectSnappedIntoTargetPos = true;
		Scene.Run(1);
		// Slot 4 is snapped, so every other slot in the set is disabled and it alone stays open.
		Assert.Equal(new[] { true, true, true, true, false, true }, System.Array.ConvertAll(slots, slot => slot.objectDisabled));

		slots[1].movableObjectSnappedIntoTargetPos = true;
		Scene.Run(1);
		// A second snap flag on an already disabled slot changes nothing: the set still keeps slot
		// 4.
		Assert.Equal(new[] { true, true, true, true, false, true }, System.Array.ConvertAll(slots, slot => slot.objectDisabled));

		slots[4].targetObjectWasPicked = true;
		Scene.Run(1);
		// Picking the filled slot frees the whole set again.
		Assert.DoesNotContain(slots, slot => slot.objectDisabled);
		Scene.NoExceptions();
	}

	[Fact]
	public void TheSimpleEngineShowsASnappedSlotAndHidesItsPart()
	{
		Scene.Reset();
		// No Level is built here: only a camera at z -20, the component on Engine, one part and
		// one slot already flagged as snapped.
		Scene.Make("Main Camera", "MainCamera", 0, 0, -20).AddComponent<Camera>();
		Scene.Make("Engine").AddComponent<n>();
		GameObject part = Scene.Make("Part", "MovableObject", -4);
		part.layer = 8;
		part.AddComponent<IOMovableObjectProperties2>();
		part.AddComponent<Rigidbody>();
		part.AddComponent<BoxCollider>();
		part.AddComponent<MeshRenderer>();
		GameObject slot = Scene.Make("Slot", "TargetObject", 4);
		slot.layer = 8;
		slot.AddComponent<IOTargetObjectProperties2>().movableObjectSnappedIntoTargetPos = true;
		slot.AddComponent<MeshRenderer>().enabled = false;
		Scene.Run(2);

		Scene.Press(part);
		Scene.Run(1);

		Assert.True(Scene.Shown(slot));
		Assert.False(Scene.Shown(part));
		// The integer flag reads 1 once the press has been handled.
		Assert.Equal(1, slot.GetComponent<IOTargetObjectProperties2>().whetherMovableObjectSnappedIntoTargetPos);
		Scene.NoExceptions();
	}
}
