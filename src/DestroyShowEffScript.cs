/*
 * Destroys this object once the assigned animation clip's length has elapsed.
 */
using UnityEngine;

public class DestroyShowEffScript : MonoBehaviour {

    public AnimationClip clip;

	void Start () {

        Invoke("DestroyEFF", clip.length);

	}
	
    private void DestroyEFF()
    {
        Destroy(gameObject);
    }

}
