using UnityEngine;
using Xunit;

public class ItemTests : SceneTest
{
	GameObject Item(bool zero, bool one, bool two, bool three)
	{
		GameObject item = Make("Item", "Item", Vector3.zero, typeof(DestroyObjects));
		DestroyObjects d = Get<DestroyObjects>(item);
		(d.zero, d.one, d.two, d.three) = (zero, one, two, three);
		return item;
	}

	[Fact]
	public void DestroyObjects_RemovesCollectedItemsAndKeepsThirdPieceAwayUntilTwoAreHeld()
	{
		master.sword = true;
		master.triforce1 = true;
		GameObject sword = Item(true, false, false, false);
		GameObject piece1 = Item(false, true, false, false);
		GameObject piece2 = Item(false, false, true, false);
		GameObject piece3 = Item(false, false, false, true);
		Run(Step);
		Assert.False(sword);
		Assert.False(piece1);
		Assert.True(piece2);
		Assert.False(piece3);

		master.triforce2 = true;
		piece3 = Item(false, false, false, true);
		Run(Step);
		Assert.True(piece3);
	}
}
