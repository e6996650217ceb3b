using UnityEngine;

public class SpriteCutter {

    /// <summary>
    /// A new sprite on the same texture that keeps that fraction of the sprite's rect, along its
    /// width for axis 1 and its height otherwise.
    /// </summary>
    public static Sprite Cut(Sprite sprite, int axis, float fraction, Vector2 pivot)
    {
        Rect rect = sprite.rect;
        if (axis == 1)
            rect.width *= fraction;
        else
            rect.height *= fraction;
        return Sprite.Create(sprite.texture, rect, pivot);
    }
}
