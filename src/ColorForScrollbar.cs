/*
 * Asset storing four colours. Each GetAlfa_ method returns a new colour with the stored red, green
 * and blue but alpha 0, leaving the stored field unchanged. Example: Darkness (0.2, 0.2, 0.3, 1)
 * yields (0.2, 0.2, 0.3, 0).
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Flex UI/Data Configuration/Color/Scrollbar")]
public class ColorForScrollbar : ScriptableObject {

    public Color Clarity;
    public Color Darkness;
    public Color White;
    public Color Black;

    public Color GetAlfa_Clarity() {

        return new Color(this.Clarity.r, this.Clarity.g, this.Clarity.b, 0f);
    }

    public Color GetAlfa_Darkness() {

        return new Color(this.Darkness.r, this.Darkness.g, this.Darkness.b, 0f);
    }

    public Color GetAlfa_White() {

        return new Color(this.White.r, this.White.g, this.White.b, 0f);
    }

    public Color GetAlfa_Black() {

        return new Color(this.Black.r, this.Black.g, this.Black.b, 0f);
    }


}
