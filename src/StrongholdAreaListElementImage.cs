/*
 * Draws a single texture at the position the parent list passes, sized to that texture, with no
 * input handling. It has no disabled state: isEnable always reads true.
 */
using UnityEngine;

public class StrongholdAreaListElementImage : IStrongholdAreaListElement
{
	private bool m_bVisible;
	private Texture2D m_texture;
	private Vector2 m_size;
	private Vector2 m_view_size;

	public StrongholdAreaListElementImage() : base()
	{
		this.m_bVisible = true;
		this.m_size = Vector2.zero;
	}

	/// <summary>
	/// The texture must be non-null, since its width and height become ViewSize and Size.
	/// </summary>
	public void Initialize(Texture2D _texture)
	{
		this.m_texture = _texture;
		this.m_view_size.x = (float) this.m_texture.width;
		this.m_view_size.y = (float) this.m_texture.height;
		this.m_size = this.m_view_size;
	}

	public void Update()
	{
	}

	public bool isVisible
	{
		get
		{
			return this.m_bVisible;
		}
		set
		{
			this.m_bVisible = value;
		}
	}

	public bool isEnable
	{
		// Always true, and the setter discards the value, so an image cannot be disabled.
		get
		{
			return true;
		}
		set
		{
		}
	}

	public Vector2 Size
	{
		get
		{
			return this.m_size;
		}
		set
		{
			this.m_size = value;
		}
	}

	public virtual void OnGUI(stStrongholdAreaDrawData _drawData)
	{
		if (!this.isVisible)
		{
			return;
		}
		// Draws at ViewSize, so changing Size alone does not change how big the image appears.
		GUI.DrawTexture(new Rect(_drawData.pos.x, _drawData.pos.y, this.m_view_size.x, this.m_view_size.y), this.m_texture);
	}

	public Vector2 ViewSize
	{
		get
		{
			return this.m_view_size;
		}
		set
		{
			this.m_view_size = value;
		}
	}
}
