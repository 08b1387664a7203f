/*
 * Fills a text mesh and its black shadow copy with a fixed history text, then loads the
 * "SelecaoPlanes" scene after a count of frames.
 */
using UnityEngine;

public class Controller : MonoBehaviour {
	
	public TextMesh titulo;
	
	public TextMesh historia;
	
	public TextMesh historiaShadow;
	
	
	
	private int ctd = 0;
	
	
	// Use this for initialization
	void Start () {
		historiaShadow.renderer.material.color = Color.black;
		
		historia.text="The Battle of Midway was the most important naval battle of \n"+
"the Pacific Campaign of World War II.Only six months after \n"+
"Japan's attack on Pearl Harbor, and one month after the \n"+
"Battle of the Coral Sea, the United States Navy decisively \n"+
"defeated an Imperial Japanese Navy attack against Midway \n"+
"Atoll, inflicting irreparable damage on the Japanese fleet.\n"+
"This was definitely the most stunning and decisive blow in \n" +
"the history of naval warfare";
		
		// The shadow copies the text after the text is set, so both meshes show the same lines.
		historiaShadow.text=historia.text;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		ctd = ctd + 1;
	
		// This counts frames, not seconds, so the wait depends on frame rate; at 60 frames per
		// second, 1100 frames is about 18 seconds.
		if (ctd % 1100 == 0 ) {
			Application.LoadLevel("SelecaoPlanes"); 
		}
	}
}
