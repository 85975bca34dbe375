using UnityEngine;

public class LookAtObject : MonoBehaviour {

    public Transform Target;

	// Use this for initialization
	void Start () {

        if (!Target)
            Target = Camera.main.transform;

        
		
	}

    // Update is called once per frame
    void LateUpdate()
    {
        // Runs in LateUpdate so it faces the target after Update has moved it.
        transform.LookAt(Target);
    }
}
