using System.IO;
using Xunit;

public class ExampleTests
{
	[Fact]
	public void Example_WalksOntoTheSwordAndSlashesFromTypedInput()
	{
		StringWriter output = new StringWriter();
		Master master = Overworld.Play(new StringReader("8 Horizontal=1\n45\nVertical=up\nAttack\n"), output);
		Assert.True(master.sword);
		Assert.Equal(1, master.slashCount);
		// The third line's value "up" is not a number, so it must be reported as skipped.
		Assert.Contains("Line 3 skipped", output.ToString());
		Assert.Contains("Link is at (17.5, 0.0, 0.0)", output.ToString());
	}
}
