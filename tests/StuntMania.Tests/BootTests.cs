using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	[Fact]
	public void BootGoesToTheTitle()
	{
		Boot();
		Assert.Equal("_Title", Application.loadedLevelName);
	}
}
