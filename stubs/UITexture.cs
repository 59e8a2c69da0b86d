// Small replacement for the NGUI UI library's UITexture: a widget that shows one texture.
// Only the member that src/ calls; nothing is drawn.
using UnityEngine;

public class UITexture : MonoBehaviour
{
    public Texture mainTexture { get; set; }
}
