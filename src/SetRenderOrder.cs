using UnityEngine;

public class SetRenderOrder : MonoBehaviour
{

    //This script can be attached to any UI element to change its rendering order.
    //Handy for making UI elements overlap 3D stuff in the scene, or overlap the transition effects, etc.



    public int renderOrder = 3002;	//This is the value of render order we want to apply to this UI element. The default value (3002) will make the element overlap 3D elements in the scene.

	void Awake () {
		Renderer renderer = GetComponent<Renderer>();	//find the renderer of our UI element (text, image or sprite)
        // Accessing .material creates a per-object material copy, so other objects sharing the
        // material keep their queue.
        renderer.material.renderQueue = renderOrder;	//apply the render order set in this script
    }
	
}
