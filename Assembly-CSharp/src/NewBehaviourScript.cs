using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {
	
	
	public SkinnedMeshRenderer s1;
	public Transform t;

	
	
	// Use this for initialization
	void Start () {
		
		// Assigns the root bone once, at start, from the inspector fields.
		s1.rootBone=t;
		
		
		
	}
}
