using UnityEngine;

// This requires that a SpriteRenderer is attached to the gameobject
[RequireComponent(typeof(SpriteRenderer))]
public class dropShadow : MonoBehaviour {

    public Vector2 ShadowOffset;    // How much to offset the sprite shadow
    public Material ShadowMaterial; // Material to use for the shadow sprite
    /// <summary>
    /// Filled in Start and read every frame, so this component must start before Update runs.
    /// </summary>
    SpriteRenderer spriteRenderer;  // The parent's SpriteRenderer
    GameObject shadowGameobject;    // The shadow game object

    // This will instantiate a SpriteRender for the shadow object during Start()
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        // The shadow is a new root object, so the local position, rotation and scale copied in
        // LateUpdate act as world values only when this object has no parent.
        shadowGameobject = new GameObject("Shadow");
        SpriteRenderer shadowSpriteRenderer = shadowGameobject.AddComponent<SpriteRenderer>();
        shadowSpriteRenderer.sprite = spriteRenderer.sprite;
        shadowSpriteRenderer.material = ShadowMaterial;
        shadowSpriteRenderer.sortingLayerName = spriteRenderer.sortingLayerName;
        // One below the sprite's order, so the shadow draws behind it on the same sorting layer.
        shadowSpriteRenderer.sortingOrder = spriteRenderer.sortingOrder - 1;
    }

    void Update()
    {
        // If this gameobject is no longer getting Sprite Renderer rendered
        if (spriteRenderer.sprite == null)
        {
            // Disable shadow gameobject rendering
            shadowGameobject.GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    // This occurs AFTER Update() everytime
    void LateUpdate()
    {
        // Copy the parent gameobjects position, rotation, and scale onto the shadow gameobject
        shadowGameobject.transform.localPosition = transform.localPosition + (Vector3)ShadowOffset;
        shadowGameobject.transform.localRotation = transform.localRotation;
        // Scaled up by 10%, so the shadow shows slightly larger than the sprite as well as offset.
        shadowGameobject.transform.localScale = transform.localScale * 1.1f;
    }
}
