/*
 * Drives a pet, a cloning tool and UI buttons through simulated pointer presses, moves and
 * releases, advancing game time with Engine.Run between steps. Each test starts from Play.Load, so
 * saved settings and time scale are reset first, and positions are compared with Near rather than
 * by exact equality.
 */
using UnityEngine;
using Xunit;

public class DragTests
{
	/// <summary>
	/// True when the two points lie less than 0.01 units apart, so (3, -0.505, -1) matches (3,
	/// -0.5, -1).
	/// </summary>
	static bool Near(Vector3 a, Vector3 b) { return (a - b).magnitude < 0.01f; }

	[Fact]
	public void APetFollowsThePointerReturnsAndStaysOnceLocked()
	{
		Play.Load("MainGame");
		Engine.Run(3.5f);
		PetController pet = Play.Get<PetController>("Pet");
		Vector3 home = pet.transform.position;
		Engine.Press(home);
		Engine.Move(new Vector3(3, -1, 0));
		Engine.Run(0.5f);
		// A pointer at (3, -1, 0) is expected to put the pet at (3, -0.5, -1), which is half a
		// unit higher and at depth -1.
		Assert.True(Near(new Vector3(3, -0.5f, -1), pet.transform.position));
		Engine.Release();
		Engine.Run(1.5f);
		Assert.True(Near(home, pet.transform.position));

		pet.LockMe();
		Engine.Press(home);
		Engine.Move(new Vector3(3, -1, 0));
		Engine.Run(0.5f);
		Engine.Release();
		Assert.True(Near(home, pet.transform.position));

		pet.UnLockMe();
		Engine.Press(home);
		Engine.Move(new Vector3(3, -1, 0));
		Engine.Run(0.5f);
		// Locking mid-drag, after the pet has already moved, keeps it at the dragged spot instead
		// of letting it return home after release.
		pet.LockMe();
		Engine.Release();
		Engine.Run(1.5f);
		Assert.True(Near(new Vector3(3, -0.5f, -1), pet.transform.position));
	}

	[Fact]
	public void ACloningSourceStaysAndItsCloneVanishesOnRelease()
	{
		Play.Load("MainGame");
		GameObject source = new GameObject("Source", typeof(BoxCollider), typeof(ToolBase));
		source.transform.position = new Vector3(8, -6, -1);
		ToolBase tool = source.GetComponent<ToolBase>();
		tool.SetOriginalPosition();
		tool.ShouldClone = true;
		// The lookup below expects the copy to carry Unity's (Clone) suffix on the source's name.
		tool.cloneObject = source;
		Engine.Press(source.transform.position);
		Engine.Run(0.1f);
		Engine.Move(new Vector3(5, -6, 0));
		Engine.Run(0.5f);
		Assert.True(Near(new Vector3(8, -6, -1), source.transform.position));
		GameObject clone = GameObject.Find("Source(Clone)");
		Assert.True(Near(new Vector3(5, -5.5f, -1), clone.transform.position));
		Engine.Release();
		Engine.Run(0.2f);
		// Unity's bool conversion of a destroyed object is false, so this checks that the clone
		// was destroyed while the source remains.
		Assert.False(clone);
		Assert.True(source);
	}

	[Fact]
	public void ButtonsShrinkOnPressRiseAndJelly()
	{
		Play.Load("MainGame");
		GameObject buy = GameObject.Find("BuySlot");
		Engine.Press(buy.transform.position);
		Engine.Run(0.4f);
		Assert.Equal(Vector3.one * 0.9f, buy.transform.localScale);
		Engine.Release();
		Engine.Run(0.4f);
		Assert.Equal(Vector3.one, buy.transform.localScale);

		UIControls.Instance.ShowLevelComplete();
		Engine.Run(3.1f);
		Assert.Equal(-200, Play.Find("Retry").transform.localPosition.y);
		Engine.Run(3.5f);
		Assert.Equal(77, Play.Find("Retry").transform.position.y);

		Play.Load("menu");
		Engine.Run(5);
		Engine.Click(Play.Find("settingsBtn"));
		Engine.Run(2.2f);
		Vector3 squash = Play.Find("musicBtn").transform.localScale;
		Assert.True(squash.x > 1.02f && squash.x <= 1.1f && squash.y < 0.98f);
		Engine.Run(0.5f);
		Assert.NotEqual(squash, Play.Find("musicBtn").transform.localScale);
	}
}
