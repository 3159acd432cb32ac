/*
 * Writes one component of the local scale, world position or colour at a time and keeps the other
 * components.
 */
using UnityEngine;

/// <summary>
/// A GUI sprite: its size in the world, its scale, height and transparency.
/// </summary>
public class MSprite : MUIComponent
{
	/// <summary>
	/// Renderer bounds are in world space, so this size already includes all scaling.
	/// </summary>
	public float width {
		get { return renderer.bounds.size.x; }
	}

	public float height {
		get { return renderer.bounds.size.y; }
	}

	public float scaleX {
		set { transform.localScale = new Vector3 (value, transform.localScale.y, transform.localScale.z); }
	}

	public float scaleY {
		set { transform.localScale = new Vector3 (transform.localScale.x, value, transform.localScale.z); }
	}

	public float y {
		set { transform.position = new Vector3 (transform.position.x, value, transform.position.z); }
	}

	/// <summary>
	/// The renderer must be a SpriteRenderer; for example, 0.5 half-dims a blocked card and 1
	/// restores it.
	/// </summary>
	public float alpha {
		set {
			SpriteRenderer sprite = renderer as SpriteRenderer;
			sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, value);
		}
	}
}
