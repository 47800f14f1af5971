using UnityEngine;
using Xunit;

public class SmokeTests : Game
{
	[Fact]
	public void CarSelectStarts()
	{
		Load("CarSelect");
		Run("click Right", "wait 1");
		Assert.Equal(-8, Get<Transform>("Cars").localPosition.x, 3);
	}
}
