/*
 * Toggles an eraser mode when its GUI button is clicked, exposing it through the static OnEraser
 * flag for MakeBlock, and quits the application on Escape.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	public GUITexture Eraser;
	public Texture Eraser_True;
	public Texture Eraser_False;
	public static bool OnEraser;					// MakeBlock 에서 접근하기 위해서 static
	
	void Start () {
		OnEraser = false;
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			if(Eraser.HitTest(new Vector2(Input.mousePosition.x, Input.mousePosition.y)))
			{
				EraserTF();
			}
		}
		if( Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	
	/// <summary>
	/// Flips the mode and swaps the button image to match; MakeBlock also calls this after each
	/// deletion so eraser mode switches back off.
	/// </summary>
	public void EraserTF () {
		if(OnEraser == false)
		{
			OnEraser = true;
			Eraser.guiTexture.texture = Eraser_True;
		}
		else
		{
			OnEraser = false;
			Eraser.guiTexture.texture = Eraser_False;
		}
	}
}
