/*
 * Scrolls the label's texture offset by scrollX and scrollY per second of game time; since it
 * edits the shared material, every renderer using it scrolls too.
 */
using UnityEngine;

public class ScrollScript : MonoBehaviour
{
    public float scrollX;
    public float scrollY;

    void Update()
    {
        float x = Time.time * scrollX;
        float y = Time.time * scrollY;
        gameObject.GetComponent<UILabel>().GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", new Vector2(x, y)); 
    }
}
