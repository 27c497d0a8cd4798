using UnityEngine;
using UnityEngine.UI;

public static class ImageUtils {
    //cambia solo la trasparenza del colore
    public static void setAlpha(Graphic graphic, float alpha) {
        Color color = graphic.color;
        color.a = alpha;
        graphic.color = color;
    }
}
