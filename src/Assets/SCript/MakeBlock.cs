/*
 * On each click, casts a ray from the main camera and, if it hits a face marker named Pos_*,
 * either deletes the block owning that marker (when GameManager.OnEraser is set) or spawns a copy
 * of m_Cube there using MatColor. A spawned block is offset half a unit and rotated so its base
 * sits on the clicked face. The tags of its own face markers are then rewritten to the world
 * directions they now point, so later clicks on it stack in the right direction. New blocks are
 * parented under the ImageTarget object.
 */
using UnityEngine;

public class MakeBlock : MonoBehaviour {
	
	float XPos;
	float ZPos;
	
	float XDecimal;
	float ZDecimal;
	
	public static GameObject m_Cube;		// ColorSelect 에서 넘어오는 GameObject
	public static Material MatColor;
	
	void Start () {
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Shows the ray in the Scene view, 50 units long, for five seconds.
			Debug.DrawRay (ray.origin, ray.direction * 50, Color.red, 5);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit))
			{
				// Only the face markers react; any other hit is ignored.
				if ( hit.transform.name == "Pos_Non" ||
					 hit.transform.name == "Pos_Up" ||
					 hit.transform.name == "Pos_Down" ||
					 hit.transform.name == "Pos_Left" ||
					 hit.transform.name == "Pos_Right" ||
					 hit.transform.name == "Pos_Front" ||
					 hit.transform.name == "Pos_Back" )
				{
					if(GameManager.OnEraser == true)	// ture 이면 지우개모드, false면 생성모드
					{
						// A marker tagged cube_plane is never erased.
						if( hit.transform.tag == "cube_plane" ){ }
						else
						{
							// Removes the marker's parent, that is the whole block, not just the
							// clicked face.
							Destroy(hit.transform.parent.gameObject);
							// Requires a GameManager on this same GameObject; eraser mode turns
							// off after one deletion.
							GetComponent<GameManager>().EraserTF();
						}
					}
					else
					{
						// Starts at the clicked marker's position with the prefab's rotation;
						// m_Cube must already be set by ColorSelect.
						GameObject Cube = (GameObject)Instantiate(m_Cube, hit.transform.position, m_Cube.transform.rotation);
						// Stacking on an upward face needs no rotation, only a half-unit lift so
						// the block rests on the face.
						if( hit.transform.tag == "cube_up" || hit.transform.tag == "cube_plane" )
						{
							Cube.transform.position = new Vector3(Cube.transform.position.x, 
                                                                  Cube.transform.position.y + 0.5f, 
                                                                  Cube.transform.position.z);
						}
						else if( hit.transform.tag == "cube_down" )
						{
							Cube.transform.position = new Vector3(Cube.transform.position.x,
                                                                  Cube.transform.position.y - 0.5f, 
                                                                  Cube.transform.position.z);
							// A half turn about world X points the block's local up downward, so
							// its up and down markers and its front and back markers swap tags;
							// left and right stay on the X axis and keep theirs.
							Cube.transform.Rotate(180,  0,  0, Space.World);
							if(Cube.transform.FindChild("Pos_Up")){ Cube.transform.FindChild("Pos_Up").tag = "cube_down"; }
	                        if(Cube.transform.FindChild("Pos_Down")){ Cube.transform.FindChild("Pos_Down").tag = "cube_up"; }
	                        if(Cube.transform.FindChild("Pos_Front")){ Cube.transform.FindChild("Pos_Front").tag = "cube_back"; }
	                        if(Cube.transform.FindChild("Pos_Back")){ Cube.transform.FindChild("Pos_Back").tag = "cube_front"; }
						}
						else if( hit.transform.tag == "cube_front" )
						{
							Cube.transform.position = new Vector3(Cube.transform.position.x,
                                                                  Cube.transform.position.y,
                                                                  Cube.transform.position.z + 0.5f);
							// Rotating +90 about world X turns local up (0,1,0) into (0,0,1),
							// which is +Z, matching the +0.5 shift on z; the marker tags are
							// remapped to match.
							Cube.transform.Rotate(90,  0,  0, Space.World);
							if(Cube.transform.FindChild("Pos_Up")){ Cube.transform.FindChild("Pos_Up").tag = "cube_front"; }
                            if(Cube.transform.FindChild("Pos_Down")){ Cube.transform.FindChild("Pos_Down").tag = "cube_back"; }
                            if(Cube.transform.FindChild("Pos_Front")){ Cube.transform.FindChild("Pos_Front").tag = "cube_down"; }
                            if(Cube.transform.FindChild("Pos_Back")){ Cube.transform.FindChild("Pos_Back").tag = "cube_up"; }
						}
						else if( hit.transform.tag == "cube_back" )
						{
							Cube.transform.position = new Vector3(Cube.transform.position.x,
                                                                   Cube.transform.position.y,
                                                                   Cube.transform.position.z - 0.5f);
							// The opposite turn sends local up to -Z, matching the -0.5 shift on
							// z.
							Cube.transform.Rotate(-90,  0,  0, Space.World);
							if(Cube.transform.FindChild("Pos_Up")){ Cube.transform.FindChild("Pos_Up").tag = "cube_back"; }
                            if(Cube.transform.FindChild("Pos_Down")){ Cube.transform.FindChild("Pos_Down").tag = "cube_front"; }
                            if(Cube.transform.FindChild("Pos_Front")){ Cube.transform.FindChild("Pos_Front").tag = "cube_up"; }
                            if(Cube.transform.FindChild("Pos_Back")){ Cube.transform.FindChild("Pos_Back").tag = "cube_down"; }
						}
						else if( hit.transform.tag == "cube_left" )
						{
							Cube.transform.position = new Vector3(Cube.transform.position.x - 0.5f,
                                                                  Cube.transform.position.y,
                                                                  Cube.transform.position.z);
							// Rotating +90 about world Z turns local up (0,1,0) into (-1,0,0),
							// which is -X, matching the -0.5 shift on x for a left face.
							Cube.transform.Rotate(0,  0,  90, Space.World);
							if(Cube.transform.FindChild("Pos_Up")){ Cube.transform.FindChild("Pos_Up").tag = "cube_left"; }
                            if(Cube.transform.FindChild("Pos_Down")){ Cube.transform.FindChild("Pos_Down").tag = "cube_right"; }
                            if(Cube.transform.FindChild("Pos_Right")){ Cube.transform.FindChild("Pos_Right").tag = "cube_up"; }
                            if(Cube.transform.FindChild("Pos_Left")){ Cube.transform.FindChild("Pos_Left").tag = "cube_down"; }
						}
						else if( hit.transform.tag == "cube_right" )
						{
							Cube.transform.position = new Vector3(Cube.transform.position.x + 0.5f,
                                                                  Cube.transform.position.y,
                                                                  Cube.transform.position.z);
							// The opposite turn sends local up to +X, matching the +0.5 shift on
							// x.
							Cube.transform.Rotate(0,  0,  -90, Space.World);
							if(Cube.transform.FindChild("Pos_Up")){ Cube.transform.FindChild("Pos_Up").tag = "cube_right"; }
                            if(Cube.transform.FindChild("Pos_Down")){ Cube.transform.FindChild("Pos_Down").tag = "cube_left"; }
                            if(Cube.transform.FindChild("Pos_Right")){ Cube.transform.FindChild("Pos_Right").tag = "cube_down"; }
                            if(Cube.transform.FindChild("Pos_Left")){ Cube.transform.FindChild("Pos_Left").tag = "cube_up"; }
						}
						else
						{
							// Any other tag discards the new block; Unity destroys objects at the
							// end of the frame, so the two lines after this still act on a valid
							// object.
							Destroy(Cube);
						}
						Cube.renderer.material = MatColor;
						// Looked up by name on every spawn; parenting makes the block follow that
						// object's transform.
						Cube.transform.parent = GameObject.Find("ImageTarget").transform;
					}
				}
			}
		}
	}
}
