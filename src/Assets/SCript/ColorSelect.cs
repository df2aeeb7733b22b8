/*
 * Lets the player cycle the block colour and shape by clicking two GUI textures, and pushes the
 * current choice into MakeBlock's static MatColor and m_Cube fields, which MakeBlock reads
 * whenever it spawns a block. ColorNum and BlockNum are indices that ColorCheck and BlockCheck
 * turn into a button image and a material or prefab.
 */
using UnityEngine;

public class ColorSelect : MonoBehaviour {
	
	public Material MatWhite;
	public Material MatBlack;
	public Material MatRed;
	public Material MatGreen;
	public Material MatBlue;
	public Material MatYellow;
	public Material MatPurple;

	/// <summary>
	/// Kept in 0 to 6; it indexes ColorArray, so that array needs at least seven textures.
	/// </summary>
	public int ColorNum;
	public GUITexture ColorTexture;
	public Texture[] ColorArray;
	
	/// <summary>
	/// Kept in 0 to 3 by the click handler, so BlockArray needs at least four textures; it is not
	/// reset in Start, so its Inspector value is the starting shape.
	/// </summary>
	public int BlockNum;
	public GUITexture BlockTexture;
	public Texture[] BlockArray;
	
	public GameObject BlockCube;		// MakeBlock 으로 넘기기위한 GameObject
	public GameObject BlockSphere;
	public GameObject BlockCylinder;
	public GameObject BlockPyramid;
	
	void Start () {
		MakeBlock.MatColor = MatWhite;
		ColorNum = 0;
		ColorCheck ();
		BlockCheck ();
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			if(ColorTexture.HitTest(new Vector2(Input.mousePosition.x, Input.mousePosition.y)))
			{
				// Wraps around: from 5 a click gives 6, the next click gives 0 (white).
				if(ColorNum == 6){ ColorNum = 0; }
				else { ColorNum ++; }
			}	
			if(BlockTexture.HitTest(new Vector2(Input.mousePosition.x, Input.mousePosition.y)))
			{
				// Same wrap for shapes: 3 returns to 0 (cube).
				if(BlockNum == 3){ BlockNum = 0; }
				else { BlockNum ++; }
			}	
			// Both checks run on every click, even one outside the buttons, which simply reapplies
			// the current choice; a value outside the handled range matches no case and leaves the
			// previous image and statics unchanged.
			ColorCheck ();
			BlockCheck ();
		}
	}
	
	void ColorCheck () {
		switch(ColorNum)
		{
			case 0:
				ColorTexture.guiTexture.texture = ColorArray[0];
				MakeBlock.MatColor = MatWhite;
				break;
			case 1:
				ColorTexture.guiTexture.texture = ColorArray[1];
				MakeBlock.MatColor = MatBlack;
				break;
			case 2:
				ColorTexture.guiTexture.texture = ColorArray[2];
				MakeBlock.MatColor = MatRed;
				break;
			case 3:
				ColorTexture.guiTexture.texture = ColorArray[3];
				MakeBlock.MatColor = MatGreen;
				break;
			case 4:
				ColorTexture.guiTexture.texture = ColorArray[4];
				MakeBlock.MatColor = MatBlue;
				break;
			case 5:
				ColorTexture.guiTexture.texture = ColorArray[5];
				MakeBlock.MatColor = MatYellow;
				break;
			case 6:
				ColorTexture.guiTexture.texture = ColorArray[6];
				MakeBlock.MatColor = MatPurple;
				break;
		}
	}
	
	void BlockCheck () {
		switch(BlockNum)
		{
			case 0:
				BlockTexture.guiTexture.texture = BlockArray[0];
				MakeBlock.m_Cube = BlockCube;
				break;
			case 1:
				BlockTexture.guiTexture.texture = BlockArray[1];
				MakeBlock.m_Cube = BlockSphere;
				break;
			case 2:
				BlockTexture.guiTexture.texture = BlockArray[2];
				MakeBlock.m_Cube = BlockCylinder;
				break;
			case 3:
				BlockTexture.guiTexture.texture = BlockArray[3];
				MakeBlock.m_Cube = BlockPyramid;
				break;
		}
	}
}
