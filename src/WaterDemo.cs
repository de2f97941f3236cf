using UnityEngine;

public class WaterDemo : MonoBehaviour
{
    public Material matWater;
    // Update is called once per frame
    void Update()
    {
        // Scrolls 0.2 texture widths per second along U; the offset grows with time and relies on
        // texture wrapping.
        float offset = Time.time * 0.2f;
        matWater.mainTextureOffset = new Vector2(offset, 0.0f);
    }
}
