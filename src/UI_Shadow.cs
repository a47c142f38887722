/*
 * Makes this TextMesh a drop shadow of the uiCopy text by placing it just offset from uiCopy and
 * mirroring uiCopy's text, font and material every frame.
 */
using UnityEngine;

public class UI_Shadow : MonoBehaviour {
	public GameObject uiCopy;
	UnityEngine.UI.Text transformText;
	TextMesh transformMesh;
	MeshRenderer transformMeshRenderer;
	void Awake () {
		transformText =transform.GetComponent<UnityEngine.UI.Text>();
		transformMesh = transform.GetComponent<TextMesh>();
		transformMeshRenderer = transform.GetComponent<MeshRenderer>();
		// The offset is fixed once in Awake, so the shadow does not follow uiCopy if uiCopy moves
		// later.
		transform.position = new Vector3(uiCopy.transform.position.x - 0.01f,uiCopy.transform.position.y - 0.03f,uiCopy.transform.position.z - 0.03f);
	}

	/// <summary>
	/// Copying every frame keeps the shadow in step with text that changes at runtime.
	/// </summary>
	void Update () {
		transformMesh.text = uiCopy.GetComponent<TextMesh>().text;
		transformMesh.font = uiCopy.GetComponent<TextMesh>().font;
		transformMeshRenderer.material = uiCopy.GetComponent<MeshRenderer>().material;
	}
}
