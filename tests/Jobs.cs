// One test for each job, through the scripts as the host joins them, then the branches they rest on.
using System;
using System.IO;
using Xunit;

public class Jobs {
	/// <summary>
	/// With the camera Load sets, the ray from the screen centre meets the ground cell at the
	/// origin.
	/// </summary>
	const string Centre = "click 320 240";
	/// <summary>
	/// The first block lands half a unit above that cell, in the starting colour and shape.
	/// </summary>
	const string Block = "\nWhite Cube at (0.0, 0.5, 0.0)";

	[Fact]
	public void ErasesTheTappedBlockButNoGroundCell () {
		Host.Load();
		Host.Run(Centre);
		Host.Run("click 590 30");
		// From (200, 240) the ray meets y = 0 near x = -2.45, the ground cell at x = -2, which the
		// eraser leaves alone.
		Host.Run("click 200 240");
		Assert.True(GameManager.OnEraser);
		Assert.EndsWith(Block, Host.Show());
		Host.Run(Centre);
		Assert.False(GameManager.OnEraser);
		Assert.DoesNotContain(" at ", Host.Show());
	}

	[Fact]
	public void ColourButtonCyclesAndWraps () {
		Host.Load();
		// White is the start, so the first click shows Black and the seventh wraps back to White.
		foreach(string colour in new string[] { "Black", "Red", "Green", "Blue", "Yellow", "Purple", "White", "Black" }) {
			Host.Run("click 50 30");
			Assert.StartsWith("color " + colour + ",", Host.Show());
		}
		Host.Run(Centre);
		Assert.EndsWith("\nBlack Cube at (0.0, 0.5, 0.0)", Host.Show());
	}

	[Fact]
	public void BlockButtonCyclesAndWraps () {
		Host.Load();
		foreach(string shape in new string[] { "Sphere", "Cylinder", "Pyramid", "Cube", "Sphere" }) {
			Host.Run("click 150 30");
			Assert.Contains("block " + shape + ",", Host.Show());
		}
		Host.Run(Centre);
		Assert.EndsWith("\nWhite Sphere at (0.0, 0.5, 0.0)", Host.Show());
	}

	[Fact]
	public void EraserButtonToggles () {
		Host.Load();
		Host.Run("click 590 30");
		Assert.True(GameManager.OnEraser);
		Assert.EndsWith("eraser Eraser_True", Host.Show());
		Host.Run("click 590 30");
		Assert.False(GameManager.OnEraser);
		Assert.EndsWith("eraser Eraser_False", Host.Show());
	}

	[Fact]
	public void EscapeQuits () {
		Host.Load();
		Assert.True(Host.Run(""));
		Assert.False(Host.Run("key Escape"));
	}

	[Fact]
	public void ShowsTheAdOnce () {
		StringWriter output = new StringWriter();
		// Only the ad's line reaches the captured output, since Run and Show write nothing and
		// Main is not used; two frames still give one line.
		Console.SetOut(output);
		Host.Load();
		Host.Run("");
		Host.Run("");
		Assert.Equal("ad shown" + Environment.NewLine, output.ToString());
	}

	// the camera faces a side: a block lands on that face, the next on the new block's
	[Theory]
	[InlineData("camera 0 6 0 90 0", "(0.0, 1.5, 0.0)", "(0.0, 2.5, 0.0)")]
	[InlineData("camera 0 -6 0 -90 0", "(0.0, -0.5, 0.0)", "(0.0, -1.5, 0.0)")]
	[InlineData("camera 0 0.5 6 0 180", "(0.0, 0.5, 1.0)", "(0.0, 0.5, 2.0)")]
	[InlineData("camera 0 0.5 -6 0 0", "(0.0, 0.5, -1.0)", "(0.0, 0.5, -2.0)")]
	[InlineData("camera -6 0.5 0 0 90", "(-1.0, 0.5, 0.0)", "(-2.0, 0.5, 0.0)")]
	[InlineData("camera 6 0.5 0 0 -90", "(1.0, 0.5, 0.0)", "(2.0, 0.5, 0.0)")]
	public void PlacesOnTheGroundThenOnEachFaceAndRetags (string camera, string next, string after) {
		Host.Load();
		Host.Run(Centre);
		Host.Run(camera);
		// With "camera 0 6 0 90 0" looking straight down, this click hits the origin block's top
		// face at y = 1, so the new block centres at 1.5 and the next one at 2.5.
		Host.Run(Centre);
		Host.Run(Centre);
		Assert.EndsWith(Block + "\nWhite Cube at " + next + "\nWhite Cube at " + after, Host.Show());
	}
}
