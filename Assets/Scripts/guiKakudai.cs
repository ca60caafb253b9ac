/*
 * Scales this object's GUITexture rectangle with the screen, using screenSize as the reference
 * resolution. When the inspector leaves pixelInset at zero, Start takes the texture's own inset
 * instead.
 */
using UnityEngine;

public class guiKakudai : MonoBehaviour {

    [SerializeField ]
    private Rect pixelInset;
    [SerializeField]
    private Vector2 screenSize = new Vector2(800, 1280);

	// Use this for initialization
	void Start () {
        if (pixelInset.Equals(new Rect(0, 0, 0, 0)))
        {
            pixelInset = guiTexture.pixelInset;
        }
	}

	// Update is called once per frame
	void Update () {
        float wk = Screen.width / screenSize.x;
        float hk = Screen.height / screenSize.y;

        // Rebuilt every frame from the stored inset. At 1600×2560 with the default 800×1280
        // reference, wk = hk = 2, so (10, 20, 100, 50) becomes (20, 40, 200, 100).
        guiTexture.pixelInset = new Rect(pixelInset.x * wk, pixelInset.y * hk, pixelInset.width * wk, pixelInset.height * hk);
	}
}
